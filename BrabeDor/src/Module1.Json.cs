// The Builder's file and JSON writer primitives that Module1 calls and nothing defines: the ASCII
// file's number reader, the JSON writer's values, separators and arrays, the MD5 of checksummed
// blocks, the library packages, and the export file dialog. They work over the GeFile functions
// that exist (InitFile, WriteFileData): a JSONWriter begins with the GeFile it writes to.
using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using BrabeDor;
using libcore;
using libmaths;

internal unsafe partial class Module1
{
    /// <summary>The first line of a library package, which IsLibraryPackage looks for in dropped files.</summary>
    internal const string PackageHeader = "Gallery library package 1";

    /// <summary>
    /// Reads the next number of an ASCII file: separators (IsSeparatorCharacter) are skipped, the
    /// characters up to the next separator are read as a number, as C's atof reads them (the longest
    /// leading number, 0 when none). The read position (GetFilePosition) stops at the end (52).
    /// </summary>
    internal static float ReadFloat(GeASCIIFile* file)
    {
        sbyte* position = GetFilePosition(file), end = (sbyte*)*(uint*)((byte*)file + 52);
        while (position < end && IsSeparatorCharacter(file, *position)) {
            position++;
        }
        StringBuilder token = new StringBuilder();
        while (position < end && !IsSeparatorCharacter(file, *position)) {
            token.Append((char)*position++);
        }
        SetFilePosition(file, position);
        for (int length = token.Length; length > 0; length--) {
            if (double.TryParse(token.ToString(0, length), NumberStyles.Float, CultureInfo.InvariantCulture, out double value)) {
                return (float)value;
            }
        }
        return 0f;
    }

    private static void WriteJsonText(JSONWriter* writer, string text)
    {
        byte[] bytes = Encoding.UTF8.GetBytes(text);
        fixed (byte* data = bytes) {
            WriteFileData((GeFile*)writer, data, (uint)bytes.Length);
        }
    }

    /// <summary>The shortest text that reads back as the same float; JSON has no NaN or infinity, so those write 0.</summary>
    internal static void WriteFloat(JSONWriter* writer, float value)
    {
        WriteJsonText(writer, float.IsNaN(value) || float.IsInfinity(value) ? "0" : value.ToString("R", CultureInfo.InvariantCulture));
    }

    internal static void WriteSeparator(JSONWriter* writer) => WriteJsonText(writer, ",");
    internal static void BeginArray(JSONWriter* writer) => WriteJsonText(writer, "[");

    /// <summary>Closes an array; newLine ends the line after it.</summary>
    internal static void EndArray(JSONWriter* writer, bool newLine) => WriteJsonText(writer, newLine ? "]\n" : "]");

    /// <summary>The 16 elements row by row, separated.</summary>
    internal static void WriteMatrix44(JSONWriter* writer, GeMatrix44* value)
    {
        for (int i = 0; i < 16; i++) {
            if (i != 0) {
                WriteSeparator(writer);
            }
            WriteFloat(writer, ((float*)value)[i]);
        }
    }

    /// <summary>An 8-bit text as a JSON string, in quotes when asked, with quotes, backslashes and control characters escaped.</summary>
    internal static void WriteJsonAnsiString(JSONWriter* writer, sbyte* text, bool includeQuotes)
    {
        StringBuilder json = new StringBuilder(includeQuotes ? "\"" : "");
        foreach (char c in new string(text, 0, (int)strlen(text), Encoding.Default)) {
            if (c == '"' || c == '\\') {
                json.Append('\\').Append(c);
            } else if (c < ' ') {
                json.Append("\\u").Append(((int)c).ToString("x4"));
            } else {
                json.Append(c);
            }
        }
        WriteJsonText(writer, json.Append(includeQuotes ? "\"" : "").ToString());
    }

    private static readonly uint[] md5Constants = new uint[64];
    private static readonly int[] md5Shifts = { 7, 12, 17, 22, 5, 9, 14, 20, 4, 11, 16, 23, 6, 10, 15, 21 };

    /// <summary>
    /// Adds data to an MD5 checksum in the RFC 1321 context layout: the four state words at 0, the
    /// bit count (two words) at 16, the 64-byte block buffer at 24. A context with no bits counted
    /// and a zero state starts from the initial state.
    /// </summary>
    internal static void UpdateMD5Checksum(GeMD5Checksum* checksum, void* data, int size)
    {
        uint* state = (uint*)checksum, count = state + 4;
        byte* buffer = (byte*)checksum + 24;
        if (count[0] == 0 && count[1] == 0 && state[0] == 0) {
            state[0] = 0x67452301; state[1] = 0xefcdab89; state[2] = 0x98badcfe; state[3] = 0x10325476;
        }
        if (md5Constants[0] == 0) {
            for (int i = 0; i < 64; i++) {
                md5Constants[i] = (uint)(long)Math.Floor(Math.Abs(Math.Sin(i + 1)) * 4294967296.0);
            }
        }
        for (int i = 0; i < size; i++) {
            uint used = count[0] >> 3 & 63;
            buffer[used] = ((byte*)data)[i];
            count[0] += 8;
            if (count[0] < 8) {
                count[1]++;
            }
            if (used == 63) {
                Md5Block(state, (uint*)buffer);
            }
        }
    }

    private static void Md5Block(uint* state, uint* x)
    {
        uint a = state[0], b = state[1], c = state[2], d = state[3];
        for (int i = 0; i < 64; i++) {
            uint f;
            int g;
            if (i < 16) { f = (b & c) | (~b & d); g = i; }
            else if (i < 32) { f = (d & b) | (~d & c); g = (5 * i + 1) & 15; }
            else if (i < 48) { f = b ^ c ^ d; g = (3 * i + 5) & 15; }
            else { f = c ^ (b | ~d); g = (7 * i) & 15; }
            uint sum = a + f + md5Constants[i] + x[g];
            int shift = md5Shifts[(i >> 4) * 4 + (i & 3)];
            a = d; d = c; c = b;
            b += sum << shift | sum >> (32 - shift);
        }
        state[0] += a; state[1] += b; state[2] += c; state[3] += d;
    }

    /// <summary>
    /// Packs the library entry name (a folder or a file in the type's library folder) into one
    /// file: the header line, the type and name lines, then for each file a line with its path
    /// inside the entry and its length, followed by its bytes. False when the entry is missing or
    /// the package cannot be written.
    /// </summary>
    internal static bool CreatePackage(GeWideString* name, BitmapName* packageFileName, CaPackageType type)
    {
        string entryName = new string(GetWideStdStringData((StdTypes.WideCharPointer*)name));
        string entry = Path.Combine(LibraryFolder(type), entryName);
        string[] files = Directory.Exists(entry) ? Directory.GetFiles(entry, "*", SearchOption.AllDirectories) : File.Exists(entry) ? new[] { entry } : null;
        if (entryName.Length == 0 || files == null) {
            return false;
        }
        try {
            using (FileStream package = new FileStream(new string((char*)packageFileName), FileMode.Create, FileAccess.Write)) {
                byte[] head = Encoding.UTF8.GetBytes(PackageHeader + "\n" + type + "\n" + entryName + "\n");
                package.Write(head, 0, head.Length);
                foreach (string file in files) {
                    byte[] content = File.ReadAllBytes(file);
                    string path = file == entry ? Path.GetFileName(file) : file.Substring(entry.Length + 1).Replace(Path.DirectorySeparatorChar, '/');
                    byte[] line = Encoding.UTF8.GetBytes(path + "\t" + content.Length + "\n");
                    package.Write(line, 0, line.Length);
                    package.Write(content, 0, content.Length);
                }
            }
            return true;
        } catch (IOException) {
            return false;
        } catch (UnauthorizedAccessException) {
            return false;
        }
    }

    private static string LibraryFolder(CaPackageType type) => type == CaPackageType.Location ? LocationsFolder : type == CaPackageType.Furniture ? FurnitureFolder : LightsFolder;

    /// <summary>A line of a package (UTF-8, up to '\n'); null at the end of the file.</summary>
    private static string ReadPackageLine(Stream package)
    {
        var line = new MemoryStream();
        int b;
        while ((b = package.ReadByte()) >= 0 && b != '\n') {
            line.WriteByte((byte)b);
        }
        return b < 0 && line.Length == 0 ? null : Encoding.UTF8.GetString(line.ToArray());
    }

    /// <summary>
    /// Unpacks a package that CreatePackage wrote into its library folder: the entry, a folder with
    /// the package's files or the one file, is written there under its name, which is handed back.
    /// Null when the file is not a package or cannot be read or written.
    /// </summary>
    internal static string OpenPackage(string packageFileName)
    {
        try {
            using (FileStream package = File.OpenRead(packageFileName)) {
                CaPackageType type;
                if (ReadPackageLine(package) != PackageHeader || !Enum.TryParse(ReadPackageLine(package), out type)) {
                    return null;
                }
                string entryName = ReadPackageLine(package), entry = Path.Combine(LibraryFolder(type), entryName);
                for (string line; (line = ReadPackageLine(package)) != null; ) {
                    string[] parts = line.Split('\t');
                    byte[] content = new byte[int.Parse(parts[1])];
                    if (package.Read(content, 0, content.Length) != content.Length) {
                        return null;
                    }
                    string file = parts[0] == entryName ? entry : Path.Combine(entry, parts[0]);
                    Directory.CreateDirectory(Path.GetDirectoryName(file));
                    File.WriteAllBytes(file, content);
                }
                return entryName;
            }
        } catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is FormatException || e is OverflowException || e is IndexOutOfRangeException) {
            return null;
        }
    }

    /// <summary>
    /// Asks for a file to export to, starting in folderName: on OK the chosen file goes into
    /// fileName and its folder into folderName.
    /// </summary>
    internal static bool ShowFileDialog(string title, string filter, char* defaultExtension, BitmapName* folderName, BitmapName* fileName, IWin32Window window)
    {
        using (SaveFileDialog dialog = new SaveFileDialog()) {
            dialog.Title = title;
            dialog.Filter = filter;
            dialog.DefaultExt = new string(defaultExtension);
            dialog.InitialDirectory = new string((char*)folderName);
            dialog.FileName = new string((char*)fileName);
            if (dialog.ShowDialog(window) != DialogResult.OK) {
                return false;
            }
            SetNameText(fileName, dialog.FileName);
            SetNameText(folderName, Path.GetDirectoryName(dialog.FileName));
            return true;
        }
    }
}
