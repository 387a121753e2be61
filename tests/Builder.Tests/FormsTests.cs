/*
 * Tests the Builder's dialogs and Module1 functions one at a time, without the main window. Forms
 * are created directly, their private controls are read or set by reflection, and their private OK
 * handlers are invoked. The recent-files and movie-frame tests build raw memory (stack or arena),
 * writing pointers and values at fixed offsets into the records the program reads. Tests that
 * create files or folders under the program's folders remove them in finally blocks, so the next
 * test does not find them.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BrabeDor;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using Xunit;

/// <summary>
/// The dialogs' jobs and the program functions behind them: movie settings, the licence and
/// edition gates, the recent-file list, the light library, the progress dialog, distributions,
/// movie frames and the light cone angles. Runs in the Builder's folder, which holds "Data Root".
/// </summary>
public unsafe class FormsTests
{
    public FormsTests()
    {
        // xUnit builds a new instance for each test, so this runs before every one of them, and
        // relative paths used by Module1 resolve against the folder holding the Builder's
        // assembly.
        Directory.SetCurrentDirectory(Path.GetDirectoryName(typeof(Module1).Assembly.Location));
    }

    /// <summary>
    /// Reads a private instance field; a wrong name makes GetField return null, and the call fails
    /// here with NullReferenceException.
    /// </summary>
    private static T Field<T>(object form, string name) =>
        (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);

    private static void Click(object form, string handler) =>
        form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });

    [Fact]
    public void MovieSettingsDialogKeepsWhatTheNextOneShows()
    {
        using (var form = new MovieRecordingForm())
        {
            // 641 comes back as 640 in the next dialog, so the width is not kept exactly as typed,
            // while the data rate and key-frame setting are.
            Field<IntegerInput>(form, "m_Width").Value = 641;
            Field<IntegerInput>(form, "m_DataRate").Value = 3000;
            Field<CheckBoxX>(form, "m_UseKeyFrames").Checked = true;
            Click(form, "m_OKButton_Click");
            Assert.Equal(DialogResult.OK, form.DialogResult);
        }
        // A second instance shows the first one's settings, so they are held outside the form
        // instance.
        using (var form = new MovieRecordingForm())
        {
            Assert.Equal(640, Field<IntegerInput>(form, "m_Width").Value);
            Assert.Equal(3000, Field<IntegerInput>(form, "m_DataRate").Value);
            Assert.True(Field<CheckBoxX>(form, "m_UseKeyFrames").Checked);
        }
    }

    [Fact]
    public void LicenceCheckStaysInForce()
    {
        // Module1.nnw(false) is called first; each check below holds after it: no valid licence,
        // edition 0, no licensed days and -1 remaining days.
        Module1.nnw(false);
        Assert.False(Module1.IsLicenseValid());
        Assert.Equal(0, Module1.GetEditionLevel());
        Assert.Equal(0, Module1.GetLicensedDaysIfActive());
        Assert.Equal(-1, Module1.GetRemainingUsageDays());
        // Without a licence, the distribution dialog's Customise control is disabled.
        using (var form = new CDDistributionForm())
            Assert.False(Field<Control>(form, "m_Customise").Enabled);
        using (var form = new LicenseCodeForm())
        {
            // A code that is not accepted leaves DialogResult at None, so the dialog stays open,
            // and no licence file is written.
            Field<TextBox>(form, "m_LicenseCode").Text = "ABCD-EFGH";
            Click(form, "m_OKButton_Click");
            Assert.Equal(DialogResult.None, form.DialogResult);
            Assert.False(File.Exists(LicenseCodeForm.LicenseCodeFile));
        }
    }

    [Fact]
    public void RecentFilesKeepNewestFirstWithoutRepeatsUpToTen()
    {
        // With no list file, loading starts from an empty list.
        File.Delete(Module1.LRUListFile);
        CaGalleryLRUList* list = Module1.LoadLRUList();
        // 512 chars on the stack serve as the name buffer, reused for each file name.
        char* name = stackalloc char[512];
        // Trace: g0 to g11 fill the ten places newest first and push out g1 and g0. G5 then
        // matches g5 whatever the case, so g5 is removed and G5, in its new spelling, goes to the
        // front: G5, g11 to g6, g4, g3, g2.
        foreach (string file in Enumerable.Range(0, 12).Select(i => "g" + i).Concat(new[] { "G5" }))
        {
            Module1.SetNameText((libcore.BitmapName*)name, file);
            Module1.AddFileToLRUList(list, (libcore.BitmapName*)name);
        }
        Module1.SaveLRUList(list);
        // Saving, loading and saving again checks that a round trip through the file keeps the
        // order and the count.
        Module1.SaveLRUList(Module1.LoadLRUList());
        Assert.Equal(new[] { "G5", "g11", "g10", "g9", "g8", "g7", "g6", "g4", "g3", "g2" }, File.ReadAllLines(Module1.LRUListFile));
        File.Delete(Module1.LRUListFile);
    }

    [Fact]
    public void LightLibraryRenamesRefuseClashesAndBadNames()
    {
        Directory.CreateDirectory(Path.Combine(Module1.LightsFolder, "Lamp"));
        Directory.CreateDirectory(Path.Combine(Module1.LightsFolder, "Spot"));
        try
        {
            // A rename is refused with null when the new name already exists, is blank or contains
            // a path separator. A leading space is trimmed, and the name actually used is
            // returned.
            Assert.Null(Module1.RenameLight("Lamp", "Spot"));
            Assert.Null(Module1.RenameLight("Lamp", " "));
            Assert.Null(Module1.RenameLight("Lamp", "a/b"));
            Assert.Equal("Desk", Module1.RenameLight("Lamp", " Desk"));
            var list = new ListView();
            // The list is filled from the folder: Desk and Spot by name, each tagged "Light", and
            // with 1 passed the item at index 1, Spot, is selected.
            Module1.FillLightsList(list, 1, new ImageList(), new ImageList());
            Assert.Equal(new[] { "Desk", "Spot" }, list.Items.Cast<ListViewItem>().Select(i => i.Name));
            Assert.All(list.Items.Cast<ListViewItem>(), i => Assert.Equal("Light", i.Tag));
            Assert.True(list.Items[1].Selected);
        }
        finally
        {
            // Deletes the whole lights folder, not only the two entries made here.
            Directory.Delete(Module1.LightsFolder, true);
        }
    }

    [Fact]
    public void ProgressDialogRunsItsWorkAndKeepsTheResult()
    {
        // The work delegate returns true unless the dialog was cancelled; ProcessResult gives back
        // that value.
        var form = new ProcessForm("t", "d", true, false, true, f => !f.Cancelled());
        // Closes the dialog after five seconds if it has not closed itself, so ShowDialog cannot
        // hang the run.
        var timer = new Timer { Interval = 5000 };
        timer.Tick += (s, e) => form.Close();
        timer.Start();
        form.ShowDialog();
        timer.Stop();
        Assert.True(form.ProcessResult());
    }

    [Fact]
    public void DistributionHoldsTheOpenLocationAndNeedsOne()
    {
        string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        string location = Path.Combine(Module1.LocationsFolder, "Hall");
        Directory.CreateDirectory(Path.Combine(location, "textures"));
        File.WriteAllText(Path.Combine(location, "textures", "wall.txt"), "wall");
        try
        {
            // currentLocationName is static and shared with other tests; with none open,
            // CreateDistribution returns false.
            Module1.currentLocationName = null;
            Assert.False(Module1.CreateDistribution(folder));
            Module1.currentLocationName = "Hall";
            Assert.True(Module1.CreateDistribution(folder));
            // The open location's folder is copied under the target as a folder of the same name,
            // with its subfolders.
            Assert.Equal("wall", File.ReadAllText(Path.Combine(folder, "Hall", "textures", "wall.txt")));
        }
        finally
        {
            Module1.currentLocationName = null;
            Directory.Delete(Module1.LocationsFolder, true);
            Directory.Delete(folder, true);
        }
    }

    [Fact]
    public void MovieFramesAreRepackedToTheRecorderLayout()
    {
        // A 72-byte bitmap record and 8 bytes for two 32-bit pixels. Offsets 4, 8, 12 and 68 get
        // the pixel pointer, written as a 4-byte int, then 2, 1 and 32.
        byte* bitmap = (byte*)Module1.ArenaAllocate(72), pixels = (byte*)Module1.ArenaAllocate(8);
        *(int*)(bitmap + 4) = (int)pixels;
        *(int*)(bitmap + 8) = 2;
        *(int*)(bitmap + 12) = 1;
        *(int*)(bitmap + 68) = 32;
        ((uint*)pixels)[0] = 0xFF112233;
        ((uint*)pixels)[1] = 0x80445566;
        // Converting to 24 bits drops each pixel's top byte and packs the rest in place, giving 33
        // 22 11 66 55 44.
        Module1.SetUpGeBitmapForMovieMaking((libimage.GeBitmap*)bitmap, libimage.GeBitmap.GeConversionQuality.GE_CONVQUALITY_INTERPOLATE,
            libimage.GeBitmap.GePixelFormat.GE_PIXELFORMAT_24BITS_NON_INTERLEAVED, 24, 0x00FF0000, 0x0000FF00, 0x000000FF, 0);
        Assert.Equal(new byte[] { 0x33, 0x22, 0x11, 0x66, 0x55, 0x44 }, new[] { pixels[0], pixels[1], pixels[2], pixels[3], pixels[4], pixels[5] });
        // The record now gives 3 bytes per pixel.
        Assert.Equal(3, Module1.GetBytesPerPixel((libimage.GeBitmap*)bitmap));
    }

    [Fact]
    public void LightRangeDialogShowsConesInNearestWholeDegrees()
    {
        // The angles go in as radians. 29.7 degrees shows as 30 and 59.4 as 59, so the sliders
        // round to the nearest degree, where truncating would give 29 for the inner cone.
        using (var form = new LightRangeForm(true, 5, (float)(29.7 * Math.PI / 180), (float)(59.4 * Math.PI / 180)))
        {
            Assert.Equal(30, Field<Slider>(form, "m_InnerCone").Value);
            Assert.Equal(59, Field<Slider>(form, "m_OuterCone").Value);
        }
    }
}
