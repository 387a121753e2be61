/*
 * Builds the audio part of a DirectShow Editing Services timeline and connects audio output pins
 * to an AVI encoder. AddAudioTracks sets one 48 kHz, 16-bit stereo PCM format for every audio
 * group. It probes each audio input with a MediaDet to find its length, then adds one source per
 * input on its own track, with optional volume envelopes taken from FAudioFades.
 * AddAVIOutput_Audio reads the dsAudioOutputPin1 to dsAudioOutputPin8 fields, which must be set
 * before it runs, connects each pin to an encoder audio input and then builds the encoder. Both
 * methods share the class's graph and timeline fields instead of passing values between them.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using DirectShowLib;
using DirectShowLib.DES;

using VisioForge.MediaFramework;
using VisioForge.MediaFramework.DS;
using VisioForge.Types;

namespace VisioForge.VideoEdit
{
    /// <summary>
    /// Video Edit File Slave Operations (render side)
    /// </summary>
    public sealed partial class VideoEditSlave : IDisposable
    {
        #region Methods (2) 

        // Private Methods (2) 
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void AddAVIOutput_Audio()
        {
            // Each non-null pin is connected to the encoder input with the same zero-based
            // position (pin 1 to input 0, pin 8 to input 7). A null pin is skipped, so the inputs
            // used can have gaps: with only pins 1 and 3 set, inputs 0 and 2 are connected.
            if (dsAudioOutputPin1 != null)
            {
                dsAVIEnc.ConnectAudioInX(dsFilterGraph, 0, dsAudioOutputPin1);
            }

            if (dsAudioOutputPin2 != null)
            {
                dsAVIEnc.ConnectAudioInX(dsFilterGraph, 1, dsAudioOutputPin2);
            }

            if (dsAudioOutputPin3 != null)
            {
                dsAVIEnc.ConnectAudioInX(dsFilterGraph, 2, dsAudioOutputPin3);
            }

            if (dsAudioOutputPin4 != null)
            {
                dsAVIEnc.ConnectAudioInX(dsFilterGraph, 3, dsAudioOutputPin4);
            }

            if (dsAudioOutputPin5 != null)
            {
                dsAVIEnc.ConnectAudioInX(dsFilterGraph, 4, dsAudioOutputPin5);
            }

            if (dsAudioOutputPin6 != null)
            {
                dsAVIEnc.ConnectAudioInX(dsFilterGraph, 5, dsAudioOutputPin6);
            }

            if (dsAudioOutputPin7 != null)
            {
                dsAVIEnc.ConnectAudioInX(dsFilterGraph, 6, dsAudioOutputPin7);
            }

            if (dsAudioOutputPin8 != null)
            {
                dsAVIEnc.ConnectAudioInX(dsFilterGraph, 7, dsAudioOutputPin8);
            }

            // Build runs once, after all the connections, even when no pin was connected.
            dsAVIEnc.Build(dsFilterGraph);
        }

        /// <summary>
        /// Creates one timeline group per audio target, up to the highest that has inputs, then
        /// places each audio input on its own track with trim, speed and fades.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void AddAudioTracks()
        {
            // One MediaDet is created here and reused to probe every input file in every group.
            IMediaDet md = null;
            // tl holds the current input's duration in 100 ns units. If a file reports no audio
            // stream, tl is not updated and keeps the previous input's value, or 0 for the first
            // input.
            long tl = 0;
            DexterValue[] pDblist;
            DexterParam dp;
            IPropertySetter ispr;

            double length;
            long startstream, endstream;
            int od;
            int ds;
            int rt;
            string sFile;

            AMMediaType pmacm;

            long stime;

            md = new MediaDet() as IMediaDet;

            try
            {
                // With these values nBlockAlign is 2 * 16 / 8 = 4 bytes, and nAvgBytesPerSec is
                // 48000 * 4 = 192000.
                WaveFormatEx wFormat = new WaveFormatEx();
                wFormat.wFormatTag = 0x0001; // PCM
                wFormat.nChannels = 2;
                wFormat.nSamplesPerSec = 48000;
                wFormat.wBitsPerSample = 16;
                wFormat.nBlockAlign = (short)(wFormat.nChannels * wFormat.wBitsPerSample / 8);
                wFormat.nAvgBytesPerSec = wFormat.nSamplesPerSec * wFormat.nBlockAlign;
                wFormat.cbSize = 0;

                FAudioMediaGroup = new AMMediaType();
                FAudioMediaGroup.majorType = MediaType.Audio;
                FAudioMediaGroup.subType = MediaSubType.PCM;
                FAudioMediaGroup.formatType = FormatType.WaveEx;
                // FAudioMediaGroup is a class field, and this one format block in COM task memory
                // is shared by every group created below.
                FAudioMediaGroup.formatPtr = Marshal.AllocCoTaskMem(Marshal.SizeOf(wFormat));
                Marshal.StructureToPtr(wFormat, FAudioMediaGroup.formatPtr, true);
                // formatSize uses the type's size, which matches the size allocated for formatPtr
                // above.
                FAudioMediaGroup.formatSize = Marshal.SizeOf(typeof(WaveFormatEx));

                // count required tracks

                int t_count = 0;

                // Each loop sets t_count to that stream index plus one if at least one audio
                // input targets it, so t_count ends one past the highest target with inputs.
                for (int b = 0; b < FInputStreams.Count; b++)
                {
                    if (FInputStreams[b].StreamType == VFVideoEditStreamType.Audio && FInputStreams[b].TargetAudioStream == 0)
                    {
                        t_count = 1;
                        break;
                    }
                }

                for (int b = 0; b < FInputStreams.Count; b++)
                {
                    if (FInputStreams[b].StreamType == VFVideoEditStreamType.Audio && FInputStreams[b].TargetAudioStream == 1)
                    {
                        t_count = 2;
                        break;
                    }
                }

                for (int b = 0; b < FInputStreams.Count; b++)
                {
                    if (FInputStreams[b].StreamType == VFVideoEditStreamType.Audio && FInputStreams[b].TargetAudioStream == 2)
                    {
                        t_count = 3;
                        break;
                    }
                }

                for (int b = 0; b < FInputStreams.Count; b++)
                {
                    if (FInputStreams[b].StreamType == VFVideoEditStreamType.Audio && FInputStreams[b].TargetAudioStream == 3)
                    {
                        t_count = 4;
                        break;
                    }
                }

                for (int b = 0; b < FInputStreams.Count; b++)
                {
                    if (FInputStreams[b].StreamType == VFVideoEditStreamType.Audio && FInputStreams[b].TargetAudioStream == 4)
                    {
                        t_count = 5;
                        break;
                    }
                }

                for (int b = 0; b < FInputStreams.Count; b++)
                {
                    if (FInputStreams[b].StreamType == VFVideoEditStreamType.Audio && FInputStreams[b].TargetAudioStream == 5)
                    {
                        t_count = 6;
                        break;
                    }
                }

                for (int b = 0; b < FInputStreams.Count; b++)
                {
                    if (FInputStreams[b].StreamType == VFVideoEditStreamType.Audio && FInputStreams[b].TargetAudioStream == 6)
                    {
                        t_count = 7;
                        break;
                    }
                }

                for (int b = 0; b < FInputStreams.Count; b++)
                {
                    if (FInputStreams[b].StreamType == VFVideoEditStreamType.Audio && FInputStreams[b].TargetAudioStream == 7)
                    {
                        t_count = 8;
                        break;
                    }
                }

                // creating group

                for (int tt = 0; tt < t_count; tt++)
                {
                    // Groups are created for indexes 0 to t_count - 1. Inputs join a group when
                    // their TargetAudioStream equals that index; a target below the highest with
                    // no inputs keeps its place as an empty group.
                    dsTimeline.CreateEmptyNode(out dsAudioGroupObj, TimelineMajorType.Group);
                    // dsAudioGroup is overwritten on each pass, so the inputs added in this pass
                    // go into the group just created.
                    dsAudioGroup = dsAudioGroupObj as IAMTimelineGroup;

                    if (dsAudioGroup != null)
                    {
                        // If the cast fails, the group is added without a media type.
                        dsAudioGroup.SetMediaType(FAudioMediaGroup);
                    }

                    dsTimeline.AddGroup(dsAudioGroupObj);

                    // stime restarts at zero in each group, so appended inputs are laid out from
                    // the start of their own group.
                    stime = 0;

                    // pmacm is filled by get_StreamMediaType for each input in this group and
                    // overwritten by the next one.
                    pmacm = new AMMediaType();

                    for (rt = 0; rt < FInputStreams.Count; rt++)
                    {
                        if (FInputStreams[rt].StreamType != VFVideoEditStreamType.Audio || FInputStreams[rt].TargetAudioStream != tt)
                        {
                            continue;
                        }

                        sFile = FInputStreams[rt].Filename;

                        // When ConnectedVideoFile is set, only the length probe reads that file.
                        // The timeline source still uses Filename.
                        if (!string.IsNullOrEmpty(FInputStreams[rt].ConnectedVideoFile))
                        {
                            md.put_Filename(FInputStreams[rt].ConnectedVideoFile);
                        }
                        else
                        {
                            md.put_Filename(sFile);
                        }

                        md.get_OutputStreams(out od);

                        ds = 0;

                        // The scan stops at the first stream whose major type is audio, so only
                        // that stream's length is used.
                        while (ds < od)
                        {
                            md.put_CurrentStream(ds);

                            Guid sub;

                            md.get_StreamType(out sub);

                            if (sub == MediaType.Audio)
                            {
                                md.get_StreamMediaType(pmacm);

                                md.get_StreamLength(out length);

                                // get_StreamLength gives seconds, and multiplying by 10,000,000
                                // gives 100 ns units: 2.5 s becomes 25,000,000.
                                length = length * 10000000.0;

                                tl = (long) length;

                                break;
                            }

                            ds++;
                        }

                        dsTimeline.CreateEmptyNode(out dsAudioTrackObj, TimelineMajorType.Track);

                        dsAudioComp = dsAudioGroup as IAMTimelineComp;

                        if (dsAudioComp != null)
                        {
                            // Inserting at position 0 puts each new track ahead of the tracks
                            // added earlier for this group.
                            dsAudioComp.VTrackInsBefore(dsAudioTrackObj, 0);
                        }

                        dsAudioTrack = dsAudioTrackObj as IAMTimelineTrack;

                        dsTimeline.CreateEmptyNode(out dsSourceObj, TimelineMajorType.Source);
                        dsSource = dsSourceObj as IAMTimelineSrc;

                        if (dsSource != null)
                        {
                            dsSource.SetMediaName(sFile);

                            // If either trim bound is set, both are used: an unset begin (-1) is
                            // the file's start, an unset end its length. The millisecond values
                            // are scaled to 100 ns units: 1000 to 4000 ms gives tl = 30,000,000.
                            if (FInputStreams[rt].FileBeginTime != -1L || FInputStreams[rt].FileEndTime != -1L)
                            {
                                long mediaStart = FInputStreams[rt].FileBeginTime == -1L ? 0L : FInputStreams[rt].FileBeginTime * 10000L;
                                long mediaStop = FInputStreams[rt].FileEndTime == -1L ? tl : FInputStreams[rt].FileEndTime * 10000L;
                                tl = mediaStop - mediaStart;

                                dsSource.SetMediaTimes(mediaStart, mediaStop);
                            }
                            else
                            {
                                dsSource.SetMediaTimes(0, tl);
                            }
                        }

                        // An insert time of -1 appends the input at stime. The trimmed length is
                        // divided by Rate, so 30,000,000 at a rate of 2.0 takes 15,000,000 on the
                        // timeline.
                        if (FInputStreams[rt].TimelineInsertTime == -1L)
                        {
                            tl = (long)Math.Round(tl / FInputStreams[rt].Rate);

                            startstream = stime;
                            endstream = tl + stime;
                            dsSourceObj.SetStartStop(startstream, endstream);

                            stime += tl;
                        }
                        else
                        {
                            tl = (long)Math.Round(tl / FInputStreams[rt].Rate);

                            // TimelineInsertTime is in milliseconds, so 5000 ms places the source
                            // at 50,000,000 whatever stime holds.
                            startstream = FInputStreams[rt].TimelineInsertTime * 10000L;
                            endstream = tl + (FInputStreams[rt].TimelineInsertTime * 10000L);
                            dsSourceObj.SetStartStop(startstream, endstream);

                            // Later appended inputs start after this input, not after the previous
                            // appended one.
                            stime = tl + (FInputStreams[rt].TimelineInsertTime * 10000L);
                        }

                        // Without a track interface, the source is not added and the fades for
                        // this input are skipped.
                        if (dsAudioTrack == null)
                        {
                            continue;
                        }

                        dsAudioTrack.SrcAdd(dsSourceObj);

                        // adding fades

                        if (FAudioFades.Count > 0)
                        {
                            // A fade applies only if it targets group tt and lies wholly inside
                            // this input's span. Its millisecond times are scaled to 100 ns units
                            // to make the test. For an input from 0 to 100,000,000, a 2000 to 4000
                            // ms fade (20,000,000 to 40,000,000) is kept, but a fade that crosses
                            // into the next input is skipped. Each input that contains a fade gets
                            // its own copy of that effect.
                            for (int i = 0; i < FAudioFades.Count; i++)
                            {
                                if (FAudioFades[i].Track != tt)
                                {
                                    continue;
                                }

                                if (FAudioFades[i].StartTime * 10000L < startstream)
                                {
                                    continue;
                                }

                                if (FAudioFades[i].StopTime * 10000L > endstream)
                                {
                                    continue;
                                }

                                // The effect reference from the previous fade is released before a
                                // new effect node replaces it.
                                DSHelper.ReleaseCOM(dsEffectObj);

                                dsEffectObj = null;

                                dsTimeline.CreateEmptyNode(out dsEffectObj, TimelineMajorType.Effect);

                                // The effect's start and stop are absolute timeline times, set
                                // from the fade's milliseconds.
                                dsEffectObj.SetStartStop(FAudioFades[i].StartTime * 10000L, FAudioFades[i].StopTime * 10000L);

                                // The GUID of CatID.AudMixers is turned into text with its braces
                                // removed, then parsed back. The result is set as the effect's
                                // sub-object.
                                Guid gt = Guid.Parse(CatID.AudMixers.GUID.ToString().Replace("{", String.Empty).Replace("}", String.Empty));

                                dsEffectObj.SetSubObjectGUID(gt);

                                // dsEffectable is the track itself, which later fades still use, so
                                // the reference is only dropped.
                                dsEffectable = null;
                                dsEffectable = dsAudioTrack as IAMTimelineEffectable;

                                if (dsEffectable != null)
                                {
                                    // A position of -1 adds this effect after any effects already
                                    // on the track.
                                    dsEffectable.EffectInsBefore(dsEffectObj, -1);
                                }

                                ispr = (IPropertySetter) new PropertySetter();

                                dp = new DexterParam();

                                pDblist = new DexterValue[2];

                                // Level is given as two points whose times count from the effect's
                                // start. At 0 it jumps to StartValue / 100. It then changes
                                // linearly to StopValue / 100 at the effect's length. For
                                // StartValue 100, StopValue 0 and 2000 to 4000 ms, the level falls
                                // from 1.0 to 0.0 over 20,000,000 units.
                                dp.Name = "Level";
                                dp.dispID = 0;
                                dp.nValues = 2;

                                pDblist[0].v = FAudioFades[i].StartValue / 100.0;
                                pDblist[0].rt = 0;
                                pDblist[0].dwInterp = Dexterf.Jump;

                                pDblist[1].v = FAudioFades[i].StopValue / 100.0;

                                pDblist[1].rt = (FAudioFades[i].StopTime - FAudioFades[i].StartTime) * 10000L;
                                pDblist[1].dwInterp = Dexterf.Interpolate;

                                ispr.AddProp(dp, pDblist);

                                dsEffectObj.SetPropertySetter(ispr);

                                // Only this method's reference to the property setter is released
                                // once it has been attached to the effect.
                                DSHelper.ReleaseCOM(ispr);

                                ispr = null;
                            }
                        }
                    }
                }

                // The probe object is released only after all groups and inputs have been
                // processed.
                DSHelper.ReleaseCOM(md);
            }
            catch (Exception ex)
            {
                // Any exception stops processing of the remaining groups and inputs. Groups and
                // sources added before the failure stay in the timeline, and the message is
                // reported through OnErrorSS with the resource text in front of it.
                OnErrorSS(GetExceptionTextResource() + ex.Message);
            }
        }

        #endregion Methods 
    }
}
