// The Builder's own functions that its forms call and nothing defines: the program's preferences
// block, undo/redo stack and recent-file list, the library lists of lights and furnishings and
// their renaming, the viewing window, movie frames, the maths constants, error reporting, and the
// licence and edition functions. The licence check stays in force: the edition level is the demo
// level unless the licence library reports a valid licence.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using BrabeDor;
using libcore;
using LogicNP.CryptoLicensing;

internal unsafe partial class Module1
{
    internal const float M_PI = (float)Math.PI;
    internal const float M_2PI = (float)(2.0 * Math.PI);

    /// <summary>The edition level without a valid licence: no add-new, drops, upload fields or customisation.</summary>
    internal const int DemoEditionLevel = 0;
    /// <summary>The highest edition level the code tests for (viewer customisation).</summary>
    internal const int FullEditionLevel = 3;

    /// <summary>
    /// The gallery's properties record (V5, at 200 of the gallery object): V4's 5560 bytes (V3's 5300
    /// and the image property at 5300), then what V5 adds, four 64-byte flood lights.
    /// </summary>
    internal const int GalleryPropertiesSize = 5816;
    internal const int FloodLightsOffset = 5560;

    /// <summary>Entries kept in the recent-file list; the oldest falls off the end.</summary>
    internal const int LRUListSize = 10;

    /// <summary>The install root's library folders; each entry (a folder or a file) is one item, named as on disk.</summary>
    internal static readonly string LocationsFolder = Path.Combine("Data Root", "Locations");
    internal static readonly string FurnitureFolder = Path.Combine("Data Root", "Furniture");
    internal static readonly string LightsFolder = Path.Combine("Data Root", "Lights");
    internal static readonly string LRUListFile = Path.Combine("Data Root", "System", "Recent Files.txt");

    private static CaGalleryPreferences* galleryPreferences;
    private static CaUndoRedo* undoRedo;
    private static cGalleria* galleria;
    /// <summary>Set by nnw once the licence check has failed: the demo restrictions then stay for the session.</summary>
    private static bool licenceNobbled;
    /// <summary>The location LoadNewLocation last opened.</summary>
    internal static string currentLocationName;
    /// <summary>The gallery file last saved or opened; null for a new gallery.</summary>
    internal static string currentGalleryFile;

    /// <summary>
    /// The program's one preferences block, made on first use in the engine's low arena and filled
    /// with the values a first start shows: the designers' movie settings, FTP on port 21, the
    /// start-up dialog on, the first style, and the user's pictures folder as the artwork folder;
    /// then the block as the preferences file holds it, when there is one (SaveGalleryPreferences).
    /// </summary>
    internal static CaGalleryPreferences* TheGalleryPreferences()
    {
        if (galleryPreferences == null) {
            CaGalleryPreferences* prefs = (CaGalleryPreferences*)core_malloc((uint)sizeof(CaGalleryPreferences), 1);
            prefs->MovieWidth = 400;
            prefs->MovieHeight = 300;
            prefs->MovieFPS = 30;
            prefs->MovieKeyFrames = 1;
            prefs->MovieDataRate = 2000 * 1024;
            prefs->WebGLPort = 21;
            *(int*)((byte*)prefs + 31120) = 21;
            SetPreferenceFlag(prefs, true);
            string pictures = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
            SetNameText(GetLastPreferenceName(prefs), pictures.Length > 0 ? pictures : Directory.GetCurrentDirectory());
            galleryPreferences = prefs;
            string file = GalleryPreferencesFile();
            if (File.Exists(file)) {
                byte[] block = File.ReadAllBytes(file);
                Marshal.Copy(block, 0, (IntPtr)prefs, Math.Min(block.Length, sizeof(CaGalleryPreferences)));
            }
        }
        return galleryPreferences;
    }

    /// <summary>The preferences file, as GetGalleryPreferencesPath names it.</summary>
    private static string GalleryPreferencesFile()
    {
        BitmapName* path = (BitmapName*)core_malloc(1024, 1);
        string file = new string((char*)GetGalleryPreferencesPath(path));
        core_free(path);
        return file;
    }

    /// <summary>Writes the preferences block to the preferences file: at close (ApplicationForm.DoFormClosed, or on leaving from the start-up dialog).</summary>
    internal static void SaveGalleryPreferences()
    {
        byte[] block = new byte[sizeof(CaGalleryPreferences)];
        Marshal.Copy((IntPtr)TheGalleryPreferences(), block, 0, block.Length);
        File.WriteAllBytes(GalleryPreferencesFile(), block);
    }

    /// <summary>
    /// The program's gallery object, made once in the low arena large enough for what the code reads
    /// of it: the selection vector at 168, the gallery's properties record at 200 (reset), the tour
    /// recording at 57724.
    /// </summary>
    internal static cGalleria* TheGalleria()
    {
        if (galleria == null) {
            galleria = (cGalleria*)core_malloc(65536, 1);
            ResetPropertiesV4((CaGalleryPropertiesV4*)GetGalleryProperties(galleria));
        }
        return galleria;
    }

    /// <summary>
    /// Flood light index (0 to 3) in the gallery's properties record, 64 bytes: ints at 0, 4, 8 and 12
    /// (enabled, directional, penetrating, sun source), the colour's red, green and blue at 16, 20 and
    /// 24, and the inclination and azimuth in radians at 28 and 32.
    /// </summary>
    internal static byte* GetFloodLight(int index)
    {
        return (byte*)GetGalleryProperties(TheGalleria()) + FloodLightsOffset + index * 64;
    }

    /// <summary>The object selected last in the gallery when it is of the class ("Light", "Artwork"), else null.</summary>
    internal static GeApplicationEntity* GetSelectedObject(string objectClass)
    {
        GeApplicationEntity* entity = GetSelectedEntityAt(TheGalleria(), -1);
        fixed (byte* name = Encoding.ASCII.GetBytes(objectClass + "\0")) {
            return entity != null && IsEntityClass(entity, (sbyte*)name) ? entity : null;
        }
    }

    /// <summary>
    /// Sets a light's colour: the diffuse colour of its property record (a ColorHdr at 68), pushed into
    /// the live light by CopySpotLightProperties for a light of subclass Spot, else CopyPointLightProperties;
    /// the gallery is marked changed.
    /// </summary>
    internal static void SetLightColour(GeApplicationEntity* light, float red, float green, float blue)
    {
        GeEntityProperties* properties = GetEntityProperties(light);
        ColorHdr* colour = (ColorHdr*)((byte*)properties + 68);
        SetColourRed(colour, red);
        SetColourGreen(colour, green);
        SetColourBlue(colour, blue);
        fixed (byte* spot = Encoding.ASCII.GetBytes("Spot\0")) {
            if (IsEntityOfClass(light, (sbyte*)spot)) {
                CopySpotLightProperties((CaGallerySpotLight*)GetEntityOwner(light), (CaGallerySpotLightPropertiesV4*)properties);
            } else {
                CopyPointLightProperties((CaGalleryPointLight*)GetEntityOwner(light), (CaGalleryPointLightPropertiesV4*)properties);
            }
        }
        MarkGalleryChanged();
    }

    /// <summary>
    /// Marks the gallery changed though no action was pushed (an object placed or deleted): the saved
    /// index becomes one the current index never takes, until RefreshUndoInterface sets it again.
    /// </summary>
    internal static void MarkGalleryChanged()
    {
        *(int*)((byte*)GetUndoRedo() + 28) = int.MinValue;
        ApplicationForm.Get()?.SetupUndoInterface();
    }

    /// <summary>Writes text into a 512-character name (SetBitmapName), cut to fit, always terminated.</summary>
    internal static void SetNameText(BitmapName* name, string text)
    {
        fixed (char* chars = text) {
            SetBitmapName(name, chars);
        }
    }

    /// <summary>
    /// The program's undo/redo stack: an empty action vector, current, saved and group-start
    /// indices of -1 (nothing done, nothing to save), no group open.
    /// </summary>
    internal static CaUndoRedo* GetUndoRedo()
    {
        if (undoRedo == null) {
            CaUndoRedo* stack = (CaUndoRedo*)core_malloc(40, 1);
            *(int*)((byte*)stack + 24) = -1;
            *(int*)((byte*)stack + 28) = -1;
            *(int*)((byte*)stack + 32) = -1;
            undoRedo = stack;
        }
        return undoRedo;
    }

    /// <summary>
    /// Asks before unsaved changes are dropped: Yes saves them (Save), No drops them. True when there
    /// are none, they are saved or dropped; false when the user cancels or the save does not happen.
    /// The callers pass false for the two flags, which change nothing here.
    /// </summary>
    internal static bool QuerySaveChanges(CaUndoRedo* undo, bool first, bool second)
    {
        if (!IsUndoStackDirty(undo)) {
            return true;
        }
        DialogResult answer = MessageBox.Show(ApplicationForm.Get(), GetLocalizedText("MSG-001"), GetLocalizedText("IAB-082"),
            MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
        return answer == DialogResult.Yes ? SaveGalleryCommand(false) : answer == DialogResult.No;
    }

    /// <summary>
    /// The recent-file list: a vector of 1024-byte names (begin, end and capacity in 32-bit slots
    /// at 12, 16 and 20) with room for LRUListSize names, read from the recent-file file.
    /// </summary>
    internal static CaGalleryLRUList* LoadLRUList()
    {
        CaGalleryLRUList* list = (CaGalleryLRUList*)core_malloc(24, 1);
        int names = core_malloc(LRUListSize * 1024, 1);
        *(int*)((byte*)list + 12) = names;
        *(int*)((byte*)list + 16) = names;
        *(int*)((byte*)list + 20) = names + LRUListSize * 1024;
        if (File.Exists(LRUListFile)) {
            string[] lines = File.ReadAllLines(LRUListFile);
            for (int i = Math.Min(lines.Length, LRUListSize) - 1; i >= 0; i--) {
                if (lines[i].Length > 0) {
                    AddLRUName(list, lines[i]);
                }
            }
        }
        return list;
    }

    /// <summary>Puts the file first in the list; an entry for the same file (any case) moves up.</summary>
    internal static void AddFileToLRUList(CaGalleryLRUList* list, BitmapName* fileName)
    {
        AddLRUName(list, new string((char*)fileName));
    }

    private static void AddLRUName(CaGalleryLRUList* list, string name)
    {
        byte* begin = (byte*)*(int*)((byte*)list + 12);
        int count = (*(int*)((byte*)list + 16) - *(int*)((byte*)list + 12)) >> 10;
        int found = count;
        for (int i = 0; i < count; i++) {
            if (string.Compare(new string((char*)(begin + i * 1024)), name, StringComparison.OrdinalIgnoreCase) == 0) {
                found = i;
            }
        }
        int last = Math.Min(found, LRUListSize - 1);
        Buffer.MemoryCopy(begin, begin + 1024, (LRUListSize - 1) * 1024, last * 1024);
        SetNameText((BitmapName*)begin, name);
        if (found == count && count < LRUListSize) {
            *(int*)((byte*)list + 16) += 1024;
        }
    }

    /// <summary>Takes the file (any case) off the list; the others keep their order.</summary>
    internal static void RemoveFileFromLRUList(CaGalleryLRUList* list, string name)
    {
        List<string> files = GetLRUFiles(list);
        files.RemoveAll(file => string.Compare(file, name, StringComparison.OrdinalIgnoreCase) == 0);
        *(int*)((byte*)list + 16) = *(int*)((byte*)list + 12);
        for (int i = files.Count - 1; i >= 0; i--) {
            AddLRUName(list, files[i]);
        }
    }

    /// <summary>The files of the list, newest first: the names between the vector's begin and end slots.</summary>
    internal static List<string> GetLRUFiles(CaGalleryLRUList* list)
    {
        List<string> files = new List<string>();
        for (byte* name = (byte*)*(int*)((byte*)list + 12); name < (byte*)*(int*)((byte*)list + 16); name += 1024) {
            files.Add(new string((char*)name));
        }
        return files;
    }

    /// <summary>Writes the list to the recent-file file, newest first, one file a line.</summary>
    internal static void SaveLRUList(CaGalleryLRUList* list)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(LRUListFile));
        File.WriteAllLines(LRUListFile, GetLRUFiles(list));
    }

    /// <summary>
    /// Fills a navigation list with a library folder's entries, tagged with their kind; an entry with
    /// a kept picture (SetLibraryThumbnail) shows it as its icon in both sizes, the others none.
    /// </summary>
    internal static void FillLibraryList(ListView list, string folder, string tag, int selected, ImageList images, ImageList smallImages)
    {
        list.BeginUpdate();
        list.Items.Clear();
        images.Images.Clear();
        smallImages.Images.Clear();
        if (Directory.Exists(folder)) {
            string[] entries = Directory.GetFileSystemEntries(folder);
            Array.Sort(entries, StringComparer.OrdinalIgnoreCase);
            foreach (string entry in entries) {
                string name = Path.GetFileName(entry);
                byte[] picture;
                delete(ReadThumbnail(folder, name, out picture));
                int image = -1;
                if (picture.Length > 0) {
                    using (Image thumbnail = Image.FromStream(new MemoryStream(picture))) {
                        image = images.Images.Count;
                        images.Images.Add(new Bitmap(thumbnail, images.ImageSize));
                        smallImages.Images.Add(new Bitmap(thumbnail, smallImages.ImageSize));
                    }
                }
                ListViewItem item = list.Items.Add(name, name, image);
                item.Tag = tag;
            }
        }
        if (selected >= 0 && selected < list.Items.Count) {
            list.Items[selected].Selected = true;
        }
        list.EndUpdate();
    }

    /// <summary>Lists the light library; selected is the index of the item to select, -1 for none.</summary>
    internal static void FillLightsList(ListView list, int selected, ImageList images, ImageList smallImages)
    {
        FillLibraryList(list, LightsFolder, "Light", selected, images, smallImages);
    }

    /// <summary>Lists the furniture library.</summary>
    internal static void FillFurnishingsList(ListView list, ImageList images, ImageList smallImages)
    {
        FillLibraryList(list, FurnitureFolder, "Furniture", -1, images, smallImages);
    }

    /// <summary>
    /// The file that keeps a library item's thumbnail: a CaThumbnailHeader (8 bytes), one CaThumbnail
    /// (the item's name at 0; for a location the camera position, a GeVector3, at 1024 and 1 at 1040
    /// once one is kept), then the item's picture as PNG once one is kept.
    /// </summary>
    private static string ThumbnailFile(string folder, string name)
    {
        return Path.Combine("Data Root", "System", "Thumbnails", Path.GetFileName(folder), name + ".thumbnail");
    }

    /// <summary>
    /// An item's thumbnail header and record, read into the low arena (a new pair when the item has
    /// none), and its picture (empty when none is kept). The caller deletes the block.
    /// </summary>
    private static byte* ReadThumbnail(string folder, string name, out byte[] picture)
    {
        byte* block = (byte*)ArenaAllocate(8 + 1056);
        string file = ThumbnailFile(folder, name);
        byte[] bytes = File.Exists(file) ? File.ReadAllBytes(file) : new byte[0];
        if (bytes.Length >= 8 + 1056 && BitConverter.ToInt32(bytes, 0) == -889275714) {
            System.Runtime.InteropServices.Marshal.Copy(bytes, 0, (IntPtr)block, 8 + 1056);
        } else {
            bytes = new byte[8 + 1056];
            InitThumbnailHeader((Thumbnails.CaThumbnailHeader*)block);
            SetNameText((BitmapName*)ResetThumbnail((Thumbnails.CaThumbnail*)(block + 8)), name);
        }
        picture = new byte[bytes.Length - 8 - 1056];
        Array.Copy(bytes, 8 + 1056, picture, 0, picture.Length);
        return block;
    }

    /// <summary>Writes an item's thumbnail header, record and picture, and deletes the block.</summary>
    private static void WriteThumbnail(string folder, string name, byte* block, byte[] picture)
    {
        string file = ThumbnailFile(folder, name);
        byte[] bytes = new byte[8 + 1056 + picture.Length];
        System.Runtime.InteropServices.Marshal.Copy((IntPtr)block, bytes, 0, 8 + 1056);
        picture.CopyTo(bytes, 8 + 1056);
        delete(block);
        Directory.CreateDirectory(Path.GetDirectoryName(file));
        File.WriteAllBytes(file, bytes);
    }

    /// <summary>Keeps a picture (PNG bytes) as a library item's thumbnail.</summary>
    internal static void SetLibraryThumbnail(string folder, string name, byte[] png)
    {
        byte[] picture;
        WriteThumbnail(folder, name, ReadThumbnail(folder, name, out picture), png);
    }

    /// <summary>The camera of the active scene's manager, which the viewing window shows.</summary>
    private static GeCamera* ViewCamera()
    {
        return GetManagerCamera(GetSceneManager(GetActiveScene()));
    }

    /// <summary>Keeps the camera's position for the location if it is the open one; false when it is not.</summary>
    internal static bool SetLocationPosition(string name)
    {
        if (name != currentLocationName) {
            return false;
        }
        byte[] picture;
        byte* block = ReadThumbnail(LocationsFolder, name, out picture);
        GetCameraPosition(ViewCamera(), (libmaths.GeVector3*)(block + 8 + 1024));
        *(int*)(block + 8 + 1040) = 1;
        WriteThumbnail(LocationsFolder, name, block, picture);
        return true;
    }

    /// <summary>
    /// Renames a library entry on disk; gives the new name, or null when the name is empty or not a
    /// valid file name, the entry is missing or the new name is taken.
    /// </summary>
    private static string RenameLibraryEntry(string folder, string oldName, string newName)
    {
        newName = newName.Trim();
        if (newName.Length == 0 || newName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0) {
            return null;
        }
        string from = Path.Combine(folder, oldName);
        string to = Path.Combine(folder, newName);
        try {
            if (Directory.Exists(from)) {
                Directory.Move(from, to);
            } else {
                File.Move(from, to);
            }
        } catch (IOException) {
            return null;
        }
        if (File.Exists(ThumbnailFile(folder, oldName))) {
            File.Move(ThumbnailFile(folder, oldName), ThumbnailFile(folder, newName));
        }
        if (currentLocationName == oldName && folder == LocationsFolder) {
            currentLocationName = newName;
        }
        return newName;
    }

    /// <summary>
    /// Deletes a library entry (a folder with all it holds, or a file) from disk; false when it
    /// cannot be removed. A deleted location is no longer the open one.
    /// </summary>
    internal static bool DeleteLibraryEntry(string folder, string name)
    {
        string entry = Path.Combine(folder, name);
        try {
            if (Directory.Exists(entry)) {
                Directory.Delete(entry, true);
            } else {
                File.Delete(entry);
            }
        } catch (IOException) {
            return false;
        } catch (UnauthorizedAccessException) {
            return false;
        }
        if (File.Exists(ThumbnailFile(folder, name))) {
            File.Delete(ThumbnailFile(folder, name));
        }
        if (currentLocationName == name && folder == LocationsFolder) {
            currentLocationName = null;
        }
        return true;
    }

    internal delegate bool PackageFunction(GeWideString* name, BitmapName* packageFileName);

    /// <summary>
    /// Writes the package of a library entry to a file through the kind's package function
    /// (CreateLocationPackage, CreateFurniturePackage or CreateLightPackage); false when it fails.
    /// </summary>
    internal static bool PackageLibraryEntry(PackageFunction create, string name, string fileName)
    {
        GeWideString* entry = (GeWideString*)ArenaAllocate(28);
        BitmapName* file = (BitmapName*)ArenaAllocate(1024);
        ConstructWideStdString((StdTypes.WideCharPointer*)entry);
        fixed (char* chars = name) {
            AssignWideCharPointer((StdTypes.WideCharPointer*)entry, chars);
        }
        SetNameText(file, fileName);
        bool written = create(entry, file);
        ReleaseWideStdString((StdTypes.WideCharPointer*)entry);
        delete(entry);
        delete(file);
        return written;
    }

    internal static string RenameLocation(string oldName, string newName)
    {
        return RenameLibraryEntry(LocationsFolder, oldName, newName);
    }

    /// <summary>Renames a furnishing.</summary>
    internal static string RenameFurnishing(string oldName, string newName)
    {
        return RenameLibraryEntry(FurnitureFolder, oldName, newName);
    }

    internal static string RenameLight(string oldName, string newName)
    {
        return RenameLibraryEntry(LightsFolder, oldName, newName);
    }

    /// <summary>
    /// Relights the named location: it is opened first if it is not the open one (as a double click
    /// opens it), then its light maps are rebuilt under a progress dialog. False when it could not be opened.
    /// </summary>
    internal static bool SetLocationLighting(string name)
    {
        if (name != currentLocationName) {
            ApplicationForm.Get().OpenNewLocation(name);
        }
        if (name != currentLocationName) {
            return false;
        }
        ReloadLightMaps();
        return true;
    }

    /// <summary>
    /// The work of the new-location dialog (ApplicationForm.OpenNewLocation): the location the form
    /// holds becomes the open one, if it is in the library, and the camera goes to its kept position.
    /// </summary>
    internal static bool LoadNewLocation(ProcessForm processForm)
    {
        string name = ApplicationForm.Get().NewLocationName();
        if (name == null || !(Directory.Exists(Path.Combine(LocationsFolder, name)) || File.Exists(Path.Combine(LocationsFolder, name)))) {
            return false;
        }
        currentLocationName = name;
        byte[] picture;
        byte* block = ReadThumbnail(LocationsFolder, name, out picture);
        if (*(int*)(block + 8 + 1040) != 0) {
            SetCameraPosition((cGalleryCamera*)ViewCamera(), (libmaths.GeVector3*)(block + 8 + 1024), false);
        }
        delete(block);
        return true;
    }

    /// <summary>
    /// The work of the IAB-56 and IAB-58 progress dialogs (ShowIabProcessDialog,
    /// ShowSecondProcessDialog): nothing in the code says what they ran, so they report not done.
    /// </summary>
    internal static bool gxy(ProcessForm processForm)
    {
        return false;
    }

    internal static bool gyb(ProcessForm processForm)
    {
        return false;
    }

    /// <summary>
    /// Writes a distribution of the open gallery into a folder: the open location's library entry,
    /// the viewer settings and the gallery file (named after the location). False when no location
    /// is open or the gallery file cannot be written.
    /// </summary>
    internal static bool CreateDistribution(string folder)
    {
        if (currentLocationName == null) {
            return false;
        }
        Directory.CreateDirectory(folder);
        CopyEntry(Path.Combine(LocationsFolder, currentLocationName), Path.Combine(folder, currentLocationName));
        if (File.Exists(ViewerCustomisationForm.ViewerSettingsFile)) {
            CopyEntry(ViewerCustomisationForm.ViewerSettingsFile, Path.Combine(folder, Path.GetFileName(ViewerCustomisationForm.ViewerSettingsFile)));
        }
        return WriteGallery(Path.Combine(folder, currentLocationName + "." + GalleryFileExtension));
    }

    private static void CopyEntry(string source, string target)
    {
        if (!Directory.Exists(source)) {
            File.Copy(source, target, true);
            return;
        }
        Directory.CreateDirectory(target);
        foreach (string entry in Directory.GetFileSystemEntries(source)) {
            CopyEntry(entry, Path.Combine(target, Path.GetFileName(entry)));
        }
    }

    /// <summary>The file of a WebGL distribution that holds the gallery scene as JSON.</summary>
    internal const string WebGLSceneFile = "scene.json";

    /// <summary>
    /// Writes the gallery scene into the distribution folder as JSON through the JSON writer: each
    /// scene object with its name, class and transform (the identity until one is set). False when
    /// the file cannot be made.
    /// </summary>
    internal static bool WriteWebGLScene(string folder)
    {
        JSONWriter* writer = (JSONWriter*)ArenaAllocate(16);
        fixed (char* fileName = Path.Combine(folder, WebGLSceneFile)) {
            InitFile((GeFile*)writer, fileName, GeFileAccess.Write, false, GeFileCaching.Normal);
        }
        if (!IsFileValid((GeFile*)writer)) {
            ArenaFree(writer);
            return false;
        }
        float* matrix = (float*)ArenaAllocate(64);
        StdTypes.EntityPointerVector* objects = TheGallerySceneObjects();
        WriteJsonText(writer, "{\"objects\":[");
        for (uint position = 0; position < GetElementCount(objects); position++) {
            GeApplicationEntity* entity = (GeApplicationEntity*)*(int*)GetElementAt(objects, position);
            sbyte* name = GetNameChars((ObjectName*)((byte*)GetEntityProperties(entity) + 4));
            WriteJsonText(writer, position == 0 ? "{\"name\":" : ",{\"name\":");
            WriteJsonString(writer, ConvertToWideString(name, true), true);
            WriteJsonText(writer, ",\"class\":");
            WriteJsonString(writer, ConvertToWideString(GetNameChars(AsEntityObject(entity)), true), true);
            WriteJsonText(writer, ",\"transform\":");
            SetIdentity(matrix);
            if (FindSceneObject(new string(name)).Values.TryGetValue("transform", out string transform)) {
                string[] values = transform.Split(' ');
                for (int i = 0; i < 16; i++) {
                    matrix[i] = float.Parse(values[i], CultureInfo.InvariantCulture);
                }
            }
            WriteMatrix44Object(writer, (libmaths.GeMatrix44*)matrix);
            WriteJsonText(writer, "}");
        }
        WriteJsonText(writer, "]}\n");
        ReleaseJsonWriter(writer);
        ArenaFree(matrix);
        ArenaFree(writer);
        return true;
    }

    /// <summary>
    /// Uploads a distribution folder with the Uploader found beside the Builder: host and target
    /// folder from the URL, the server type as listed (0 FTP, 1 SFTP), the log beside the folder.
    /// Each argument is quoted under Windows' command-line rules, so it arrives as typed: a quote is
    /// escaped with a backslash, and the backslashes right before a quote or before the closing quote
    /// are doubled (other backslashes are literal). True when the Uploader ends with 0.
    /// </summary>
    internal static bool UploadDistribution(string folder, string url, string userName, string password, int port, int serverType)
    {
        folder = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar);
        string[] arguments = { GetUrlHostPart(url), userName, password, GetUrlPathPart(url), port.ToString(), serverType.ToString(), folder, folder + ".upload.log" };
        var start = new ProcessStartInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Uploader.exe"),
            "\"" + string.Join("\" \"", Array.ConvertAll(arguments, a => Regex.Replace(a, @"(\\*)(""|\z)", m => m.Groups[1].Value + m.Groups[1].Value + (m.Groups[2].Length > 0 ? "\\\"" : "")))) + "\"");
        start.UseShellExecute = false;
        using (Process uploader = Process.Start(start)) {
            uploader.WaitForExit();
            return uploader.ExitCode == 0;
        }
    }

    /// <summary>Has the viewing window drawn again.</summary>
    internal static void RefreshViewingWindow()
    {
        ApplicationForm form = ApplicationForm.Get();
        if (form != null) {
            form.ViewWindow().Invalidate();
        }
    }

    /// <summary>
    /// Paints the viewing window: the renderer stand-in draws no scene, so the window shows a plain
    /// black frame.
    /// </summary>
    internal static void PaintViewingWindow()
    {
        ApplicationForm form = ApplicationForm.Get();
        if (form != null) {
            using (Graphics graphics = form.ViewWindow().CreateGraphics()) {
                graphics.Clear(Color.Black);
            }
        }
    }

    /// <summary>
    /// Converts a bitmap in place to the movie frame layout: bitsPerPixel bits a pixel, each
    /// channel of the source (0xAARRGGBB words, or 0xRRGGBB in 24 bits) placed under its mask.
    /// </summary>
    internal static void SetUpGeBitmapForMovieMaking(libimage.GeBitmap* bitmap, libimage.GeBitmap.GeConversionQuality quality, libimage.GeBitmap.GePixelFormat format, int bitsPerPixel, uint redMask, uint greenMask, uint blueMask, uint alphaMask)
    {
        int from = GetBytesPerPixel(bitmap), to = bitsPerPixel >> 3;
        byte* pixels = GetBitmapData(bitmap);
        int count = GetBitmapWidth(bitmap) * GetBitmapHeight(bitmap);
        for (int i = 0; i < count; i++) {
            byte* source = pixels + i * from;
            uint argb = source[0] | (uint)source[1] << 8 | (uint)source[2] << 16 | (from > 3 ? (uint)source[3] << 24 : 0xFF000000u);
            uint packed = PlaceUnderMask(argb >> 16 & 0xFF, redMask) | PlaceUnderMask(argb >> 8 & 0xFF, greenMask) |
                PlaceUnderMask(argb & 0xFF, blueMask) | PlaceUnderMask(argb >> 24, alphaMask);
            byte* target = pixels + i * to;
            for (int b = 0; b < to; b++) {
                target[b] = (byte)(packed >> (8 * b));
            }
        }
        *(int*)((byte*)bitmap + 68) = bitsPerPixel;
    }

    private static uint PlaceUnderMask(uint channel, uint mask)
    {
        if (mask == 0) {
            return 0;
        }
        int shift = 0;
        while ((mask >> shift & 1) == 0) {
            shift++;
        }
        return channel << shift & mask;
    }

    /// <summary>Nearest whole number, halves away from zero (RoundToInt under the name LightRangeForm calls).</summary>
    internal static int Round(float value) => RoundToInt(value);

    /// <summary>Tells the user of an error that stopped the named part of the program.</summary>
    internal static void FatalError(string where, Exception ex)
    {
        MessageBox.Show(ex.Message, where, MessageBoxButtons.OK, MessageBoxIcon.Error);
    }

    /// <summary>
    /// True for a valid licence with no limit on its usage days. CreateLicense calls it before the
    /// licence service is set; GetRemainingUsageDays and GetLicensedDaysIfActive test it.
    /// </summary>
    internal static bool nnv(CryptoLicense license)
    {
        return license.Status == LicenseStatus.Valid && license.RemainingUsageDays < 0;
    }

    /// <summary>Authorises, and when the licence is not valid nobbles the program to its demo level for the session.</summary>
    internal static void nnw(bool licenceValid)
    {
        if (!licenceValid) {
            licenceNobbled = true;
        }
    }

    /// <summary>Takes the licence state found at start-up (ApplicationForm.Form_Load).</summary>
    internal static void UpdateLicenceState(bool licenceValid)
    {
        nnw(licenceValid);
    }

    /// <summary>
    /// The edition level (also called nnx, GetEdition and GetLicenceLevel): the demo level unless the
    /// licence is valid and has not been nobbled; then the level its user data names after '#'.
    /// </summary>
    internal static int GetEditionLevel()
    {
        if (licenceNobbled || !IsLicenseValid()) {
            return DemoEditionLevel;
        }
        string userData = CreateLicense().UserData;
        int separator = userData.IndexOf('#');
        int level;
        if (separator < 0 || !int.TryParse(userData.Substring(separator + 1), out level)) {
            return DemoEditionLevel;
        }
        return Math.Max(DemoEditionLevel, Math.Min(FullEditionLevel, level));
    }
}
