/*
 * Queues audio, image and video clips as stream records in FInputStreams, builds a Windows Media
 * encoder filter in the DirectShow graph, and collects the timeline groups' output pins.
 * GetGraphOutputPins fills dsVideoOutputPin and up to eight audio pin slots from the render
 * engine. AddWMVOutput_Video reads dsVideoOutputPin and dsAudioOutputPin1 to decide which streams
 * the encoder expects, so the pins need to be collected before it runs. Once the encoder's video
 * input is connected, the video pin is released and its field cleared. The audio and video input
 * methods check that the file can be played before queuing it, report failures through OnErrorSS,
 * and swallow any exception.
 */
using DirectShowLib;

using VisioForge.MediaFramework;
using VisioForge.MediaFramework.Classes;
using VisioForge.MediaFramework.DS;
using VisioForge.Types;
using VisioForge.VideoEdit.Resources;

namespace VisioForge.VideoEdit
{
    public sealed partial class VideoEditSlave
    {
        #region Input functions

        /// <summary>
        /// Adds an audio clip record. If the playability check fails, an error naming the file is
        /// raised and nothing is queued. Any exception while building or adding the record is
        /// swallowed, so the caller gets no sign of it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Input_AddAudioFileExtMain(string filename, int fileBeginTime, int fileEndTime, int timelineInsertTime, string connectedVideoFile, int streamNumber, double rate, int targetAudioStream)
        {
            VFStream stream = null;

            try
            {
                // check file
                VFFilePlaybackError playbackError;
                string message;
                // The message from the check is appended in parentheses after the filename in the
                // error text.
                if (!VisioForge.MediaInfo.MediaInfoNV.IsFilePlayable(filename, out playbackError, out message))
                {
                    OnErrorSS(Resources.Resources.Unable_to_add_input_file + filename + "(" + message + ")");
                    return;
                }

                stream = new VFStream();
                stream.Filename = filename;
                stream.FileBeginTime = fileBeginTime;
                stream.FileEndTime = fileEndTime;
                stream.TimelineInsertTime = timelineInsertTime;
                stream.StreamType = VFVideoEditStreamType.Audio;
                // Audio records also carry the connected video file, the stream number and the
                // target audio stream, which the video and image methods do not set.
                stream.ConnectedVideoFile = connectedVideoFile;
                stream.StreamNumber = streamNumber;
                stream.Rate = rate;
                stream.TargetAudioStream = targetAudioStream;

                FInputStreams.Add(stream);
            }
            catch { }
        }

        /// <summary>
        /// Adds a still image as a clip that runs from 0 to duration, so duration alone sets its
        /// length on the timeline. Unlike audio and video, no playability check is made before
        /// queuing. Exceptions are swallowed as in the other input methods.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Input_AddImageFileMain(string filename, int duration, int timelineInsertTime, VFVideoEditStretchMode stretchMode, double rate)
        {
            VFStream stream = null;

            try
            {
                stream = new VFStream();
                stream.Filename = filename;
                stream.StreamType = VFVideoEditStreamType.Image;
                stream.FileBeginTime = 0;
                stream.FileEndTime = duration;
                stream.TimelineInsertTime = timelineInsertTime;
                stream.Stretch = stretchMode;
                stream.Rate = rate;
                stream.ConnectedVideoFile = string.Empty;
                FInputStreams.Add(stream);
            }
            catch { }
        }

        /// <summary>
        /// Adds a video clip record. Times here are long, where the audio method takes int. A file
        /// that fails the playability check is reported and skipped.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Input_AddVideoFileExtMain(string filename, long fileBeginTime, long fileEndTime, long timelineInsertTime, VFVideoEditStretchMode stretchMode, double rate)
        {
            try
            {
                // check file
                VFFilePlaybackError playbackError;
                string message;
                if (!VisioForge.MediaInfo.MediaInfoNV.IsFilePlayable(filename, out playbackError, out message))
                {
                    OnErrorSS(Resources.Resources.Unable_to_add_input_file + filename + "(" + message + ")");
                    return;
                }

                VFStream stream = new VFStream();
                stream.Filename = filename;
                stream.FileBeginTime = fileBeginTime;
                stream.FileEndTime = fileEndTime;
                stream.TimelineInsertTime = timelineInsertTime;
                stream.StreamType = VFVideoEditStreamType.Video;
                stream.Stretch = stretchMode;
                stream.Rate = rate;
                // Video records always target audio stream 0. The connected video file is left
                // unset.
                stream.TargetAudioStream = 0;

                FInputStreams.Add(stream);
            }
            catch { }
        }

        #endregion

        #region Export to DirectShow (Main)

        /// <summary>
        /// Creates the WMV encoder filter, copies every WMV setting onto it, adds it to
        /// dsFilterGraph and connects the timeline video pin to it. Audio is not connected here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AddWMVOutput_Video()
        {
            // A previous encoder is cleared and disposed first, so calling this again replaces it
            // instead of leaving a second filter in the graph.
            if (dsWMEnc != null)
            {
                dsWMEnc.Clear();
                DisposeSimpleFilter(dsWMEnc);
                dsWMEnc = null;
            }

            // AudioPresent needs both a first audio group pin and FAudioPresent to be true.
            // VideoPresent only needs the video pin, so it is false if GetGraphOutputPins found no
            // video group or a prior call already released the pin.
            dsWMEnc = new DSWMVEncoder
                          {
                              Name = "WM Encoder",
                              Output_Filename = Output_Filename,
                              WMV_Custom_Audio_Codec = WMV_Custom_Audio_Codec,
                              WMV_Custom_Audio_Format = WMV_Custom_Audio_Format,
                              WMV_Custom_Audio_Mode = WMV_Custom_Audio_Mode,
                              WMV_Custom_Audio_PeakBitrate = WMV_Custom_Audio_PeakBitrate,
                              WMV_Custom_Audio_PeakBufferSize = WMV_Custom_Audio_PeakBufferSize,
                              WMV_Custom_Audio_rfc1766langid = WMV_Custom_Audio_LanguageID,
                              WMV_Custom_Audio_StreamPresent = WMV_Custom_Audio_StreamPresent,
                              WMV_Custom_Profile_Description = WMV_Custom_Profile_Description,
                              WMV_Custom_Profile_Language = WMV_Custom_Profile_Language,
                              WMV_Custom_Profile_Name = WMV_Custom_Profile_Name,
                              WMV_Custom_Video_Buffer_Size = WMV_Custom_Video_Buffer_Size,
                              WMV_Custom_Video_Buffer_UseDefault = WMV_Custom_Video_Buffer_UseDefault,
                              WMV_Custom_Video_Codec = WMV_Custom_Video_Codec,
                              WMV_Custom_Video_Bitrate = WMV_Custom_Video_Bitrate,
                              WMV_Custom_Video_FrameRate = WMV_Custom_Video_FrameRate,
                              WMV_Custom_Video_Height = WMV_Custom_Video_Height,
                              WMV_Custom_Video_KeyFrameInterval = WMV_Custom_Video_KeyFrameInterval,
                              WMV_Custom_Video_Mode = WMV_Custom_Video_Mode,
                              WMV_Custom_Video_PeakBitRate = WMV_Custom_Video_PeakBitRate,
                              WMV_Custom_Video_PeakBufferSizeSeconds = WMV_Custom_Video_PeakBufferSizeSeconds,
                              WMV_Custom_Video_Quality = WMV_Custom_Video_Quality,
                              WMV_Custom_Video_StreamPresent = WMV_Custom_Video_StreamPresent,
                              WMV_Custom_Video_SizeSameAsInput = WMV_Custom_Video_SizeSameAsInput,
                              WMV_Custom_Video_Smoothness = WMV_Custom_Video_Smoothness,
                              WMV_Custom_Video_TVSystem = WMV_Custom_Video_TVSystem,
                              WMV_Custom_Video_Width = WMV_Custom_Video_Width,

                              WMV_External_Profile_File_Name = WMV_External_Profile_File_Name,
                              WMV_Internal_Profile_Name = WMV_Internal_Profile_Name,
                              WMV_Mode = WMV_Mode,
                              WMV_V8_Profile_Name = WMV_V8_Profile_Name,
                              WMVProfile = FWMVProfile,
                              WMVInternalProfilesData = FWMVInternalProfilesData,
                              WMVInternalProfilesNames = FWMVInternalProfiles,
                              WMV8Profiles = FWMV8Profiles,
                              AudioPresent = (dsAudioOutputPin1 != null) && FAudioPresent,
                              VideoPresent = dsVideoOutputPin != null,
                              InputVideoWidth = VideoWidth,
                              InputVideoHeight = VideoHeight
                          };

            // Subscribed before CreateFilter, so any OnError the encoder raises from that point on
            // reaches errorHandler.
            dsWMEnc.OnError += errorHandler;

            if (dsWMEnc.CreateFilter(dsFilterGraph))
            {
                // Encoder parameters are applied only after the filter exists in the graph.
                ApplyWmvEncoderParameters(dsWMEnc);
            }
            else
            {
                // On failure dsWMEnc stays assigned to the uncreated encoder, and no connection is
                // attempted.
                OnErrorSS(VisioForge.VideoEdit.Resources.Resources.Unable_to_create_WMV_encoder);
                return;
            }

            if (dsWMEnc.VideoPresent)
            {
                // Any nonzero HRESULT counts as failure. The video pin is then left held in
                // dsVideoOutputPin.
                if (dsWMEnc.ConnectVideoIn(dsFilterGraph, dsVideoOutputPin) != 0)
                {
                    OnErrorSS(Resources.Resources.Unable_to_connect_video_in_to_WMV_encoder);
                    return;
                }

                // After a successful connection the pin is released and nulled. A second call
                // without re-running GetGraphOutputPins therefore builds an encoder with
                // VideoPresent false.
                VisioForge.MediaFramework.DS.DSHelper.ReleaseCOM(dsVideoOutputPin);
                dsVideoOutputPin = null;
            }
        }
        #endregion

        #region Export to DirectShow (Other)

        /// <summary>
        /// Rebuilds the pin fields from the render engine's groups. The first video group goes to
        /// dsVideoOutputPin, and audio groups fill dsAudioOutputPin1 to dsAudioOutputPin8 in group
        /// order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void GetGraphOutputPins()
        {
            // All held pins are released and nulled first, so each call starts with empty slots
            // and old references are not leaked.
            DSHelper.ReleaseCOM(dsVideoOutputPin);
            dsVideoOutputPin = null;
            DSHelper.ReleaseCOM(dsAudioOutputPin1);
            dsAudioOutputPin1 = null;
            DSHelper.ReleaseCOM(dsAudioOutputPin2);
            dsAudioOutputPin2 = null;
            DSHelper.ReleaseCOM(dsAudioOutputPin3);
            dsAudioOutputPin3 = null;
            DSHelper.ReleaseCOM(dsAudioOutputPin4);
            dsAudioOutputPin4 = null;
            DSHelper.ReleaseCOM(dsAudioOutputPin5);
            dsAudioOutputPin5 = null;
            DSHelper.ReleaseCOM(dsAudioOutputPin6);
            dsAudioOutputPin6 = null;
            DSHelper.ReleaseCOM(dsAudioOutputPin7);
            dsAudioOutputPin7 = null;
            DSHelper.ReleaseCOM(dsAudioOutputPin8);
            dsAudioOutputPin8 = null;

            int count;
            int hr = dsTimeline.GetGroupCount(out count);
            // If the group count cannot be read, the method stops with every pin field null.
            if (hr != 0)
            {
                OnErrorSS(Resources.Resources.Unable_to_get_timeline_group_count);
                return;
            }

            IPin PinA;

            for (int i = 0; i < count; i++)
            {
                // This first fetch only serves to inspect the media type. A group whose pin cannot
                // be fetched is skipped without an error.
                hr = dsRenderEngine.GetGroupOutputPin(i, out PinA);
                if (hr != 0)
                {
                    continue;
                }

                // Video is tested before audio, so a pin that reports both types is treated as
                // video.
                if (DSHelper.ContainMediaType(PinA, MediaType.Video))
                {
                    // Only the first video group is kept; later video groups are ignored.
                    if (dsVideoOutputPin == null)
                    {
                        // The pin is fetched again into the field. As a COM out parameter it holds
                        // its own reference, so releasing PinA at the end of the iteration leaves
                        // this one valid.
                        hr = dsRenderEngine.GetGroupOutputPin(i, out dsVideoOutputPin);
                        if (hr != 0)
                        {
                            // The error is reported, but the loop goes on with the remaining
                            // groups.
                            OnErrorSS(Resources.Resources.Unable_to_get_video_group_output_pin);
                        }
                    }
                }
                else
                    if (DSHelper.ContainMediaType(PinA, MediaType.Audio))
                    {
                        // Each audio group takes the first empty slot. For example, with groups 0
                        // video, 1 audio and 2 audio, slot 1 gets group 1 and slot 2 gets group 2.
                        // A ninth audio group finds no empty slot and is ignored.
                        if (dsAudioOutputPin1 == null)
                        {
                            hr = dsRenderEngine.GetGroupOutputPin(i, out dsAudioOutputPin1);
                            if (hr != 0)
                            {
                                OnErrorSS(Resources.Resources.Unable_to_get_audio_group_1_output_pin);
                            }
                        }
                        else
                            if (dsAudioOutputPin2 == null)
                            {
                                hr = dsRenderEngine.GetGroupOutputPin(i, out dsAudioOutputPin2);
                                if (hr != 0)
                                {
                                    OnErrorSS(Resources.Resources.Unable_to_get_audio_group_2_output_pin);
                                }
                            }
                            else
                                if (dsAudioOutputPin3 == null)
                                {
                                    hr = dsRenderEngine.GetGroupOutputPin(i, out dsAudioOutputPin3);
                                    if (hr != 0)
                                    {
                                        OnErrorSS(Resources.Resources.Unable_to_get_audio_group_3_output_pin);
                                    }
                                }
                                else
                                    if (dsAudioOutputPin4 == null)
                                    {
                                        hr = dsRenderEngine.GetGroupOutputPin(i, out dsAudioOutputPin4);
                                        if (hr != 0)
                                        {
                                            OnErrorSS(Resources.Resources.Unable_to_get_audio_group_4_output_pin);
                                        }
                                    }
                                    else
                                        if (dsAudioOutputPin5 == null)
                                        {
                                            hr = dsRenderEngine.GetGroupOutputPin(i, out dsAudioOutputPin5);
                                            if (hr != 0)
                                            {
                                                OnErrorSS(Resources.Resources.Unable_to_get_audio_group_5_output_pin);
                                            }
                                        }
                                        else
                                            if (dsAudioOutputPin6 == null)
                                            {
                                                hr = dsRenderEngine.GetGroupOutputPin(i, out dsAudioOutputPin6);
                                                if (hr != 0)
                                                {
                                                    OnErrorSS(Resources.Resources.Unable_to_get_audio_group_6_output_pin);
                                                }
                                            }
                                            else
                                                if (dsAudioOutputPin7 == null)
                                                {
                                                    hr = dsRenderEngine.GetGroupOutputPin(i, out dsAudioOutputPin7);

                                                    if (hr != 0)
                                                    {
                                                        OnErrorSS(Resources.Resources.Unable_to_get_audio_group_7_output_pin);
                                                    }
                                                }
                                                else
                                                    if (dsAudioOutputPin8 == null)
                                                    {
                                                        hr = dsRenderEngine.GetGroupOutputPin(i, out dsAudioOutputPin8);

                                                        if (hr != 0)
                                                        {
                                                            OnErrorSS(Resources.Resources.Unable_to_get_audio_group_8_output_pin);
                                                        }
                                                    }
                    }

                // PinA is released on every iteration that fetched it, whether or not its group
                // was kept.
                DSHelper.ReleaseCOM(PinA);
            }
        }

        #endregion
    }
}
