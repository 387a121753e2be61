/*
 * Runs whole file workflows through the main window's ribbon commands, with scene contents built
 * directly in memory and the program's dialogs answered by a polling timer. Each test gets a fresh
 * window from the constructor and ends in Dispose, which empties the gallery and deletes the
 * test's own file, so the static Module1 state is clean for the next test. Answer must be set up
 * before the command that opens a dialog, because the command does not return until its dialogs
 * are closed, and its steps handle the dialogs in the order they appear. Command ids: 3075 saves
 * under a name, 3072 starts a new gallery, 3073 opens, 3099 deletes, 3057 and 3058 undo and redo.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BrabeDor;
using DevComponents.DotNetBar;
using Xunit;

/// <summary>
/// The gallery file through the main window's commands: Save As, New and Open again (by the recent
/// files), a file that is not a gallery, the save prompt on closing, Delete, and Undo/Redo.
/// </summary>
public unsafe class GalleryFileTests : IDisposable
{
    private ApplicationForm form;
    /// <summary>
    /// A unique path for each test instance; once the gallery is opened from it, the window title
    /// ends with its name without the extension.
    /// </summary>
    private readonly string file = Path.Combine(Path.GetTempPath(), "Gallery " + Guid.NewGuid().ToString("N") + "." + Module1.GalleryFileExtension);

    /// <summary>
    /// xUnit creates one instance per test, so every test gets a new window, and Dispose runs after
    /// the test.
    /// </summary>
    public GalleryFileTests() => Start();

    private void Start()
    {
        // Off, so Start does not wait on a start-up dialog; only the start-up test turns it on.
        Module1.SetPreferenceFlag(Module1.TheGalleryPreferences(), false);
        form = Program.Start();
        form.Show();
        Application.DoEvents();
        // Empties whatever the start left behind, so each test begins with no objects and no
        // current file.
        Module1.NewGallery();
    }

    public void Dispose()
    {
        // Empties the static scene and gallery state before the window goes, so the next test's
        // window starts clean.
        Module1.NewGallery();
        form.Dispose();
        // File.Delete does nothing when the file was never created.
        File.Delete(file);
    }

    /// <summary>
    /// Acts like a ribbon click: the command id travels as the Tag of a new ButtonItem passed as
    /// sender.
    /// </summary>
    private void Command(uint id) =>
        typeof(ApplicationForm).GetMethod("RibbonButtonClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { new ButtonItem { Tag = id }, EventArgs.Empty });

    /// <summary>Answers the dialogs that open, in turn, each by its own step; gives the texts of the message boxes met.</summary>
    private static System.Collections.Generic.List<string> Answer(params Func<Form, bool>[] steps)
    {
        var texts = new System.Collections.Generic.List<string>();
        int step = 0;
        var timer = new Timer { Interval = 50 };
        timer.Tick += (s, e) =>
        {
            // The newest modal form is the one to answer; a tick that finds none waits for the
            // next.
            Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
            if (dialog == null) return;
            // On each tick that finds a dialog, records its private string fields joined by
            // spaces, so message texts can be checked afterwards.
            texts.Add(string.Join(" ", dialog.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance).Where(f => f.FieldType == typeof(string)).Select(f => f.GetValue(dialog))));
            // A step that returns false is retried on the next tick; after the last step has run,
            // the timer stops.
            if (steps[step](dialog) && ++step == steps.Length) timer.Stop();
        };
        timer.Start();
        // Returns at once with an empty list, which fills while the following command's dialogs
        // are answered.
        return texts;
    }

    /// <summary>
    /// Every control below parent, depth first, each parent before its children.
    /// </summary>
    private static System.Collections.Generic.IEnumerable<Control> All(Control parent) =>
        parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));

    private static Func<Form, bool> FileName(string name) => dialog =>
    {
        // The first editable combo box is taken as the file-name field, and the dialog's
        // AcceptButton then confirms it.
        All(dialog).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = name;
        ((Button)dialog.AcceptButton).PerformClick();
        return true;
    };

    private static Func<Form, bool> Press(string text) => dialog =>
    {
        // Ampersands are removed before comparing, so Press("Yes") also matches "&Yes"; First
        // throws when no button matches.
        All(dialog).OfType<Button>().First(b => b.Text.Replace("&", "") == text).PerformClick();
        return true;
    };

    /// <summary>An object put into the scene from a file item (class at 4, name at 56), with a value.</summary>
    private static void Place(string objectClass, string name, string key, string value)
    {
        // 112 bytes; the first int is set to 108, and class and name are copied one byte per char,
        // so only single-byte characters come through intact.
        byte* item = (byte*)Module1.ArenaAllocate(48 + 60 + 4);
        *(int*)item = 48 + 60;
        for (int i = 0; i < objectClass.Length; i++) item[4 + i] = (byte)objectClass[i];
        for (int i = 0; i < name.Length; i++) item[56 + i] = (byte)name[i];
        Module1.CreateEntityFromFile(Module1.TheGalleria(), (sGalleryFileItem*)item, true);
        // The value is set on the new object by the name stored in the same item.
        Assert.True(Module1.SetSceneValue((libcore.ObjectName*)(item + 56), key, value));
        // Marks the gallery changed, which is why closing after Place meets a save prompt.
        Module1.MarkGalleryChanged();
    }

    [Fact]
    public void SavedGalleryReopensFromTheRecentFilesAsItWasSaved()
    {
        Place("Furniture", "Table", "scale", "2.5");
        Place("Light", "Lamp", "transform", "1 0 0 0 0 1 0 0 0 0 1 0 3 4 5 1");
        // Answer goes first; the save command then hands the file name to its dialog, and
        // afterwards nothing is left unsaved.
        Answer(FileName(file));
        Command(3075);
        Assert.False(Module1.IsUndoStackDirty(Module1.GetUndoRedo()));

        // New clears the scene and forgets the current file.
        Command(3072);
        Assert.Empty(Module1.sceneObjects);
        Assert.Null(Module1.currentGalleryFile);

        // The first recent-files button is the gallery just saved, and its tooltip holds the full
        // path.
        ButtonItem recent = ((GalleryContainer)typeof(ApplicationForm).GetField("m_LRUFilesContainer", BindingFlags.NonPublic | BindingFlags.Instance)
            .GetValue(form)).SubItems.OfType<ButtonItem>().First();
        Assert.Equal(file, recent.Tooltip);
        // RaiseClick is private on BaseItem, so it is invoked by reflection to click the recent
        // entry.
        typeof(BaseItem).GetMethod("RaiseClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(recent, null);

        // The objects come back in order, each with its saved values, including the sixteen-number
        // transform string.
        Assert.Equal(new[] { "Furniture Table scale=2.5", "Light Lamp transform=1 0 0 0 0 1 0 0 0 0 1 0 3 4 5 1" },
                     Module1.sceneObjects.Select(o => o.Class + " " + o.Name + " " + string.Join(";", o.Values.Select(v => v.Key + "=" + v.Value))));
        Assert.Equal(file, Module1.currentGalleryFile);
        Assert.EndsWith(Path.GetFileNameWithoutExtension(file), form.Text);
    }

    [Fact]
    public void StartUpDialogsRecentGalleryOpensOnceTheMainWindowShows()
    {
        Place("Furniture", "Bench", "scale", "4");
        Answer(FileName(file));
        // The saved gallery lets the window close without a prompt, and the objects are removed so
        // the scene is empty before the restart.
        Command(3075);
        form.Close();
        Module1.RemoveObjectsByClass(Module1.TheGalleria(), null, null);

        Module1.SetPreferenceFlag(Module1.TheGalleryPreferences(), true);
        // With the flag on, Start shows the start-up dialog, and the timer set up here presses its
        // recent-gallery button.
        Answer(dialog => { ((Button)dialog.Controls["m_RecentGallery"]).PerformClick(); return true; });
        form = Program.Start();
        // The choice is not carried out inside Start: the scene stays empty until the window is
        // shown and its messages are handled.
        Assert.Empty(Module1.sceneObjects);
        form.Show();
        Application.DoEvents();
        Assert.Equal("Bench", Module1.sceneObjects.Single().Name);
    }

    [Fact]
    public void OpeningAFileThatIsNotAGalleryIsRefusedAndChangesNothing()
    {
        Place("Furniture", "Chair", "angle", "1");
        Answer(FileName(file));
        // 3074 also saves, using the name given to the answered dialog; the file is then
        // overwritten with plain text.
        Command(3074);
        File.WriteAllText(file, "not a gallery");

        // Two dialogs in turn: the open dialog gets the file name, then the error message is
        // confirmed with OK and its text captured.
        var texts = Answer(FileName(file), Press("OK"));
        Command(3073);
        Assert.Contains(texts, t => t.Contains(file + " is not a gallery file."));
        // The refused open leaves the scene as it was, with Chair as the only object.
        Assert.Equal("Chair", Module1.sceneObjects.Single().Name);
    }

    [Fact]
    public void ClosingWithUnsavedChangesAsksThenCancelKeepsTheWindowAndYesSaves()
    {
        Answer(FileName(file));
        // Saved first so the gallery has a file, then changed so it has unsaved changes.
        Command(3075);
        Place("Furniture", "Sofa", "scale", "3");

        Answer(Press("Cancel"));
        form.Close();
        // Cancel at the prompt stops the close, so the form is not disposed.
        Assert.False(form.IsDisposed);

        Answer(Press("Yes"));
        // Yes saves and lets the close go through, and the closed non-modal form is disposed.
        form.Close();
        Assert.True(form.IsDisposed);
        // A new window replaces the disposed one, so Dispose at the end has a live form; the load
        // then shows Sofa reached the file.
        Start();
        Assert.True(Module1.LoadGallery(file));
        Assert.Equal("Sofa", Module1.sceneObjects.Single().Name);
    }

    [Fact]
    public void DeleteRemovesTheFileAfterAskingAndStartsANewGallery()
    {
        Place("Light", "Spot", "angle", "2");
        Answer(FileName(file));
        Command(3075);

        Answer(Press("Yes"));
        // Delete asks first; Yes removes the file, empties the scene and drops the path from the
        // recent list, both in its file and in the ribbon.
        Command(3099);
        Assert.False(File.Exists(file));
        Assert.Empty(Module1.sceneObjects);
        Assert.DoesNotContain(file, File.ReadAllLines(Module1.LRUListFile));
        Assert.DoesNotContain(file, ((GalleryContainer)typeof(ApplicationForm).GetField("m_LRUFilesContainer", BindingFlags.NonPublic | BindingFlags.Instance)
            .GetValue(form)).SubItems.OfType<ButtonItem>().Select(b => b.Tooltip));
    }

    /// <summary>An action of a class (its vtable slot), naming an object, with old and new values, pushed on the undo stack.</summary>
    private static void Push(int actionClass, string name, float oldValue, float newValue, bool start, bool end)
    {
        // 68 bytes: the class at 0, the start and end flags at bytes 32 and 33, the name from byte
        // 36, and the old and new values as floats at 60 and 64.
        byte* action = (byte*)Module1.ArenaAllocate(68);
        *(int*)action = actionClass;
        for (int i = 0; i < name.Length; i++) action[36 + i] = (byte)name[i];
        *(float*)(action + 60) = oldValue;
        *(float*)(action + 64) = newValue;
        action[32] = (byte)(start ? 1 : 0);
        action[33] = (byte)(end ? 1 : 0);
        // The address is pushed as a 4-byte value, so pointers must be 32 bits; the int at offset
        // 24 of the undo record is raised by one with each push.
        int address = (int)action;
        Module1.VectorPushBack(Module1.GetUndoRedo(), &address, 4);
        *(int*)((byte*)Module1.GetUndoRedo() + 24) += 1;
    }

    [Fact]
    public void UndoAndRedoStepOverAGroupAsOneAndSingleActionsAlone()
    {
        Place("Furniture", "Desk", "scale", "1");
        // Class 5 changes scale and class 6 changes angle. The first action stands alone; the
        // second opens a group with its start flag, and the third closes it with its end flag.
        Push(5, "Desk", 1, 2, false, false);
        Push(5, "Desk", 2, 3, true, false);
        Push(6, "Desk", 0, 90, false, true);

        // The first undo takes back the whole group: angle goes back to 0 and scale from 3 to 2.
        Command(3057);
        Assert.Equal(new[] { "0", "2" }, new[] { Module1.FindSceneObject("Desk").Values["angle"], Module1.FindSceneObject("Desk").Values["scale"] });
        // The second undo takes back the lone action, scale 2 to 1, leaving nothing to undo.
        Command(3057);
        Assert.Equal("1", Module1.FindSceneObject("Desk").Values["scale"]);
        Assert.False(Module1.CanUndo(Module1.GetUndoRedo()));

        // Redo runs the other way: first the lone action, scale 1 to 2, then the group, giving
        // angle 90 and scale 3, after which nothing is left to redo.
        Command(3058);
        Assert.Equal("2", Module1.FindSceneObject("Desk").Values["scale"]);
        Command(3058);
        Assert.Equal(new[] { "90", "3" }, new[] { Module1.FindSceneObject("Desk").Values["angle"], Module1.FindSceneObject("Desk").Values["scale"] });
        Assert.False(Module1.CanRedo(Module1.GetUndoRedo()));
    }

    [Fact]
    public void OpenLocationOpensTheLibraryEntryHoldingThePickedFile()
    {
        string location = Path.Combine(Module1.LocationsFolder, "Hall " + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Path.Combine(location, "Maps"));
        File.WriteAllText(Path.Combine(location, "Maps", "floor.txt"), "tiles");
        // The picked file lies two levels inside the location folder; 3105 opens the library entry
        // that holds it and takes the entry folder's name.
        Answer(FileName(Path.GetFullPath(Path.Combine(location, "Maps", "floor.txt"))));
        Command(3105);
        Assert.Equal(Path.GetFileName(location), Module1.currentLocationName);
        Directory.Delete(location, true);
    }

    [Fact]
    public void OpenPackageUnpacksALocationPackageIntoTheLibraryAndListsIt()
    {
        string location = Path.Combine(Module1.LocationsFolder, "Hall " + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Path.Combine(location, "Maps"));
        File.WriteAllText(Path.Combine(location, "Maps", "floor.txt"), "tiles");
        // A wide string holding the location's folder name, built in arena memory; fixed pins the
        // .NET string while its characters are assigned.
        libcore.GeWideString* name = Module1.InitWideString((libcore.GeWideString*)Module1.ArenaAllocate(28));
        fixed (char* text = Path.GetFileName(location)) Module1.AssignWideCharPointer((StdTypes.WideCharPointer*)name, text);
        libcore.BitmapName* package = (libcore.BitmapName*)Module1.ArenaAllocate(1024);
        // The package is written to the test's own file path, which Dispose deletes.
        Module1.SetNameText(package, file);
        Assert.True(Module1.CreateLocationPackage(name, package));
        // Deleting the location means the file read back later can only have come from the
        // package.
        Directory.Delete(location, true);

        Answer(FileName(file));
        // 3106 takes the package file from the answered dialog, unpacks it into the locations
        // library and lists the entry in the locations view.
        Command(3106);
        Assert.Equal("tiles", File.ReadAllText(Path.Combine(location, "Maps", "floor.txt")));
        Assert.Contains(Path.GetFileName(location), ((ListView)typeof(ApplicationForm).GetField("m_LocationsListView", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).Items.Cast<ListViewItem>().Select(i => i.Text));
        Directory.Delete(location, true);
    }
}
