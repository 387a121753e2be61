/*
 * Builds the video part of a DirectShow Editing Services timeline from the input stream list, and
 * sets up the Windows Media encoder's audio side. AddVideoTracks walks FInputStreams in order.
 * Each video, image or color stream gets its own track, inserted into the video group, with one
 * source clip placed on the timeline. A running position cursor carries the end of each clip to
 * the next clip that has no insert time of its own. The shared fields dsFirstVideoTrack,
 * dsLastVideoTrack, FDESVideoTracks, dsSource, dsSourceObj and FVideoPresent are left for later
 * graph-building steps. The two output methods hand the graph's audio pin dsAudioOutputPin1 to the
 * encoder and then release it.
 */
using System;

#region DirectShow.NET references
using DirectShowLib;
using DirectShowLib.DES;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
#endregion

namespace VisioForge.VideoEdit
{
    using Types;
    using MediaFramework.Classes;
    using MediaFramework.VisioForge;

    public sealed partial class VideoEditSlave : IDisposable
    {
        // Method builds complex DS graph. Values used from EditList
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddVideoTracks()
        {
            // Kept across loop passes, so the color branch can release the interface obtained for
            // an earlier stream before it fetches a new one.
            IAMTimelineComp dsVideoGroupComp = null;
            // Timeline cursor in 100 ns units. It holds the stop time of the last video or image
            // clip placed, and the color branch never moves it.
            long position = 0L;
            int hr;
            string filename;
            IAMTimelineObj trackObj;
            IAMTimelineTrack track;
            long duration;

            // Emptied before the loop, so image effects from an earlier build don't carry over.
            FEffectListImages.Clear();

            // Streams are handled in list order. Order matters because the position cursor and
            // dsLastVideoTrack depend on which stream came before.
            for (int i = 0; i < FInputStreams.Count; i++)
            {
                VFStream stream = FInputStreams[i];

                if (GetStreamType(stream) == VFVideoEditStreamType.Video)
                {
                    filename = stream.Filename;
                    FDESTrack = new VFDESTrack();
                    FDESVideoTracks.Add(FDESTrack);
                    // The new track is written straight into the record that was already added to
                    // FDESVideoTracks. A record stays in the list even if creating the node fails
                    // and only an error is reported.
                    hr = dsTimeline.CreateEmptyNode(out FDESTrack.Track, TimelineMajorType.Track);
                    if (hr != 0)
                    {
                        // OnErrorSS reports the error and building goes on. The only early exit in
                        // this method is a null dsSource, which stops the whole loop and skips any
                        // remaining streams.
                        OnErrorSS((string)GetCreateVideoTrackError());
                    }

                    trackObj = FDESTrack.Track;
                    dsVideoGroupComp = dsVideoGroup as IAMTimelineComp;
                    if (dsVideoGroupComp == null)
                    {
                        OnErrorSS(VisioForge.VideoEdit.Resources.Resources.Unable_to_get_IAMTimelineComp_interface);
                    }
                    else
                    {
                        // Inserting at priority 0 puts each new track before the tracks already in
                        // the group.
                        hr = dsVideoGroupComp.VTrackInsBefore(trackObj, 0);
                        if (hr != 0)
                        {
                            OnErrorSS((string)GetInsertVideoTrackError());
                        }
                    }

                    track = trackObj as IAMTimelineTrack;
                    if (track == null)
                    {
                        OnErrorSS(VisioForge.VideoEdit.Resources.Resources.Unable_to_get_video_track__IAMTimelineTrack);
                    }

                    // As in the image branch, a video becomes the first track whenever none has
                    // been set yet.
                    if (dsFirstVideoTrack == null)
                    {
                        // Only the first track created by any branch is kept here. Later streams
                        // leave it as it is.
                        dsFirstVideoTrack = trackObj as IAMTimelineTrack;
                    }
                    if (dsFirstVideoTrack == null)
                    {
                        OnErrorSS((string)GetFirstVideoTrackError());
                    }

                    dsLastVideoTrack = null;
                    // Overwritten on every video or image stream, so after the loop it points at
                    // the track of the last such stream.
                    dsLastVideoTrack = trackObj as IAMTimelineTrack;
                    if (dsLastVideoTrack == null)
                    {
                        OnErrorSS((string)GetLastVideoTrackError());
                    }

                    // A fresh source node is made for each stream. dsSourceObj and dsSource
                    // therefore refer to the most recent clip once the loop ends.
                    hr = dsTimeline.CreateEmptyNode(out dsSourceObj, TimelineMajorType.Source);
                    if (hr != 0)
                    {
                        OnErrorSS((string)GetCreateTimelineSourceError());
                    }

                    dsSource = dsSourceObj as IAMTimelineSrc;
                    if (hr != 0)
                    {
                        OnErrorSS((string)GetIAMTimelineSrcError());
                    }

                    if (dsSource == null)
                    {
                        OnErrorSS(VisioForge.VideoEdit.Resources.Resources.Unable_to_initiate_dsSource);
                        return;
                    }

                    // The source reads its media from the stream's file path.
                    hr = dsSource.SetMediaName(filename);
                    if (hr != 0)
                    {
                        OnErrorSS(VisioForge.VideoEdit.Resources.Resources.Unable_to_set_media_name);
                    }

                    if (GetStreamType(stream) == VFVideoEditStreamType.Image)
                    {
                        hr = dsSource.SetDefaultFPS(0d);
                    }
                    if (hr != 0)
                    {
                        OnErrorSS((string)GetSetDefaultFspError());
                    }

                    // smStretch maps to Stretch and smAddBlackBars to PreserveAspectRatio. Any
                    // other mode falls back to Crop.
                    if (stream.Stretch == VFVideoEditStretchMode.smStretch)
                    {
                        hr = dsSource.SetStretchMode(ResizeFlags.Stretch);
                    }
                    else if (stream.Stretch == VFVideoEditStretchMode.smAddBlackBars)
                    {
                        hr = dsSource.SetStretchMode(ResizeFlags.PreserveAspectRatio);
                    }
                    else
                    {
                        hr = dsSource.SetStretchMode(ResizeFlags.Crop);
                    }
                    if (hr != 0)
                    {
                        OnErrorSS((string)GetSetStretchModeError());
                    }

                    // A temporary MediaDet measures the file's stream length in seconds. It is
                    // released right after the read.
                    IMediaDet mediaDet = new MediaDet() as IMediaDet;
                    mediaDet.put_Filename(filename);
                    double streamLength;
                    mediaDet.get_StreamLength(out streamLength);
                    MediaFramework.DS.DSHelper.ReleaseCOM(mediaDet);
                    // Seconds are converted to 100 ns units, the DES time base. For example, 12.5
                    // s becomes 125,000,000.
                    streamLength *= 10000000.0;
                    duration = (long)streamLength;

                    // With both trim points unset (-1), the whole file is used as the media range.
                    if ((stream.FileBeginTime == -1L) && (stream.FileEndTime == -1L))
                    {
                        dsSource.SetMediaTimes(0L, duration);
                    }
                    else
                    {
                        // Begin and end times are in milliseconds, and multiplying by 10,000 gives
                        // 100 ns units: 1,000 to 4,000 ms gives a 30,000,000 span. An unset begin
                        // (-1) is the file's start, an unset end its length.
                        long mediaStart = stream.FileBeginTime == -1L ? 0L : stream.FileBeginTime * 10000L;
                        // For example, a begin time of 1,000 and no end time on a 12.5 s file
                        // gives a 10,000,000 to 125,000,000 range, which is a duration of
                        // 115,000,000.
                        long mediaStop = stream.FileEndTime == -1L ? duration : stream.FileEndTime * 10000L;
                        duration = mediaStop - mediaStart;
                        dsSource.SetMediaTimes(mediaStart, mediaStop);
                    }

                    // The timeline length is the media length divided by the stream's rate. A
                    // 40,000,000 media span at rate 2 takes up 20,000,000 on the timeline.
                    duration = (long)Convert.ToDouble(duration / stream.Rate);
                    // With no insert time, the clip is appended at the cursor. For example, a
                    // cursor at 50,000,000 and a duration of 20,000,000 place it at 50,000,000 to
                    // 70,000,000 and move the cursor to 70,000,000.
                    if (stream.TimelineInsertTime == -1L)
                    {
                        dsSourceObj.SetStartStop(position, duration + position);
                        FDESTrack.StartTime = position;
                        FDESTrack.StopTime = duration + position;
                        position += duration;
                    }
                    else
                    {
                        // An explicit insert time in milliseconds is scaled to 100 ns units. The
                        // cursor jumps to this clip's end, so later unplaced streams follow it
                        // rather than the previous clip.
                        dsSourceObj.SetStartStop(stream.TimelineInsertTime * 10000L, duration + (stream.TimelineInsertTime * 10000L));
                        FDESTrack.StartTime = stream.TimelineInsertTime * 10000L;
                        FDESTrack.StopTime = duration + (stream.TimelineInsertTime * 10000L);
                        position = duration + (stream.TimelineInsertTime * 10000L);
                    }

                    // The clip is attached only when the track interface was obtained. Otherwise
                    // the source node is built but never added.
                    if (track != null)
                    {
                        hr = track.SrcAdd(dsSourceObj);
                        if (hr != 0)
                        {
                            OnErrorSS((string)GetAddSourceObjectError());
                        }
                    }

                    // Marks that the timeline has video content for later stages.
                    FVideoPresent = true;
                }
                else if (GetStreamType(stream) == VFVideoEditStreamType.Image)
                {
                    filename = stream.Filename;
                    FDESTrack = new VFDESTrack();
                    FDESVideoTracks.Add(FDESTrack);
                    hr = dsTimeline.CreateEmptyNode(out FDESTrack.Track, TimelineMajorType.Track);
                    if (hr != 0)
                    {
                        OnErrorSS((string)GetCreateVideoTrackError());
                    }

                    trackObj = FDESTrack.Track;
                    dsVideoGroupComp = dsVideoGroup as IAMTimelineComp;
                    if (dsVideoGroupComp == null)
                    {
                        OnErrorSS(VisioForge.VideoEdit.Resources.Resources.Unable_to_get_IAMTimelineComp_interface);
                    }
                    else
                    {
                        hr = dsVideoGroupComp.VTrackInsBefore(trackObj, 0);
                        if (hr != 0)
                        {
                            OnErrorSS(VisioForge.VideoEdit.Resources.Resources.Unable_to_insert_video_track);
                        }
                    }

                    track = trackObj as IAMTimelineTrack;
                    if (track == null)
                    {
                        OnErrorSS(VisioForge.VideoEdit.Resources.Resources.Unable_to_get_video_track__IAMTimelineTrack);
                    }

                    // Unlike the video branch, the null check here runs only when this stream has
                    // just become the first track.
                    if (dsFirstVideoTrack == null)
                    {
                        dsFirstVideoTrack = trackObj as IAMTimelineTrack;
                        if (dsFirstVideoTrack == null)
                        {
                            OnErrorSS((string)GetFirstVideoTrackError());
                        }
                    }

                    dsLastVideoTrack = null;
                    dsLastVideoTrack = trackObj as IAMTimelineTrack;
                    if (dsLastVideoTrack == null)
                    {
                        OnErrorSS(VisioForge.VideoEdit.Resources.Resources.Unable_to_get_last_video_track__IAMTimelineTrack);
                    }

                    hr = dsTimeline.CreateEmptyNode(out dsSourceObj, TimelineMajorType.Source);
                    if (hr != 0)
                    {
                        OnErrorSS(VisioForge.VideoEdit.Resources.Resources.Unable_to_create_timeline_source__TIMELINE_MAJOR_TYPE_SOURCE);
                    }

                    dsSource = dsSourceObj as IAMTimelineSrc;
                    if (dsSource == null)
                    {
                        OnErrorSS(VisioForge.VideoEdit.Resources.Resources.Unable_to_initiate_dsSource);
                        return;
                    }

                    hr = dsSource.SetMediaName(filename);
                    if (hr != 0)
                    {
                        OnErrorSS((string)GetSetMediaNameError());
                    }

                    // A default FPS of 0 is applied to every image source.
                    hr = dsSource.SetDefaultFPS(0d);
                    if (hr != 0)
                    {
                        OnErrorSS((string)GetSetDefaultFspError());
                    }

                    if (stream.Stretch == VFVideoEditStretchMode.smStretch)
                    {
                        hr = dsSource.SetStretchMode(ResizeFlags.Stretch);
                    }
                    else if (stream.Stretch == VFVideoEditStretchMode.smAddBlackBars)
                    {
                        hr = dsSource.SetStretchMode(ResizeFlags.PreserveAspectRatio);
                    }
                    else
                    {
                        hr = dsSource.SetStretchMode(ResizeFlags.Crop);
                    }
                    if (hr != 0)
                    {
                        OnErrorSS(VisioForge.VideoEdit.Resources.Resources.Unable_to_set_stretch_mode);
                    }

                    // With no trim points, the end time is scaled by 10,000,000 and so treated as
                    // seconds. The trimmed case below scales by 10,000 and treats the times as
                    // milliseconds.
                    double endTime = stream.FileEndTime;
                    endTime *= 10000000.0;
                    duration = (long)endTime;

                    if ((stream.FileBeginTime == -1L) && (stream.FileEndTime == -1L))
                    {
                        dsSource.SetMediaTimes(0L, duration);
                    }
                    else
                    {
                        // For example, a begin of 0 and an end of 3,000 give a duration of
                        // 30,000,000, with media times 0 to 30,000,000.
                        duration = (stream.FileEndTime * 10000L) - (stream.FileBeginTime * 10000L);
                        dsSource.SetMediaTimes(stream.FileBeginTime * 10000L, stream.FileEndTime * 10000L);
                    }

                    // Placement works as in the video branch, with no rate division: the clip is
                    // appended at the cursor, or put at the insert time, with the cursor moved to
                    // the clip's end.
                    if (stream.TimelineInsertTime == -1L)
                    {
                        dsSourceObj.SetStartStop(position, duration + position);
                        FDESTrack.StartTime = position;
                        FDESTrack.StopTime = duration + position;
                        position += duration;
                    }
                    else
                    {
                        dsSourceObj.SetStartStop(stream.TimelineInsertTime * 10000L, duration + (stream.TimelineInsertTime * 10000L));
                        FDESTrack.StartTime = stream.TimelineInsertTime * 10000L;
                        FDESTrack.StopTime = duration + (stream.TimelineInsertTime * 10000L);
                        position = duration + (stream.TimelineInsertTime * 10000L);
                    }

                    if (track != null)
                    {
                        hr = track.SrcAdd(dsSourceObj);
                        if (hr != 0)
                        {
                            OnErrorSS((string)GetAddSourceObjectError());
                        }
                    }

                    FVideoPresent = true;
                }
                else if (GetStreamType(stream) == VFVideoEditStreamType.Color)
                {
                    if (dsVideoGroupComp != null)
                    {
                        // The group interface left from an earlier stream is released before it is
                        // fetched again here.
                        ReleaseComObject(dsVideoGroupComp);
                        dsVideoGroupComp = null;
                    }

                    long startTime = stream.TimelineInsertTime * 10000L;
                    // FileEndTime serves as the clip's length in milliseconds here. An insert time
                    // of 2,000 and a FileEndTime of 3,000 give 20,000,000 to 50,000,000.
                    long stopTime = (stream.TimelineInsertTime + stream.FileEndTime) * 10000L;

                    IAMTimelineObj colorTrackObj;
                    dsTimeline.CreateEmptyNode(out colorTrackObj, TimelineMajorType.Track);

                    dsVideoGroupComp = dsVideoGroup as IAMTimelineComp;
                    if (dsVideoGroupComp != null)
                    {
                        dsVideoGroupComp.VTrackInsBefore(colorTrackObj, 0);
                    }

                    IAMTimelineTrack colorTrack = colorTrackObj as IAMTimelineTrack;
                    IAMTimelineObj colorSourceObj;
                    dsTimeline.CreateEmptyNode(out colorSourceObj, TimelineMajorType.Source);
                    colorSourceObj.SetStartStop(startTime, stopTime);
                    // The source's sub-object is set to the GUID of a type looked up by its
                    // metadata handle. The color value set below goes to that object.
                    colorSourceObj.SetSubObjectGUID(GetTypeFromTypeHandle(Runtime.Metadata.MetadataHandles.GetTypeHandle(16777356)).GUID);

                    // A property setter passes the color to the source as a single "1st Color"
                    // value. It is set at time 0 with jump interpolation, so the color holds for
                    // the whole clip.
                    IPropertySetter propertySetter = new PropertySetter() as IPropertySetter;
                    DexterParam dexParam = new DexterParam();
                    DexterValue[] dexValues = new DexterValue[1];
                    dexParam.Name = "1st Color";
                    dexParam.dispID = 0;
                    dexParam.nValues = 1;
                    // The color value is the stream color's ARGB integer plus a fixed constant.
                    dexValues[0].v = 4278190080L + stream.Color.ToArgb();
                    dexValues[0].rt = 0L;
                    dexValues[0].dwInterp = Dexterf.Jump;
                    propertySetter.AddProp(dexParam, dexValues);
                    colorSourceObj.SetPropertySetter(propertySetter);

                    if (colorTrack != null)
                    {
                        // The source is added only if the node cast to a track succeeded.
                        colorTrack.SrcAdd(colorSourceObj);
                    }
                    // Both local COM references are released after the source is attached. The
                    // timeline keeps its own references to the nodes that were added.
                    ReleaseComObject(colorSourceObj);
                    colorSourceObj = null;
                    ReleaseComObject(colorTrackObj);

                    FVideoPresent = true;
                }
            }
        }

        // Method adds WMA output to graph
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddWMAOutput()
        {
            // Any earlier encoder is cleared and disposed before a new one replaces it, so
            // repeated calls don't leave an old filter holding resources.
            if (dsWMEnc != null)
            {
                ClearWmvEncoder(dsWMEnc);
                ((DSSimpleBaseFilter)dsWMEnc).Dispose();
            }
            dsWMEnc = null;

            // The new encoder receives every WMV setting held by this object before its filter is
            // created, since CreateFilter builds from these values.
            dsWMEnc = new DSWMVEncoder();
            dsWMEnc.Output_Filename = Output_Filename;
            dsWMEnc.WMV_Custom_Audio_Codec = WMV_Custom_Audio_Codec;
            dsWMEnc.WMV_Custom_Audio_Format = WMV_Custom_Audio_Format;
            dsWMEnc.WMV_Custom_Audio_Mode = WMV_Custom_Audio_Mode;
            dsWMEnc.WMV_Custom_Audio_PeakBitrate = WMV_Custom_Audio_PeakBitrate;
            dsWMEnc.WMV_Custom_Audio_PeakBufferSize = WMV_Custom_Audio_PeakBufferSize;
            dsWMEnc.WMV_Custom_Audio_rfc1766langid = WMV_Custom_Audio_LanguageID;
            dsWMEnc.WMV_Custom_Audio_StreamPresent = WMV_Custom_Audio_StreamPresent;
            dsWMEnc.WMV_Custom_Profile_Description = WMV_Custom_Profile_Description;
            dsWMEnc.WMV_Custom_Profile_Language = WMV_Custom_Profile_Language;
            dsWMEnc.WMV_Custom_Profile_Name = WMV_Custom_Profile_Name;
            dsWMEnc.WMV_External_Profile_File_Name = WMV_External_Profile_File_Name;
            dsWMEnc.WMV_Internal_Profile_Name = WMV_Internal_Profile_Name;
            dsWMEnc.WMV_Mode = WMV_Mode;
            dsWMEnc.WMV_V8_Profile_Name = WMV_V8_Profile_Name;
            dsWMEnc.WMVProfile = FWMVProfile;
            dsWMEnc.WMVInternalProfilesData = FWMVInternalProfilesData;
            dsWMEnc.WMVInternalProfilesNames = FWMVInternalProfiles;
            dsWMEnc.WMV8Profiles = FWMV8Profiles;
            // Audio is enabled only when there is an audio output pin and audio content was
            // recorded.
            dsWMEnc.AudioPresent = (dsAudioOutputPin1 != null) && FAudioPresent;
            // Video is turned off on the encoder, so only an audio stream is set up.
            SetWmvEncoderVideoPresent(dsWMEnc, false);
            ((DSSimpleBaseFilter)dsWMEnc).OnError += errorHandler;
            // A false return from CreateFilter means no filter was added. The error path then
            // leaves dsAudioOutputPin1 held and unconnected.
            if (dsWMEnc.CreateFilter(dsFilterGraph))
            {
                // The encoder parameters are applied after the filter exists and before the audio
                // pin is connected.
                ApplyWmvEncoderParameters(dsWMEnc);
                dsWMEnc.ConnectAudioIn(dsFilterGraph, dsAudioOutputPin1);
                // The pin reference is released once it has been handed to the encoder, and then
                // set to null so later code can't use or release it again.
                MediaFramework.DS.DSHelper.ReleaseCOM(dsAudioOutputPin1);
                dsAudioOutputPin1 = null;
            }
            else
            {
                OnErrorSS(VisioForge.VideoEdit.Resources.Resources.Unable_to_init_Windows_Media_encoder);
            }
        }

        // Method adds WMV audio output (wmv or wma) to graph
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddWMVOutput_Audio()
        {
            // This needs dsWMEnc already created by the caller. A nonzero result from
            // ConnectAudioIn is treated as failure.
            if (dsWMEnc.ConnectAudioIn(dsFilterGraph, dsAudioOutputPin1) != 0)
            {
                OnErrorSS(VisioForge.VideoEdit.Resources.Resources.Unable_to_connect_WMV_Encoder_to_audio_source);
                // On failure, the method returns before the release, so dsAudioOutputPin1 keeps
                // its reference.
                return;
            }

            // The pin is released only after a successful connect and then set to null, so no
            // later step releases it twice.
            ReleaseComObject(dsAudioOutputPin1);
            dsAudioOutputPin1 = null;
        }
    }
}
