/*
 * Builds and starts a DirectShow Editing Services conversion or preview graph from the queued
 * input streams. ConvertMain first reads frame size and frame rate from the first usable visual
 * input. It then sets up an ARGB32 video group on a new timeline, adds video, transition and audio
 * tracks, and renders the timeline into a filter graph. Next it attaches effects, the
 * format-specific encoder or the screen renderer, and a seeking interface. Finally it wires the
 * event worker, runs the graph and starts a progress timer. State is shared through the partial
 * class's fields, so the steps only work in this order.
 */
using DirectShowLib;
using DirectShowLib.DES;
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using VisioForge.MediaFramework.Classes;
using VisioForge.MediaFramework.DS;
using VisioForge.Types;

namespace VisioForge.VideoEdit
{
    /// <summary>
    /// Slave class for video editor
    /// </summary>
    public sealed partial class VideoEditSlave : IDisposable
    {
        /// <summary>
        /// Runs the whole build-and-start sequence on the calling thread. Every early exit either
        /// returns before any graph work or calls Clear after reporting an error, except the failed
        /// gate check, which returns with no report.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ConvertMain()
        {
            // When this check fails the method returns at once: no error is raised, and neither
            // the status nor the duration is touched.
            if (!FeatureGate.StringTable.eWgirByVv(236))
                return;

            int outputStreams;
            double fps = 0;
            string file;

            // Duration is cleared up front so a failed or early-exiting run does not leave the
            // previous job's length visible.
            FDuration = 0;

            // With no inputs the status is never set to Processing; the error is raised and Stop
            // is called instead.
            if (FInputStreams.Count == 0)
            {
                this.OnErrorSS(VisioForge.VideoEdit.Resources.Resources.Input_files_not_found);
                this.Stop();
                return;
            }

            #region init Graph

            // The event watcher flag simply mirrors whether a filter handler is attached at the
            // time of the call.
            if (this.filterHandler != null) FUseEventWatcher = true;
            else
                FUseEventWatcher = false;

            Status = VFVideoEditStatus.Processing;

            // A fresh timeline and group node are created on every call, so the fields left by a
            // previous run are overwritten here.
            dsTimeline = (IAMTimeline) new AMTimeline();
            dsTimeline.CreateEmptyNode(out dsVideoGroupObj, TimelineMajorType.Group);

            dsVideoGroup = dsVideoGroupObj as IAMTimelineGroup;

            // A failed cast is only reported and the method continues; the later group calls check
            // for null, but the raw node is still added to the timeline.
            if (dsVideoGroup == null)
                OnErrorSS(VisioForge.VideoEdit.Resources.Resources.timeline_group_is_null);

            FVideoMediaType = new AMMediaType();
            FVideoMediaType.majorType = MediaType.Video;

            file = string.Empty;

            #endregion

            #region Read input properties #1

            // Takes the first input that is video, image or text; audio inputs are skipped. For a
            // text input, the file name comes from a table entry and the size from the text stream
            // itself. If no input matches, file stays empty and the size reads below are skipped.
            foreach (VFStream slice in FInputStreams)
            {
                VFVideoEditStreamType sliceType = GetStreamType(slice);

                if (sliceType == VFVideoEditStreamType.Video || slice.StreamType == VFVideoEditStreamType.Image)
                {
                    file = (string)GetStreamFilename(slice);
                    break;
                }

                if (sliceType == VFVideoEditStreamType.Text)
                {
                    file = FeatureGate.StringTable.ehvtq2H0N(7368);
                    VideoWidth = GetStreamWidth(slice);
                    VideoHeight = GetStreamHeight(slice);
                    break;
                }
            }

            #endregion

            #region Read input properties #2

            // The extension is upper-cased so the comparisons below ignore case; for an empty file
            // name it is simply empty.
            string ext = Path.GetExtension(file).ToUpperInvariant();

            if (!string.IsNullOrEmpty(file) && !AreStringsEqual(file, FeatureGate.StringTable.ehvtq2H0N(7380)))
            {
                // Extensions matching one of these five table entries take their size from
                // ReadImageSettings rather than from a media detector.
                if (ext == FeatureGate.StringTable.ehvtq2H0N(7392) || ext == FeatureGate.StringTable.ehvtq2H0N(7404) || ext == FeatureGate.StringTable.ehvtq2H0N(7416) ||
                    ext == FeatureGate.StringTable.ehvtq2H0N(7430) || ext == FeatureGate.StringTable.ehvtq2H0N(7442))
                {
                    ReadImageSettings(file, out FVideoWidth, out FVideoHeight);
                }
                else
                {
                    // The detector walks the output streams only until it meets the first video
                    // stream. It reads that stream's frame rate and format block, then stops.
                    var dsStreamDet = (IMediaDet) new MediaDet();

                    SetMediaDetFilename(dsStreamDet, file);

                    dsStreamDet.get_OutputStreams(out outputStreams);
                    var type = new AMMediaType();

                    for (int i = 0; i < outputStreams; i++)
                    {
                        Guid StreamType;
                        SetMediaDetCurrentStream(dsStreamDet, i);
                        dsStreamDet.get_StreamType(out StreamType);

                        if (StreamType != MediaType.Video)
                            continue;

                        dsStreamDet.get_FrameRate(out fps);

                        GetMediaDetStreamMediaType(dsStreamDet, type);

                        // The detector is released before the format block is parsed; only the
                        // media type filled by the helper is used afterwards.
                        ReleaseComObject(dsStreamDet);

                        // Width and height sit in the bitmap header of whichever format block the
                        // stream carries. For example, a VideoInfo stream of 1280x720 sets
                        // VideoWidth to 1280 and VideoHeight to 720. Unknown format types leave
                        // the size unchanged.
                        if (type.formatType == FormatType.VideoInfo)
                        {
                            var videoInfoHeader = (VideoInfoHeader) Marshal.PtrToStructure(type.formatPtr, typeof (VideoInfoHeader));
                            VideoWidth = videoInfoHeader.BmiHeader.Width;
                            VideoHeight = videoInfoHeader.BmiHeader.Height;
                        }
                        else if (GuidsEqual(type.formatType, FormatType.MpegVideo))
                        {
                            var mpeg_info = (MPEG1VideoInfo) Marshal.PtrToStructure(type.formatPtr, typeof (MPEG1VideoInfo));
                            VideoWidth = mpeg_info.hdr.BmiHeader.Width;
                            VideoHeight = mpeg_info.hdr.BmiHeader.Height;
                        }
                        else if (GuidsEqual(type.formatType, FormatType.Mpeg2Video))
                        {
                            var mpeg_info = (VisioForge.MediaFramework.DS.MPEG2VideoInfo) Marshal.PtrToStructure(type.formatPtr, typeof (VisioForge.MediaFramework.DS.MPEG2VideoInfo));
                            VideoWidth = mpeg_info.HDR.BmiHeader.Width;
                            VideoHeight = mpeg_info.HDR.BmiHeader.Height;
                        }
                        else if (type.formatType == FormatType.VideoInfo2)
                        {
                            var videoInfoHeader = (VideoInfoHeader2) Marshal.PtrToStructure(type.formatPtr, typeof (VideoInfoHeader2));
                            VideoWidth = videoInfoHeader.BmiHeader.Width;
                            VideoHeight = videoInfoHeader.BmiHeader.Height;
                        }

                        break;
                    }

                    // A zero width after the detector pass means no supported format block was
                    // found, so a deeper probe fills the size instead.
                    if (VideoWidth == 0)
                    {
                        DSHelper.ReadMediaInfoDeep(file, out FVideoWidth, out FVideoHeight);
                    }
                }
            }

            #endregion

            #region Video group

            // A requested resize replaces any detected size, so the group and renderer below use
            // the resize values.
            if (Video_Resize)
            {
                VideoWidth = Video_Resize_Width;
                VideoHeight = Video_Resize_Height;
            }

            // The timeline group always outputs uncompressed 32-bit ARGB, whatever the input
            // formats are.
            FVideoMediaType.subType = MediaSubType.ARGB32;

            // add video data to timeline
            var vi1 = new VideoInfoHeader();

            var bitmapInfoHeader = new BitmapInfoHeader();
            bitmapInfoHeader.BitCount = 32; // add alpha channel
            bitmapInfoHeader.Width = VideoWidth;
            bitmapInfoHeader.Height = VideoHeight;
            bitmapInfoHeader.Planes = 1;
            // The header's Size must hold its own byte size, as the bitmap header format requires.
            bitmapInfoHeader.Size = Marshal.SizeOf(typeof (BitmapInfoHeader));
            vi1.BmiHeader = bitmapInfoHeader;

            // ImageSize is one full frame, and sampleSize below reuses it for fixed-size samples.
            // For scale, an uncompressed 32-bit 640x480 frame is 1,228,800 bytes.
            vi1.BmiHeader.ImageSize = GetBitmapInfoSize(vi1.BmiHeader);
            // The format block lives in unmanaged memory because the media type is handed to the
            // native timeline; formatSize below matches this allocation.
            FVideoMediaType.formatPtr = AllocateUnmanagedMemory(Marshal.SizeOf(vi1));
            WriteStructureToPointer(vi1, FVideoMediaType.formatPtr, true);

            FVideoMediaType.formatType = FormatType.VideoInfo;
            FVideoMediaType.formatSize = Marshal.SizeOf(typeof (VideoInfoHeader));

            FVideoMediaType.fixedSizeSamples = true;
            FVideoMediaType.sampleSize = vi1.BmiHeader.ImageSize;

            // Output frame rate precedence is the explicit setting, then the rate detected from
            // the first video file, then 25. For example, Video_FrameRate 0 with a detected 29.97
            // gives 29.97; with neither, the group runs at 25 fps.
            if (Video_FrameRate > 0)
            {
                if (dsVideoGroup != null)
                    SetTimelineGroupOutputFps(dsVideoGroup, Video_FrameRate);
            }
            else if (fps > 0)
            {
                if (dsVideoGroup != null)
                    SetTimelineGroupOutputFps(dsVideoGroup, fps);
            }
            else
            {
                if (dsVideoGroup != null)
                    dsVideoGroup.SetOutputFPS(25);
            }

            if (dsVideoGroup != null)
                dsVideoGroup.SetMediaType(FVideoMediaType);

            dsTimeline.AddGroup(dsVideoGroupObj);

            // Old video track references are cleared before new tracks are added, so tracks from a
            // previous run are not reused.
            ClearDesTracks(FDESVideoTracks);

            // FVideoPresent starts false here, and the branch after the timeline is built reads it
            // to choose between video, audio-only and error handling.
            FVideoPresent = false;

            // Video tracks are added unless the output is MP3, OGG, ACM or WMA.
            if (Output_Format != VFVideoEditOutputFormat.MP3 && Output_Format != VFVideoEditOutputFormat.OGG)
            {
                if (Output_Format != VFVideoEditOutputFormat.ACM && Output_Format != VFVideoEditOutputFormat.WMA)
                    AddVideoTracks();
            }

            if (GetTransitionCount(FTransitions) > 0)
                AddTransitions();

            #endregion

            #region Audio detection

            FAudioPresent = false;
            bool FAudioOnlyPresent = false;

            // The scan stops after the first audio input that holds at least one audio stream;
            // FAudioOnlyPresent only serves as that stop flag. Inputs whose StreamType is not
            // Audio are never probed.
            for (int f = 0; f < FInputStreams.Count && !FAudioOnlyPresent; f++)
            {
                if (FInputStreams[f].StreamType != VFVideoEditStreamType.Audio)
                    continue;

                var dsFileSourceDet = (IMediaDet)new MediaDet();

                dsFileSourceDet.put_Filename((string)GetStreamFilename(FInputStreams[f]));
                dsFileSourceDet.get_OutputStreams(out outputStreams);
                for (int j = 0; j < outputStreams; j++)
                {
                    Guid streamGuid;

                    dsFileSourceDet.put_CurrentStream(j);
                    dsFileSourceDet.get_StreamType(out streamGuid);

                    if (streamGuid == MediaType.Audio)
                    {
                        FAudioPresent = true;
                        FAudioOnlyPresent = true;
                        break;
                    }
                }

                ReleaseComObject(dsFileSourceDet);
            }

            // Audio tracks are added only when a real audio stream was found, not merely when an
            // audio input was queued.
            if (FAudioPresent)
                AddAudioTracks();

            #endregion

            // The timeline is rendered into the filter graph before the output pins are read, and
            // the video pin checked below comes from that read.
            BuildTimeline();
            GetGraphOutputPins();

            #region Timeline success

            // Three outcomes follow: a video graph, with audio if present; an audio-only graph; or
            // an error and Clear when the timeline yields neither.
            if (FVideoPresent)
            {
                if (dsVideoOutputPin == null)
                {
                    this.OnErrorSS(VisioForge.VideoEdit.Resources.Resources.Video_stream_not_found);
                    Clear();
                    return;
                }

                if (FVideoFilters.Count > 0)
                    AddVideoFilters();

                if (Video_Rotation != VFRotateMode.rmNone)
                    AddRotate();

                AddVideoEffects();

                // In convert mode an infinite tee splits the timeline's video. Tee output 1
                // replaces the current pin and feeds the encoder added below; output 2 is taken
                // later for the preview window.
                if (Mode == VFVideoEditMode.vemConvert)
                {
                    dsVideoTee = new DSInfTee();
                    if (InitInfTee(dsVideoTee, dsFilterGraph))
                    {
                        dsVideoTee.ConnectIn(dsFilterGraph, dsVideoOutputPin);

                        ReleaseComObject(dsVideoOutputPin);
                        dsVideoOutputPin = null;
                        dsVideoTee.GetOutPin(1, out dsVideoOutputPin);
                    }
                }

                if (Mode == VFVideoEditMode.vemConvert)
                {
                    if (FAudioPresent)
                    {
                        if (Audio_Effects_Enabled)
                            AddAudioEffects();

                        AddAudioSampleGrabber();
                    }

                    #region Outputs

                    // Each container adds its video path first and its audio path only when audio
                    // exists. A format with no case here gets no encoder at all.
                    if (Output_Format == VFVideoEditOutputFormat.WMV)
                    {
                        AddWMVOutput_Video();
                        if (FAudioPresent)
                            AddWMVOutput_Audio();
                    }
                    else if (Output_Format == VFVideoEditOutputFormat.AVI || Output_Format == VFVideoEditOutputFormat.MKV)
                    {
                        AddAVIOutput_Video();
                        if (FAudioPresent)
                            AddAVIOutput_Audio();
                    }
                    else if (Output_Format == VFVideoEditOutputFormat.Custom)
                    {
                        AddCustomVideoOutput_Video();
                        if (FAudioPresent)
                            AddCustomVideoOutput_Audio();
                    }
                    else if (Output_Format == VFVideoEditOutputFormat.DV)
                    {
                        AddDVOutput_Video();
                        if (FAudioPresent)
                            AddDVOutput_Audio();
                    }
                    else if (Output_Format == VFVideoEditOutputFormat.FFMPEG)
                    {
                        AddFFMPEG_Video();
                        if (FAudioPresent)
                            AddFFMPEG_Audio();
                    }
                    else if (Output_Format == VFVideoEditOutputFormat.WebM)
                    {
                        AddWebMOutput_Video();
                        if (FAudioPresent)
                            AddWebMOutput_Audio();
                    }

                    #endregion

                    #region Init video window

                    ScreenParametersFill();

                    SetScreenVideoInWidth(dsMainScreen, VideoWidth);
                    dsMainScreen.VideoInHeight = VideoHeight;

                    InitScreenRenderer(dsMainScreen, dsFilterGraph, 0); // setup video window

                    if (Video_Renderer == VFVideoRenderer.External)
                    {
                        if (externalRendererInitHandler != null)
                            externalRendererInitHandler(this, new EventArgs());
                    }

                    // The pin from tee output 1 was already consumed by the encoder, so it is
                    // released, and tee output 2 is fetched for the renderer.
                    DSHelper.ReleaseCOM(dsVideoOutputPin);
                    dsVideoOutputPin = null;
                    dsVideoTee.GetOutPin(2, out dsVideoOutputPin);

                    if (dsMainScreen.ConnectIn(dsFilterGraph, dsVideoOutputPin) != 0)
                    {
                        OnErrorSS(VisioForge.VideoEdit.Resources.Resources.Unable_to_connect_video_renderer);
                    }

                    // Renderer settings are pushed only after the connection attempt, even when
                    // that attempt reported an error.
                    UpdateScreenRenderer(dsMainScreen, dsFilterGraph); // send changes to user_video renderer

                    #endregion
                }
                else
                {
                    #region Init video window

                    // In preview mode there is no tee: the timeline's video pin goes straight into
                    // the screen renderer.
                    ScreenParametersFill();

                    SetScreenVideoInWidth(dsMainScreen, VideoWidth);
                    SetScreenVideoInHeight(dsMainScreen, VideoHeight);

                    InitScreenRenderer(dsMainScreen, dsFilterGraph, 0); // setup video window

                    if (Video_Renderer == VFVideoRenderer.External)
                    {
                        if (externalRendererInitHandler != null)
                            externalRendererInitHandler(this, new EventArgs());
                    }

                    if (ConnectScreenIn(dsMainScreen, dsFilterGraph, dsVideoOutputPin) != 0)
                    {
                        OnErrorSS((string)GetConnectVideoRendererError());
                    }

                    dsMainScreen.Update_Renderer(dsFilterGraph);

                    #endregion

                    // Audio is played only when audio preview is enabled and an audio stream was
                    // found.
                    if (Audio_Preview_Enabled && FAudioPresent)
                        AddAudioOutput();
                }

                // A failed query is reported here, but cleanup happens only at the later null
                // check, after events are wired.
                dsMediaControl = dsGraphBuilder as IMediaControl;
                if (dsMediaControl == null)
                    OnErrorSS(VisioForge.VideoEdit.Resources.Resources.Unable_to_query_IMediaControl_interface);
            }
            else if (FAudioPresent)
            {
                if (Audio_Effects_Enabled)
                    AddAudioEffects();

                AddAudioSampleGrabber();

                // Audio-only outputs choose one writer by format: ACM gives PCM, OGG gives Vorbis,
                // MP3 gives LAME, WMA gives the Windows Media writer. In any other mode no writer
                // is added.
                if (Mode == VFVideoEditMode.vemConvert)
                {
                    if (Output_Format == VFVideoEditOutputFormat.ACM)
                        AddPCMOutput();
                    else if (Output_Format == VFVideoEditOutputFormat.OGG)
                        AddOGGVorbisOutput();
                    else if (Output_Format == VFVideoEditOutputFormat.MP3)
                        AddLAMEOutput(true);
                    else if (Output_Format == VFVideoEditOutputFormat.WMA)
                        AddWMAOutput();
                }

                dsMediaControl = dsGraphBuilder as IMediaControl;
                if (dsMediaControl == null)
                    OnErrorSS(VisioForge.VideoEdit.Resources.Resources.Unable_to_query_IMediaControl_interface);
            }
            else
            {
                // Neither branch has a stream to take (an audio-only output of video-only inputs):
                // nothing is built to run.
                this.OnErrorSS(VisioForge.VideoEdit.Resources.Resources.Video_stream_not_found);
                Clear();
                return;
            }

            #endregion

            // In debug mode the built graph is saved before running, both as a graph file and as a
            // text dump, under names taken from the string table.
            if (Debug_Mode)
            {
                string filename = (string)ConcatThreeStrings(Debug_Dir, '\\', FeatureGate.StringTable.ehvtq2H0N(7454).Replace(FeatureGate.StringTable.ehvtq2H0N(7490), FeatureGate.StringTable.ehvtq2H0N(7498)));
                SaveGraphToFile(dsFilterGraph, filename);

                string logFile = string.Concat(Debug_Dir, '\\', ReplaceInString(FeatureGate.StringTable.ehvtq2H0N(7504), FeatureGate.StringTable.ehvtq2H0N(7540), FeatureGate.StringTable.ehvtq2H0N(7548)));
                SaveGraphAsText(dsFilterGraph, logFile);
            }

            FDuration = 0;
            // The duration is taken from the finished timeline, so it covers every added track and
            // transition.
            dsTimeline.GetDuration(out FDuration);

            FProgress = 0;

            #region Media seeking

            // Preview seeks on the whole graph. Conversion seeks on the last filter of the chosen
            // output, because that filter's position is what progress reports. Any exception is
            // swallowed, leaving dsMediaSeeking unchanged.
            try
            {
                if (Mode != VFVideoEditMode.vemConvert)
                {
                    dsMediaSeeking = dsFilterGraph as IMediaSeeking;
                }
                else
                {
                    switch (Output_Format)
                    {
                        case VFVideoEditOutputFormat.AVI:
                        case VFVideoEditOutputFormat.MKV:
                            if (dsAVIEnc.dsAVIMux != null)
                                dsMediaSeeking = ((DSBaseFilter)GetAviEncoderMux(dsAVIEnc)).Filter as IMediaSeeking;
                            break;
                        case VFVideoEditOutputFormat.WMV:
                        // WMA shares the Windows Media writer with WMV.
                        case VFVideoEditOutputFormat.WMA:
                            if (((DSBaseFilter)dsWMEnc).Filter != null)
                                dsMediaSeeking = ((DSBaseFilter)dsWMEnc).Filter as IMediaSeeking;
                            break;
                        case VFVideoEditOutputFormat.DV:
                            if (GetDvEncoderMux(dsDVEnc) != null)
                                dsMediaSeeking = ((DSBaseFilter)GetDvEncoderMux(dsDVEnc)).Filter as IMediaSeeking;
                            break;
                        case VFVideoEditOutputFormat.ACM:
                            if (acmEncoder.dsWavDest.Filter != null)
                                dsMediaSeeking = ((DSBaseFilter)GetAcmEncoderWavDest(acmEncoder)).Filter as IMediaSeeking;
                            break;
                        case VFVideoEditOutputFormat.MP3:
                            if (((DSBaseFilter)GetLameEncoderDump(dsLameEnc)).Filter != null)
                                dsMediaSeeking = ((DSBaseFilter)dsLameEnc.dsDump).Filter as IMediaSeeking;
                            break;
                        case VFVideoEditOutputFormat.Custom:
                            if (((DSBaseFilter)GetCustomEncoderMux(dsCustomEncoder)).Filter != null)
                                dsMediaSeeking = ((DSBaseFilter)GetCustomEncoderMux(dsCustomEncoder)).Filter as IMediaSeeking;
                            break;
                        case VFVideoEditOutputFormat.OGG:
                            if (((DSBaseFilter)dsOggVorbis.dsOggMux).Filter != null)
                                dsMediaSeeking = ((DSBaseFilter)dsOggVorbis.dsOggMux).Filter as IMediaSeeking;
                            break;
                        case VFVideoEditOutputFormat.FFMPEG:
                            if (((DSBaseFilter)dsFFMPEG).Filter != null)
                                dsMediaSeeking = ((DSBaseFilter)dsFFMPEG).Filter as IMediaSeeking;
                            break;
                        case VFVideoEditOutputFormat.WebM:
                            if (dsWebMEnc.dsMuxer.Filter != null)
                                dsMediaSeeking = dsWebMEnc.dsMuxer.Filter as IMediaSeeking;
                            break;
                    }
                }
            }
            catch
            {
            }

            #endregion

            // Preview mode is turned off on the groups before running, for conversion and preview
            // alike.
            SetTimelineGroupPreviewMode(dsVideoGroup, false); // disable video group

            if (dsAudioGroup != null)
                SetTimelineGroupPreviewMode(dsAudioGroup, false); // disable audio group

            // Clearing the reference clock lets a conversion run as fast as the filters allow
            // instead of at playback speed.
            if (Mode == VFVideoEditMode.vemConvert)
            {
                var mediaFilter = dsFilterGraph as IMediaFilter;
                if (mediaFilter != null)
                    mediaFilter.SetSyncSource(null);
            }

            // Each handler is removed before it is added, so repeated runs on the same worker
            // leave exactly one subscription.
            FEventWorker.OnComplete -= CompleteEvent;
            FEventWorker.OnComplete += CompleteEvent;
            FEventWorker.OnVideoWindowNotify -= VideoWindowEvent;
            FEventWorker.OnVideoWindowNotify += VideoWindowEvent;

            this.FEventWorker.OnProgress -= FEventWorker_OnProgress;
            this.FEventWorker.OnProgress += FEventWorker_OnProgress;

            this.FEventWorker.OnProgressFF -= FEventWorker_OnProgressFF;
            this.FEventWorker.OnProgressFF += FEventWorker_OnProgressFF;

            SetEventWorkerMediaEventEx(FEventWorker, dsFilterGraph as IMediaEventEx);
            if (FEventWorker.MediaEventEx != null)
            {
                // Graph events are posted to the worker's control window with message code 32897,
                // which is how the worker learns of completion and progress.
                SetMediaEventNotifyWindow(GetEventWorkerMediaEventEx(FEventWorker), GetControlHandle(FEventWorker), 32897, IntPtr.Zero);
            }
            else
            {
                OnErrorSS(VisioForge.VideoEdit.Resources.Resources.Unable_to_query_IMediaEventEx_interface);
            }

            // This is the one point where a failed IMediaControl query stops the run, after the
            // error was raised earlier.
            if (dsMediaControl == null)
            {
                Clear();
                return;
            }

            // The start event is raised only after Run has been called.
            dsMediaControl.Run();
    
            InvokeOnStart(new EventArgs());

            // A second debug dump is written after the graph has started; failures here are
            // ignored so they cannot stop the run.
            try
            {
                if (Debug_Mode)
                {
                    string filename = (string)ConcatThreeStrings(Debug_Dir, '\\', FeatureGate.StringTable.ehvtq2H0N(7554).Replace(FeatureGate.StringTable.ehvtq2H0N(7582), FeatureGate.StringTable.ehvtq2H0N(7590)));

                    SaveGraphToFile(dsFilterGraph, filename);

                    string logFile = (string)ConcatThreeStrings(Debug_Dir, '\\', FeatureGate.StringTable.ehvtq2H0N(7596).Replace(FeatureGate.StringTable.ehvtq2H0N(7624), FeatureGate.StringTable.ehvtq2H0N(7632)));

                    VisioForge.MediaFramework.DS.FilterGraphTools.SaveGraphAsText(dsFilterGraph, logFile); // debug
                }
            }
            catch
            {
            }

            // The progress timer exists only when someone listens for progress and seeking is
            // available. It first fires after 500 ms and then every 500 ms.
            try
            {
                if (this.progressHandler != null)
                {
                    if (this.dsMediaSeeking != null) // positioning
                    {
                        this.FProgressTimer = new System.Threading.Timer(new TimerCallback(this.ProgressTimerProc));
                        this.FProgressTimer.Change(500, 500);
                    }
                }
            }
            catch
            {
            }
        }
    }
}
