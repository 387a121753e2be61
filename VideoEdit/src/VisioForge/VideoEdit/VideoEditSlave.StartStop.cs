/*
 * Builds and drives a conversion or playback session. Input segments and transitions are queued
 * into the instance's FInputStreams and FTransitions lists, and codec and filter names are
 * gathered from DirectShow device categories. Start checks the stored license string, prepares the
 * output path in convert mode and then hands off to ConvertMain. Pause, Resume, Position_Get,
 * Position_Set and Stop act on the shared dsMediaControl and dsMediaSeeking interfaces, and each
 * first checks for null. Lists are filled by RefreshLists or Video_Renderer_Deinterlace_Modes_Fill
 * and read back through accessors that return the stored list objects themselves rather than
 * copies.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DirectShowLib;
using VisioForge.MediaFramework.Classes;
using VisioForge.MediaFramework.DS;
using VisioForge.Types;
using VisioForge.VideoEdit.Resources;

namespace VisioForge.VideoEdit
{
    /// <summary>
    /// VideoEditSlave class
    /// </summary>
    public sealed partial class VideoEditSlave : IDisposable
    {
        #region Methods

        /// <summary>
        /// Add video file to input list
        /// </summary>
        /// <param name="filename">Video file name</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Input_AddVideoFile(string filename)
        {
            // Delegates with -1 for all three times, ToData stretch and rate 1, so both overloads
            // build their stream in Input_AddVideoFileExtMain, which decides how a -1 time is
            // treated.
            Input_AddVideoFileExtMain(filename, -1, -1, -1, VFVideoEditStretchMode.ToData, 1);
        }

        /// <summary>
        /// Add extended video file to input list
        /// </summary>
        /// <param name="filename">File name</param>
        /// <param name="fileBeginTime">Start time in milliseconds</param>
        /// <param name="fileEndTime">End time in milliseconds</param>
        /// <param name="timelineInsertTime">Insert time in milliseconds</param>
        /// <param name="stretchMode">Stretch mode</param>
        /// <param name="rate">Rate</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Input_AddVideoFile(string filename, int fileBeginTime, int fileEndTime,
            int timelineInsertTime, VFVideoEditStretchMode stretchMode, double rate)
        {
            // Same path as the short overload, with every value taken from the caller.
            Input_AddVideoFileExtMain(filename, fileBeginTime, fileEndTime, timelineInsertTime, stretchMode, rate);
        }

        /// <summary>
        /// Add blank input to video
        /// </summary>
        /// <param name="duration">Duration in milliseconds</param>
        /// <param name="timelineInsertTime">Timeline position</param>
        /// <param name="videoWidth">Image width</param>
        /// <param name="videoHeight">Image height</param>
        /// <param name="color">Image color</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Input_AddVideoBlank(int duration, int timelineInsertTime, int videoWidth, int videoHeight,
            Color color)
        {
            // Any exception is swallowed and nothing reaches the caller; because Add is the last
            // step, a failure before it leaves FInputStreams unchanged.
            try
            {
                // A blank segment has an empty file name and uses Color as its picture. Its
                // source runs from 0 to duration, so duration sets its length.
                var element = new VFStream();
                element.Filename = String.Empty;
                element.Rate = 1;

                element.StreamType = VFVideoEditStreamType.Color;
                SetStreamTargetAudioStream(element, 0);

                element.Width = videoWidth;
                element.Height = videoHeight;

                element.Color = color;

                element.Stretch = VFVideoEditStretchMode.ToData;

                element.FileBeginTime = 0;
                // For example, a duration of 5000 with a timelineInsertTime of 2000 gives a blank
                // whose source spans 0 to 5000 ms, placed at 2000 ms on the timeline.
                element.FileEndTime = duration;

                element.TimelineInsertTime = timelineInsertTime;

                this.FInputStreams.Add(element);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Clear input list
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Input_Clear_List()
        {
            // Only the input streams are cleared; FTransitions and FVideoFilters keep their
            // entries.
            this.FInputStreams.Clear();
        }

        /// <summary>
        /// Pause playback
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Pause()
        {
            // When no media control is held the call does nothing and raises no error.
            if (dsMediaControl != null)
            {
                dsMediaControl.Pause();
            }
        }

        /// <summary>
        /// Add PIP to video
        /// </summary>
        /// <param name="startTime">Start time</param>
        /// <param name="stopTime">Stop time</param>
        /// <param name="left">Left coordinate</param>
        /// <param name="top">Top coordinate</param>
        /// <param name="width">Width</param>
        /// <param name="height">Height</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Video_Transition_Add_PIP(int startTime, int stopTime, int left, int top, int width, int height)
        {
            VFTransition element = default(VFTransition);
            try
            {
                element = new VFTransition();
                element.StartTime = startTime;
                element.StopTime = stopTime;

                // The fixed ID 1000 is what sets this entry apart from Video_Transition_Add, which
                // takes the ID from its caller. The arguments fill the PIP destination fields, and
                // the four PIPSrc fields are set to -1.
                element.ID = 1000;
                element.PIPOffsetX = left;
                element.PIPOffsetY = top;
                element.PIPWidth = width;
                element.PIPHeight = height;
                element.PIPSrcOffsetX = -1;
                element.PIPSrcOffsetY = -1;
                element.PIPSrcWidth = -1;
                element.PIPSrcHeight = -1;

                this.FTransitions.Add(element);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Get current position of video file in milliseconds
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int Position_Get()
        {
            // DirectShow reports positions in 100-nanosecond units, so dividing by 10000 gives
            // milliseconds; a position of 25,000,000 returns 2500.
            if (dsMediaSeeking != null)
            {
                long p;
                dsMediaSeeking.GetCurrentPosition(out p);
                return (int)(p/10000.0);
            }
            // Without a seeking interface the position reads as 0, the same value as the very
            // start.
            return 0;
        }

        /// <summary>
        /// Set position of video file
        /// </summary>
        /// <param name="position">Position in milliseconds</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Position_Set(int position)
        {
            if (dsMediaSeeking != null)
            {
                long l;
                dsMediaSeeking.GetDuration(out l);
                // Converts milliseconds to 100-ns units, so 1500 becomes 15,000,000. The cast to
                // long comes before the multiply, so large positions do not overflow int.
                long pos = (long)position*10000;
                
                // A position at or past the duration is ignored: no seek happens and the graph
                // state is not changed.
                if (pos < l)
                {
                    // Pausing and then calling GetState with a timeout of -1, an infinite wait,
                    // lets the graph finish its state change before the seek is tried.
                    dsMediaControl.Pause();

                    FilterState state;
                    dsMediaControl.GetState(-1, out state);

                    if (state == FilterState.Paused) // seek not available in run mode in ds
                    {
                        // The stop position is set to the full duration, so playback runs on to
                        // the end from the new position.
                        dsMediaSeeking.SetPositions(pos, AMSeekingSeekingFlags.AbsolutePositioning, l, AMSeekingSeekingFlags.AbsolutePositioning);
                    }
                    // Run is called whether or not the seek happened, so the graph is put back
                    // into the running state after any in-range request.
                    dsMediaControl.Run();
                }
            }
        }

        /// <summary>
        /// Get progress
        /// </summary>
        /// <returns>Progress</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int Progress()
        {
            // FProgress is returned only while processing; every other status gives 0, so a
            // finished or stopped job does not report its last value.
            switch (this.Status)
            {
                case VFVideoEditStatus.Processing:
                    return this.FProgress;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Refresh decoders/filters lists
        /// </summary>
        /// <param name="codecs">flag, update codecs</param>
        /// <param name="filters">flag, update filters</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Localizable(false)]
        public void RefreshLists(bool codecs, bool filters)
        {
            // Any failure while enumerating devices is swallowed, and a list cleared before the
            // failure may be left partly filled.
            try
            {
                if (codecs)
                {
                    this.FAudioCodecs.Clear();
                    this.FVideoCodecs.Clear();

                    // The DsDevice arrays are kept in fields, while the F lists hold only the
                    // friendly names taken from them.
                    this.dsAudioCodecs = DsDevice.GetDevicesOfCat(FilterCategory.AudioCompressorCategory);
                    this.dsVideoCodecs = DsDevice.GetDevicesOfCat(FilterCategory.VideoCompressorCategory);

                    for (int i = 0; i < this.dsAudioCodecs.Length; ++i)
                    {
                        // Audio compressors whose friendly name contains "VC/acm" or "\acm_" are
                        // skipped and never reach FAudioCodecs.
                        if ((this.dsAudioCodecs[i].FriendlyName.IndexOf("VC/acm") == -1) && (this.dsAudioCodecs[i].FriendlyName.IndexOf("\\acm_") == -1))
                        {
                            this.FAudioCodecs.Add(this.dsAudioCodecs[i].FriendlyName);
                        }
                    }

                    for (int j = 0; j < this.dsVideoCodecs.Length; ++j)
                    {
                        // Video compressors whose name contains VCM or \vh263.dll are left out of
                        // FVideoCodecs.
                        if (this.dsVideoCodecs[j].FriendlyName.IndexOf("VCM") != -1)
                        {
                            continue;
                        }

                        if (this.dsVideoCodecs[j].FriendlyName.IndexOf(@"\vh263.dll") == -1)
                        {
                            this.FVideoCodecs.Add(this.dsVideoCodecs[j].FriendlyName);
                        }
                    }

                    DsDevice.GetDevicesOfCat(FilterCategory.AudioRendererCategory);
                }

                if (filters)
                {
                    this.FDSFilters.Clear();

                    // Legacy DirectShow filters are listed by friendly name, and any whose name
                    // contains DVR-MS is skipped.
                    this.dsFilters = DsDevice.GetDevicesOfCat(FilterCategory.LegacyAmFilterCategory);
                    for (int k = 0; k < this.dsFilters.Length; ++k)
                    {
                        if (this.dsFilters[k].FriendlyName.IndexOf("DVR-MS") != -1)
                        {
                            continue;
                        }
                        this.FDSFilters.Add(this.dsFilters[k].FriendlyName);    
                    }
                }
            }
            catch
            {
            }
        }        

        /// <summary>
        /// Resume paused video
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Resume()
        {
            if (dsMediaControl != null)
            {
                dsMediaControl.Run();
            }
        }

        /// <summary>
        /// Update video rendering mode
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Screen_Update()
        {
            // The screen parameters are filled first so that Update_Renderer applies them to the
            // current graph.
            ScreenParametersFill();
            dsMainScreen.Update_Renderer(dsFilterGraph);
        }

        /// <summary>
        /// Set license key
        /// </summary>
        /// <param name="licenseKey">License key</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetLicenseKey(string licenseKey)
        {
            // The key is not checked here; Start evaluates it each time it runs.
            this.FSerial = licenseKey;
        }

        /// <summary>
        /// Start video processing
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Start()
        {
            try
            {
                // Starting while a job is processing first stops and clears the running graph.
                if (this.Status == VFVideoEditStatus.Processing)
                {
                    this.Stop();
                }

                // dsDVEventID is reset on every start and then set from the three key checks: 1
                // when all pass, 2 or 3 for certain convert-mode cases, otherwise 0. For example,
                // in convert mode with the first check passing, the second failing and MPEG_2
                // output, it becomes 3.
                this.dsDVEventID = 0;

                int test1 = 0;
                int test2 = 0;
                int test3 = 0;
                if (CheckStringValue(FSerial) > 0)
                {
                    test1 = 1;
                }
                if (CheckStringValueEx(FSerial) > 0)
                {
                    test2 = 1;
                }
                if (ChkStrExx(FSerial) > 0)
                {
                    test3 = 1;
                }

                if ((test1 == 1) && (test2 == 1) && (test3 == 1))
                {
                    this.dsDVEventID = 1;
                }
                else if (this.Mode == VFVideoEditMode.vemConvert)
                {
                    // When the first check fails, AVI, AVI_HighQ, MPEG_1 or MPEG_2 output, or
                    // motion detection being enabled, gives 2; any other format leaves 0.
                    if (test1 == 0)
                    {
                        if ((this.Output_Format == VFVideoEditOutputFormat.AVI) ||
                            (this.Output_Format == VFVideoEditOutputFormat.AVI_HighQ) ||
                            (this.Output_Format == VFVideoEditOutputFormat.MPEG_2)
                            || (this.Output_Format == VFVideoEditOutputFormat.MPEG_1) || this.MotionDetection_Enabled)
                        {
                            this.dsDVEventID = 2;
                        }
                    }
                    else
                    {
                        if (test2 == 0)
                        {
                            if ((this.Output_Format == VFVideoEditOutputFormat.MPEG_2)
                                ||
                                (this.Output_Format == VFVideoEditOutputFormat.MPEG_1))
                            {
                                this.dsDVEventID = 3;
                            }
                        }
                    }
                }

                // The message box appears for WMV or WMA output whenever dsDVEventID ended above
                // zero, before processing begins.
                if (this.dsDVEventID > 0)
                {
                    if ((this.Output_Format == VFVideoEditOutputFormat.WMV) || (this.Output_Format == VFVideoEditOutputFormat.WMA))
                    {
                        MessageBox.Show("Demo version, unlimited video length enabled");
                    }
                }

                // Status is set before the output checks, so an early return after a file error
                // leaves it at Processing.
                this.Status = VFVideoEditStatus.Processing;

                if (this.Mode == VFVideoEditMode.vemConvert)
                {
                    try
                    {
                        // An existing output file is removed first; if that fails, the message
                        // goes to OnErrorSS and ConvertMain is not reached.
                        if (File.Exists(this.Output_Filename))
                        {
                            File.Delete(this.Output_Filename);
                        }
                    }
                    catch (Exception ex)
                    {
                        this.OnErrorSS(ex.Message);
                        return;
                    }

                    try
                    {
                        // Appending a line shows that the output path can be created and written.
                        // The probe file is deleted right after, so conversion starts with no file
                        // present.
                        FileInfo fileinfo = new FileInfo(this.Output_Filename);
                        StreamWriter text_stream = fileinfo.AppendText();
                        text_stream.WriteLine("file started on: ");
                        text_stream.Close();
                    }
                    catch
                    {
                        this.OnErrorSS(Resources.Resources.Unable_to_create_output_file);
                        return;
                    }

                    if (File.Exists(this.Output_Filename))
                    {
                        File.Delete(this.Output_Filename);
                    }
                }
                // In other modes the output checks are skipped and ConvertMain runs straight away.
                this.ConvertMain();
            }
            catch (Exception ex)
            {
                // Exceptions from the key checks or from ConvertMain end up here, prefixed with
                // the text from GetExceptionTextResource.
                this.OnErrorSS(GetExceptionTextResource() + ex.Message);
            }
        }

        /// <summary>
        /// Stop conversion
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Stop()
        {
            try
            {
                if (dsMediaControl != null)
                {
                    // The graph is stopped before Clear runs; an exception from either call is
                    // swallowed.
                    dsMediaControl.Stop();
                }
                Clear();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Test
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Test()
        {
        }

        /// <summary>
        /// Return the list of video codecs
        /// </summary>
        /// <returns>List of codecs</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<string> Video_Codecs()
        {
            // The field itself is returned, so callers see later RefreshLists changes and can
            // alter the stored list.
            return this.FVideoCodecs;
        }

        /// <summary>
        /// Add video filter
        /// </summary>
        /// <param name="name">Filter name</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Video_Filters_Add(string name)
        {
            // Duplicates are allowed, so adding the same name twice keeps two entries.
            this.FVideoFilters.Add(name);
        }

        /// <summary>
        /// Clear video filters
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Video_Filters_Clear()
        {
            this.FVideoFilters.Clear();
        }

        /// <summary>
        /// Remove video filter
        /// </summary>
        /// <param name="name"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Video_Filters_Delete(string name)
        {
            // List.Remove drops only the first match, so a name that was added twice needs two
            // calls.
            if (this.FVideoFilters.IndexOf(name) != -1)
            {
                this.FVideoFilters.Remove(name);
            }
        }

        /// <summary>
        /// Fill list of known deinterlace modes
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Video_Renderer_Deinterlace_Modes_Fill()
        {
            // A temporary filter graph holding one VMR-9 renderer is built only to query
            // deinterlace capabilities. The finally block releases both COM objects on every exit,
            // including the early returns.
            IFilterGraph2 FGraph = null;
            IBaseFilter FBaseF = null;
            Guid Guid;
            IVMRFilterConfig9 controlConfig = null;
            IVMRDeinterlaceControl9 controlDe = null;

            try
            {
                this.FVideoRendererDeinterlaceModes.Clear();

                VMR9VideoDesc videoDesc = new VMR9VideoDesc();

                int numDecis = 0;
                int test = 0;
                Guid[] decis = new Guid[1];

                VMR9DeinterlaceCaps foundcaps = new VMR9DeinterlaceCaps();

                // Only the VMR9 renderer setting is handled; any other setting returns with the
                // list cleared and empty.
                if (this.Video_Renderer == VFVideoRenderer.VMR9)
                {
                    Guid = new Guid("{51B4ABF3-748F-4E3B-A276-C828330E926A}");
                    FGraph = (IFilterGraph2)new FilterGraph();
                    FBaseF = FilterGraphTools.AddFilterFromClsid(FGraph, Guid, "VMR9 renderer");
                    if (FBaseF == null)
                    {
                        return;
                    }

                    controlConfig = FBaseF as IVMRFilterConfig9;
                    if (controlConfig == null)
                    {
                        return;
                    }
                    // The renderer is put into windowless mode with one stream before its
                    // deinterlace control interface is requested.
                    controlConfig.SetRenderingMode(VMR9Mode.Windowless);
                    controlConfig.SetNumberOfStreams(1);

                    controlDe = FBaseF as IVMRDeinterlaceControl9;
                    if (controlDe == null)
                    {
                        return;
                    }

                    videoDesc = new VMR9VideoDesc();
                    test = 0;
                }
                else
                {
                    return;
                }

                videoDesc.dwSize = Marshal.SizeOf(typeof (VMR9VideoDesc));

                // The query describes a 768x576 field-interleaved, even-field-first stream. Its
                // input rate is 25000/1000 = 25 per second and its output is 50000/1000 = 50
                // frames per second, and the modes reported depend on this description.
                videoDesc.dwSampleWidth = 768;
                videoDesc.dwSampleHeight = 576;

                videoDesc.SampleFormat = VMR9SampleFormat.FieldInterleavedEvenFirst;
                videoDesc.dwFourCC = 1714631475;

                videoDesc.InputSampleFreq.dwNumerator = 25000;
                videoDesc.InputSampleFreq.dwDenominator = 1000;

                videoDesc.OutputFrameFreq.dwNumerator = 50000;
                videoDesc.OutputFrameFreq.dwDenominator = 1000;

                // The first call passes a null array and only returns the count; the array is then
                // sized to that count and filled by a second call.
                numDecis = 0; // get count
                test = controlDe.GetNumberOfDeinterlaceModes(ref videoDesc, ref numDecis, null);
                decis = new Guid[numDecis];
                // When the count query returns nonzero, the array is not filled and the loop below
                // is skipped, so no modes are added.
                if (test == 0 && numDecis > 0)
                {
                    controlDe.GetNumberOfDeinterlaceModes(ref videoDesc, ref numDecis, decis);
                }
                foundcaps = new VMR9DeinterlaceCaps();
                foundcaps.dwSize = Marshal.SizeOf(typeof (VMR9DeinterlaceCaps));

                if (test == 0)
                {
                    for (int i = 0; i < numDecis; ++i)
                    {
                        // Each mode GUID is turned into text through its deinterlace technology,
                        // and the IndexOf check keeps each resulting name once even when several
                        // modes give the same text.
                        controlDe.GetDeinterlaceModeCaps(decis[i], ref videoDesc, ref foundcaps);

                        string newitem = VisioForge.MediaFramework.DS.DSHelper.VMR9DeinterlaceModeToStr(foundcaps.DeinterlaceTechnology);

                        if (this.FVideoRendererDeinterlaceModes.IndexOf(newitem) == -1)
                        {
                            this.FVideoRendererDeinterlaceModes.Add(newitem);
                        }
                    }
                }
            }
            finally
            {
                VisioForge.MediaFramework.DS.DSHelper.ReleaseCOM(FBaseF);
                VisioForge.MediaFramework.DS.DSHelper.ReleaseCOM(FGraph);
            }
        }

        /// <summary>
        /// Return video renderer deinterlace modes
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<string> Video_Renderer_Deinterlace_Modes()
        {
            // Returns the stored list itself, filled by Video_Renderer_Deinterlace_Modes_Fill;
            // before that call it holds whatever it held last.
            return this.FVideoRendererDeinterlaceModes;
        }

        /// <summary>
        /// Add transition
        /// </summary>
        /// <param name="startTime">Start time in milliseconds</param>
        /// <param name="stopTime">Stop time in milliseconds</param>
        /// <param name="id">Transition id</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Video_Transition_Add(int startTime, int stopTime, int id)
        {
            VFTransition element = null;

            try
            {
                element = new VFTransition();
                element.StartTime = startTime;
                element.StopTime = stopTime;
                element.ID = id;

                // New transitions start with a black border of width zero, zero offsets and
                // replication, a scale of 1.0 and -1 fade percentages, and the Set helpers set the
                // softness, offset and fade-in values.
                element.BorderColor = Color.Black;
                SetBorderSoftness(element, 0);
                element.BorderWidth = 0;
                SetOffsetX(element, 0);
                SetOffsetY(element, 0);
                element.ReplicateX = 0;
                element.ReplicateY = 0;
                element.ScaleX = 1.0;
                element.ScaleY = 1.0;
                SetFadeInPercent(element, -1);
                element.FadeOutPerc = -1;
                element.FadeColor = Color.Black;

                // As with the PIP overload, any exception is swallowed and the transition is not
                // added.
                this.FTransitions.Add(element);
            }
            catch
            {
            }
        }
        #endregion
    }
}
