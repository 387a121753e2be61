/*
 * Gives callers static one-call bridges for driving DirectShow encoders, effect filters and DES
 * timeline objects through parameters typed as object. Each helper casts its arguments to one
 * concrete filter class, DirectShowLib interface, list or string. It then does one property set,
 * getter call or method call and returns the result unchanged. No state is kept here, because the
 * filter and transition objects hold it. Any required sequence, such as between an encoder's
 * setters and its Build, Init or Update call, is left to the caller. The error helpers only hand
 * back a localized resource message, and every helper is marked NoInlining so it stays a separate
 * method in stack traces.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using DirectShowLib;
using DirectShowLib.DES;
using VisioForge.MediaFramework.Classes;
using VisioForge.MediaFramework.DS;
using VisioForge.Types;
using VisioForge.VideoEdit.Resources;

#endregion

namespace VisioForge.VideoEdit
{
    /// <summary>
    ///  Slave Video Edit SDK.
    /// </summary>
    public sealed partial class VideoEditSlave : IDisposable
    {
        /// <summary>
        /// Casts the encoder to DSDVEncoder, the graph to IFilterGraph2 and the pin to IPin, then
        /// returns the int from ConnectAudioIn unchanged. A wrong runtime type throws
        /// InvalidCastException before any connection is attempted.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int DvEncoderConnectAudioIn(object encoder, object graph, object pin)
        {
            return ((DSDVEncoder) encoder).ConnectAudioIn((IFilterGraph2) graph, (IPin) pin);
        }

        /// <summary>
        /// A null encoder passes the cast and then throws NullReferenceException on the assignment;
        /// the other setters in this class behave the same way.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDvEncoderType2(object encoder, bool value)
        {
            ((DSDVEncoder) encoder).Type2 = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDvEncoderAudioEnabled(object encoder, bool value)
        {
            ((DSDVEncoder) encoder).AudioEnabled = value;
        }

        /// <summary>
        /// The rate is stored exactly as given, with no range or validity check at this level.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDvEncoderAudioSampleRate(object encoder, int value)
        {
            ((DSDVEncoder) encoder).AudioSampleRate = value;
        }

        /// <summary>
        /// Video counterpart of DvEncoderConnectAudioIn: the same three casts, with
        /// ConnectVideoIn's int result passed straight back.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int DvEncoderConnectVideoIn(object encoder, object graph, object pin)
        {
            return ((DSDVEncoder) encoder).ConnectVideoIn((IFilterGraph2) graph, (IPin) pin);
        }

        /// <summary>
        /// Returns the localized DV connection failure text from the generated resource class. The
        /// result is typed object, so a caller needs a cast to treat it as a string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDvEncoderConnectError()
        {
            return Resources.Resources.Unable_to_connect_DV_video_encoder;
        }

        /// <summary>
        /// The index is passed unchanged to ConnectInX and picks which input of the filter to
        /// connect. This works for any object whose runtime type is DSBaseFilter or derives from
        /// it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int BaseFilterConnectIn(object filter, object graph, int index, object pin)
        {
            return ((DSBaseFilter) filter).ConnectInX((IFilterGraph2) graph, index, (IPin) pin);
        }

        /// <summary>
        /// The FFMPEG setters that follow each write one DSFFMPEGEncoder property and return.
        /// Nothing here checks that the values fit together, for example that the minimum rate
        /// stays at or below the bitrate.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFfmpegVideoBitrate(object encoder, int value)
        {
            ((DSFFMPEGEncoder) encoder).VideoBitrate = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFfmpegVideoMinRate(object encoder, int value)
        {
            ((DSFFMPEGEncoder) encoder).VideoMinRate = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFfmpegVideoWidth(object encoder, int value)
        {
            ((DSFFMPEGEncoder) encoder).VideoWidth = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFfmpegAudioBitrate(object encoder, int value)
        {
            ((DSFFMPEGEncoder) encoder).AudioBitrate = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFfmpegAudioChannels(object encoder, int value)
        {
            ((DSFFMPEGEncoder) encoder).AudioChannels = value;
        }

        /// <summary>
        /// Aspect height and width are set by separate calls, so a 16:9 ratio takes
        /// SetFfmpegAspectRatioWidth(16) plus SetFfmpegAspectRatioHeight(9). Between those two
        /// calls the encoder holds a mixed pair.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFfmpegAspectRatioHeight(object encoder, int value)
        {
            ((DSFFMPEGEncoder) encoder).AspectRatioH = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFfmpegAspectRatioWidth(object encoder, int value)
        {
            ((DSFFMPEGEncoder) encoder).AspectRatioW = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFfmpegTvSystem(object encoder, VFFFMPEGTVSystem value)
        {
            ((DSFFMPEGEncoder) encoder).TVSystem = value;
        }

        /// <summary>
        /// Returns the bool from InitIntf as is; a false result raises no exception here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool InitFfmpegInterface(object encoder)
        {
            return ((DSFFMPEGEncoder) encoder).InitIntf();
        }

        /// <summary>
        /// Calls Update on the encoder and returns nothing, so any outcome has to be observed
        /// through the encoder object itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void UpdateFfmpegEncoder(object encoder)
        {
            ((DSFFMPEGEncoder) encoder).Update();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetFfmpegFilterError()
        {
            return Resources.Resources.Unable_to_add_FFMPEG_encoder_filter;
        }

        /// <summary>
        /// Returns Build's bool for the given graph unchanged; the graph is cast to IFilterGraph2
        /// first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool BuildWebMEncoder(object encoder, object graph)
        {
            return ((DSWebMEncoder) encoder).Build((IFilterGraph2) graph);
        }

        /// <summary>
        /// Casting null to string yields null without error, so a null filename reaches the
        /// encoder. A non-string object throws InvalidCastException instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetWebMFilename(object encoder, object fileName)
        {
            ((DSWebMEncoder) encoder).Filename = (string) fileName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetWebMVideoMode(object encoder, VP8QualityMode value)
        {
            ((DSWebMEncoder) encoder).VideoMode = value;
        }

        /// <summary>
        /// Average, minimum and maximum audio bitrates are set by three independent calls, and no
        /// ordering among them is enforced here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetWebMAudioAvgBitRate(object encoder, int value)
        {
            ((DSWebMEncoder) encoder).AudioAvgBitRate = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetWebMAudioMinBitRate(object encoder, int value)
        {
            ((DSWebMEncoder) encoder).AudioMinBitRate = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetWebMAudioMaxBitRate(object encoder, int value)
        {
            ((DSWebMEncoder) encoder).AudioMaxBitRate = value;
        }

        /// <summary>
        /// The five flags are forwarded to SetEnabled strictly by position. Since they are all
        /// bool, swapping two arguments compiles without complaint and silently changes which
        /// feature is enabled.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetVideoEffectsEnabled(object effects, bool flag1, bool flag2, bool flag3, bool flag4, bool flag5)
        {
            ((DSVideoEffectsPro) effects).SetEnabled(flag1, flag2, flag3, flag4, flag5);
        }

        /// <summary>
        /// Casts to DSWebMEncoder, IFilterGraph2 and IPin, and returns ConnectVideoIn's int without
        /// interpretation.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int WebMEncoderConnectVideoIn(object encoder, object graph, object pin)
        {
            return ((DSWebMEncoder) encoder).ConnectVideoIn((IFilterGraph2) graph, (IPin) pin);
        }

        /// <summary>
        /// Calls Clear on the LAME encoder object; this helper does not touch the graph.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearLameEncoder(object encoder)
        {
            ((DSLameEncoder) encoder).Clear();
        }

        /// <summary>
        /// Same string cast rule as SetWebMFilename: null passes through, and a non-string throws
        /// InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLameFileName(object encoder, object fileName)
        {
            ((DSLameEncoder) encoder).FileName = (string) fileName;
        }

        /// <summary>
        /// The constant bitrate value is forwarded as given; no unit conversion or bounds check
        /// happens here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLameCbrBitrate(object encoder, int value)
        {
            ((DSLameEncoder) encoder).CBRBitrate = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLameChannelsMode(object encoder, VFLameChannelsMode value)
        {
            ((DSLameEncoder) encoder).ChannelsMode = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLameCopyright(object encoder, bool value)
        {
            ((DSLameEncoder) encoder).Copyright = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLameXingVbrTagEnabled(object encoder, bool value)
        {
            ((DSLameEncoder) encoder).EnableXingVBRTag = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLameKeepAllFrequencies(object encoder, bool value)
        {
            ((DSLameEncoder) encoder).KeepAllFrequencies = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLameOriginal(object encoder, bool value)
        {
            ((DSLameEncoder) encoder).Original = value;
        }

        /// <summary>
        /// Only stores the flag; the paired minimum itself is set separately through
        /// SetLameVbrMinBitrate.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLameStrictVbrMinBitrateEnforced(object encoder, bool value)
        {
            ((DSLameEncoder) encoder).StrictlyEnforceVBRMinBitrate = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLameStrictIsoCompliance(object encoder, bool value)
        {
            ((DSLameEncoder) encoder).StrictIsoCompliance = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLameVbrMinBitrate(object encoder, int value)
        {
            ((DSLameEncoder) encoder).VBRMinBitrate = value;
        }

        /// <summary>
        /// The quality number is stored without any range check, so an out-of-range value reaches
        /// the encoder unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLameVbrQuality(object encoder, int value)
        {
            ((DSLameEncoder) encoder).VBRQuality = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLameVoiceEncodingMode(object encoder, bool value)
        {
            ((DSLameEncoder) encoder).VoiceEncodingMode = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLameAddDump(object encoder, bool value)
        {
            ((DSLameEncoder) encoder).AddDump = value;
        }

        /// <summary>
        /// Returns the bool from Init on the supplied graph; the caller decides how to handle
        /// false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool InitLameEncoder(object encoder, object graph)
        {
            return ((DSLameEncoder) encoder).Init((IFilterGraph2) graph);
        }

        /// <summary>
        /// Casts and forwards to ConnectIn, and the int result is returned without interpretation.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int LameEncoderConnectIn(object encoder, object graph, object pin)
        {
            return ((DSLameEncoder) encoder).ConnectIn((IFilterGraph2) graph, (IPin) pin);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLameInitError()
        {
            return Resources.Resources.Unable_to_init_LAME_encoder;
        }

        /// <summary>
        /// Calls Clear on the Ogg Vorbis encoder object and returns nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearOggVorbisEncoder(object encoder)
        {
            ((DSOGGVorbisEncoder) encoder).Clear();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetOggVorbisMode(object encoder, VFVorbisMode value)
        {
            ((DSOGGVorbisEncoder) encoder).Mode = value;
        }

        /// <summary>
        /// Quality is the one double-valued encoder setting in this class and is passed through
        /// without rounding.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetOggVorbisQuality(object encoder, double value)
        {
            ((DSOGGVorbisEncoder) encoder).Quality = value;
        }

        /// <summary>
        /// Returns Build's bool for the graph, in the same pattern as the WebM and ACM builders.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool BuildOggVorbisEncoder(object encoder, object graph)
        {
            return ((DSOGGVorbisEncoder) encoder).Build((IFilterGraph2) graph);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetOggVorbisInitError()
        {
            return Resources.Resources.Unable_to_init_OGG_Vorbis_encoder;
        }

        /// <summary>
        /// Calls Clear on the ACM encoder object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearAcmEncoder(object encoder)
        {
            ((DSACMEncoder) encoder).Clear();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAcmChannels(object encoder, int value)
        {
            ((DSACMEncoder) encoder).Channels = value;
        }

        /// <summary>
        /// Stores the flag only; it applies through the encoder's own Build.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAcmAddFileWriter(object encoder, bool value)
        {
            ((DSACMEncoder) encoder).AddFileWriter = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool BuildAcmEncoder(object encoder, object graph)
        {
            return ((DSACMEncoder) encoder).Build((IFilterGraph2) graph);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAcmInitError()
        {
            return Resources.Resources.Unable_to_init_ACM_Encoder;
        }

        /// <summary>
        /// Reads StartTime as a long from a VFDESTrack; no unit conversion happens here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static long GetDesTrackStartTime(object track)
        {
            return ((VFDESTrack) track).StartTime;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static long GetTransitionStopTime(object transition)
        {
            return ((VFTransition) transition).StopTime;
        }

        /// <summary>
        /// The cast needs the exact type List&lt;VFDESTrack&gt;, so an array or any other
        /// collection of tracks throws InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetDesTrackCount(object tracks)
        {
            return ((List<VFDESTrack>) tracks).Count;
        }

        /// <summary>
        /// string.Concat(object, object) calls ToString on each argument and treats null as empty.
        /// For example, "Track " and the boxed int 3 give "Track 3", returned as object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatObjects(object first, object second)
        {
            return string.Concat(first, second);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetTransitionId(object transition)
        {
            return ((VFTransition) transition).ID;
        }

        /// <summary>
        /// Casting a DES COM object to IAMTimelineTransable performs a QueryInterface and throws
        /// InvalidCastException if it is unsupported. TransAdd's HRESULT comes back as int rather
        /// than as an exception, so callers must check it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int AddTimelineTransition(object transable, object timelineObject)
        {
            return ((IAMTimelineTransable) transable).TransAdd((IAMTimelineObj) timelineObject);
        }

        /// <summary>
        /// Returns the named known color Color.Black, not a color built from ARGB values.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetBlackColor()
        {
            return Color.Black;
        }

        /// <summary>
        /// Color equality compares the known-color identity and name as well as ARGB. As a result,
        /// Color.FromArgb(0, 0, 0) against GetBlackColor() reports true (different) even though
        /// both are opaque black.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsColorDifferent(Color first, Color second)
        {
            return first != second;
        }

        /// <summary>
        /// The transition getters that follow each read one VFTransition property and return it
        /// without validation or conversion.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetTransitionBorderWidth(object transition)
        {
            return ((VFTransition) transition).BorderWidth;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetTransitionOffsetX(object transition)
        {
            return ((VFTransition) transition).OffsetX;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetTransitionOffsetY(object transition)
        {
            return ((VFTransition) transition).OffsetY;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetTransitionReplicateX(object transition)
        {
            return ((VFTransition) transition).ReplicateX;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetTransitionReplicateY(object transition)
        {
            return ((VFTransition) transition).ReplicateY;
        }

        /// <summary>
        /// ScaleX is the only double among these transition getters, while the offsets and
        /// replicate counts are int.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetTransitionScaleX(object transition)
        {
            return ((VFTransition) transition).ScaleX;
        }

        /// <summary>
        /// Math.Round(double) rounds midpoints to the even neighbour, so 2.5 gives 2, 3.5 gives 4
        /// and -2.5 gives -2. The result is still a double and needs an explicit cast to become an
        /// int.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double RoundValue(double value)
        {
            return Math.Round(value);
        }

        /// <summary>
        /// Returns the magnitude, for example -0.75 gives 0.75; NaN stays NaN and negative infinity
        /// becomes positive infinity.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double AbsoluteValue(double value)
        {
            return Math.Abs(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static long GetTransitionStartTime(object transition)
        {
            return ((VFTransition) transition).StartTime;
        }

        /// <summary>
        /// Returns the stored Color as is, including its known-color identity, which matters when
        /// comparing it through IsColorDifferent.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetTransitionFadeColor(object transition)
        {
            return ((VFTransition) transition).FadeColor;
        }

        /// <summary>
        /// Sets the GUID of the sub-object the DES timeline object wraps. The HRESULT is returned
        /// as int, so a failure shows up only as a negative value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int SetTimelineObjectSubGuid(object timelineObject, Guid guid)
        {
            return ((IAMTimelineObj) timelineObject).SetSubObjectGUID(guid);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetTransitionFadeInPercent(object transition)
        {
            return ((VFTransition) transition).FadeInPerc;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetTransitionFadeOutPercent(object transition)
        {
            return ((VFTransition) transition).FadeOutPerc;
        }

        /// <summary>
        /// Writes to the transition object itself, so every holder of that reference sees the new
        /// percentage.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTransitionFadeOutPercent(object transition, int value)
        {
            ((VFTransition) transition).FadeOutPerc = value;
        }

        /// <summary>
        /// The priority is forwarded unchanged to EffectInsBefore. The effectable object is cast
        /// through a QueryInterface and the HRESULT is returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int InsertEffectBefore(object effectable, object timelineObject, int priority)
        {
            return ((IAMTimelineEffectable) effectable).EffectInsBefore((IAMTimelineObj) timelineObject, priority);
        }

        /// <summary>
        /// Casts to IAMTimelineTrans and returns SetSwapInputs' HRESULT, which reverses which
        /// source the transition treats as its first input.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int SetTransitionSwapInputs(object transition, bool value)
        {
            return ((IAMTimelineTrans) transition).SetSwapInputs(value);
        }

        /// <summary>
        /// Picture-in-picture getters follow, each returning one int property of the transition as
        /// stored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetTransitionPipWidth(object transition)
        {
            return ((VFTransition) transition).PIPWidth;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetTransitionPipOffsetY(object transition)
        {
            return ((VFTransition) transition).PIPOffsetY;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetTransitionPipSourceWidth(object transition)
        {
            return ((VFTransition) transition).PIPSrcWidth;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetTransitionPipSourceHeight(object transition)
        {
            return ((VFTransition) transition).PIPSrcHeight;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetTransitionPipSourceOffsetX(object transition)
        {
            return ((VFTransition) transition).PIPSrcOffsetX;
        }

        /// <summary>
        /// Like GetDesTrackCount, this requires the exact type List&lt;VFTransition&gt;; other
        /// collection types throw InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetTransitionCount(object transitions)
        {
            return ((List<VFTransition>) transitions).Count;
        }

        /// <summary>
        /// Stores the mode only; InitResizeInterface and UpdateResizeFilter are the separate calls
        /// that deal with the filter's interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetResizeFilterMode(object resize, VFResizeFilterMode value)
        {
            ((DSResize) resize).ResizeMode = value;
        }

        /// <summary>
        /// Returns InitIntf's bool unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool InitResizeInterface(object resize)
        {
            return ((DSResize) resize).InitIntf();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void UpdateResizeFilter(object resize)
        {
            ((DSResize) resize).Update();
        }

        /// <summary>
        /// Returns the bool from Init on the graph; the effect flags and values are set through the
        /// separate setters below.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool InitVideoEffects(object effects, object graph)
        {
            return ((DSVideoEffectsPro) effects).Init((IFilterGraph2) graph);
        }

        /// <summary>
        /// Returns the localized message about connecting the color space converter to the DES
        /// video output pin.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetColorSpaceConnectError()
        {
            return Resources.Resources.Unable_to_connect_Color_Space_Converter_to_DES_video_output_pin;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetVideoEffectsConnectError()
        {
            return Resources.Resources.Unable_to_connect_video_effects_filter;
        }

        /// <summary>
        /// The motion setters only store values, and UpdateVideoEffectsMotion is the separate call
        /// that invokes Motion_Update.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetVideoEffectsMotionRed(object effects, bool value)
        {
            ((DSVideoEffectsPro) effects).MotionRed = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetVideoEffectsMotionChlEnabled(object effects, bool value)
        {
            ((DSVideoEffectsPro) effects).MotionCHLEnabled = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetVideoEffectsMotionChlThreshold(object effects, int value)
        {
            ((DSVideoEffectsPro) effects).MotionCHLThreshold = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetVideoEffectsMotionDropFramesEnabled(object effects, bool value)
        {
            ((DSVideoEffectsPro) effects).MotionDropFramesEnabled = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void UpdateVideoEffectsMotion(object effects)
        {
            ((DSVideoEffectsPro) effects).Motion_Update();
        }

        /// <summary>
        /// The chroma contrast value is stored, and UpdateVideoEffectsChroma separately invokes
        /// Chroma_Update.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetVideoEffectsChromaContrastHigh(object effects, int value)
        {
            ((DSVideoEffectsPro) effects).ChromaContrastHigh = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void UpdateVideoEffectsChroma(object effects)
        {
            ((DSVideoEffectsPro) effects).Chroma_Update();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetVideoEffectsProAddError()
        {
            return Resources.Resources.Unable_to_add_Video_Effects_Pro_filter;
        }

        /// <summary>
        /// Unlike ConcatObjects, both arguments must be strings or null, otherwise
        /// InvalidCastException is thrown. A null operand counts as empty, so null plus null gives
        /// "".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatStrings(object first, object second)
        {
            return (String) first + (String) second;
        }

        /// <summary>
        /// Forwards the graph, GUID and name to FilterGraphTools.AddFilterByName and returns its
        /// result typed as object, which callers cast back to use.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object AddNamedFilter(object graph, Guid clsid, object name)
        {
            return FilterGraphTools.AddFilterByName((IFilterGraph2) graph, clsid, (string) name);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetVideoFilterCreateError()
        {
            return Resources.Resources.Unable_to_create_video_filter;
        }

        /// <summary>
        /// Returns the HRESULT from IFilterGraph2.Connect for the output pin to input pin link. As
        /// a graph builder call, it may insert intermediate filters to make the connection.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ConnectPins(object graph, object outputPin, object inputPin)
        {
            return ((IFilterGraph2) graph).Connect((IPin) outputPin, (IPin) inputPin);
        }

        /// <summary>
        /// Returns the localized message for a missing video filter output pin, typed as object
        /// like the other error helpers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetVideoFilterOutputPinError()
        {
            return Resources.Resources.Unable_to_get_video_filter_output_pin;
        }
    }
}
