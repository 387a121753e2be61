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
                var handler = new MovieHandler(control);
                var events = new List<string>();
                control.OnStart += (s, e) => events.Add("start");
                control.OnProgress += (s, e) => events.Add("progress " + e.Progress);
                control.OnStop += (s, e) => events.Add("stop");
                control.OnError += (s, e) => events.Add("error " + e.Message);

                var edit = control.Slave;
                edit.Input_AddVideoFile(Media.Avi(dir, "a.avi", 32, 24, 10, 20, Color.Red));
                edit.Input_AddVideoFile(Media.Avi(dir, "b.avi", 32, 24, 10, 20, Color.Blue));
                edit.Output_Filename = Path.Combine(dir, "out.avi");
                edit.Output_Format = VFVideoEditOutputFormat.AVI;
                edit.Start();

                Assert.Equal(VFVideoEditStatus.Processing, edit.Status);
                Assert.Equal(4000, edit.Duration());
                Assert.True(Media.Pump(handler.IsComplete, 10000), string.Join(", ", events));
                Assert.Equal("start", events[0]);
                Assert.Contains(events, e => e.StartsWith("progress"));
                Assert.Equal("stop", events[events.Count - 1]);
                Assert.DoesNotContain(events, e => e.StartsWith("error"));
                Assert.Equal(VFVideoEditStatus.Free, edit.Status);
                Assert.True(File.Exists(edit.Output_Filename));
                form.Close();
            }
        }

        /// <summary>Runs one conversion on a hosted control and returns the events it raised.</summary>
        internal static List<string> Convert(Action<VisioForge.VideoEdit.VideoEditSlave> setup, int ms = 10000)
        {
            var events = new List<string>();
            using (var form = new Form())
            {
                var control = new VisioForge.VideoEdit.WinForms.VideoEdit();
                form.Controls.Add(control);
                form.Show();
                control.OnStart += (s, e) => events.Add("start");
                control.OnStop += (s, e) => events.Add("stop");
                control.OnError += (s, e) => events.Add("error " + e.Message);
                setup(control.Slave);
                control.Slave.Start();
                Media.Pump(() => events.Contains("stop"), ms);
                form.Close();
            }
            return events;
        }

        [Theory]
        [InlineData(VFVideoEditOutputFormat.AVI, false)]
        [InlineData(VFVideoEditOutputFormat.MKV, true)]
        [InlineData(VFVideoEditOutputFormat.DV, true)]
        [InlineData(VFVideoEditOutputFormat.FFMPEG, true)]
        [InlineData(VFVideoEditOutputFormat.WebM, true)]
        [InlineData(VFVideoEditOutputFormat.Custom, true)]
        [InlineData(VFVideoEditOutputFormat.MP3, true)]
        [InlineData(VFVideoEditOutputFormat.OGG, true)]
        [InlineData(VFVideoEditOutputFormat.ACM, true)]
        public void EachOutputBranchWritesItsFile(VFVideoEditOutputFormat format, bool withAudio)
        {
            string dir = Media.Dir();
            string output = Path.Combine(dir, "out." + format);
            bool audioOnly = format == VFVideoEditOutputFormat.MP3 || format == VFVideoEditOutputFormat.OGG || format == VFVideoEditOutputFormat.ACM;
            var events = Convert(edit =>
            {
                if (!audioOnly) edit.Input_AddVideoFile(Media.Avi(dir, "a.avi", 16, 16, 10, 10, Color.Green));
                if (withAudio) edit.Input_AddAudioFile(Media.Wav(dir, "a.wav", 8000, 1), string.Empty);
                edit.Output_Filename = output;
                edit.Output_Format = format;
            });
            Assert.Equal(new[] { "start", "stop" }, events);
            Assert.True(File.Exists(output));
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
                edit.Input_AddAudioFile(text, string.Empty);
                edit.Output_Filename = Path.Combine(dir, "out.avi");
                edit.Start();
                Assert.Equal(3, events.Count);
                Assert.StartsWith("error Unable to add input file", events[0]);
                Assert.EndsWith("(File not found)", events[0]);
                Assert.EndsWith("(Unknown format)", events[1]);
                // Nothing was queued: the run reports the empty list and goes back to Free.
                Assert.Equal("error Input files not found", events[2]);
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
                int reported = 0;
                control.OnProgress += (s, e) => reported = e.Progress;
                Assert.Equal(VFVideoEditStatus.Free, edit.Status);
                edit.Input_AddVideoFile(Media.Avi(dir, "long.avi", 16, 16, 10, 80, Color.White));
                edit.Output_Filename = Path.Combine(dir, "out.avi");
                edit.Start();
                Assert.True(Media.Pump(() => reported > 0, 3000));
                Assert.Equal(VFVideoEditStatus.Processing, edit.Status);
                Assert.True(edit.Progress() >= reported);
                edit.Stop();
                Assert.Equal(VFVideoEditStatus.Free, edit.Status);
                Assert.Equal(0, edit.Progress());
                form.Close();
            }
        }
    }
}
