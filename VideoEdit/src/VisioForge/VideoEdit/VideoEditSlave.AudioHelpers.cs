/*
 * Thin static adapters that give the rest of VideoEditSlave access to audio DSP filter settings,
 * DirectShow filter and encoder wrappers, DirectShow Editing Services timeline objects and
 * VFStream/VFAudioFade data, all through parameters typed as object. Most methods cast each
 * argument to one concrete type and then do a single property write or a single call, returning
 * its result unchanged. No state is kept between calls, so the order of calls is left entirely to
 * the callers. Each method is marked MethodImplOptions.NoInlining, so the JIT keeps it as a call
 * of its own rather than folding it into its callers. Because nothing checks its arguments, a
 * wrong type shows up as InvalidCastException at the cast.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Security;
using System.Security.Cryptography;
using System.Windows.Forms;
using DirectShowLib;
using DirectShowLib.DES;
using Microsoft.Win32;
using VisioForge.MediaFramework.AudioEffects;
using VisioForge.MediaFramework.Classes;
using VisioForge.MediaFramework.DS;
using VisioForge.MediaInfo;
using VisioForge.Types;
using VisioForge.VideoEdit.Resources;
namespace VisioForge.VideoEdit { 
public sealed partial class VideoEditSlave : IDisposable
{
	/// <summary>
	/// The filter argument must be a VFDSPFilter. Any other filter wrapper fails at the cast
	/// instead of being ignored, and a null filter throws NullReferenceException when the property
	/// is written.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetFlangerPhaseInvert(object filter, bool value)
	{
		((VFDSPFilter)filter).Flanger_PhaseInvert = value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetFlangerSeparate(object filter, bool value)
	{
		((VFDSPFilter)filter).Flanger_Separate = value;
	}

	/// <summary>
	/// Writes the same Flanger_Delay property that the name without the trailing 2 would suggest.
	/// The float is passed through with no range check here.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetFlangerDelay2(object filter, float value)
	{
		((VFDSPFilter)filter).Flanger_Delay = value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetHighPassSeparate(object filter, bool value)
	{
		((VFDSPFilter)filter).HighPass_Separate = value;
	}

	/// <summary>
	/// Cutoff values are assigned exactly as given, with no clamping in this code. Any limit on the
	/// frequency is enforced, if at all, inside VFDSPFilter.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetHighPassCutOff(object filter, int value)
	{
		((VFDSPFilter)filter).HighPass_CutOff = value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetLowPassCutOff(object filter, int value)
	{
		((VFDSPFilter)filter).LowPass_CutOff = value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetLowPassSeparate(object filter, bool value)
	{
		((VFDSPFilter)filter).LowPass_Separate = value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetNotchSeparate(object filter, bool value)
	{
		((VFDSPFilter)filter).Notch_Separate = value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetNotchCutOff(object filter, int value)
	{
		((VFDSPFilter)filter).Notch_CutOff = value;
	}

	/// <summary>
	/// Gain, Separate, Frequency and Q are separate writes to the same filter. Nothing here groups
	/// them or imposes an order, so each setting takes whatever effect VFDSPFilter gives it on its
	/// own.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetParametricEqGain(object filter, float value)
	{
		((VFDSPFilter)filter).ParametricEQ_Gain = value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetParametricEqSeparate(object filter, bool value)
	{
		((VFDSPFilter)filter).ParametricEQ_Separate = value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetParametricEqFrequency(object filter, float value)
	{
		((VFDSPFilter)filter).ParametricEQ_Frequency = value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetParametricEqQ(object filter, float value)
	{
		((VFDSPFilter)filter).ParametricEQ_Q = value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetPhaseInvertSeparate(object filter, bool value)
	{
		((VFDSPFilter)filter).PhaseInvert_Separate = value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetPhaseInvertInvert(object filter, bool value)
	{
		((VFDSPFilter)filter).PhaseInvert_Invert = value;
	}

	/// <summary>
	/// The byte parameters restrict these phaser values to 0–255 by type. A caller holding an int
	/// must narrow it first: 300 becomes 44 in an unchecked cast and throws OverflowException in a
	/// checked one.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetPhaserDepth(object filter, byte value)
	{
		((VFDSPFilter)filter).Phaser_Depth = value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetPhaserDryWetRatio(object filter, byte value)
	{
		((VFDSPFilter)filter).Phaser_DryWetRatio = value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetPhaserFeedback(object filter, byte value)
	{
		((VFDSPFilter)filter).Phaser_Feedback = value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetPhaserFrequency(object filter, float value)
	{
		((VFDSPFilter)filter).Phaser_Frequency = value;
	}

	/// <summary>
	/// The stage count is also a byte, so values above 255 cannot reach the filter through this
	/// method.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetPhaserStages(object filter, byte value)
	{
		((VFDSPFilter)filter).Phaser_Stages = value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetPhaserSeparate(object filter, bool value)
	{
		((VFDSPFilter)filter).Phaser_Separate = value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetPhaserStartPhase(object filter, float value)
	{
		((VFDSPFilter)filter).Phaser_StartPhase = value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetPitchScalePitch(object filter, int value)
	{
		((VFDSPFilter)filter).PitchScale_Pitch = value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetPitchScaleQuality(object filter, byte value)
	{
		((VFDSPFilter)filter).PitchScale_Quality = value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetPitchScaleSeparate(object filter, bool value)
	{
		((VFDSPFilter)filter).PitchScale_Separate = value;
	}

	/// <summary>
	/// The VFFFTSize value is assigned as it stands. C# does not reject numeric enum values that
	/// have no named member, so an undefined size reaches the filter unchanged.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetPitchScaleFftSize(object filter, VFFFTSize value)
	{
		((VFDSPFilter)filter).PitchScale_FFTSize = value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetPitchShiftPitch(object filter, int value)
	{
		((VFDSPFilter)filter).PitchShift_Pitch = value;
	}

	/// <summary>
	/// Channel takes a byte, which limits it to 0–255 just like the phaser settings.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetChannel(object filter, byte value)
	{
		((VFDSPFilter)filter).Channel = value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetSound3DVolume(object filter, int value)
	{
		((VFDSPFilter)filter).Sound3D_Volume = value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetTempoValue(object filter, int value)
	{
		((VFDSPFilter)filter).Tempo_Tempo = value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetTrebleEnhancerVolume(object filter, int value)
	{
		((VFDSPFilter)filter).TrebleEnhancer_Volume = value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetTrebleEnhancerFrequency(object filter, int value)
	{
		((VFDSPFilter)filter).TrebleEnhancer_Frequency = value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetTrebleEnhancerSeparate(object filter, bool value)
	{
		((VFDSPFilter)filter).TrebleEnhancer_Separate = value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetTrueBassFrequency(object filter, int value)
	{
		((VFDSPFilter)filter).TrueBass_Frequency = value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetTrueBassSeparate(object filter, bool value)
	{
		((VFDSPFilter)filter).TrueBass_Separate = value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetTrueBassVolume(object filter, int value)
	{
		((VFDSPFilter)filter).TrueBass_Volume = value;
	}

	/// <summary>
	/// Casting both sides to string makes == compare text ordinally rather than by reference, so
	/// two separately built "abc" strings are equal. Two nulls compare equal, one null against text
	/// is false, and a non-string argument throws InvalidCastException.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static bool AreStringsEqual(object left, object right)
	{
		return (string)left == (string)right;
	}

	/// <summary>
	/// The name object is cast to string, so a null name is passed through as null rather than
	/// rejected.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetSimpleFilterName(object filter, object name)
	{
		((DSSimpleBaseFilter)filter).Name = (string)name;
	}

	/// <summary>
	/// The graph is cast to IFilterGraph2. For a COM graph object this cast performs a
	/// QueryInterface, and it throws InvalidCastException if the object does not support that
	/// interface.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static bool InitAudioEffects(object effects, object graph)
	{
		return ((DSAudioEffects)effects).Init((IFilterGraph2)graph);
	}

	/// <summary>
	/// Unlike InitAudioEffects, this call takes no graph and returns the wrapper's own bool result
	/// unchanged.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static bool InitAudioEffectsInterface(object effects)
	{
		return ((DSAudioEffects)effects).InitIntf();
	}

	/// <summary>
	/// The pin is cast to IPin and the graph to IFilterGraph2 before ConnectIn runs. The int it
	/// returns is handed back without interpretation.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static int ConnectBaseFilterIn(object filter, object graph, object pin)
	{
		return ((DSBaseFilter)filter).ConnectIn((IFilterGraph2)graph, (IPin)pin);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void FillAudioEffectsFilters(object effects)
	{
		((DSAudioEffects)effects).Filters_Fill();
	}

	/// <summary>
	/// The argument is not cast here, so any object can be passed straight on to
	/// DSHelper.ReleaseCOM.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void ReleaseComObject(object comObject)
	{
		DSHelper.ReleaseCOM(comObject);
	}

	/// <summary>
	/// Calls Dispose on the DSSimpleBaseFilter wrapper. Any later helper that touches the same
	/// wrapper works on a disposed object.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void DisposeSimpleFilter(object filter)
	{
		((DSSimpleBaseFilter)filter).Dispose();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static bool InitAudioOutputInterface(object output, object graph)
	{
		return ((DSAudioOutput)output).InitIntf((IFilterGraph2)graph);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void ClearAudioOutput(object output)
	{
		((DSAudioOutput)output).Clear();
	}

	/// <summary>
	/// Guid is a value type, so the filter receives its own copy of the category.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetFilterCategory(object filter, Guid category)
	{
		((DSCatFilter)filter).FilterCategory = category;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static bool InitCategoryFilter(object filter, object graph)
	{
		return ((DSCatFilter)filter).Init((IFilterGraph2)graph);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetCategoryFilterName(object filter, object name)
	{
		((DSCatFilter)filter).FilterName = (string)name;
	}

	/// <summary>
	/// Marshal.SizeOf reports the unmanaged size of the instance's type. It throws
	/// ArgumentNullException for null and ArgumentException for a type that has no marshalable
	/// layout.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static int GetMarshalSize(object structure)
	{
		return Marshal.SizeOf(structure);
	}

	/// <summary>
	/// The argument must be exactly a List&lt;VFStream&gt;. Because generics are invariant, a List
	/// of a type derived from VFStream, or any other collection, fails the cast.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static int GetVFStreamCount(object streams)
	{
		return ((List<VFStream>)streams).Count;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static VFVideoEditStreamType GetStreamType(object stream)
	{
		return ((VFStream)stream).StreamType;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static int GetTargetAudioStream(object stream)
	{
		return ((VFStream)stream).TargetAudioStream;
	}

	/// <summary>
	/// The DirectShowLib timeline methods in this file return the COM HRESULT as an int instead of
	/// throwing. A result of 0 means S_OK and negative values mean failure, so callers must check
	/// the result themselves.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static int AddTimelineGroup(object timeline, object group)
	{
		return ((IAMTimeline)timeline).AddGroup((IAMTimelineObj)group);
	}

	/// <summary>
	/// IMediaDet reports details for its current stream, so this call has to come before
	/// GetMediaDetStreamMediaType for the stream whose type is wanted.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static int SetMediaDetCurrentStream(object mediaDet, int stream)
	{
		return ((IMediaDet)mediaDet).put_CurrentStream(stream);
	}

	/// <summary>
	/// The caller supplies the AMMediaType and owns it afterwards. Once filled, its format block is
	/// unmanaged memory that is normally released with DsUtils.FreeAMMediaType.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static int GetMediaDetStreamMediaType(object mediaDet, object mediaType)
	{
		return ((IMediaDet)mediaDet).get_StreamMediaType((AMMediaType)mediaType);
	}

	/// <summary>
	/// Passing -1 as the priority places the track after every existing track in the composition.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static int InsertVideoTrackBefore(object composition, object track, int priority)
	{
		return ((IAMTimelineComp)composition).VTrackInsBefore((IAMTimelineObj)track, priority);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static int SetTimelineSourceMediaName(object source, object name)
	{
		return ((IAMTimelineSrc)source).SetMediaName((string)name);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static long GetFileBeginTime(object stream)
	{
		return ((VFStream)stream).FileBeginTime;
	}

	/// <summary>
	/// Media times are in 100-nanosecond units. For example, start 0 and stop 50,000,000 select the
	/// first 5 seconds of the source file.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static int SetTimelineSourceMediaTimes(object source, long start, long stop)
	{
		return ((IAMTimelineSrc)source).SetMediaTimes(start, stop);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static double ConvertToDouble(double value)
	{
		return Convert.ToDouble(value);
	}

	/// <summary>
	/// Timeline start and stop use the same 100-nanosecond units. A clip given start 10,000,000 and
	/// stop 30,000,000 occupies seconds 1 to 3 of the timeline.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static int SetTimelineObjStartStop(object timelineObj, long start, long stop)
	{
		return ((IAMTimelineObj)timelineObj).SetStartStop(start, stop);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static long GetTimelineInsertTime(object stream)
	{
		return ((VFStream)stream).TimelineInsertTime;
	}

	/// <summary>
	/// Adds an already created source object to a track. The object is cast to IAMTimelineObj, so
	/// it must expose that interface.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static int AddTrackSource(object track, object source)
	{
		return ((IAMTimelineTrack)track).SrcAdd((IAMTimelineObj)source);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static long GetAudioFadeStartTime(object fade)
	{
		return ((VFAudioFade)fade).StartTime;
	}

	/// <summary>
	/// Type.GetTypeFromHandle returns null when given a default, empty handle.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static Type GetTypeFromTypeHandle(RuntimeTypeHandle handle)
	{
		return Type.GetTypeFromHandle(handle);
	}

	/// <summary>
	/// StartTime is read as a long and StopValue as an int, exactly as VFAudioFade exposes them.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static int GetAudioFadeStopValue(object fade)
	{
		return ((VFAudioFade)fade).StopValue;
	}

	/// <summary>
	/// The values object must be a DexterValue array. A single DexterValue or a list fails at the
	/// cast.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static int AddPropertySetterProp(object setter, DexterParam param, object values)
	{
		return ((IPropertySetter)setter).AddProp(param, (DexterValue[])values);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static int SetTimelineObjPropertySetter(object timelineObj, object setter)
	{
		return ((IAMTimelineObj)timelineObj).SetPropertySetter((IPropertySetter)setter);
	}

	/// <summary>
	/// Like GetVFStreamCount, this requires exactly a List&lt;VFAudioFade&gt;.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static int GetAudioFadeCount(object fades)
	{
		return ((List<VFAudioFade>)fades).Count;
	}

	/// <summary>
	/// The index selects which of the AVI encoder's audio inputs the pin is connected to. The int
	/// result comes straight from ConnectAudioInX.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static int ConnectAviEncoderAudioIn(object encoder, object graph, int index, object pin)
	{
		return ((DSAVIEncoder)encoder).ConnectAudioInX((IFilterGraph2)graph, index, (IPin)pin);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetAviEncoderFilename(object encoder, object filename)
	{
		((DSAVIEncoder)encoder).Filename = (string)filename;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetAviVideoUseCompression(object encoder, bool value)
	{
		((DSAVIEncoder)encoder).VideoUseCompression = value;
	}

	/// <summary>
	/// This is the only getter among the AVI encoder helpers. It reads back the same
	/// VideoUseCompression property that the setter above writes.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static bool GetAviVideoUseCompression(object encoder)
	{
		return ((DSAVIEncoder)encoder).VideoUseCompression;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetAviAudioBps(object encoder, int value)
	{
		((DSAVIEncoder)encoder).AudioBPS = value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetAviAudioSampleRate(object encoder, int value)
	{
		((DSAVIEncoder)encoder).AudioSampleRate = value;
	}

	/// <summary>
	/// Setters exist here only for audio streams 1, 2, 3, 6 and 7, and each one writes its own
	/// property.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetAviAudioStreamEnabled1(object encoder, bool value)
	{
		((DSAVIEncoder)encoder).AudioStreamEnabled1 = value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetAviAudioStreamEnabled2(object encoder, bool value)
	{
		((DSAVIEncoder)encoder).AudioStreamEnabled2 = value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetAviAudioStreamEnabled3(object encoder, bool value)
	{
		((DSAVIEncoder)encoder).AudioStreamEnabled3 = value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetAviAudioStreamEnabled6(object encoder, bool value)
	{
		((DSAVIEncoder)encoder).AudioStreamEnabled6 = value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetAviAudioStreamEnabled7(object encoder, bool value)
	{
		((DSAVIEncoder)encoder).AudioStreamEnabled7 = value;
	}

	/// <summary>
	/// The LAME options are written one property at a time, with nothing in this code validating
	/// how the values combine.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetAviAudioLameChannelsMode(object encoder, VFLameChannelsMode value)
	{
		((DSAVIEncoder)encoder).AudioLameChannelsMode = value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetAviAudioLameEncodingQuality(object encoder, int value)
	{
		((DSAVIEncoder)encoder).AudioLameEncodingQuality = value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetAviAudioLameForceMono(object encoder, bool value)
	{
		((DSAVIEncoder)encoder).AudioLameForceMono = value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetAviAudioLameOriginal(object encoder, bool value)
	{
		((DSAVIEncoder)encoder).AudioLameOriginal = value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetAviAudioLameVbrQuality(object encoder, int value)
	{
		((DSAVIEncoder)encoder).AudioLameVbrQuality = value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetAviAudioLameVoiceEncodingMode(object encoder, bool value)
	{
		((DSAVIEncoder)encoder).AudioLameVoiceEncodingMode = value;
	}

	/// <summary>
	/// Returns the bool from InitIntf unchanged. Failure is reported through this result, not by
	/// throwing.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static bool InitAviEncoderInterface(object encoder)
	{
		return ((DSAVIEncoder)encoder).InitIntf();
	}

	/// <summary>
	/// Returns the localized text from the resource class typed as object, so callers must cast it
	/// back to string.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static object GetAviInitErrorMessage()
	{
		return Resources.Resources.Unable_to_init_AVI_output;
	}

	/// <summary>
	/// Build receives the graph as IFilterGraph2, the same interface the other AVI helpers use.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static bool BuildAviEncoder(object encoder, object graph)
	{
		return ((DSAVIEncoder)encoder).Build((IFilterGraph2)graph);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static int ConnectCustomEncoderAudioIn(object encoder, object graph, object pin)
	{
		return ((DSCustomEncoder)encoder).ConnectAudioIn((IFilterGraph2)graph, (IPin)pin);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetCustomAudioSampleRate(object encoder, int value)
	{
		((DSCustomEncoder)encoder).AudioSampleRate = value;
	}

	/// <summary>
	/// The codec object is cast to string, so a null codec is passed through rather than rejected.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetCustomAudioCodec(object encoder, object codec)
	{
		((DSCustomEncoder)encoder).AudioCodec = (string)codec;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetCustomAudioUseCompression(object encoder, bool value)
	{
		((DSCustomEncoder)encoder).AudioUseCompression = value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetCustomSpecialFileWriterNeeded(object encoder, bool value)
	{
		((DSCustomEncoder)encoder).SpecialFileWriterNeeded = value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetCustomEncoderFilename(object encoder, object filename)
	{
		((DSCustomEncoder)encoder).Filename = (string)filename;
	}

	/// <summary>
	/// Unlike BuildAviEncoder, this takes an ICaptureGraphBuilder2 rather than a filter graph.
	/// Nothing from Build reaches the caller.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void BuildCustomEncoder(object encoder, object builder)
	{
		((DSCustomEncoder)encoder).Build((ICaptureGraphBuilder2)builder);
	}
}
}
