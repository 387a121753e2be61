/*
 * Static one-line helpers on VideoEditSlave, most taking loosely typed object arguments, cast them
 * to a concrete stream, track, timeline, encoder, renderer or WinForms type and then do a single
 * property write, property read or method call. They cover stream and track fields, WMV encoder
 * and screen renderer setup, thin wrappers over DirectShow and DES COM interfaces that return the
 * raw HRESULT as an int, Marshal and string utilities, and getters for localized error text. No
 * helper keeps state of its own: the object passed in carries all data, so the caller decides the
 * order of calls. Every method is marked NoInlining, so the JIT keeps each one as a separate call.
 * A mismatched argument type throws InvalidCastException at the cast, and a null target object
 * fails at the member access that follows.
 */
namespace VisioForge.VideoEdit
{
    using DirectShowLib;
    using DirectShowLib.DES;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using VisioForge.MediaFramework;
    using VisioForge.MediaFramework.Classes;
    using VisioForge.MediaFramework.DS;
    using VisioForge.MediaFramework.VisioForge;
    using VisioForge.Types;
    using VisioForge.VideoEdit.Resources;

    /// <summary>
    /// Slave class for VideoEdit SDK.
    /// </summary>
    public sealed partial class VideoEditSlave : IDisposable
    {
        /// <summary>
        /// Empties the caller's list in place, so every holder of the same List instance sees it
        /// cleared; because generic lists are invariant, the argument must be a
        /// List&lt;VFVideoEffect&gt; exactly, not a list of a related element type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearVideoEffects(object effects)
        {
            ((List<VFVideoEffect>)effects).Clear();
        }

        /// <summary>
        /// Each error getter returns one resource string typed as object and does nothing else, so
        /// the caller decides how to raise or show it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCreateVideoTrackError()
        {
            return Resources.Resources.Unable_to_create_video_track__TIMELINE_MAJOR_TYPE_TRACK;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetInsertVideoTrackError()
        {
            return Resources.Resources.Unable_to_insert_video_track;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetFirstVideoTrackError()
        {
            return Resources.Resources.Unable_to_get_first_video_track__IAMTimelineTrack;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLastVideoTrackError()
        {
            return Resources.Resources.Unable_to_get_last_video_track__IAMTimelineTrack;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCreateTimelineSourceError()
        {
            return Resources.Resources.Unable_to_create_timeline_source__TIMELINE_MAJOR_TYPE_SOURCE;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetIAMTimelineSrcError()
        {
            return Resources.Resources.Unable_to_get_IAMTimelineSrc_interface;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSetDefaultFspError()
        {
            return Resources.Resources.Unable_to_set_default_FSP;
        }

        /// <summary>
        /// Reads the stretch setting as the VisioForge enum; SetTimelineStretchMode takes
        /// DirectShow's ResizeFlags instead, so a value read here has to be mapped before it
        /// reaches a timeline source.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static VisioForge.Types.VFVideoEditStretchMode GetStreamStretchMode(object stream)
        {
            return ((VFStream)stream).Stretch;
        }

        /// <summary>
        /// Returns the IAMTimelineSrc.SetStretchMode HRESULT unchanged; nothing here throws on
        /// failure, so a negative result must be checked by the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int SetTimelineStretchMode(object source, ResizeFlags mode)
        {
            return ((IAMTimelineSrc)source).SetStretchMode(mode);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSetStretchModeError()
        {
            return Resources.Resources.Unable_to_set_stretch_mode;
        }

        /// <summary>
        /// Gives the path to IMediaDet and returns its HRESULT; a filename that is not a string
        /// fails the cast before the COM call is made.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int SetMediaDetFilename(object mediaDet, object filename)
        {
            return ((IMediaDet)mediaDet).put_Filename((string)filename);
        }

        /// <summary>
        /// The stream and track time helpers pass long values straight through, with no unit
        /// conversion or range check.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static long GetStreamFileEndTime(object stream)
        {
            return ((VFStream)stream).FileEndTime;
        }

        /// <summary>
        /// Writes only the start time; nothing here compares it with StopTime, so keeping start
        /// before stop is left to the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTrackStartTime(object track, long value)
        {
            ((VFDESTrack)track).StartTime = value;
        }

        /// <summary>
        /// Returns Rate as stored; no default is substituted for zero or negative values.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetStreamRate(object stream)
        {
            return ((VFStream)stream).Rate;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAddSourceObjectError()
        {
            return Resources.Resources.Unable_to_add_source_object;
        }

        /// <summary>
        /// Returns the filename typed as object; a null name comes back as null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetStreamFilename(object stream)
        {
            return ((VFStream)stream).Filename;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSetMediaNameError()
        {
            return Resources.Resources.Unable_to_set_media_name;
        }

        /// <summary>
        /// Writes only the stop time and leaves StartTime as it was.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTrackStopTime(object track, long value)
        {
            ((VFDESTrack)track).StopTime = value;
        }

        /// <summary>
        /// Calls the encoder's own Clear; what it resets is defined by DSWMVEncoder.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearWmvEncoder(object encoder)
        {
            ((DSWMVEncoder)encoder).Clear();
        }

        /// <summary>
        /// Each WMV setter writes one encoder field and rejects nothing here; the string cast lets
        /// null through but throws for any other non-string type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetWmvEncoderFilename(object encoder, object value)
        {
            ((DSWMVEncoder)encoder).Output_Filename = (string)value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetWmvEncoderCustomAudioCodec(object encoder, object value)
        {
            ((DSWMVEncoder)encoder).WMV_Custom_Audio_Codec = (string)value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetWmvEncoderCustomAudioFormat(object encoder, object value)
        {
            ((DSWMVEncoder)encoder).WMV_Custom_Audio_Format = (string)value;
        }

        /// <summary>
        /// Taking a byte limits the peak buffer size to 0 through 255 before it reaches the
        /// encoder.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetWmvEncoderCustomAudioPeakBufferSize(object encoder, byte value)
        {
            ((DSWMVEncoder)encoder).WMV_Custom_Audio_PeakBufferSize = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetWmvEncoderCustomAudioStreamPresent(object encoder, bool value)
        {
            ((DSWMVEncoder)encoder).WMV_Custom_Audio_StreamPresent = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetWmvEncoderCustomProfileDescription(object encoder, object value)
        {
            ((DSWMVEncoder)encoder).WMV_Custom_Profile_Description = (string)value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetWmvEncoderCustomProfileLanguage(object encoder, object value)
        {
            ((DSWMVEncoder)encoder).WMV_Custom_Profile_Language = (string)value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetWmvEncoderCustomProfileName(object encoder, object value)
        {
            ((DSWMVEncoder)encoder).WMV_Custom_Profile_Name = (string)value;
        }

        /// <summary>
        /// The external profile file, internal profile name and V8 profile name are separate
        /// fields; setting one does not clear the others here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetWmvEncoderExternalProfileFileName(object encoder, object value)
        {
            ((DSWMVEncoder)encoder).WMV_External_Profile_File_Name = (string)value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetWmvEncoderInternalProfileName(object encoder, object value)
        {
            ((DSWMVEncoder)encoder).WMV_Internal_Profile_Name = (string)value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetWmvEncoderV8ProfileName(object encoder, object value)
        {
            ((DSWMVEncoder)encoder).WMV_V8_Profile_Name = (string)value;
        }

        /// <summary>
        /// AudioPresent and VideoPresent are independent flags written one at a time.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetWmvEncoderAudioPresent(object encoder, bool value)
        {
            ((DSWMVEncoder)encoder).AudioPresent = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetWmvEncoderVideoPresent(object encoder, bool value)
        {
            ((DSWMVEncoder)encoder).VideoPresent = value;
        }

        /// <summary>
        /// Passes no value, so whatever ApplyParameters works with comes from state already held by
        /// the encoder object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ApplyWmvEncoderParameters(object encoder)
        {
            ((DSWMVEncoder)encoder).ApplyParameters();
        }

        /// <summary>
        /// Casts the graph to IFilterGraph2 and the pin to IPin, then returns ConnectAudioIn's int
        /// result without interpreting it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ConnectWmvEncoderAudioIn(object encoder, object graph, object pin)
        {
            return ((DSWMVEncoder)encoder).ConnectAudioIn((IFilterGraph2)graph, (IPin)pin);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetWmvEncoderCustomAudioPeakBitrate(object encoder, int value)
        {
            ((DSWMVEncoder)encoder).WMV_Custom_Audio_PeakBitrate = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetWmvEncoderCustomVideoBufferSize(object encoder, int value)
        {
            ((DSWMVEncoder)encoder).WMV_Custom_Video_Buffer_Size = value;
        }

        /// <summary>
        /// Buffer_UseDefault and Buffer_Size are separate fields; this helper changes only the
        /// flag.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetWmvEncoderCustomVideoBufferUseDefault(object encoder, bool value)
        {
            ((DSWMVEncoder)encoder).WMV_Custom_Video_Buffer_UseDefault = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetWmvEncoderCustomVideoCodec(object encoder, object value)
        {
            ((DSWMVEncoder)encoder).WMV_Custom_Video_Codec = (string)value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetWmvEncoderCustomVideoBitrate(object encoder, int value)
        {
            ((DSWMVEncoder)encoder).WMV_Custom_Video_Bitrate = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetWmvEncoderCustomVideoMode(object encoder, VisioForge.Types.VFWMVStreamMode value)
        {
            ((DSWMVEncoder)encoder).WMV_Custom_Video_Mode = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetWmvEncoderCustomVideoPeakBitRate(object encoder, int value)
        {
            ((DSWMVEncoder)encoder).WMV_Custom_Video_PeakBitRate = value;
        }

        /// <summary>
        /// As with the audio buffer, a byte parameter caps the peak buffer size in seconds at 255.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetWmvEncoderCustomVideoPeakBufferSizeSeconds(object encoder, byte value)
        {
            ((DSWMVEncoder)encoder).WMV_Custom_Video_PeakBufferSizeSeconds = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetWmvEncoderCustomVideoStreamPresent(object encoder, bool value)
        {
            ((DSWMVEncoder)encoder).WMV_Custom_Video_StreamPresent = value;
        }

        /// <summary>
        /// Smoothness is likewise a byte, so only 0 through 255 can be passed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetWmvEncoderCustomVideoSmoothness(object encoder, byte value)
        {
            ((DSWMVEncoder)encoder).WMV_Custom_Video_Smoothness = value;
        }

        /// <summary>
        /// Casts to DSWMVCustomProfile before assigning, so null is stored as null while any other
        /// type throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetWmvEncoderProfile(object encoder, object profile)
        {
            ((DSWMVEncoder)encoder).WMVProfile = (DSWMVCustomProfile)profile;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetWmvEncoderInputVideoHeight(object encoder, int value)
        {
            ((DSWMVEncoder)encoder).InputVideoHeight = value;
        }

        /// <summary>
        /// Returns Init's bool result; a graph without IFilterGraph2 throws at the cast before Init
        /// runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool InitWmvEncoder(object encoder, object graph)
        {
            return ((DSWMVEncoder)encoder).Init((IFilterGraph2)graph);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetConnectWmvEncoderToVideoSourceError()
        {
            return Resources.Resources.Unable_to_connect_WMV_Encoder_to_video_source;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetInitWindowsMediaEncoderError()
        {
            return Resources.Resources.Unable_to_init_Windows_Media_encoder;
        }

        /// <summary>
        /// Takes the pieces as one object that must be an object[]; null elements become empty
        /// text, but a null array makes string.Concat throw ArgumentNullException. For { "a", 1,
        /// null } the result is "a1".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatObjects(object values)
        {
            return string.Concat((object[])values);
        }

        /// <summary>
        /// The stream setters write one VFStream property each and store values such as
        /// StreamNumber and TargetAudioStream exactly as given.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetStreamFilename(object stream, object filename)
        {
            ((VFStream)stream).Filename = (string)filename;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetStreamFileEndTime(object stream, long value)
        {
            ((VFStream)stream).FileEndTime = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetStreamNumber(object stream, int value)
        {
            ((VFStream)stream).StreamNumber = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetStreamType(object stream, VisioForge.Types.VFVideoEditStreamType value)
        {
            ((VFStream)stream).StreamType = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetStreamTimelineInsertTime(object stream, long value)
        {
            ((VFStream)stream).TimelineInsertTime = value;
        }

        /// <summary>
        /// Counterpart of GetStreamStretchMode, writing the same VisioForge enum.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetStreamStretchMode(object stream, VisioForge.Types.VFVideoEditStretchMode value)
        {
            ((VFStream)stream).Stretch = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetStreamTargetAudioStream(object stream, int value)
        {
            ((VFStream)stream).TargetAudioStream = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetGroupCountError()
        {
            return Resources.Resources.Unable_to_get_group_count;
        }

        /// <summary>
        /// Delegates the test to DSHelper.PinHaveThisType with the pin cast to IPin and the GUID
        /// passed through unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool PinHasType(object pin, Guid type)
        {
            return DSHelper.PinHaveThisType((IPin)pin, type);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAudioGroup1OutputPinError()
        {
            return Resources.Resources.Unable_to_get_audio_group_1_output_pin;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAudioGroup2OutputPinError()
        {
            return Resources.Resources.Unable_to_get_audio_group_2_output_pin;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAudioGroup3OutputPinError()
        {
            return Resources.Resources.Unable_to_get_audio_group_3_output_pin;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAudioGroup5OutputPinError()
        {
            return Resources.Resources.Unable_to_get_audio_group_5_output_pin;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAudioGroup6OutputPinError()
        {
            return Resources.Resources.Unable_to_get_audio_group_6_output_pin;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAudioGroup7OutputPinError()
        {
            return Resources.Resources.Unable_to_get_audio_group_7_output_pin;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAudioGroup8OutputPinError()
        {
            return Resources.Resources.Unable_to_get_audio_group_8_output_pin;
        }

        /// <summary>
        /// Width and height are read straight from the stream; zero comes back as zero with no
        /// fallback.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetStreamWidth(object stream)
        {
            return ((VFStream)stream).Width;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetStreamHeight(object stream)
        {
            return ((VFStream)stream).Height;
        }

        /// <summary>
        /// Guid equality compares all 16 bytes, so Guid.Empty equals only another Guid.Empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GuidsEqual(Guid first, Guid second)
        {
            return (first == second);
        }

        /// <summary>
        /// Copies the unmanaged bytes at the pointer into a new managed instance of the given type;
        /// the memory must be laid out as that type, and the caller casts the boxed result back.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object PointerToStructure(IntPtr pointer, Type type)
        {
            return Marshal.PtrToStructure(pointer, type);
        }

        /// <summary>
        /// Returns DSHelper.GetBitmapSize's result; the argument must be a BitmapInfoHeader or the
        /// cast throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetBitmapInfoSize(object header)
        {
            return DSHelper.GetBitmapSize((BitmapInfoHeader)header);
        }

        /// <summary>
        /// AllocCoTaskMem returns COM task memory the garbage collector does not track; the caller
        /// owns it and must free it with Marshal.FreeCoTaskMem. Its contents start uninitialized,
        /// and failure throws OutOfMemoryException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static IntPtr AllocateUnmanagedMemory(int size)
        {
            return Marshal.AllocCoTaskMem(size);
        }

        /// <summary>
        /// With deleteOld true, StructureToPtr first frees substructures referenced by whatever is
        /// already in the block, so true fits only a block that already holds a structure written
        /// earlier.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void WriteStructureToPointer(object structure, IntPtr pointer, bool deleteOld)
        {
            Marshal.StructureToPtr(structure, pointer, deleteOld);
        }

        /// <summary>
        /// Returns the SetOutputFPS HRESULT as an int; the fps value is not checked here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int SetTimelineGroupOutputFps(object group, double fps)
        {
            return ((IAMTimelineGroup)group).SetOutputFPS(fps);
        }

        /// <summary>
        /// Same in-place clear as ClearVideoEffects, for a List&lt;VFDESTrack&gt;.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearDesTracks(object tracks)
        {
            ((List<VFDESTrack>)tracks).Clear();
        }

        /// <summary>
        /// Returns the tee's Init result; a graph without IFilterGraph2 throws at the cast first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool InitInfTee(object tee, object graph)
        {
            return ((DSInfTee)tee).Init((IFilterGraph2)graph);
        }

        /// <summary>
        /// Input width and height are set by separate calls, and nothing here orders them against
        /// Init_Renderer or Update_Renderer.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetScreenVideoInWidth(object screen, int width)
        {
            ((DSScreen)screen).VideoInWidth = width;
        }

        /// <summary>
        /// The renderer number is passed unchanged; its meaning is decided by DSScreen.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InitScreenRenderer(object screen, object graph, int renderer)
        {
            ((DSScreen)screen).Init_Renderer((IFilterGraph2)graph, renderer);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void UpdateScreenRenderer(object screen, object graph)
        {
            ((DSScreen)screen).Update_Renderer((IFilterGraph2)graph);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetScreenVideoInHeight(object screen, int height)
        {
            ((DSScreen)screen).VideoInHeight = height;
        }

        /// <summary>
        /// Returns ConnectIn's int result after casting the graph and pin.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ConnectScreenIn(object screen, object graph, object pin)
        {
            return ((DSScreen)screen).ConnectIn((IFilterGraph2)graph, (IPin)pin);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetConnectVideoRendererError()
        {
            return Resources.Resources.Unable_to_connect_video_renderer;
        }

        /// <summary>
        /// string.Concat turns null arguments into empty text, so ("x", null, "y") gives "xy".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatThreeStrings(object first, object second, object third)
        {
            return string.Concat(first, second, third);
        }

        /// <summary>
        /// Both arguments are cast before saving, so a graph without IFilterGraph2 throws before
        /// any file is written.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SaveGraphToFile(object graph, object filename)
        {
            FilterGraphTools.SaveGraphFile((IFilterGraph2)graph, (string)filename);
        }

        /// <summary>
        /// Replaces every match; a null or empty oldValue makes string.Replace throw, and a null
        /// newValue deletes the matches. For ("a.b.c", ".", "_") the result is "a_b_c".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReplaceInString(object text, object oldValue, object newValue)
        {
            return ((string)text).Replace((string)oldValue, (string)newValue);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SaveGraphAsText(object graph, object filename)
        {
            FilterGraphTools.SaveGraphAsText((IFilterGraph2)graph, (string)filename);
        }

        /// <summary>
        /// These accessors return an encoder's mux, writer or dump member typed as object; the AVI
        /// and DV encoders each expose a field named dsAVIMux, read through their own types.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAviEncoderMux(object encoder)
        {
            return ((DSAVIEncoder)encoder).dsAVIMux;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDvEncoderMux(object encoder)
        {
            return ((DSDVEncoder)encoder).dsAVIMux;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAcmEncoderWavDest(object encoder)
        {
            return ((DSACMEncoder)encoder).dsWavDest;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLameEncoderDump(object encoder)
        {
            return ((DSLameEncoder)encoder).dsDump;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCustomEncoderMux(object encoder)
        {
            return ((DSCustomEncoder)encoder).dsMux;
        }

        /// <summary>
        /// Returns the SetPreviewMode HRESULT as an int for the caller to check.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int SetTimelineGroupPreviewMode(object group, bool previewMode)
        {
            return ((IAMTimelineGroup)group).SetPreviewMode(previewMode);
        }

        /// <summary>
        /// A null value is stored as null, while an object lacking IMediaEventEx throws at the
        /// cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetEventWorkerMediaEventEx(object worker, object mediaEvent)
        {
            ((VFEventWorker)worker).MediaEventEx = (IMediaEventEx)mediaEvent;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetEventWorkerMediaEventEx(object worker)
        {
            return ((VFEventWorker)worker).MediaEventEx;
        }

        /// <summary>
        /// Reading Control.Handle creates the window handle if the control has none yet, so this
        /// call can force handle creation on the calling thread.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static IntPtr GetControlHandle(object control)
        {
            return ((Control)control).Handle;
        }

        /// <summary>
        /// Makes the graph post the given message to that window when events are queued, with
        /// instanceData returned in lParam; IntPtr.Zero as the window turns notification off.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int SetMediaEventNotifyWindow(object mediaEvent, IntPtr window, int message, IntPtr instanceData)
        {
            return ((IMediaEventEx)mediaEvent).SetNotifyWindow(window, message, instanceData);
        }

        /// <summary>
        /// Times are in milliseconds; -1 stops the timer or disables repeats, other negative values
        /// throw ArgumentOutOfRangeException, and a disposed timer throws ObjectDisposedException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ChangeTimer(object timer, int dueTime, int period)
        {
            return ((System.Threading.Timer)timer).Change(dueTime, period);
        }

        /// <summary>
        /// Returns the Stop HRESULT as an int without checking it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int StopMediaControl(object mediaControl)
        {
            return ((IMediaControl)mediaControl).Stop();
        }

        /// <summary>
        /// Invalidate only marks the control for repainting; the paint itself happens later,
        /// through the message loop.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InvalidateControl(object control)
        {
            ((Control)control).Invalidate();
        }

        /// <summary>
        /// Returns the Message held by the event args; the argument must be a MessageEventArgs or
        /// the cast throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Message GetMessageEventArgsMessage(object args)
        {
            return ((MessageEventArgs)args).Message;
        }

        /// <summary>
        /// Passes the ConnectFDynamic flags to the render engine, which sets the kinds of filters
        /// it connects dynamically, and returns the HRESULT as an int.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int SetRenderEngineReconnectLevel(object engine, ConnectFDynamic level)
        {
            return ((IRenderEngine)engine).SetDynamicReconnectLevel(level);
        }
    }
}
