/*
 * Checks the video edit control's run states and events, using small AVI clips that Media.Avi
 * writes into a folder from Media.Dir. Handlers added before Start record each event as text, so
 * order and messages can be asserted. A run goes from Free to Processing on Start, and back to
 * Free when it completes, when Stop is called, or when its inputs fail.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using VisioForge.Types;
using Xunit;

namespace VideoEdit.Tests
{
    public class ConversionTests
    {
        [Fact]
        public void TwoFilesConvertToAviFromStartToStop()
        {
            string dir = Media.Dir();
            using (var form = new Form())
            {
                var control = new VisioForge.VideoEdit.WinForms.VideoEdit { Dock = DockStyle.Fill };
                form.Controls.Add(control);
                form.Show();
                // The handler wraps the control, and its IsComplete is the condition the test
                // waits on.
                var handler = new MovieHandler(control);
                var events = new List<string>();
                control.OnStart += (s, e) => events.Add("start");
                control.OnProgress += (s, e) => events.Add("progress " + e.Progress);
                control.OnStop += (s, e) => events.Add("stop");
                control.OnError += (s, e) => events.Add("error " + e.Message);

                var edit = control.Slave;
                // Two clips with the same arguments but different colours are queued in order.
                edit.Input_AddVideoFile(Media.Avi(dir, "a.avi", 32, 24, 10, 20, Color.Red));
                edit.Input_AddVideoFile(Media.Avi(dir, "b.avi", 32, 24, 10, 20, Color.Blue));
                edit.Output_Filename = Path.Combine(dir, "out.avi");
                edit.Output_Format = VFVideoEditOutputFormat.AVI;
                edit.Start();

                Assert.Equal(VFVideoEditStatus.Processing, edit.Status);
                Assert.Equal(4000, edit.Duration());
                // The recorded events become the failure message, so a timeout shows how far the
                // run got.
                Assert.True(Media.Pump(handler.IsComplete, 10000), string.Join(", ", events));
                Assert.Equal("start", events[0]);
                Assert.Contains(events, e => e.StartsWith("progress"));
                // start must come first and stop last, with at least one progress event and no
                // error.
                Assert.Equal("stop", events[events.Count - 1]);
                Assert.DoesNotContain(events, e => e.StartsWith("error"));
                Assert.Equal(VFVideoEditStatus.Free, edit.Status);
                Assert.True(File.Exists(edit.Output_Filename));
                form.Close();
            }
        }

        [Fact]
        public void InputListRejectsMissingAndUnknownFilesAndAnEmptyListDoesNotStart()
        {
            string dir = Media.Dir();
            string text = Path.Combine(dir, "notes.avi");
            File.WriteAllText(text, "not a movie");
            var events = new List<string>();
            using (var control = new VisioForge.VideoEdit.WinForms.VideoEdit())
            {
                var edit = control.Slave;
                control.OnStart += (s, e) => events.Add("start");
                control.OnError += (s, e) => events.Add("error " + e.Message);
                edit.Input_AddVideoFile(Path.Combine(dir, "missing.avi"));
                // A text file with an .avi name is added as audio with an empty second argument;
                // it is rejected for its content, which is not a movie, despite its name.
                edit.Input_AddAudioFile(text, string.Empty);
                edit.Output_Filename = Path.Combine(dir, "out.avi");
                edit.Start();
                // After Start there are exactly three events and no start: one error for each bad
                // input, then one for the empty list.
                Assert.Equal(3, events.Count);
                Assert.StartsWith("error Unable to add input file", events[0]);
                Assert.EndsWith("(File not found)", events[0]);
                Assert.EndsWith("(Unknown format)", events[1]);
                // Nothing was queued: the run reports the empty list and goes back to Free.
                Assert.Equal("error Input files not found", events[2]);
                Assert.Equal(VFVideoEditStatus.Free, edit.Status);

                // An audio-only output of a video-only input: nothing to encode, so the run
                // reports the missing stream, does not start and goes back to Free.
                edit.Input_AddVideoFile(Media.Avi(dir, "video.avi", 16, 16, 10, 10, Color.White));
                edit.Output_Filename = Path.Combine(dir, "out.mp3");
                edit.Output_Format = VFVideoEditOutputFormat.MP3;
                edit.Start();
                Assert.Equal(new[] { "error Video stream not found" }, events.GetRange(3, events.Count - 3));
                Assert.Equal(VFVideoEditStatus.Free, edit.Status);
            }
        }
    
        [Fact]
        public void StatusIsProcessingWithProgressWhileRunningAndFreeAfterStop()
        {
            string dir = Media.Dir();
            using (var form = new Form())
            {
                var control = new VisioForge.VideoEdit.WinForms.VideoEdit();
                form.Controls.Add(control);
                form.Show();
                var edit = control.Slave;
                // Holds the most recent progress value reported.
                int reported = 0;
                control.OnProgress += (s, e) => reported = e.Progress;
                Assert.Equal(VFVideoEditStatus.Free, edit.Status);
                edit.Input_AddVideoFile(Media.Avi(dir, "long.avi", 16, 16, 10, 80, Color.White));
                edit.Output_Filename = Path.Combine(dir, "out.avi");
                edit.Start();
                // The run must still be Processing when the first progress value has arrived.
                Assert.True(Media.Pump(() => reported > 0, 3000));
                Assert.Equal(VFVideoEditStatus.Processing, edit.Status);
                // Progress queried directly is never behind the last reported value.
                Assert.True(edit.Progress() >= reported);
                // Stop returns the status to Free and resets progress to 0 at once, with no events
                // pumped in between.
                edit.Stop();
                Assert.Equal(VFVideoEditStatus.Free, edit.Status);
                Assert.Equal(0, edit.Progress());
                form.Close();
            }
        }
    }
}
