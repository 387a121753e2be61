/*
 * Runs the tour record, save, open and play commands through the window's private click and timer
 * handlers, moving and reading the scene camera's matrix between timer ticks. During recording
 * each tick captures one frame, so five ticks give five keys; during playback each tick applies
 * the next key to the camera. Answered arms a timer that fills in any file dialog or closes any
 * message box while a command's modal dialog blocks it, and reports that box's title. The test
 * works in a fresh temp folder, which also holds a zero-filled file that opening must reject.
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
/// The tour on the Review tab: recorded, saved, opened and played through the form's commands,
/// with the scene stand-in's camera moved between the recorded frames.
/// </summary>
public unsafe class TourTests
{
    private static void Command(ApplicationForm form, uint id) =>
        typeof(ApplicationForm).GetMethod("RibbonButtonClick", BindingFlags.NonPublic | BindingFlags.Instance)
            .Invoke(form, new object[] { new ButtonItem { Tag = id }, EventArgs.Empty });

    private static void Tick(ApplicationForm form) =>
        typeof(ApplicationForm).GetMethod("DoTourTimerTick", BindingFlags.NonPublic | BindingFlags.Instance)
            .Invoke(form, new object[] { null, EventArgs.Empty });

    private static BaseItem Item(ApplicationForm form, uint id) =>
        (BaseItem)typeof(ApplicationForm).GetMethod("FindRibbonItem", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { id });

    /// <summary>
    /// Element 12 of this matrix is written with the frame index while recording and read back
    /// while playing.
    /// </summary>
    private static float* Camera => (float*)Module1.GetCameraMatrix(Module1.GetManagerCamera(Module1.GetSceneManager(Module1.GetActiveScene())));

    /// <summary>
    /// Runs a command whose modal dialogs are answered: a file dialog gets the file name and is
    /// accepted, a message box is closed. Gives the title of the message box, if one showed.
    /// </summary>
    private static string Answered(ApplicationForm form, uint id, string fileName)
    {
        string message = null;
        var timer = new Timer { Interval = 100 };
        timer.Tick += (s, e) =>
        {
            // The forms are copied with ToArray because closing one changes OpenForms during the
            // loop; the main window and hidden forms are skipped.
            foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f != form && f.Visible).ToArray())
            {
                // Only the dialog's direct controls are searched. A dialog with a drop-down combo
                // is treated as a file dialog, and anything else as a message box.
                ComboBox name = dialog.Controls.OfType<ComboBox>().FirstOrDefault(c => c.DropDownStyle == ComboBoxStyle.DropDown);
                if (name != null)
                {
                    name.Text = fileName;
                    ((Button)dialog.AcceptButton).PerformClick();
                }
                else
                {
                    message = dialog.Text;
                    dialog.Close();
                }
            }
        };
        timer.Start();
        Command(form, id);
        // Stopped once the command returns, so a dialog shown later is not answered.
        timer.Stop();
        return message;
    }

    [Fact]
    public void RecordedTourIsSavedOpenedAndPlayedThroughTheCamera()
    {
        string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        string tour = Path.Combine(folder, "walk.tour"), other = Path.Combine(folder, "other.tour");
        Directory.CreateDirectory(folder);
        // 4096 zero bytes, which opening reports with a message box.
        File.WriteAllBytes(other, new byte[4096]);
        Module1.SetPreferenceFlag(Module1.TheGalleryPreferences(), false);
        ApplicationForm form = Program.Start();
        form.Show();
        CaTourRecording* recording = Module1.GetTourRecording(Module1.TheGalleria());
        try
        {
            // The first send starts recording and disables play; the second send, inside Answered,
            // stops recording and saves through the file dialog.
            Command(form, 3006);
            Assert.False(Item(form, 3007).Enabled);
            for (int i = 0; i < 5; i++)
            {
                Camera[12] = i;
                Tick(form);
            }
            Module1.SetNameText(Module1.GetTourRecordingBitmapName(recording), tour);
            Assert.Null(Answered(form, 3006, tour));
            Assert.False(Module1.IsRecording(recording));
            Assert.True(Item(form, 3007).Enabled);
            byte[] file = File.ReadAllBytes(tour);
            // 2060 bytes of the saved file are copied into engine memory because IsValidTourHeader
            // reads a native header. The int at byte 8 of the file equals the five ticked frames.
            int header = Module1.core_malloc(2060, 1);
            System.Runtime.InteropServices.Marshal.Copy(file, 0, (IntPtr)header, 2060);
            Assert.True(Module1.IsValidTourHeader((CaTour.CaTourHeader*)header));
            Assert.Equal(5, BitConverter.ToInt32(file, 8));
            // The recorded duration divided by the per-frame time rounds to five frames.
            Assert.Equal(5, (int)Math.Round(Module1.GetRecordingDuration(recording) / Module1.TourFrameTime));

            // The tour is cleared so the five keys counted below can only come from opening the
            // saved file. Opening the zero-filled file afterwards shows a message and leaves those
            // keys alone.
            Module1.ClearTour(Module1.GetTour(recording));
            Assert.Null(Answered(form, 3003, tour));
            Assert.NotNull(Answered(form, 3003, other));
            Assert.Equal(5u, Module1.GetKeyCount((StdTypes.KeyPointerVector*)Module1.GetTour(recording)));

            Command(form, 3007);
            Assert.False(Item(form, 3006).Enabled);
            // Each tick puts back the index written for that frame while recording; the sixth tick
            // finds no key left and ends playback.
            for (int i = 0; i < 5; i++)
            {
                Tick(form);
                Assert.Equal(i, Camera[12]);
            }
            Tick(form);
            Assert.False(Module1.IsPlaying(recording));
            Assert.Equal(5, *(int*)((byte*)recording + 8));
            Assert.True(Item(form, 3006).Enabled);
        }
        finally
        {
            // Runs in finally so a failed assertion still closes the window and removes the temp
            // folder.
            form.Close();
            Directory.Delete(folder, true);
        }
    }
}
