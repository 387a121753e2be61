/*
 * Drives the builder's library commands through the main window's private handlers. Before each
 * test, the constructor clears the gallery preference flag, creates the sample entries Hall,
 * Annex, Chair and Lamp, and starts and shows the window; Dispose deletes those folders again. Run
 * and Field reach private members by reflection. A modal dialog is answered by WhenOpen, whose
 * timer ticks inside the dialog's own message loop, so it has to be armed before the handler that
 * opens the dialog is run. WaitFor pumps messages until a list that fills in the background has
 * caught up.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BrabeDor;
using Xunit;

/// <summary>
/// The library lists' commands through the main window's handlers: delete, package, thumbnail and
/// position, the artwork folder, the surfaces, location lighting, and renames and icon sizes.
/// </summary>
public unsafe class LibraryTests : IDisposable
{
    private readonly ApplicationForm form;

    public LibraryTests()
    {
        Module1.SetPreferenceFlag(Module1.TheGalleryPreferences(), false);
        // No location is open at the start, so the lighting test meets a location that is not open
        // and the position test sets the name itself.
        Module1.currentLocationName = null;
        // There are two locations, so a delete can be checked to leave exactly one behind: Annex.
        Directory.CreateDirectory(Path.Combine(Module1.LocationsFolder, "Hall"));
        Directory.CreateDirectory(Path.Combine(Module1.LocationsFolder, "Annex"));
        Directory.CreateDirectory(Module1.FurnitureFolder);
        // Chair is a plain file holding some text, not a folder; the package test packs it.
        File.WriteAllText(Path.Combine(Module1.FurnitureFolder, "Chair"), "legs");
        Directory.CreateDirectory(Path.Combine(Module1.LightsFolder, "Lamp"));
        // The window fills its lists from the folders just created, so they must exist before it
        // starts; Select later finds the entries by their names.
        form = Program.Start();
        form.Show();
        Application.DoEvents();
    }

    public void Dispose()
    {
        form.Dispose();
        Module1.currentLocationName = null;
        // Deletes each library folder recursively, along with any entries a test added and the
        // thumbnails folder under the working directory, so the next constructor starts from only
        // the sample entries.
        foreach (string folder in new[] { Module1.LocationsFolder, Module1.FurnitureFolder, Module1.LightsFolder, Path.Combine("Data Root", "System", "Thumbnails") })
            if (Directory.Exists(folder)) Directory.Delete(folder, true);
    }

    /// <summary>
    /// Reads a private instance field of the window by name; an unknown name makes GetField return
    /// null, which ends in a NullReferenceException.
    /// </summary>
    private T Field<T>(string name) =>
        (T)typeof(ApplicationForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);

    /// <summary>
    /// Invokes a private handler the way its event would, passing EventArgs.Empty when no arguments
    /// are given; an exception thrown in the handler comes back wrapped in a
    /// TargetInvocationException.
    /// </summary>
    private void Run(string handler, object sender = null, EventArgs e = null) =>
        typeof(ApplicationForm).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new[] { sender, e ?? EventArgs.Empty });

    private ListView Select(string list, string name)
    {
        ListView view = Field<ListView>(list);
        // Asserting on Handle forces the list's native window to exist before the item is
        // selected, so the selection is made on the live control that the handlers read.
        Assert.NotEqual(IntPtr.Zero, view.Handle);
        // Items[name] looks up an item by its Name key; a missing key gives null, and setting
        // Selected then throws.
        view.Items[name].Selected = true;
        return view;
    }

    /// <summary>Once a dialog of the given title opens, act on it (a timer finds it among the open forms).</summary>
    private static void WhenOpen(string title, Action<Form> act)
    {
        // This is a WinForms timer, so its ticks run on the UI thread, including inside the modal
        // loop of a dialog that the handler opens.
        var timer = new Timer { Interval = 200 };
        timer.Tick += (s, e) =>
        {
            // The delete confirmation carries the main window's own title, so matching by title
            // alone would find the main window; ApplicationForm is excluded for that reason.
            Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == title && !(f is ApplicationForm));
            if (dialog == null) return;
            // The timer is stopped before acting, so the same dialog, or a second form with the
            // same title, is not handled twice.
            timer.Stop();
            act(dialog);
        };
        timer.Start();
    }

    /// <summary>
    /// First throws InvalidOperationException when no button carries that text.
    /// </summary>
    private static void Press(Form dialog, string button) => dialog.Controls.OfType<Button>().First(b => b.Text == button).PerformClick();

    /// <summary>Types a path into a file dialog's name box and accepts it.</summary>
    private static void ChooseFile(string title, string path, string button) => WhenOpen(title, d =>
    {
        // The editable combo box is taken as the file name box; the full path goes into it, so the
        // folder the dialog opens in does not matter.
        d.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
        Press(d, button);
    });

    private static void WaitFor(Func<bool> done)
    {
        var watch = Stopwatch.StartNew();
        // Pumps messages every 20 ms for at most 20 seconds so that background work can post its
        // updates; the final assert reports a timeout as a failure.
        while (!done() && watch.ElapsedMilliseconds < 20000) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }
        Assert.True(done());
    }

    private static string WriteImage(string name, ImageFormat format)
    {
        string file = Path.Combine(Path.GetTempPath(), name);
        // Draws an 8 by 8 bitmap with one red pixel and saves it in the requested format,
        // overwriting any earlier temp file of that name.
        using (var image = new Bitmap(8, 8)) { image.SetPixel(1, 1, Color.Red); image.Save(file, format); }
        return file;
    }

    private string Status() => Field<DevComponents.DotNetBar.LabelItem>("m_StatusText").Text;

    [Fact]
    public void DeleteAsksThenRemovesTheEntryAndRefillsTheList()
    {
        Select("m_LocationsListView", "Hall");
        // The confirmation shows the window's own title; pressing OK agrees to the delete.
        WhenOpen(form.Text, d => Press(d, "OK"));
        Run("DoDeleteLocation");
        Assert.False(Directory.Exists(Path.Combine(Module1.LocationsFolder, "Hall")));
        // The list is refilled from the folder, so only Annex remains, compared by item Name.
        Assert.Equal(new[] { "Annex" }, Field<ListView>("m_LocationsListView").Items.Cast<ListViewItem>().Select(i => i.Name));
    }

    [Fact]
    public void PackageWritesTheChosenFileAndSaysSo()
    {
        // A fresh name for each run means a file left by an earlier run cannot satisfy the checks.
        string package = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".pkg");
        Select("m_FurnishingsListView", "Chair");
        ChooseFile("Save As", package, "Save");
        Run("DoPackageFurniture");
        Assert.True(Module1.IsLibraryPackage(package));
        // The status bar names the written package by its full path.
        Assert.Contains(package, Status());
        File.Delete(package);
    }

    [Fact]
    public void ThumbnailBecomesTheIconAndPositionIsWhereTheLocationOpens()
    {
        Select("m_LightsListView", "Lamp");
        // No picture is chosen here: the handler makes the lamp's thumbnail itself, and it becomes
        // image 0, the only image in the large image list.
        Run("DoSetLightThumbnail");
        Assert.Equal(0, Field<ListView>("m_LightsListView").Items["Lamp"].ImageIndex);
        Assert.Single(Field<ImageList>("m_LightsImageList").Images.Cast<Image>());

        // Four floats back a GeVector3 pointer; only the first three are set and compared.
        float* position = stackalloc float[4];
        position[0] = 1; position[1] = 2; position[2] = 3;
        // The active scene's camera is put at (1, 2, 3), and DoSetLocationPosition keeps that
        // position for the location named by currentLocationName.
        GeCamera* camera = Module1.GetManagerCamera(Module1.GetSceneManager(Module1.GetActiveScene()));
        Module1.SetCameraPosition((cGalleryCamera*)camera, (libmaths.GeVector3*)position, false);
        Module1.currentLocationName = "Hall";
        Select("m_LocationsListView", "Hall");
        Run("DoSetLocationPosition");
        // The camera goes back to the origin and the location is closed, so reopening Hall has to
        // restore (1, 2, 3) from what was kept.
        position[0] = position[1] = position[2] = 0;
        Module1.SetCameraPosition((cGalleryCamera*)camera, (libmaths.GeVector3*)position, false);
        Module1.currentLocationName = null;
        form.OpenNewLocation("Hall");
        Module1.GetCameraPosition(camera, (libmaths.GeVector3*)position);
        Assert.Equal(new[] { 1f, 2f, 3f }, new[] { position[0], position[1], position[2] });
    }

    [Fact]
    public void ChangeFolderKeepsItAndListsItsPictures()
    {
        string folder = Path.Combine(Path.GetTempPath(), "artwork" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        // WriteImage makes the picture in the temp folder, and copying it in leaves the new folder
        // with exactly one image.
        File.Copy(WriteImage("picture.png", ImageFormat.Png), Path.Combine(folder, "picture.png"), true);
        WhenOpen("Browse For Folder", d =>
        {
            TreeView tree = d.Controls.OfType<TreeView>().Single();
            // The tree is walked from My Computer under the first root node; each node is expanded
            // so its children load, and the walk goes down one path part at a time.
            TreeNode node = tree.Nodes[0].Nodes.Cast<TreeNode>().First(n => n.Text == "My Computer");
            node.Expand();
            node = node.Nodes[0];
            foreach (string part in folder.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
            {
                node.Expand();
                node = node.Nodes.Cast<TreeNode>().First(n => n.Text == part);
            }
            tree.SelectedNode = node;
            Press(d, "OK");
        });
        Run("DoChangeArtworkFolder");
        // The chosen folder is kept as the preferences' last name, read back here as a
        // null-terminated wide string.
        Assert.Equal(folder, new string((char*)Module1.GetLastPreferenceName(Module1.TheGalleryPreferences())));
        // Pictures are listed in the background, so the test waits for the one item; its text is
        // the file name without its extension.
        WaitFor(() => Field<ListView>("m_ArtworkListView").Items.Count == 1);
        Assert.Equal("picture", Field<ListView>("m_ArtworkListView").Items[0].Text);
        Directory.Delete(folder, true);
    }

    [Fact]
    public void SurfacesLandInTheirGroupsAndDeleteRemovesOne()
    {
        ListView surfaces = Field<ListView>("m_SurfacesListView");
        // The file dialog is armed before each add, and each added surface is listed in the
        // background.
        ChooseFile("Open", WriteImage("texture.png", ImageFormat.Png), "Open");
        Run("DoAddNewTexture");
        WaitFor(() => surfaces.Items.Count == 1);
        ChooseFile("Open", WriteImage("shape.gif", ImageFormat.Gif), "Open");
        Run("DoAddNewSurfaceShapeAlpha");
        WaitFor(() => surfaces.Items.Count == 2);
        // A texture lands in group 2 and an alpha shape in group 4, each group holding only its
        // one item.
        Assert.Equal("texture", surfaces.Groups[2].Items.Cast<ListViewItem>().Single().Text);
        Assert.Equal("shape", surfaces.Groups[4].Items.Cast<ListViewItem>().Single().Text);
        Assert.NotEqual(IntPtr.Zero, surfaces.Handle);
        // Items[0] is whichever surface the list holds first; deleting it leaves the other one.
        surfaces.Items[0].Selected = true;
        Run("DoDeleteSurface");
        Assert.Equal(1, surfaces.Items.Count);
    }

    [Fact]
    public void LightingOpensALocationThatIsNotOpenThenRelightsIt()
    {
        Select("m_LocationsListView", "Annex");
        // Annex is not open, so lighting opens it first; the status bar then shows the localized
        // text for key IAB-446.
        Run("DoLocationLighting");
        Assert.Equal("Annex", Module1.currentLocationName);
        Assert.Equal(Module1.GetLocalizedText("IAB-446"), Status());
    }

    [Fact]
    public void RenameShowsTheTrimmedNameAndRefillsKeepTheIconSize()
    {
        ListView lights = Select("m_LightsListView", "Lamp");
        // The label edit for item 0 carries the name with spaces around it, and the handler trims
        // them.
        Run("DoLightsLabelEdit", lights, new LabelEditEventArgs(0, " Desk "));
        Assert.Equal("Desk", lights.Items[0].Text);
        // After switching to small icons, a refill through FillLightsList must keep the small
        // image list as the one the view draws from.
        Run("DoLightsSmallIcons");
        Module1.FillLightsList(lights, -1, Field<ImageList>("m_LightsImageList"), Field<ImageList>("m_LightsImageListSmall"));
        Assert.Same(Field<ImageList>("m_LightsImageListSmall"), lights.LargeImageList);
    }
}
