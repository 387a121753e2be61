// The Builder's string and name helpers that Module1 calls and nothing defines: the std::string and
// std::wstring members (28 bytes: characters inline at +4 while they fit, else a pointer there, the
// length at +20, the capacity at +24; see stubs/Engine/Module1.Stl.cs), the fixed wide strings
// (512 wide characters) and fixed byte strings, the wide/ANSI conversions, TinyXML's strings, the
// file-type checks of dropped files, and the name list the layout code fills.
using System;
using System.IO;
using System.Text;
using libcore;

internal unsafe partial class Module1
{
    internal static void AssignWideCharPointer(StdTypes.WideCharPointer* text, char* chars) => AssignStringChars(text, chars, wcslen(chars), 2);

    /// <summary>Empties the wstring; its storage stays.</summary>
    internal static void ClearWideCharPointer(StdTypes.WideCharPointer* text)
    {
        *(int*)((byte*)text + 20) = 0;
        *GetWideStdStringData(text) = '\0';
    }

    internal static bool IsWideCharPointerEmpty(StdTypes.WideCharPointer* text) => *(int*)((byte*)text + 20) == 0;
    internal static int CompareToWideString(GeWideString* text, char* other) => wcscmp(GetWideStdStringData((StdTypes.WideCharPointer*)text), other);
    internal static int CompareStdString(StdTypes.StdStringBase* text, sbyte* other) => strcmp(GetStdStringData(text), other);

    /// <summary>A string that holds characters.</summary>
    internal static bool HasStdStringChars(StdTypes.StdStringBase* text) => GetStdStringSize(text) != 0;

    /// <summary>True when the fixed wide string holds characters: not IsWideStringEmpty.</summary>
    internal static bool IsFixedWideStringSet(FixedWideString* text) => !IsWideStringEmpty(text);

    /// <summary>
    /// Copies length characters of source from start into the fixed wide string dest, cut at the
    /// source's end and at dest's 512 characters, and terminates it.
    /// </summary>
    private static void CopyWideRange(char* source, char* dest, uint start, uint length, uint capacity)
    {
        uint sourceLength = wcslen(source);
        uint n = start >= sourceLength ? 0 : Math.Min(length, sourceLength - start);
        n = Math.Min(n, capacity - 1);
        Buffer.MemoryCopy(source + start, dest, n * 2, n * 2);
        dest[n] = '\0';
    }

    internal static void CopyWideSubstring(FixedWideString* dest, FixedWideString* source, uint start, uint length) => CopyWideRange((char*)source, (char*)dest, start, length, 512);
    internal static void CopySubstring(FixedWideString* source, FixedWideString* dest, uint start, uint length) => CopyWideRange((char*)source, (char*)dest, start, length, 512);
    internal static void CopyWideBufferSubstring(WideBuffer1000* source, WideBuffer1000* dest, uint start, uint length) => CopyWideRange((char*)source, (char*)dest, start, length, 1000);

    /// <summary>The most recent conversions stay valid: each takes the oldest of eight slots.</summary>
    private static readonly int[] conversionSlots = new int[8];
    private static int conversionNext;

    private static byte* ConversionBuffer(uint bytes)
    {
        lock (conversionSlots) {
            int slot = conversionNext++ % conversionSlots.Length;
            ArenaFree((void*)conversionSlots[slot]);
            conversionSlots[slot] = (int)ArenaAllocate(bytes);
            return (byte*)conversionSlots[slot];
        }
    }

    /// <summary>A wide text as an 8-bit (ANSI) text in a conversion buffer; characters without one become '?'.</summary>
    internal static sbyte* WideToAnsi(char* text, bool temporary)
    {
        byte[] bytes = Encoding.Default.GetBytes(new string(text));
        byte* result = ConversionBuffer((uint)bytes.Length + 1);
        for (int i = 0; i < bytes.Length; i++) {
            result[i] = bytes[i];
        }
        return (sbyte*)result;
    }

    /// <summary>An 8-bit (ANSI) text as a wide text in a conversion buffer.</summary>
    internal static char* ConvertToWideString(sbyte* text, bool temporary)
    {
        string s = new string(text, 0, (int)strlen(text), Encoding.Default);
        char* result = (char*)ConversionBuffer((uint)(s.Length + 1) * 2);
        for (int i = 0; i < s.Length; i++) {
            result[i] = s[i];
        }
        return result;
    }

    internal static char* AnsiToWide(sbyte* text, bool temporary) => ConvertToWideString(text, temporary);

    /// <summary>TinyXML's string: a pointer to its representation (size, capacity, characters); none is the empty string.</summary>
    internal static sbyte* GetTiXmlStringChars(TiXmlString* text)
    {
        int rep = *(int*)text;
        return rep == 0 ? (sbyte*)ConversionBuffer(1) : (sbyte*)(rep + 8);
    }

    /// <summary>The fixed byte strings (il, iw): terminated characters in place.</summary>
    internal static sbyte* GetFixedByteStringChars(FixedNarrowString* text) => (sbyte*)text;
    internal static sbyte* GetFixedByteStringData(FixedNarrowString* text) => (sbyte*)text;
    internal static int CompareFixedByteString(FixedNarrowString* text, sbyte* other) => strcmp((sbyte*)text, other);
    internal static void ClearFixedByteString(FixedNarrowName* text) => *(byte*)text = 0;

    /// <summary>The undo action's description: the wstring at 4.</summary>
    internal static void SetActionName(BrabeDor.GeAction* action, string name)
    {
        fixed (char* chars = name) {
            AssignStringChars((byte*)action + 4, chars, (uint)name.Length, 2);
        }
    }

    /// <summary>A file the library takes when dropped: a package that CreatePackage wrote.</summary>
    internal static bool IsLibraryPackage(string fileName)
    {
        try {
            using (StreamReader reader = new StreamReader(fileName)) {
                return reader.ReadLine() == PackageHeader;
            }
        } catch (IOException) {
            return false;
        } catch (UnauthorizedAccessException) {
            return false;
        }
    }

    /// <summary>A file whose extension (any case) is one of the video extensions.</summary>
    internal static bool IsVideoFile(string fileName)
    {
        string extension = Path.GetExtension(fileName).TrimStart('.');
        for (int i = 0; i < GetSupportedFormatCount(); i++) {
            if (string.Equals(extension, GetVideoExtension(i), StringComparison.OrdinalIgnoreCase)) {
                return true;
            }
        }
        return false;
    }

    /// <summary>Appends an element of size bytes to a vector (begin, end, capacity end at 12, 16, 20), growing it as needed.</summary>
    internal static void VectorPushBack(void* vector, void* element, uint size)
    {
        int* slots = (int*)((byte*)vector + 12);
        if (slots[1] == slots[2]) {
            uint count = (uint)(slots[1] - slots[0]) / size;
            uint capacity = Math.Max(4u, count * 2);
            byte* storage = (byte*)AllocateElements(capacity, size);
            Buffer.MemoryCopy((void*)slots[0], storage, count * size, count * size);
            ArenaFree((void*)slots[0]);
            slots[0] = (int)storage;
            slots[1] = (int)(storage + count * size);
            slots[2] = (int)(storage + capacity * size);
        }
        Buffer.MemoryCopy(element, (void*)slots[1], size, size);
        slots[1] += (int)size;
    }

    /// <summary>Adds a name to the list.</summary>
    internal static void AppendEntryName(StdTypes.EntryVector* names, ObjectName* name) => VectorPushBack(names, name, 24);
}
