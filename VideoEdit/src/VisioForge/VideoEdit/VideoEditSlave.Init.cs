/*
 * Sets up a DirectShow-based video editing component. VideoEditSlaveInit allocates the lists,
 * audio effect holders and screen object the class works with, and snapshots the installed video
 * compressor, audio compressor and legacy filter categories. It then assigns default PCM, Vorbis,
 * LAME, WMV, screen and output settings and calls loaders for transitions, WM profiles, trusted
 * filters and RefreshLists. The accessors, fade methods and event watcher methods read or change
 * the lists that the initializer creates. Dispose forwards to Dispose(bool), and
 * Audio_Preview_SetVolume reaches whichever of eight audio renderer fields exist.
 */
using System;
using System.Collections.Generic;

using DirectShowLib;
using VisioForge.MediaFramework;
using VisioForge.MediaFramework.Classes;
using VisioForge.MediaFramework.VisioForge;
using VisioForge.Types;

namespace VisioForge.VideoEdit
{
    public sealed partial class VideoEditSlave : IDisposable
    {
        /// <summary>
        /// NoInlining stops the JIT from folding this method into its callers, and
        /// Localizable(false) marks its string literals as not meant for translation.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.ComponentModel.Localizable(false)]
        public void VideoEditSlaveInit()
        {
            // Steps depend on their order: each list is created before the loader that fills it,
            // so moving a loader above its allocation would hand it a null field.
            try
            {
                #region Init

                FAudioCodecs = new List<string>();
                FWMVInternalProfiles = new List<string>();
                FWMV8Profiles = new List<DSWMV8Profile>();
                // The event worker is created here, and the TV matrix comes from SharedResources
                // rather than being built by this class.
                FEventWorker = new VFEventWorker();
                TVMatrix = SharedResources.TVMatrix();

                // Eight separate effect holders, the same count as the audio renderer fields that
                // Audio_Preview_SetVolume updates.
                dsAudioEffects1 = new DSAudioEffects();
                dsAudioEffects2 = new DSAudioEffects();
                dsAudioEffects3 = new DSAudioEffects();
                dsAudioEffects4 = new DSAudioEffects();
                dsAudioEffects5 = new DSAudioEffects();
                dsAudioEffects6 = new DSAudioEffects();
                dsAudioEffects7 = new DSAudioEffects();
                dsAudioEffects8 = new DSAudioEffects();

                // The main screen object is created here, before any of the screen settings below
                // are assigned.
                dsMainScreen = new DSScreen();

                // These arrays reflect the filters registered on the system at the moment this
                // runs.
                dsVideoCodecs = DsDevice.GetDevicesOfCat(FilterCategory.VideoCompressorCategory);
                dsAudioCodecs = DsDevice.GetDevicesOfCat(FilterCategory.AudioCompressorCategory);
                dsFilters = DsDevice.GetDevicesOfCat(FilterCategory.LegacyAmFilterCategory);
                DsDevice.GetDevicesOfCat(FilterCategory.AudioRendererCategory);
                #endregion

                FWMVProfile = new DSWMVCustomProfile();

                #region Audio parameters
                // Default output is uncompressed stereo at 16 bits and 44100 Hz, which gives 44100
                // × 2 channels × 2 bytes = 176400 bytes per second.
                Audio_Codec_Name = "PCM";
                Audio_Codec_Channels = 2;
                Audio_Codec_BPS = 16;
                Audio_Codec_SampleRate = 44100;
                Audio_Effects_Enabled = false;

                // The Vorbis average of 128 sits between the minimum of 64 and the maximum of 192,
                // and average-bitrate mode is selected.
                Audio_OggVorbis_AvgBitRate = 128;
                Audio_OggVorbis_MaxBitRate = 192;
                Audio_OggVorbis_MinBitRate = 64;
                Audio_OggVorbis_Quality = 0.5;
                Audio_OggVorbis_Mode = VFVorbisMode.AVERAGE_BITRATE_MODE;

                // Both a CBR bitrate and a VBR range of 96 to 192 are set, so whichever mode the
                // VBR flag selects already has values.
                Audio_LAME_CBR_Bitrate = 192;
                Audio_LAME_VBR_Min_Bitrate = 96;
                Audio_LAME_VBR_Max_Bitrate = 192;
                Audio_LAME_VBR_Quality = 6;
                Audio_LAME_Encoding_Quality = 6;
                Audio_LAME_VBR_Mode = true;
                Audio_LAME_Channels_Mode = VFLameChannelsMode.AUTO_MODE; // Auto
                Audio_LAME_Sample_Rate = 44100;
                Audio_LAME_CRC_Protected = false;
                Audio_LAME_Copyright = false;
                Audio_LAME_Original = false;
                Audio_LAME_Disable_Short_Blocks = false;
                Audio_LAME_Strict_ISO_Compliance = false;
                Audio_LAME_Mode_Fixed = false;
                Audio_LAME_Keep_All_Frequencies = false;
                Audio_LAME_Force_Mono = false;
                Audio_LAME_UseInAVI = false;
                Audio_LAME_Voice_Encoding_Mode = false;
                Audio_LAME_Enable_Xing_VBR_Tag = false;
                Audio_LAME_Strictly_Enforce_VBR_Min_Bitrate = false;
                #endregion

                #region Video parameters
                Video_AVI_10_Compatibility = false;
                // The 640×480 size is stored, but Video_Resize starts false.
                Video_FrameRate = 25;
                /// disable by default!
                Video_Resize = false;
                Video_Resize_Width = 640;
                Video_Resize_Height = 480;
                Video_Effects_Enabled = false;
                Video_Preview_Enabled = true;
                #endregion // Video parameters


                #region Screen parameters
                Screen_Aspect_Ratio_Override = false;
                // X = 16 and Y = 9 describe a 16:9 ratio, but the override flag above starts
                // false.
                Screen_Aspect_Ratio_X = 16;
                Screen_Aspect_Ratio_Y = 9;

                Screen_Flip_Horizontal = false;
                Screen_Flip_Vertical = false;
                Screen_Stretch = false;
                #endregion // Screen parameters

                #region Other parameters
                // The default file name's extension matches the default AVI format on the next
                // line.
                Output_Filename = "output.avi";
                Output_Format = VFVideoEditOutputFormat.AVI;
                #endregion // Other parameters

                #region Video filters initial

                // Video filters, DirectShow filters, effects and input streams all start as empty
                // lists.
                FVideoFilters = new List<string>();
                #endregion // Video filters initial

                #region DirectShow filters initial

                FDSFilters = new List<string>();
                #endregion // DirectShow filters initial

                #region Effects

                FEffectList = new List<VFVideoEffect>();
                FEffectListImages = new List<VFVideoEffect>();
                #endregion // Effects

                FInputStreams = new List<VFStream>();

                #region Transitions

                // FTransitionNames has to exist before the next call, which receives it by ref.
                FTransitions = new List<VFTransition>();
                FTransitionNames = new List<string>();

                // Passing by ref lets FillTransitionNames fill the list or replace it with a new
                // one.
                FillTransitionNames(ref this.FTransitionNames);
                #endregion // Transitions

                #region WMV

                // The data list is created just before LoadWMInternalProfiles so that the loader
                // has a target.
                FWMVInternalProfilesData = new List<string>();
                LoadWMInternalProfiles();

                // Every custom WMV profile field is reset to an empty string, zero, false, NTSC or
                // None before the system profiles load.
                WMV_Custom_Video_Codec = "";
                WMV_Custom_Video_Smoothness = 0;
                WMV_Custom_Video_SizeSameAsInput = false;
                WMV_Custom_Video_StreamPresent = false;
                WMV_Custom_Video_PeakBufferSizeSeconds = 0;
                WMV_Custom_Video_Quality = 0;
                WMV_Custom_Video_Bitrate = 0;
                WMV_Custom_Video_PeakBitRate = 0;
                WMV_Custom_Video_Buffer_UseDefault = false;
                WMV_Custom_Video_Buffer_Size = 0;

                WMV_Custom_Audio_Codec = "";
                WMV_Custom_Audio_StreamPresent = false;
                WMV_Custom_Audio_Format = "";

                WMV_Custom_Profile_Name = "";
                WMV_Custom_Profile_Language = "";
                WMV_Custom_Profile_Description = "";
                WMV_Custom_Video_TVSystem = VFWMVTVSystem.WMVTV_NTSC;
                WMV_Custom_Video_FrameRate = 0;
                WMV_Custom_Video_KeyFrameInterval = 0;

                WMV_Custom_Video_Width = 0;
                WMV_Custom_Video_Height = 0;

                WMV_Custom_Video_Mode = VFWMVStreamMode.WMVST_None;
                WMV_Custom_Audio_Mode = VFWMVStreamMode.WMVST_None;

                WMV_Custom_Audio_PeakBitrate = 0;

                WMV_Custom_Audio_PeakBufferSize = 0;
                WMV_Custom_Audio_LanguageID = "";

                // FWMV8Profiles, created near the start, already exists when this loader runs.
                LoadWMSystemProfiles();

                WMV_External_Profile_File_Name = "";
                WMV_Internal_Profile_Name = "";

                WMV_V8_Profile_Name = "";
                // Internal mode is selected, so the external file name and V8 profile name above
                // stay empty.
                WMV_Mode = VFWMVMode.WMV_MODE_INTERNAL;
                #endregion

                #region Trusted/problem/other filters

                // Both lists are created before LoadTrustedFilters runs.
                FTrustedFilters = new List<string>();
                FProblemFilters = new List<string>();
                LoadTrustedFilters();
                #endregion

                #region Custom codecs

                // An empty codec name with compression switched on for video and audio.
                Video_Codec = "";
                Video_Use_Compression = true;
                Audio_Use_Compression = true;
                Video_Use_Compression_DecodeUncompressedToRGB = true;
                #endregion

                #region Custom output pipeline

                // Every custom output pipeline field starts empty or false.
                Custom_Output_Audio_Codec = "";
                Custom_Output_Audio_Codec_Use_Filters_Category = false;
                Custom_Output_Video_Codec = "";
                Custom_Output_Video_Codec_Use_Filters_Category = false;
                Custom_Output_Mux_Filter_Name = "";
                Custom_Output_Mux_Filter_Is_Encoder = false;

                Custom_Output_Special_FileWriter_Needed = false;
                Custom_Output_Special_FileWriter_Filter_Name = "";
                #endregion

                #region Disable preview

                Audio_Preview_Enabled = false;
                #endregion

                #region DirectShow event worker code

                // The untyped ArrayList holds the names added through
                // DirectShow_Filters_EventWatcher_Add.
                FEventWatcher = new System.Collections.ArrayList();
                #endregion

                #region DV capture

                DV_Capture_Type2 = false;
                DV_Capture_Audio_SampleRate = 0;
                DV_Capture_Audio_Channels = 0;
                #endregion

                #region Debugging

                Debug_Mode = false;
                Debug_Dir = "";
                #endregion

                #region Deinterlace mode

                FVideoRendererDeinterlaceModes = new List<string>();

                Video_Renderer_Deinterlace_UseDefault = false;
                Video_Renderer_Deinterlace_Mode = "";
                #endregion

                FDESVideoTracks = new List<VFDESTrack>();
                FAudioFades = new List<VFAudioFade>();

                // The status is set to Free before RefreshLists, the last step that queries the
                // system.
                Status = VFVideoEditStatus.Free;

                #region Other

                FVideoCodecs = new List<string>();

                // This runs after FVideoCodecs and the enumerated device arrays have been created.
                RefreshLists(true, true);

                FMeritManager = new VisioForge.MediaFramework.DS.VFMeritManager();
                #endregion

                // Zoom ratio and both shifts start at zero.
                FScreenZoomRatio = 0;
                FScreenZoomShiftX = 0;
                FScreenZoomShiftY = 0;
            }
            catch
            {
                // If any step above throws, the remaining steps are skipped and the exception is
                // passed on to the caller.
                throw;
            }
        }
        #region IDispose

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            // Releases resources through Dispose(bool) and then tells the GC that no finalizer
            // call is needed for this object.
            Dispose(true);

            GC.SuppressFinalize(this);
        }
        #endregion IDispose

        #region Parameters
        /// <summary>
        /// Audio codecs (no direct show filters)
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public List<string> Audio_Codecs()
        {
            try
            {
                // Returns the field itself, not a copy, so anything the caller adds or removes
                // changes this instance's list.
                return FAudioCodecs;
            }
            catch
            {
                return new List<string>();
            }
        }

        /// <summary>
        /// Audio output devices
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<string> Audio_OutputDevices()
        {
            try
            {
                List<string> list = new List<string>();

                // The renderer category is queried again on each call, so the result reflects the
                // devices present at that moment.
                DsDevice[] dsRenderers = DsDevice.GetDevicesOfCat(FilterCategory.AudioRendererCategory);
                foreach (DsDevice device in dsRenderers)
                {
                    // Friendly names are added in enumeration order. Duplicate names stay, and if
                    // any step throws, an empty list is returned instead of a partial one.
                    list.Add(device.FriendlyName);
                }

                return list;
            }
            catch
            {
                return new List<string>();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Audio_Fades_Add(int streamIndex, int startTime, int stopTime, int startValue, int stopValue)
        {
            // Each call appends one fade in call order, with no checks on range, ordering or
            // duplicates. For example, (0, 0, 2000, 0, 100) records track 0 moving from value 0 to
            // 100 between times 0 and 2000.
            VFAudioFade fade = new VFAudioFade();

            fade.Track = streamIndex;
            fade.StartTime = startTime;
            fade.StopTime = stopTime;

            fade.StartValue = startValue;
            fade.StopValue = stopValue;

            FAudioFades.Add(fade);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Audio_Fades_Clear()
        {
            // Removes fades for every track at once.
            FAudioFades.Clear();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Audio_Preview_SetVolume(int volume)
        {
            // Each non-null renderer gets the same volume, and null renderers are skipped. If no
            // renderer exists yet, this method changes nothing and keeps no record of the value.
            if (dsAudioRenderer1 != null)
                dsAudioRenderer1.Volume = volume;
            if (dsAudioRenderer2 != null)
                dsAudioRenderer2.Volume = volume;
            if (dsAudioRenderer3 != null)
                dsAudioRenderer3.Volume = volume;
            if (dsAudioRenderer4 != null)
                dsAudioRenderer4.Volume = volume;

            if (dsAudioRenderer5 != null)
                dsAudioRenderer5.Volume = volume;
            if (dsAudioRenderer6 != null)
                dsAudioRenderer6.Volume = volume;
            if (dsAudioRenderer7 != null)
                dsAudioRenderer7.Volume = volume;
            if (dsAudioRenderer8 != null)
                dsAudioRenderer8.Volume = volume;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void DirectShow_Filters_EventWatcher_Add(string name)
        {
            // Names are appended as given, so duplicates and nulls are kept.
            FEventWatcher.Add(name);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void DirectShow_Filters_EventWatcher_Clear()
        {
            FEventWatcher.Clear();
        }

        /// <summary>
        /// DirectShow filters (For display and controlling)
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public List<string> DirectShow_Filters()
        {
            try
            {
                // Like Audio_Codecs, this returns the live list rather than a copy.
                return FDSFilters;
            }
            catch
            {
                return new List<string>();
            }
        }
        #endregion // Parameters

    }
}
