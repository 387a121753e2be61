// The Builder's gallery file and the undo stack's steps, which nothing in the first commit holds. A
// gallery file (GalleryFileExtension) holds the file version, the gallery's properties record (V5),
// the number of scene objects and each object as its file item (the item's size at 0, class at 4,
// subclass at 28, property record from 52) followed by the named values the scene keeps for it,
// each a count of UTF-16 characters and the characters. Undo and redo move the stack's current
// index (at 24) over its actions and apply each through its class's Apply*Undo or Apply*Redo; an
// action's first 32-bit slot (its vtable) holds the index of its class in actionSteps.
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using BrabeDor;
using libcore;

internal unsafe partial class Module1
{
    internal const int GalleryFileVersion = 1;
    internal const string GalleryFileExtension = "gallery";

    private static bool WriteText(GeFile* file, string text)
    {
        int length = text.Length;
        fixed (char* chars = text) {
            return WriteFileData(file, &length, 4) && WriteFileData(file, chars, (uint)length * 2);
        }
    }

    /// <summary>A text as WriteText writes it; null when the file ends first or the length is past the file's size.</summary>
    private static string ReadText(GeFile* file)
    {
        int length;
        if (!ReadFileBytes(file, &length, 4) || length < 0 || (ulong)length > GetFileSize(file)) {
            return null;
        }
        char[] chars = new char[length];
        fixed (char* text = chars) {
            return ReadFileBytes(file, text, (uint)length * 2) ? new string(chars) : null;
        }
    }

    /// <summary>Writes the gallery to the file; then it is the current file. False when the file cannot be written.</summary>
    internal static bool SaveGallery(string fileName)
    {
        bool saved = WriteGallery(fileName);
        if (saved) {
            SetGalleryFile(fileName);
        }
        return saved;
    }

    /// <summary>Writes the gallery to the file (a copy: the current file stays as it is). False when the file cannot be written.</summary>
    internal static bool WriteGallery(string fileName)
    {
        GeFile* file = (GeFile*)core_malloc(16, 1);
        fixed (char* name = fileName) {
            InitFile(file, name, GeFileAccess.Write, false, GeFileCaching.Sequential);
        }
        int version = GalleryFileVersion, count = sceneObjects.Count;
        bool saved = WriteFileData(file, &version, 4) && WriteFileData(file, GetGalleryProperties(TheGalleria()), GalleryPropertiesSize) && WriteFileData(file, &count, 4);
        foreach (SceneObject o in sceneObjects) {
            int size = 48 + o.Properties.Length, values = o.Values.Count;
            saved = saved && WriteFileData(file, &size, 4) && WriteFileData(file, o.Entity, 48) &&
                WriteFileData(file, GetEntityProperties(o.Entity), (uint)o.Properties.Length) && WriteFileData(file, &values, 4);
            foreach (KeyValuePair<string, string> value in o.Values) {
                saved = saved && WriteText(file, value.Key) && WriteText(file, value.Value);
            }
        }
        CloseFile(file);
        core_free(file);
        return saved;
    }

    /// <summary>
    /// Reads a gallery file: the scene is cleared and each object created with its values, the
    /// undo stack cleared, and the file becomes the current one. False, with nothing changed, when
    /// the file is not a gallery file of this version or ends early or runs on after its objects.
    /// </summary>
    internal static bool LoadGallery(string fileName)
    {
        GeFile* file = (GeFile*)core_malloc(16, 1);
        fixed (char* name = fileName) {
            InitFile(file, name, GeFileAccess.Read, false, GeFileCaching.Sequential);
        }
        byte* properties = (byte*)core_malloc(GalleryPropertiesSize, 1);
        var items = new List<IntPtr>();
        var values = new List<string[]>();
        int version = 0, count = 0;
        bool loaded = ReadFileBytes(file, &version, 4) && version == GalleryFileVersion &&
            ReadFileBytes(file, properties, GalleryPropertiesSize) && ReadFileBytes(file, &count, 4);
        for (int i = 0; loaded && i < count; i++) {
            int size, valueCount = 0;
            loaded = ReadFileBytes(file, &size, 4) && size >= 48 && (ulong)size <= GetFileSize(file);
            if (loaded) {
                byte* item = (byte*)core_malloc((uint)size + 4, 1);
                items.Add((IntPtr)item);
                *(int*)item = size;
                loaded = ReadFileBytes(file, item + 4, (uint)size) && ReadFileBytes(file, &valueCount, 4) && (ulong)valueCount <= GetFileSize(file);
            }
            string[] texts = new string[loaded ? valueCount * 2 : 0];
            for (int t = 0; loaded && t < texts.Length; t++) {
                loaded = (texts[t] = ReadText(file)) != null;
            }
            values.Add(texts);
        }
        loaded = loaded && !ReadFileBytes(file, &version, 1);
        CloseFile(file);
        core_free(file);
        if (loaded) {
            RemoveObjectsByClass(TheGalleria(), null, null);
            Buffer.MemoryCopy(properties, GetGalleryProperties(TheGalleria()), GalleryPropertiesSize, GalleryPropertiesSize);
            for (int i = 0; i < items.Count; i++) {
                GeApplicationEntity* entity = CreateEntityFromFile(TheGalleria(), (sGalleryFileItem*)items[i], false);
                for (int t = 0; t < values[i].Length; t += 2) {
                    SetSceneValue((ObjectName*)((byte*)GetEntityProperties(entity) + 4), values[i][t], values[i][t + 1]);
                }
            }
            ResetUndoStack(GetUndoRedo());
            SetGalleryFile(fileName);
        }
        foreach (IntPtr item in items) {
            core_free((void*)item);
        }
        core_free(properties);
        return loaded;
    }

    /// <summary>After a load or save: the file is the current one, nothing is unsaved, the title names it and it heads the recent files.</summary>
    private static void SetGalleryFile(string fileName)
    {
        currentGalleryFile = fileName;
        RefreshUndoInterface(GetUndoRedo());
        BitmapName* name = (BitmapName*)core_malloc(1024, 1);
        SetNameText(name, Path.GetFileNameWithoutExtension(fileName));
        SetWindowTitle((char*)name);
        SetNameText(name, fileName);
        ApplicationForm.Get().AddLRUFile(name);
        core_free(name);
    }

    /// <summary>Empties the undo stack: no actions, nothing done.</summary>
    private static void ResetUndoStack(CaUndoRedo* undo)
    {
        ClearUndoStack(undo);
        *(int*)((byte*)undo + 24) = -1;
    }

    /// <summary>A new gallery: an empty scene, the properties record reset, no current file, the undo stack empty and nothing unsaved.</summary>
    internal static void NewGallery()
    {
        RemoveObjectsByClass(TheGalleria(), null, null);
        memset(GetGalleryProperties(TheGalleria()), 0, GalleryPropertiesSize);
        ResetPropertiesV4((CaGalleryPropertiesV4*)GetGalleryProperties(TheGalleria()));
        currentGalleryFile = null;
        ResetUndoStack(GetUndoRedo());
        RefreshUndoInterface(GetUndoRedo());
    }

    /// <summary>
    /// Save: the gallery goes to its current file; with none, or for Save As, to the file the export
    /// dialog gives, starting in the current file's folder (the documents folder for a new gallery).
    /// False when the user cancels or the file cannot be written (then a message says so).
    /// </summary>
    internal static bool SaveGalleryCommand(bool saveAs)
    {
        string fileName = currentGalleryFile;
        if (saveAs || fileName == null) {
            BitmapName* name = (BitmapName*)core_malloc(2048, 1);
            GeWideString* extension = InitWideString((GeWideString*)core_malloc(28, 1));
            fixed (char* text = GalleryFileExtension) {
                AssignWideCharPointer((StdTypes.WideCharPointer*)extension, text);
            }
            SetNameText((BitmapName*)((byte*)name + 1024), fileName == null ? Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments) : Path.GetDirectoryName(Path.GetFullPath(fileName)));
            fileName = ShowExportDialog(name, (BitmapName*)((byte*)name + 1024), extension, ApplicationForm.Get()) ? new string((char*)name) : null;
            ReleaseWideString(extension);
            core_free(extension);
            core_free(name);
        }
        if (fileName != null && !SaveGallery(fileName)) {
            MessageBox.Show(ApplicationForm.Get(), string.Format(GetLocalizedText("MSG-003"), fileName), GetLocalizedText("IAB-082"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
        }
        return fileName != null;
    }

    private delegate bool ActionStep(GeAction* action);

    /// <summary>Each action class's undo and redo, by the index its vtable slot holds.</summary>
    private static readonly ActionStep[,] actionSteps = {
        { a => ApplyLightTransformUndo((GeActionLightTransform*)a), a => ApplyLightTransformRedo((GeActionLightTransform*)a) },
        { a => ApplyArtworkTransformUndo((GeActionArtworkTransform*)a), a => ApplyArtworkTransformRedo((GeActionArtworkTransform*)a) },
        { a => ApplyArtworkWidthUndo((GeActionArtworkWidth*)a), a => ApplyArtworkWidthRedo((GeActionArtworkWidth*)a) },
        { a => ApplyArtworkHeightUndo((GeActionArtworkHeight*)a), a => ApplyArtworkHeightRedo((GeActionArtworkHeight*)a) },
        { a => ApplyFurnitureTransformUndo((GeActionFurnitureTransform*)a), a => ApplyFurnitureTransformRedo((GeActionFurnitureTransform*)a) },
        { a => ApplyFurnitureScaleUndo((GeActionFurnitureScale*)a), a => ApplyFurnitureScaleRedo((GeActionFurnitureScale*)a) },
        { a => ApplyFurnitureAngleUndo((GeActionFurnitureAngle*)a), a => ApplyFurnitureAngleRedo((GeActionFurnitureAngle*)a) },
        { a => ApplyLightScaleUndo((GeActionLightScale*)a), a => ApplyLightScaleRedo((GeActionLightScale*)a) },
        { a => ApplyLightAngleUndo((GeActionLightAngle*)a), a => ApplyLightAngleRedo((GeActionLightAngle*)a) },
    };

    private static GeAction* GetActionAt(CaUndoRedo* undo, int index) => (GeAction*)*(int*)GetElementAt((StdTypes.ActionVector*)undo, (uint)index);

    /// <summary>
    /// Undo: the action at the current index is undone and the index moves back; an action that
    /// ends a group takes the group's earlier actions back with it, to the one that starts it.
    /// </summary>
    internal static void StepUndo(CaUndoRedo* undo)
    {
        bool group = CanUndo(undo) && IsActionEndEdit(GetActionAt(undo, *(int*)((byte*)undo + 24)));
        while (CanUndo(undo)) {
            GeAction* action = GetActionAt(undo, (*(int*)((byte*)undo + 24))--);
            actionSteps[*(int*)action, 0](action);
            if (!group || IsActionStartEdit(action)) {
                break;
            }
        }
        ApplicationForm.Get().SetupUndoInterface();
    }

    /// <summary>Redo: the next action is redone and the index moves on; one that starts a group brings the rest of it, to the one that ends it.</summary>
    internal static void StepRedo(CaUndoRedo* undo)
    {
        bool group = CanRedo(undo) && IsActionStartEdit(GetActionAt(undo, *(int*)((byte*)undo + 24) + 1));
        while (CanRedo(undo)) {
            GeAction* action = GetActionAt(undo, ++*(int*)((byte*)undo + 24));
            actionSteps[*(int*)action, 1](action);
            if (!group || IsActionEndEdit(action)) {
                break;
            }
        }
        ApplicationForm.Get().SetupUndoInterface();
    }
}
