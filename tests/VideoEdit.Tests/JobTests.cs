/*
 * Tests that drive VideoEditSlave through a WinForms VideoEdit control placed on a shown form,
 * then read what the editor built from its private fields by reflection. The reads cover timeline
 * groups, tracks, sources and transitions, the output encoders, and the audio and video effect
 * chains. Each test follows the same order: add inputs and settings, call StartAndWait, inspect
 * the graph, then call Stopped to wait until the control has raised OnStop. The OnStart, OnStop
 * and OnError events are recorded as strings in one list. Tests that run more than once clear that
 * list first, because the assertions compare it whole.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DirectShowLib.DES;
using VisioForge.Types;
using VisioForge.VideoEdit;
using Xunit;

namespace VideoEdit.Tests
{
    /// <summary>The jobs of VideoEditSlave, each run from its public surface on the stand-ins. What
    /// the editor built is read back from its private graph and timeline fields.</summary>
    public class JobTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for each Fact, so every test gets its own Media.Dir folder,
        /// form, control and event list.
        /// </summary>
        private readonly string dir = Media.Dir();
        private readonly Form form = new Form();
        private readonly VisioForge.VideoEdit.WinForms.VideoEdit control = new VisioForge.VideoEdit.WinForms.VideoEdit();
        /// <summary>
        /// Holds "start", "stop" and "error &lt;message&gt;" in the order the control raised them.
        /// </summary>
        private readonly List<string> events = new List<string>();
        private VideoEditSlave Edit { get { return control.Slave; } }

        public JobTests()
        {
            // The control is shown on a real form so it has a window handle; the preview test
            // expects the screen to use control.Handle.
            form.Controls.Add(control);
            form.Show();
            control.OnStart += (s, e) => events.Add("start");
            control.OnStop += (s, e) => events.Add("stop");
            control.OnError += (s, e) => events.Add("error " + e.Message);
        }

        /// <summary>
        /// Disposing the form also disposes the control it contains.
        /// </summary>
        public void Dispose() { form.Close(); form.Dispose(); }

        /// <summary>
        /// GetField searches the runtime type for a public or non-public instance field, so the
        /// names passed must match the editor's fields exactly. An unknown name makes GetField
        /// return null and GetValue throw. The cast to T must match the stored object.
        /// </summary>
        internal static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }

        /// <summary>
        /// The editor fills dsTimeline during Start, so this property is only meaningful after a
        /// run has been started.
        /// </summary>
        private AMTimeline Timeline { get { return (AMTimeline)Field<IAMTimeline>(Edit, "dsTimeline"); } }

        /// <summary>
        /// With the default 20 frames the clip lasts 2 s: the trimmed b.avi below ends at media
        /// time 20000000.
        /// </summary>
        private string Avi(string name, int frames = 20) { return Media.Avi(dir, name, 32, 24, 10, frames, Color.Red); }

        /// <summary>
        /// Returns as soon as Start returns. Waiting for the run to finish is left to Stopped.
        /// </summary>
        private void StartAndWait()
        {
            Edit.Output_Filename = Path.Combine(dir, "out.avi");
            Edit.Start();
        }

        /// <summary>
        /// Passes Media.Pump a check for a recorded "stop" and a limit in milliseconds (10 s by
        /// default). Callers assert that the result is true.
        /// </summary>
        private bool Stopped(int ms = 10000) { return Media.Pump(() => events.Contains("stop"), ms); }

        [Fact]
        public void InputListPlacesVideoImageAndBlankOnTheTimeline()
        {
            string image = Path.Combine(dir, "still.bmp");
            using (var bmp = new Bitmap(32, 24)) bmp.Save(image);
            // Times are given in milliseconds; the timeline holds 100 ns units. So 1000 to 3000 ms
            // of the file becomes media 10000000 to 30000000, placed at 0 to 20000000.
            Edit.Input_AddVideoFile(Avi("a.avi"), 1000, 3000, -1, VFVideoEditStretchMode.smStretch, 1);
            Edit.Input_AddImageFile(image, 1500, -1, VFVideoEditStretchMode.ToData);
            Edit.Input_AddVideoBlank(500, 3500, 32, 24, Color.Yellow);
            StartAndWait();

            // 2 s of video, plus the 1.5 s image, plus the 0.5 s blank, gives 4000 ms.
            Assert.Equal(4000, Edit.Duration());
            var video = Timeline.Groups[0];
            // Ordering by Start puts the sources in timeline order: video, image, blank.
            var sources = video.Children.SelectMany(t => t.Children).OrderBy(s => s.Start).ToList();
            Assert.Equal(3, sources.Count);
            Assert.Equal(new long[] { 0, 20000000, 10000000, 30000000 }, new[] { sources[0].Start, sources[0].Stop, sources[0].MediaStart, sources[0].MediaStop });
            Assert.Equal(ResizeFlags.Stretch, sources[0].StretchMode);
            // The image is appended after the video: it starts at 20000000 and lasts 1500 ms, so
            // it ends at 35000000.
            Assert.Equal(new long[] { 20000000, 35000000 }, new[] { sources[1].Start, sources[1].Stop });
            Assert.Equal(0, sources[1].DefaultFps);
            // The blank is inserted at 3500 ms with a length of 500 ms, giving 35000000 to
            // 40000000.
            Assert.Equal(new long[] { 35000000, 40000000 }, new[] { sources[2].Start, sources[2].Stop });
            Assert.Equal(typeof(ColorSource).GUID, sources[2].SubObject);
            Assert.Equal(4278190080L + Color.Yellow.ToArgb(), sources[2].Properties.Props[0].Value[0].v);
            // The run must end by itself. Its events must be exactly one start and one stop, with
            // no error.
            Assert.True(Stopped());
            Assert.Equal(new[] { "start", "stop" }, events);

            // A blank ahead of the first video, and a video trimmed from 1 s to its end (-1).
            Edit.Input_Clear_List();
            Edit.Input_AddVideoBlank(500, 0, 32, 24, Color.Yellow);
            Edit.Input_AddVideoFile(Avi("b.avi"), 1000, -1, -1, VFVideoEditStretchMode.smStretch, 1);
            events.Clear();
            StartAndWait();
            // The blank has no MediaName, so this selects the only file source.
            var trimmed = Timeline.Groups[0].Children.SelectMany(t => t.Children).Single(s => s.MediaName != null);
            // The file still starts at 0 even though the blank is inserted at 0. It runs 1 s,
            // because -1 trims to the clip's 2 s end, from media 1 s to 2 s.
            Assert.Equal(new long[] { 0, 10000000, 10000000, 20000000 }, new[] { trimmed.Start, trimmed.Stop, trimmed.MediaStart, trimmed.MediaStop });
            Assert.True(Stopped());
            Assert.Equal(new[] { "start", "stop" }, events);

            Edit.Input_Clear_List();
            events.Clear();
            // Start is called directly; it needs no output name here because it fails before
            // starting.
            Edit.Start();
            // With an empty list Start reports only the error, with no start or stop event.
            Assert.Equal(new[] { "error Input files not found" }, events);
        }
    
        /// <summary>Closes the trial message box that Start shows for the Windows Media formats.</summary>
        private string CloseMessageBoxDuring(Action action)
        {
            // A WinForms Timer ticks on this thread, so it can only fire while the action is
            // pumping messages. Each tick closes every open form except the test's own and keeps
            // the Text of the last one closed. The result is null if no other form appeared.
            string text = null;
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // OpenForms is copied with ToArray because closing a form changes the collection
                // during the loop.
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                    if (f != form) { text = f.Text; f.Close(); }
            };
            timer.Start();
            action();
            timer.Stop();
            return text;
        }

        [Fact]
        public void WindowsMediaBranchesBuildTheEncoderFromTheSettings()
        {
            Edit.Input_AddVideoFile(Avi("a.avi"));
            Edit.Input_AddAudioFile(Media.Wav(dir, "a.wav", 8000, 1), string.Empty);
            Edit.Output_Format = VFVideoEditOutputFormat.WMV;
            Edit.WMV_Mode = VFWMVMode.WMV_MODE_CUSTOM;
            Edit.WMV_Custom_Video_Bitrate = 500000;
            Edit.WMV_Custom_Audio_Mode = VFWMVStreamMode.WMVST_CBR;
            // At the trial level Start shows the demo message box for the Windows Media formats.
            Assert.NotNull(CloseMessageBoxDuring(StartAndWait));
            var enc = Field<VisioForge.MediaFramework.Classes.DSWMVEncoder>(Edit, "dsWMEnc");
            // Each setting given to the editor is compared with the encoder field it should reach.
            // The output file must also be the one StartAndWait chose.
            Assert.Equal(new object[] { VFWMVMode.WMV_MODE_CUSTOM, 500000, VFWMVStreamMode.WMVST_CBR, Edit.Output_Filename, true, true },
                new object[] { enc.WMV_Mode, enc.WMV_Custom_Video_Bitrate, enc.WMV_Custom_Audio_Mode, enc.Output_Filename, enc.VideoPresent, enc.AudioPresent });
            Assert.True(Stopped());
            Assert.True(File.Exists(Edit.Output_Filename));

            // Audio only: the WMA branch builds the same encoder without its video input.
            Edit.Input_Clear_List();
            Edit.Input_AddAudioFile(Media.Wav(dir, "b.wav", 8000, 1), string.Empty);
            Edit.Output_Format = VFVideoEditOutputFormat.WMA;
            events.Clear();
            // The message box is closed again, but its text is not checked this time.
            CloseMessageBoxDuring(StartAndWait);
            enc = Field<VisioForge.MediaFramework.Classes.DSWMVEncoder>(Edit, "dsWMEnc");
            Assert.False(enc.VideoPresent);
            Assert.True(enc.AudioPresent);
            Assert.True(Stopped());
            Assert.Equal(new[] { "start", "stop" }, events);
        }

        [Fact]
        public void WindowsMediaProfileListsComeFromTheHostAndTheCustomProfileSaves()
        {
            // This host provides no Windows Media codecs or system profiles.
            Assert.Empty(Edit.WMV_Custom_Video_Codecs());
            Assert.Empty(Edit.WMV_Custom_Audio_Codecs());
            Assert.Empty(Edit.WMV_Internal_Profiles());
            List<string> names, descriptions;
            Edit.WMV_V8_Profiles(out names, out descriptions);
            Assert.Empty(names);
            string file = Path.Combine(dir, "custom.prx");
            Edit.WMV_Custom_Profile_Save_To_File(file);
            Assert.StartsWith("<profile", File.ReadAllText(file));
        }
    
        [Fact]
        public void TransitionsFadesAndPictureInPictureLandOnTheTrackThatHoldsThem()
        {
            // 40 frames give a 4 s clip. The fade at 3000 to 4000 ms ends exactly at the clip's
            // end, while transition 102 (3500 to 4500 ms) runs past it.
            Edit.Input_AddVideoFile(Avi("a.avi", 40));
            Edit.Video_Transition_Add(1000, 2000, 101);
            Edit.Video_Transition_Add_PIP(500, 1500, 10, 12, 16, 8);
            Edit.Video_Transition_Add_FadeOut(3000, 4000, Color.White, -1, -1);
            Edit.Video_Transition_Add(3500, 4500, 102);
            StartAndWait();

            // The last transition crosses the end of the only track, so it is reported and skipped.
            Assert.Equal(new[] { "error Problem with adding transitions: Timeline object is null", "error Unable to add transition, id 102", "start" }, events);
            var tracks = Timeline.Groups[0].Children;
            // Two tracks: the video track and the colour track that the fade added.
            Assert.Equal(2, tracks.Count);
            var video = tracks.Single(t => t.Children.Any(c => c.MediaName != null));
            // ToDictionary throws on a duplicate key, so this also proves there is one transition
            // of each type.
            var byType = video.Transitions.ToDictionary(t => t.SubObject);
            var wipe = byType[typeof(DxtJpeg).GUID];
            Assert.Equal(new long[] { 10000000, 20000000 }, new[] { wipe.Start, wipe.Stop });
            // The transition id from Video_Transition_Add (101) is the transition's first property
            // value.
            Assert.Equal(101, wipe.Properties.Props[0].Value[0].v);
            Assert.True(wipe.SwapInputs);
            var pip = byType[typeof(DxtCompositor).GUID];
            Assert.Equal(new long[] { 5000000, 15000000 }, new[] { pip.Start, pip.Stop });
            // The PIP arguments 10, 12, 16, 8 are stored with the last two first: 16, 8, 10, 12.
            Assert.Equal(new object[] { 16, 8, 10, 12 }, pip.Properties.Props.Select(p => p.Value[0].v).ToArray());
            // The fade: a colour track above, an alpha ramp from 255 to 0 on the video track and a key transition.
            var fade = byType[typeof(DxtKey).GUID];
            Assert.Equal(new long[] { 30000000, 40000000 }, new[] { fade.Start, fade.Stop });
            var alpha = video.Effects.Single();
            Assert.Equal(typeof(DxtAlphaSetter).GUID, alpha.SubObject);
            // The fade-out ramps alpha from 255 to 0 across the fade's span.
            Assert.Equal(new object[] { 255, 0 }, alpha.Properties.Props[0].Value.Select(v => v.v).ToArray());
            var colour = tracks.Single(t => t != video).Children.Single();
            Assert.Equal(typeof(ColorSource).GUID, colour.SubObject);
            Assert.True(Stopped());

            // A completed run drops its transitions; Clear drops the ones added since.
            Edit.Video_Transition_Add(1000, 2000, 101);
            Edit.Video_Transition_Clear();
            events.Clear();
            StartAndWait();
            Assert.Empty(Timeline.Groups[0].Children.Single().Transitions);
            Assert.True(Stopped());
        }
    
        [Fact]
        public void VideoEffectsAreKeptByIdAndReachTheLiveFilterDuringARun()
        {
            // 80 frames make the run long enough for the changes below to happen while it is still
            // going. The test ends it with Stop instead of waiting.
            Edit.Input_AddVideoFile(Avi("a.avi", 80));
            Edit.Video_Effects_Enabled = true;
            Edit.Video_Effects_Text_Logo(1, 0, 1000, true, "hello", 5, 6, true, "Arial", 12, false, false, false, false, Color.Red, Color.Black);
            Edit.Video_Effects_Deinterlace_Triangle(2, 0, 2000, true, 7);
            StartAndWait();
            // The list reference is kept and read again later, so the assertions below show the
            // editor changing this same list in place.
            var live = Field<VisioForge.MediaFramework.Classes.DSVideoEffectsPro>(Edit, "dsVideoEffects").EffectsIntf.Effects;
            Assert.Equal(new[] { 1, 2 }, live.Select(e => e.ID));
            Assert.Equal("hello", live[0].TextLogo.Text);
            Assert.Equal(new[] { VisioForge.Types.TVfEffectType.vfetTextLogo, VisioForge.Types.TVfEffectType.vfetDeinterlaceTriangle }, live.Select(e => e.Type));

            // While running: an update by id replaces the live entry, a new id is added, a removal and a clear pass on.
            Edit.Video_Effects_Deinterlace_Triangle(2, 0, 2000, true, 9);
            Edit.Video_Effects_Filter_Red(3, 0, 1000, true, 10, 200, false);
            Assert.Equal(new[] { 1, 2, 3 }, live.Select(e => e.ID));
            // The update for id 2 replaced the weight 7 with 9 without adding another entry.
            Assert.Equal(9, live[1].DeintTriangleWeight);
            Assert.Equal((int)VFVideoEffectType.FilterRed, live[2].Type);
            Edit.Video_Effects_Remove(1);
            Assert.Equal(new[] { 2, 3 }, live.Select(e => e.ID));
            Edit.Video_Effects_Clear();
            Assert.Empty(live);
            Edit.Stop();
        }
    
        /// <summary>
        /// Stream n's chain is the field dsAudioEffects(n+1); Chain(1) reads dsAudioEffects2.
        /// </summary>
        private VisioForge.MediaFramework.Classes.DSAudioEffects Chain(int stream) { return Field<VisioForge.MediaFramework.Classes.DSAudioEffects>(Edit, "dsAudioEffects" + (stream + 1)); }

        [Fact]
        public void AudioEffectSettersReachTheirStreamAndTheChainsJoinTheGraph()
        {
            Edit.Input_AddVideoFile(Avi("a.avi"));
            // The argument before the last is the stream number: this file goes to stream 0, and
            // the next one to stream 1.
            Edit.Input_AddAudioFile(Media.Wav(dir, "s0.wav", 8000, 1), -1, -1, -1, string.Empty, 0, 0, 1);
            Edit.Input_AddAudioFile(Media.Wav(dir, "s1.wav", 8000, 1), -1, -1, -1, string.Empty, 0, 1, 1);
            Edit.Audio_Effects_Enabled = true;
            Edit.Audio_Effects_Add(1, VFAudioEffectType.Amplify, true, 0, 500);
            Edit.Audio_Effects_Add(-1, VFAudioEffectType.TrueBass, false, 0, 1000);
            Edit.Audio_Effects_Amplify(1, 0, 150, true);
            Edit.Audio_Effects_TrueBass(-1, 1, 200, true, 30);
            Edit.Audio_Effects_TrueBass(-1, 0, 300, false, 40);

            // Stream -1 adds the TrueBass to all eight chains, and stream 1 also gets the Amplify.
            // That gives 2 effects on stream 1 and 1 on every other stream.
            Assert.Equal(new[] { 1, 2, 1, 1, 1, 1, 1, 1 }, Enumerable.Range(0, 8).Select(Edit.Audio_Effects_Count));
            Assert.Equal(new object[] { DCFilterType.Amplify, 150, true, 500L }, new object[] { Chain(1).Filters_Get(0).FilterType, Chain(1).Filters_Get(0).Amplify_Volume, Chain(1).Filters_Get(0).Amplify_Separate, Chain(1).Filters_Get(0).StopTime });
            // The setter with stream -1 and id 1 reaches only stream 1, the only chain with a
            // filter at index 1.
            Assert.Equal(200, Chain(1).Filters_Get(1).TrueBass_Frequency);
            // For -1 the setter reaches the filter with that id on every stream that has one.
            Assert.Equal(new[] { 300, 300 }, new[] { Chain(0).Filters_Get(0).TrueBass_Frequency, Chain(7).Filters_Get(0).TrueBass_Frequency });
            // On stream 1, index 0 holds the Amplify entry, yet the setter for id 0 also stored
            // its frequency there.
            Assert.Equal(300, Chain(1).Filters_Get(0).TrueBass_Frequency);

            StartAndWait();
            // The two audio streams run through their chains; the others have no stream and stay out.
            var pins = Enumerable.Range(0, 8).Select(i => (DirectShowLib.DsFilter)Chain(i).Filter).Select(f => f != null && f.Pins[0].ConnectedTo != null);
            Assert.Equal(new[] { true, true, false, false, false, false, false, false }, pins);
            Assert.True(Stopped());
            Edit.Audio_Effects_Clear(1);
            Assert.Equal(0, Edit.Audio_Effects_Count(1));
        }

        [Fact]
        public void AudioFadesBecomeLevelEnvelopesOnTheirStream()
        {
            Edit.Input_AddAudioFile(Media.Wav(dir, "s0.wav", 8000, 1), -1, -1, -1, string.Empty, 0, 0, 1);
            Edit.Input_AddAudioFile(Media.Wav(dir, "s1.wav", 8000, 1), -1, -1, -1, string.Empty, 0, 1, 1);
            // The fade on stream 1 runs from 100 to 600 ms, moving the level from 0 to 50.
            Edit.Audio_Fades_Add(1, 100, 600, 0, 50);
            Edit.Output_Format = VFVideoEditOutputFormat.ACM;
            StartAndWait();
            // Group 0 is the (empty) video group; the audio streams follow.
            var groups = Timeline.Groups;
            // Group 1 is stream 0, which has no fade.
            Assert.Empty(groups[1].Children.Single().Effects);
            var level = groups[2].Children.Single().Effects.Single();
            Assert.Equal(CatID.AudMixers.GUID, level.SubObject);
            // 100 ms and 600 ms become 1000000 and 6000000 in 100 ns units.
            Assert.Equal(new long[] { 1000000, 6000000 }, new[] { level.Start, level.Stop });
            var values = level.Properties.Props.Single().Value;
            // The level 50 is stored as 0.5, at 5000000 (500 ms) after the fade's start.
            Assert.Equal(new object[] { 0.0, 0.5, 5000000L }, new object[] { values[0].v, values[1].v, values[1].rt });
            Assert.True(Stopped());

            Edit.Audio_Fades_Clear();
            events.Clear();
            StartAndWait();
            Assert.Empty(Timeline.Groups[2].Children.Single().Effects);
            Assert.True(Stopped());

            // Streams 0 and 2 only; on stream 0 one input appended, one inserted at 2 s, then one
            // appended after it and trimmed from 250 ms to its end (-1).
            Edit.Input_Clear_List();
            string s2 = Media.Wav(dir, "s2.wav", 8000, 1);
            Edit.Input_AddAudioFile(Media.Wav(dir, "a.wav", 8000, 1), -1, -1, -1, string.Empty, 0, 0, 1);
            // An insert time of 2000 ms places b.wav at 2 s instead of appending it.
            Edit.Input_AddAudioFile(Media.Wav(dir, "b.wav", 8000, 1), -1, -1, 2000, string.Empty, 0, 0, 1);
            Edit.Input_AddAudioFile(Media.Wav(dir, "c.wav", 8000, 1), 250, -1, -1, string.Empty, 0, 0, 1);
            Edit.Input_AddAudioFile(s2, -1, -1, -1, string.Empty, 0, 2, 1);
            events.Clear();
            StartAndWait();
            groups = Timeline.Groups;
            var last = groups[1].Children.SelectMany(t => t.Children).Single(s => s.MediaName.EndsWith("c.wav"));
            // c.wav follows b.wav (2 s to 3 s), so it starts at 30000000. Trimmed from 250 ms to
            // the file's 1 s end, it lasts 0.75 s and ends at 37500000.
            Assert.Equal(new long[] { 30000000, 37500000, 2500000, 10000000 }, new[] { last.Start, last.Stop, last.MediaStart, last.MediaStop });
            // Stream 2's group is groups[3]; stream 1 has no input here.
            Assert.Equal(s2, groups[3].Children.Single().Children.Single().MediaName);
            Assert.True(Stopped());
        }
    
        [Fact]
        public void PreviewPlaysInTheHostWindowAndSeeksPausesAndResumes()
        {
            var progress = new List<int>();
            control.OnProgress += (s, e) => progress.Add(e.Progress);
            Edit.Input_AddVideoFile(Avi("a.avi"));
            Edit.Mode = VFVideoEditMode.vemPreview;
            Edit.Screen_Stretch = true;
            Edit.Video_Renderer = VFVideoRenderer.EVR;
            Edit.Start();
            var screen = Edit.dsMainScreen;
            // The screen uses the control's window and width, along with the stretch and renderer
            // settings.
            Assert.Equal(new object[] { true, control.Handle, control.Width, VFVideoRenderer.EVR }, new object[] { screen.Stretch, screen.ScreenHandle, screen.Width, screen.Renderer });
            Assert.Equal(2000, Edit.Duration());

            Edit.Position_Set(1500);
            Edit.Pause();
            int paused = Edit.Position_Get();
            // After seeking to 1500 ms and pausing, the position may have moved on by up to 100
            // ms.
            Assert.InRange(paused, 1500, 1600);
            // The pump's check is never true, so it simply waits 600 ms. The position must not
            // change during that time.
            Media.Pump(() => false, 600);
            Assert.Equal(paused, Edit.Position_Get());
            Assert.DoesNotContain("stop", events);
            Edit.Resume();
            Assert.True(Stopped(3000));
            // Progress must reach at least 75, which is 1500 of the 2000 ms.
            Assert.Contains(progress, p => p >= 75);
        }
    
        [Fact]
        public void QueriesListWhatTheHostRegistered()
        {
            DirectShowLib.DsDevice.Register(DirectShowLib.FilterCategory.VideoCompressorCategory, "Query Video Codec");
            DirectShowLib.DsDevice.Register(DirectShowLib.FilterCategory.VideoCompressorCategory, "Query VCM Codec");
            DirectShowLib.DsDevice.Register(DirectShowLib.FilterCategory.AudioCompressorCategory, "Query Audio Codec");
            DirectShowLib.DsDevice.Register(DirectShowLib.FilterCategory.AudioCompressorCategory, "Query VC/acm Codec");
            DirectShowLib.DsDevice.Register(DirectShowLib.FilterCategory.LegacyAmFilterCategory, "Matroska Muxer");
            DirectShowLib.DsDevice.Register(DirectShowLib.FilterCategory.LegacyAmFilterCategory, "Query DVR-MS Filter");
            DirectShowLib.DsDevice.Register(DirectShowLib.FilterCategory.AudioRendererCategory, "Query Speakers");
            // The registrations above are reflected in the editor's lists only after RefreshLists.
            Edit.RefreshLists(true, true);

            // Codec and filter lists leave out the names the editor filters away.
            Assert.Contains("Query Video Codec", Edit.Video_Codecs());
            Assert.DoesNotContain("Query VCM Codec", Edit.Video_Codecs());
            Assert.Contains("Query Audio Codec", Edit.Audio_Codecs());
            Assert.DoesNotContain("Query VC/acm Codec", Edit.Audio_Codecs());
            Assert.Contains("Matroska Muxer", Edit.DirectShow_Filters());
            Assert.DoesNotContain("Query DVR-MS Filter", Edit.DirectShow_Filters());
            Assert.Contains("Query Speakers", VideoEditSlave.Audio_OutputDevices());
            Assert.True(Edit.Filter_Exists_Matroska_Muxer());
            Assert.False(Edit.Filter_Exists_OGG_Muxer());

            // No filter is trusted, so every registered filter is a problem filter.
            Edit.DirectShow_Filters_ProblemFilters_Fill();
            Assert.Contains("Query DVR-MS Filter", Edit.DirectShow_Filters_ProblemFilters());
            // The merit that was set must read back unchanged.
            Assert.True(Edit.DirectShow_Filter_Merit_Set("Matroska Muxer", 0x600000));
            Assert.Equal(0x600000u, Edit.DirectShow_Filter_Merit_Get("Matroska Muxer"));

            // Deinterlace modes are those the VMR-9 renderer reports, only with that renderer.
            DirectShowLib.VideoMixingRenderer9.DriverModes.Add(0x2);
            Edit.Video_Renderer = VFVideoRenderer.EVR;
            Edit.Video_Renderer_Deinterlace_Modes_Fill();
            // Under EVR the list stays empty even though the driver reports a mode.
            Assert.Empty(Edit.Video_Renderer_Deinterlace_Modes());
            Edit.Video_Renderer = VFVideoRenderer.VMR9;
            Edit.Video_Renderer_Deinterlace_Modes_Fill();
            Assert.Equal(new[] { "BOBVerticalStretch" }, Edit.Video_Renderer_Deinterlace_Modes());
            DirectShowLib.VideoMixingRenderer9.DriverModes.Clear();
        }
    
        [Fact]
        public void FramesArePassedOnAndMarkedAtTheTrialLevel()
        {
            int frames = 0;
            Edit.OnVideoFrameBuffer += (s, e) => frames++;
            Edit.Input_AddVideoFile(Media.Avi(dir, "blue.avi", 160, 64, 10, 20, Color.Blue));
            StartAndWait();
            Assert.True(Stopped());
            // The count depends on the clock, so the test checks only a wide range.
            Assert.InRange(frames, 2, 50); // 2 s at the group rate of 25 fps, as the clock allows

            // No key was set: the trial mark is drawn at (120, 30) into every frame.
            Bitmap frame = Edit.Frame_GetCurrent();
            Assert.Equal(new Size(160, 64), frame.Size);
            Assert.Equal(Color.Blue.ToArgb(), frame.GetPixel(10, 10).ToArgb());
            // The frame is all blue, so white at (124, 34) can come only from the trial mark.
            Assert.Equal(Color.White.ToArgb(), frame.GetPixel(124, 34).ToArgb());
            Edit.Frame_CopyToClipboard();
            Assert.True(Clipboard.ContainsImage());
        }
    
        [Fact]
        public void EachOutputBranchBuildsItsEncoderFromTheSettings()
        {
            // Branch, the setting given to the editor, and where it lands: encoder field, property, value.
            var cases = new List<Tuple<VFVideoEditOutputFormat, Action, string, string, object>>
            {
                Tuple.Create<VFVideoEditOutputFormat, Action, string, string, object>(VFVideoEditOutputFormat.AVI, () => Edit.Audio_Codec_Name = "PCM 8", "dsAVIEnc", "AudioCodec", "PCM 8"),
                Tuple.Create<VFVideoEditOutputFormat, Action, string, string, object>(VFVideoEditOutputFormat.DV, () => Edit.DV_Capture_Video_Format = VFDVVideoFormat.NTSC, "dsDVEnc", "VideoFormat", VFDVVideoFormat.NTSC),
                Tuple.Create<VFVideoEditOutputFormat, Action, string, string, object>(VFVideoEditOutputFormat.FFMPEG, () => Edit.FFMPEG_VideoWidth = 352, "dsFFMPEG", "VideoWidth", 352),
                Tuple.Create<VFVideoEditOutputFormat, Action, string, string, object>(VFVideoEditOutputFormat.WebM, () => Edit.WebM_Video_Bitrate = 800, "dsWebMEnc", "VideoBitrate", 800),
                Tuple.Create<VFVideoEditOutputFormat, Action, string, string, object>(VFVideoEditOutputFormat.Custom, () => Edit.Custom_Output_Mux_Filter_Name = "Query Mux", "dsCustomEncoder", "MuxFilterName", "Query Mux"),
                Tuple.Create<VFVideoEditOutputFormat, Action, string, string, object>(VFVideoEditOutputFormat.MP3, () => Edit.Audio_LAME_CBR_Bitrate = 96, "dsLameEnc", "CBRBitrate", 96),
                Tuple.Create<VFVideoEditOutputFormat, Action, string, string, object>(VFVideoEditOutputFormat.OGG, () => Edit.Audio_OggVorbis_Quality = 0.8, "dsOggVorbis", "Quality", 0.8),
                Tuple.Create<VFVideoEditOutputFormat, Action, string, string, object>(VFVideoEditOutputFormat.ACM, () => Edit.Audio_Codec_SampleRate = 22050, "acmEncoder", "SampleRate", 22050),
            };
            string video = Avi("a.avi", 5), audio = Media.Wav(dir, "a.wav", 8000, 0.5);
            foreach (var c in cases)
            {
                Edit.Input_Clear_List();
                // MP3, OGG and ACM are audio formats, so only they are run without a video input.
                if (c.Item1 != VFVideoEditOutputFormat.MP3 && c.Item1 != VFVideoEditOutputFormat.OGG && c.Item1 != VFVideoEditOutputFormat.ACM) Edit.Input_AddVideoFile(video);
                Edit.Input_AddAudioFile(audio, string.Empty);
                Edit.Output_Format = c.Item1;
                // The setting is applied after Output_Format is chosen.
                c.Item2();
                events.Clear();
                StartAndWait();
                object encoder = Field<object>(Edit, c.Item3);
                // The property is read by name from the encoder's runtime type.
                Assert.Equal(c.Item5, encoder.GetType().GetProperty(c.Item4).GetValue(encoder));
                // The failure message lists the format and the recorded events.
                Assert.True(Stopped(), c.Item1 + ": " + string.Join(", ", events));
                Assert.Equal(new[] { "start", "stop" }, events);
                // Start removes an earlier output file; the branch's writer makes it anew.
                Assert.True(File.Exists(Edit.Output_Filename));
            }
        }
    }
}
