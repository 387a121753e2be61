/*
 * Drives the main window's private handlers by reflection to place, name and delete scene objects,
 * then reads Module1.sceneObjects as Class/SubClass/Name strings to check the outcome. The
 * constructor turns the preference flag off before Program.Start so no start-up dialog blocks, and
 * clears the shared object list; Dispose clears it again before disposing the window. Drop and
 * Command build the event arguments the handlers read: a ListViewItem whose Name and Tag carry the
 * item, or a ButtonItem whose Tag is the command id. Pick must be armed before any command that
 * opens a modal file dialog, because that dialog blocks the call until answered.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using BrabeDor;
using DevComponents.DotNetBar;
using Xunit;

/// <summary>
/// Placing furniture, lights and artwork in the open gallery through the main window's own handlers
/// (a drop on the viewing window, the Objects bar), and deleting the selected object.
/// </summary>
public unsafe class ObjectsTests : IDisposable
{
    private readonly ApplicationForm form;

    public ObjectsTests()
    {
        Module1.SetPreferenceFlag(Module1.TheGalleryPreferences(), false);
        form = Program.Start();
        form.Show();
        Module1.sceneObjects.Clear();
    }

    public void Dispose()
    {
        Module1.sceneObjects.Clear();
        Module1.RefreshUndoInterface(Module1.GetUndoRedo()); // as saved: closing the next window asks nothing
        form.Dispose();
    }

    /// <summary>
    /// Looks the handler up by name among private instance methods and calls it on the form. A
    /// wrong name gives a null method and so a NullReferenceException, and an exception thrown
    /// inside the handler arrives wrapped in a TargetInvocationException.
    /// </summary>
    private void Invoke(string handler, params object[] arguments) =>
        typeof(ApplicationForm).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, arguments);

    private void Command(uint id) => Invoke("RibbonButtonClick", new ButtonItem { Tag = id }, EventArgs.Empty);

    /// <summary>
    /// The drag data is the list item itself, the sender is null, and Copy is both the allowed and
    /// the current effect.
    /// </summary>
    private void Drop(string kind, string name) =>
        Invoke("DoViewingWindowDragDrop", null, new DragEventArgs(new DataObject(new ListViewItem { Name = name, Tag = kind }), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));

    /// <summary>Answers the next file dialog with the file.</summary>
    private static void Pick(string file)
    {
        // A WinForms timer ticks on the UI thread, so it still fires while the dialog's modal loop
        // pumps messages. It polls every 50 ms until a modal form is open, then stops so only one
        // dialog is answered.
        var timer = new Timer { Interval = 50 };
        timer.Tick += (s, e) =>
        {
            Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
            if (dialog == null) return;
            timer.Stop();
            // The first drop-down-style combo box anywhere in the dialog's control tree is taken
            // as the file-name box; First throws if there is none.
            All(dialog).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
            ((Button)dialog.AcceptButton).PerformClick();
        };
        timer.Start();
    }

    /// <summary>
    /// Depth first, each control before its own children, to any depth.
    /// </summary>
    private static IEnumerable<Control> All(Control parent) => parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));

    private static string[] Scene() => Module1.sceneObjects.Select(o => o.Class + "/" + o.SubClass + "/" + o.Name).ToArray();

    [Fact]
    public void DroppedItemsArePlacedUniquelyNamedAndDeleteRemovesTheSelectedOne()
    {
        Drop("Furniture", "Chair");
        Drop("Furniture", "Chair");
        Drop("Light", "Lamp");
        Drop("Artwork", "/pictures/Sunset.jpg");
        Drop("Location", "Hall");
        // The second chair keeps subclass Chair but gets the name suffix " 2". The artwork's
        // subclass is the file name and its name drops both folder and extension. The Location
        // drop places nothing.
        Assert.Equal(new[] { "Furniture/Chair/Chair", "Furniture/Chair/Chair 2", "Light/Lamp/Lamp", "Artwork/Sunset.jpg/Sunset" }, Scene());
        Assert.True(Module1.IsUndoStackDirty(Module1.GetUndoRedo()));

        // After both sends only the artwork has left the scene; the chairs and the lamp remain.
        Command(3071);
        Command(3071);
        Assert.Equal(new[] { "Furniture/Chair/Chair", "Furniture/Chair/Chair 2", "Light/Lamp/Lamp" }, Scene());
    }

    [Fact]
    public void AnObjectRemovedFromTheSceneLeavesTheSelection()
    {
        Drop("Artwork", "/pictures/Sunset.jpg");
        Assert.True(Module1.GetSelectedObject("Artwork") != null);
        Module1.NewGallery();
        // After NewGallery empties the scene, the selection lookup given -1 finds no entity,
        // rather than the removed artwork.
        Assert.True(Module1.GetSelectedEntityAt(Module1.TheGalleria(), -1) == null);
    }

    [Fact]
    public void AddNewPlacesTheListsSelectedItemAndLongNamesStayUnique()
    {
        ListView furniture = (ListView)typeof(ApplicationForm).GetField("m_FurnishingsListView", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        furniture.Handle.ToInt64(); // Mono's list keeps a selection only once its window exists
        furniture.Items.Add(new ListViewItem { Name = "A very long sofa name here", Tag = "Furniture" }).Selected = true;
        Command(3059);
        Command(3059);
        // Subclass and name are cut to 23 characters ("A very long sofa name h"). For the
        // duplicate, " 2" takes the place of the last two characters, so "A very long sofa name 2"
        // is still 23 long.
        Assert.Equal(new[] { "Furniture/A very long sofa name h/A very long sofa name h", "Furniture/A very long sofa name h/A very long sofa name 2" }, Scene());
    }

    [Fact]
    public void AddFromFilePlacesOnlyAPackageOfItsKindUnpackedAsItsEntry()
    {
        string package = Path.GetTempFileName();
        // After the header come the kind Furniture, the name Sofa twice (the second followed by a
        // tab and 4), and the body "seat", which later appears as the file Sofa in the furniture
        // folder.
        File.WriteAllText(package, Module1.PackageHeader + "\nFurniture\nSofa\nSofa\t4\nseat");
        Pick(package);
        // This command, given the same Furniture package, places nothing; only the command sent
        // next accepts it.
        Command(3062);
        Assert.Empty(Scene());
        Pick(package);
        Command(3060);
        Assert.Equal(new[] { "Furniture/Sofa/Sofa" }, Scene());
        ListView furniture = (ListView)typeof(ApplicationForm).GetField("m_FurnishingsListView", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        Assert.Contains("Sofa", furniture.Items.Cast<ListViewItem>().Select(i => i.Name));
        Assert.Equal("seat", File.ReadAllText(Path.Combine(Module1.FurnitureFolder, "Sofa")));
        // The unpacked entry and the package are removed so later runs start without them.
        File.Delete(Path.Combine(Module1.FurnitureFolder, "Sofa"));
        File.Delete(package);
    }

    [Fact]
    public void RemovingObjectsBySubclassEnds()
    {
        Drop("Furniture", "Chair");
        Drop("Light", "Lamp");
        Drop("Furniture", "Chair");
        // The subclass goes in as a NUL-terminated ASCII byte string. fixed pins the array, so the
        // pointer stays valid while the task runs.
        fixed (byte* chair = System.Text.Encoding.ASCII.GetBytes("Chair\0"))
        {
            sbyte* subclass = (sbyte*)chair;
            // Running on a pool thread with a five-second wait turns a removal that never returns
            // into a failed assertion rather than a hung run. With a null class, both Chair
            // objects go and the lamp stays.
            Assert.True(Task.Run(() => Module1.RemoveObjectsByClass(Module1.TheGalleria(), null, subclass)).Wait(5000));
        }
        Assert.Equal(new[] { "Light/Lamp/Lamp" }, Scene());
    }
}
