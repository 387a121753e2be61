/*
 * Drives the Builder's main window as a user would, but through reflection: private handlers are
 * invoked by name and ribbon items are looked up by numeric id. Each test opens a fresh window
 * with StartBuilder and must end with CloseBuilder, so that closing never stops at a save prompt.
 * InDialog starts a 50 ms Windows Forms timer before it invokes a launcher, so the timer's ticks
 * can fill and close the dialog before the launcher call returns. Ribbon ids 3045, 3046 and 3047
 * hold the gallery's title, author and introduction, and 3081 and 3082 hold the selected artwork's
 * title and author.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BrabeDor;
using DevComponents.DotNetBar;
using Xunit;

/// <summary>
/// The gallery's and an artwork's details: their dialogs (opened by the Properties tab's dialog
/// launchers) and the Properties tab's detail boxes, over the gallery's properties record and the
/// artwork's scene values.
/// </summary>
public unsafe class DetailsTests
{
    /// <summary>
    /// Invokes a private handler with a null sender and empty event arguments, as a click would. A
    /// wrong name makes GetMethod return null, so the call fails with NullReferenceException. An
    /// exception thrown inside the handler arrives wrapped in TargetInvocationException.
    /// </summary>
    private static void Call(ApplicationForm form, string handler) =>
        typeof(ApplicationForm).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });

    /// <summary>
    /// Goes through the form's private FindRibbonItem; the artwork test relies on it giving null
    /// once the artwork's items are gone.
    /// </summary>
    private static BaseItem RibbonItem(ApplicationForm form, uint id) =>
        (BaseItem)typeof(ApplicationForm).GetMethod("FindRibbonItem", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { id });

    /// <summary>
    /// Opens a details dialog through its launcher; while it is open, fill gets its controls by name,
    /// then the named button is clicked.
    /// </summary>
    private static void InDialog<T>(ApplicationForm form, string launcher, Action<Func<string, Control>> fill, string button) where T : Form
    {
        // A Windows Forms timer ticks on this thread, and only while messages are pumped, for
        // example by the dialog's own loop; that is how the callback reaches the dialog the
        // launcher opens.
        var timer = new Timer { Interval = 50 };
        timer.Tick += (s, e) =>
        {
            T dialog = Application.OpenForms.OfType<T>().FirstOrDefault();
            // Ticks that come before the dialog exists do nothing and wait for the next one.
            if (dialog == null) return;
            // Stopped before filling, so only one tick ever acts on the dialog, even if clicking
            // pumps messages.
            timer.Stop();
            // Find searches nested containers too; a name that matches nothing throws
            // IndexOutOfRangeException at [0].
            fill(name => dialog.Controls.Find(name, true)[0]);
            ((Button)dialog.Controls.Find(button, true)[0]).PerformClick();
        };
        // Must be started before Call, because the assertions after Call need the dialog already
        // filled and closed by a tick.
        timer.Start();
        Call(form, launcher);
        // Disposed only after the launcher returns; if the dialog never opened, the timer keeps
        // polling until this point.
        timer.Dispose();
    }

    /// <summary>The gallery details the dialog shows: title, author, introduction, e-mail, URL and the title's Display check.</summary>
    private static string[] GalleryDialog(ApplicationForm form)
    {
        string[] shown = null;
        // Reads the five text boxes in order, then the title check as "True" or "False", and
        // cancels so nothing changes; shown stays null if the dialog never opens.
        InDialog<GalleryDetailsForm>(form, "LaunchGalleryDetails", c => shown = new[] { "m_Title", "m_Author", "m_Introduction", "m_Email", "m_URL" }
            .Select(n => c(n).Text).Concat(new[] { ((CheckBox)c("m_TitleCheck")).Checked.ToString() }).ToArray(), "m_CancelButton");
        return shown;
    }

    private static ApplicationForm StartBuilder()
    {
        // GalleryFileTests sets this flag to true when it wants a start-up dialog answered; false
        // lets Program.Start open the window straight away.
        Module1.SetPreferenceFlag(Module1.TheGalleryPreferences(), false);
        ApplicationForm form = Program.Start();
        form.Show();
        // Lets the newly shown window handle its pending messages before the test reads ribbon
        // items.
        Application.DoEvents();
        return form;
    }

    /// <summary>Closes the Builder without its save prompt: the changes count as saved.</summary>
    private static void CloseBuilder(ApplicationForm form)
    {
        // Marking the undo state clean must come before Close, or the close would stop at a save
        // prompt that no test code answers.
        Module1.RefreshUndoInterface(Module1.GetUndoRedo());
        form.Close();
    }

    [Fact]
    public void GalleryDetailsGoFromTheDialogToTheRibbonAndBack()
    {
        ApplicationForm form = StartBuilder();
        try
        {
            // After OK, the ribbon boxes 3045 to 3047 show the dialog's values, and the undo stack
            // is dirty, so the change counts as unsaved.
            InDialog<GalleryDetailsForm>(form, "LaunchGalleryDetails", c =>
            {
                c("m_Title").Text = "Spring Show";
                c("m_Author").Text = "Ann Painter";
                c("m_Introduction").Text = "Twelve rooms\r\nof light";
                c("m_Email").Text = "ann@example.org";
                c("m_URL").Text = "http://example.org/spring";
                ((CheckBox)c("m_TitleCheck")).Checked = true;
            }, "m_OKButton");
            Assert.Equal(new[] { "Spring Show", "Ann Painter", "Twelve rooms\r\nof light" }, new uint[] { 3045, 3046, 3047 }.Select(id => RibbonItem(form, id).Text));
            Assert.True(Module1.IsUndoStackDirty(Module1.GetUndoRedo()));

            // Editing the ribbon's author box writes through to the gallery record: the dialog
            // read later shows this author, not the one typed into the dialog.
            RibbonItem(form, 3046).Text = "Bo Sculptor";
            // The details travel in the gallery file: saved, cleared by New, back with Open
            string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString("N") + "." + Module1.GalleryFileExtension);
            Assert.True(Module1.SaveGallery(file));
            Module1.NewGallery();
            // After New the title is empty, so the values read after the load can only come from
            // the file.
            Assert.Equal("", RibbonItem(form, 3045).Text);
            Assert.True(Module1.LoadGallery(file));
            System.IO.File.Delete(file);
            // All six values survive the round trip, including the CRLF inside the introduction
            // and the Display check as "True".
            Assert.Equal(new[] { "Spring Show", "Bo Sculptor", "Twelve rooms\r\nof light", "ann@example.org", "http://example.org/spring", "True" }, GalleryDialog(form));

            // An empty title stays empty in both the ribbon and the dialog; it is not replaced by
            // an earlier or default value.
            InDialog<GalleryDetailsForm>(form, "LaunchGalleryDetails", c => c("m_Title").Text = "", "m_OKButton");
            Assert.Equal("", RibbonItem(form, 3045).Text);
            Assert.Equal("", GalleryDialog(form)[0]);
        }
        finally
        {
            // In finally, so a failed assertion still closes the window before the next test.
            CloseBuilder(form);
        }
    }

    [Fact]
    public void CancelKeepsTheGalleryDetails()
    {
        ApplicationForm form = StartBuilder();
        RibbonItem(form, 3045).Text = "Kept";
        // Text typed into the dialog and then cancelled must not reach the record set through the
        // ribbon.
        InDialog<GalleryDetailsForm>(form, "LaunchGalleryDetails", c => c("m_Title").Text = "Dropped", "m_CancelButton");
        // Both values are read before closing and asserted after, so a failing assertion cannot
        // leave the Builder open.
        string ribbon = RibbonItem(form, 3045).Text, dialog = GalleryDialog(form)[0];
        CloseBuilder(form);
        Assert.Equal("Kept", ribbon);
        Assert.Equal("Kept", dialog);
    }

    [Fact]
    public void SelectedArtworkBringsItsBarAndKeepsItsOwnDetails()
    {
        ApplicationForm form = StartBuilder();
        RibbonItem(form, 3045).Text = "Gallery Title";
        // The new artwork is left selected: its ribbon items 3081 and 3082 exist until it is
        // deselected below.
        GeApplicationEntity* artwork = Module1.PlaceObject("Artwork", "Mona.jpg");
        string[] first = null, second = null;
        try
        {
            InDialog<ArtworkDetailsForm>(form, "LaunchArtworkDetails", c =>
            {
                // A new artwork's dialog shows an empty title rather than the gallery's title,
                // because its details are its own.
                first = new[] { c("m_Title").Text };
                c("m_Title").Text = "Mona Lisa";
                ((CheckBox)c("m_AuthorCheck")).Checked = true;
            }, "m_OKButton");
            // The artwork title goes to 3081, while the gallery title in 3045 stays as it was.
            Assert.Equal(new[] { "Mona Lisa", "Gallery Title" }, new[] { RibbonItem(form, 3081).Text, RibbonItem(form, 3045).Text });
            // The artwork's author box also writes through: the next dialog shows this author,
            // together with the author check set earlier.
            RibbonItem(form, 3082).Text = "Leonardo";
            InDialog<ArtworkDetailsForm>(form, "LaunchArtworkDetails", c =>
                second = new[] { c("m_Title").Text, c("m_Author").Text, ((CheckBox)c("m_AuthorCheck")).Checked.ToString() }, "m_CancelButton");
            Module1.DeselectEntity(Module1.TheGalleria(), artwork);
            // The ribbon is rebuilt here; with nothing selected, item 3081 no longer exists.
            form.SetupPropertiesInterface();
            Assert.Null(RibbonItem(form, 3081));
        }
        finally
        {
            // Deselecting again covers a failure before the first deselect; clearing sceneObjects
            // lets the next test start with an empty scene.
            Module1.DeselectEntity(Module1.TheGalleria(), artwork);
            Module1.sceneObjects.Clear();
            CloseBuilder(form);
        }
        // The captured arrays are checked only after cleanup, so a failing check still leaves the
        // scene cleared and the window closed.
        Assert.Equal(new[] { "" }, first);
        Assert.Equal(new[] { "Mona Lisa", "Leonardo", "True" }, second);
    }
}
