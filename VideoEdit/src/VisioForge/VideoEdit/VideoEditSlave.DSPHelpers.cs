/*
 * Exposes the audio-effect settings of VideoEditSlave as static pass-through helpers, plus one
 * instance method that lists the WMV v8 profiles held in FWMV8Profiles. Callers keep effect lists
 * and single filters typed as object, and each helper casts its argument to DSAudioEffects or
 * VFDSPFilter and reads or writes exactly one member. The helpers do no validation, clamping or
 * bookkeeping and keep no state of their own, so every value reaches the filter unchanged. A
 * filter returned by GetFilter, or one later passed to AddFilter, is configured by handing the
 * same object back to the Set helpers. A wrong argument type raises InvalidCastException at the
 * cast, and null raises NullReferenceException.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using VisioForge.MediaFramework;
using VisioForge.MediaFramework.Classes;
using VisioForge.MediaFramework.AudioEffects;
using VisioForge.MediaInfo;
using VisioForge.Types;
using VisioForge.Types.OutputFormat;
using System.ComponentModel.Design;
using VisioForge.Types.VisioWaveformGraph;


namespace VisioForge.VideoEdit
{
    public sealed partial class VideoEditSlave : IDisposable
    {
        /// <summary>
        /// Returns the profile names and descriptions as two parallel lists, so names[i] and
        /// descriptions[i] always describe the same profile, in the order FWMV8Profiles enumerates
        /// them.
        /// </summary>
        public void WMV_V8_Profiles(out List<string> names, out List<string> descriptions)
        {
            // Both out lists are created fresh on every call before the loop, so an empty profile
            // collection yields two empty lists rather than null, and callers never share list
            // instances between calls.
            names = new List<string>();
            descriptions = new List<string>();
            // Each profile adds exactly one entry to each list in the same iteration, which keeps
            // the two counts equal; three profiles give two lists of three.
            foreach (DSWMV8Profile Profile in FWMV8Profiles)
            {
                // Name and Description are copied as they are, with no filtering of duplicates or
                // empty values.
                names.Add(Profile.Name);
                descriptions.Add(Profile.Description);
            }
        }

        /// <summary>
        /// Pairs with SetStartTime below: both write the filter's own time bounds, whereas
        /// SetFilterTime sets times on a filter addressed by index inside an effects list.
        /// </summary>
        internal static void SetStopTime(object filter, int value)
        {
            ((VFDSPFilter)filter).StopTime = value;
        }

        /// <summary>
        /// Reports how many filters the effects object currently holds, as returned by
        /// Filters_Count.
        /// </summary>
        internal static int GetFilterCount(object effects)
        {
            return ((DSAudioEffects)effects).Filters_Count();
        }

        /// <summary>
        /// Addresses the filter by its index in the effects list rather than by reference, so an
        /// index taken before ClearFilters or before other filters change the list may no longer
        /// point at the same filter.
        /// </summary>
        internal static void SetFilterTime(object effects, int index, int startTime, int stopTime)
        {
            ((DSAudioEffects)effects).Filters_SetTime(index, startTime, stopTime);
        }

        /// <summary>
        /// EnabledDefault is a separate property from Enabled, which SetEnabled2 writes, and
        /// setting one does not set the other here.
        /// </summary>
        internal static void SetEnabledDefault(object filter, bool value)
        {
            ((VFDSPFilter)filter).EnabledDefault = value;
        }

        internal static void SetStartTime(object filter, int value)
        {
            ((VFDSPFilter)filter).StartTime = value;
        }

        /// <summary>
        /// The effects argument must be a DSAudioEffects and the filter argument a VFDSPFilter, and
        /// each is cast separately, so either one can raise InvalidCastException.
        /// </summary>
        internal static void AddFilter(object effects, object filter)
        {
            ((DSAudioEffects)effects).Filters_Add((VFDSPFilter)filter);
        }

        /// <summary>
        /// DCFilterType is passed to the filter as given; the helper does not reset parameters that
        /// belong to other filter types.
        /// </summary>
        internal static void SetFilterType(object filter, DCFilterType value)
        {
            ((VFDSPFilter)filter).FilterType = value;
        }

        /// <summary>
        /// Returns the element typed as object so the caller can pass it straight back into the Set
        /// helpers in this file without referring to VFDSPFilter.
        /// </summary>
        internal static object GetFilter(object effects, int index)
        {
            return ((DSAudioEffects)effects).Filters_Get(index);
        }

        /// <summary>
        /// SetFadesStartVolume and SetFadesStopVolume write the two fade endpoints independently,
        /// so a caller that changes a fade must set both.
        /// </summary>
        internal static void SetFadesStartVolume(object filter, int value)
        {
            ((VFDSPFilter)filter).Fades_StartVolume = value;
        }

        internal static void SetFadesStopVolume(object filter, int value)
        {
            ((VFDSPFilter)filter).Fades_StopVolume = value;
        }

        /// <summary>
        /// The Separate flags for fades, amplify, band pass and equalizer are each distinct boolean
        /// properties, and setting one leaves the others unchanged.
        /// </summary>
        internal static void SetFadesSeparate(object filter, bool value)
        {
            ((VFDSPFilter)filter).Fades_Separate = value;
        }

        internal static void SetAmplifySeparate(object filter, bool value)
        {
            ((VFDSPFilter)filter).Amplify_Separate = value;
        }

        internal static void SetAmplifyVolume(object filter, int value)
        {
            ((VFDSPFilter)filter).Amplify_Volume = value;
        }

        /// <summary>
        /// The high and low band-pass cutoffs are written by separate calls, and nothing here
        /// checks that the low cutoff stays below the high one.
        /// </summary>
        internal static void SetBandPassCutOffHigh(object filter, float value)
        {
            ((VFDSPFilter)filter).BandPass_CutOffHigh = value;
        }

        internal static void SetBandPassSeparate(object filter, bool value)
        {
            ((VFDSPFilter)filter).BandPass_Separate = value;
        }

        internal static void SetBandPassCutOffLow(object filter, float value)
        {
            ((VFDSPFilter)filter).BandPass_CutOffLow = value;
        }

        /// <summary>
        /// The channel order is passed as a plain int, and its meaning is left to the filter.
        /// </summary>
        internal static void SetChannelOrder(object filter, int value)
        {
            ((VFDSPFilter)filter).ChannelOrder_Order = value;
        }

        /// <summary>
        /// Empties the whole effects list; indexes previously used with GetFilter or SetFilterTime
        /// refer to nothing until filters are added again.
        /// </summary>
        internal static void ClearFilters(object effects)
        {
            ((DSAudioEffects)effects).Filters_Clear();
        }

        /// <summary>
        /// The chorus helpers from here on each write one DS_Chorus property; phase is an int and
        /// the waveform is chosen by a triangle flag, while the remaining chorus values are floats.
        /// </summary>
        internal static void SetChorusDelay(object filter, float value)
        {
            ((VFDSPFilter)filter).DS_Chorus_Delay = value;
        }

        internal static void SetChorusFeedback(object filter, float value)
        {
            ((VFDSPFilter)filter).DS_Chorus_Feedback = value;
        }

        internal static void SetChorusPhase(object filter, int value)
        {
            ((VFDSPFilter)filter).DS_Chorus_Phase = value;
        }

        /// <summary>
        /// With this flag false the triangle waveform is not selected, and no other waveform choice
        /// is exposed by these helpers.
        /// </summary>
        internal static void SetChorusWaveformTriangle(object filter, bool value)
        {
            ((VFDSPFilter)filter).DS_Chorus_Waveform_Triangle = value;
        }

        internal static void SetChorusFrequency(object filter, float value)
        {
            ((VFDSPFilter)filter).DS_Chorus_Frequency = value;
        }

        internal static void SetChorusWetDryMix(object filter, float value)
        {
            ((VFDSPFilter)filter).DS_Chorus_WetDryMix = value;
        }

        internal static void SetChorusDepth(object filter, float value)
        {
            ((VFDSPFilter)filter).DS_Chorus_Depth = value;
        }

        /// <summary>
        /// The compressor helpers write attack, gain, pre-delay, ratio, threshold and release one
        /// property at a time, with no check of ranges or relations between them.
        /// </summary>
        internal static void SetCompressorAttack(object filter, float value)
        {
            ((VFDSPFilter)filter).DS_Compressor_Attack = value;
        }

        internal static void SetCompressorGain(object filter, float value)
        {
            ((VFDSPFilter)filter).DS_Compressor_Gain = value;
        }

        internal static void SetCompressorPreDelay(object filter, float value)
        {
            ((VFDSPFilter)filter).DS_Compressor_PreDelay = value;
        }

        internal static void SetCompressorRatio(object filter, float value)
        {
            ((VFDSPFilter)filter).DS_Compressor_Ratio = value;
        }

        internal static void SetCompressorThreshold(object filter, float value)
        {
            ((VFDSPFilter)filter).DS_Compressor_Threshold = value;
        }

        internal static void SetCompressorRelease(object filter, float value)
        {
            ((VFDSPFilter)filter).DS_Compressor_Release = value;
        }

        internal static void SetDistortionGain(object filter, float value)
        {
            ((VFDSPFilter)filter).DS_Distortion_Gain = value;
        }

        internal static void SetDistortionPostEQBandwidth(object filter, float value)
        {
            ((VFDSPFilter)filter).DS_Distortion_PostEQBandwidth = value;
        }

        internal static void SetDistortionPostEQCenterFrequency(object filter, float value)
        {
            ((VFDSPFilter)filter).DS_Distortion_PostEQCenterFrequency = value;
        }

        internal static void SetDistortionPreLowpassCutoff(object filter, float value)
        {
            ((VFDSPFilter)filter).DS_Distortion_PreLowpassCutoff = value;
        }

        internal static void SetDistortionEdge(object filter, float value)
        {
            ((VFDSPFilter)filter).DS_Distortion_Edge = value;
        }

        /// <summary>
        /// The echo helpers write DS_Echo properties: feedback, the two channel delays, the pan
        /// flag and the wet/dry mix, each set on its own.
        /// </summary>
        internal static void SetEchoFeedback(object filter, float value)
        {
            ((VFDSPFilter)filter).DS_Echo_Feedback = value;
        }

        internal static void SetEchoLeftDelay(object filter, float value)
        {
            ((VFDSPFilter)filter).DS_Echo_LeftDelay = value;
        }

        /// <summary>
        /// A boolean switch, unlike the float echo delays set by the neighbouring helpers.
        /// </summary>
        internal static void SetEchoPanDelayUseMax(object filter, bool value)
        {
            ((VFDSPFilter)filter).DS_Echo_PanDelay_UseMax = value;
        }

        internal static void SetEchoRightDelay(object filter, float value)
        {
            ((VFDSPFilter)filter).DS_Echo_RightDelay = value;
        }

        internal static void SetEchoWetDryMix(object filter, float value)
        {
            ((VFDSPFilter)filter).DS_Echo_WetDryMix = value;
        }

        internal static void SetFlangerDelay(object filter, float value)
        {
            ((VFDSPFilter)filter).DS_Flanger_Delay = value;
        }

        internal static void SetFlangerDepth(object filter, float value)
        {
            ((VFDSPFilter)filter).DS_Flanger_Depth = value;
        }

        /// <summary>
        /// Writes DS_Flanger_Frequency, which is a different property from Flanger_Frequency
        /// written by SetFlangerFrequency at the end of this file; the two setters are not
        /// interchangeable.
        /// </summary>
        internal static void SetDsFlangerFrequency(object filter, float value)
        {
            ((VFDSPFilter)filter).DS_Flanger_Frequency = value;
        }

        internal static void SetFlangerWaveformTriangle(object filter, bool value)
        {
            ((VFDSPFilter)filter).DS_Flanger_Waveform_Triangle = value;
        }

        internal static void SetFlangerWetDryMix(object filter, float value)
        {
            ((VFDSPFilter)filter).DS_Flanger_WetDryMix = value;
        }

        internal static void SetFlangerPhase(object filter, int value)
        {
            ((VFDSPFilter)filter).DS_Flanger_Phase = value;
        }

        internal static void SetFlangerFeedback(object filter, float value)
        {
            ((VFDSPFilter)filter).DS_Flanger_Feedback = value;
        }

        /// <summary>
        /// Gargle settings are one triangle flag and an integer rate.
        /// </summary>
        internal static void SetGargleWaveformTriangle(object filter, bool value)
        {
            ((VFDSPFilter)filter).DS_Gargle_WaveForm_Triangle = value;
        }

        internal static void SetGargleRateHz(object filter, int value)
        {
            ((VFDSPFilter)filter).DS_Gargle_RateHz = value;
        }

        internal static void SetParamEQBandwidth(object filter, float value)
        {
            ((VFDSPFilter)filter).DS_ParamEQ_Bandwidth = value;
        }

        internal static void SetParamEQGain(object filter, float value)
        {
            ((VFDSPFilter)filter).DS_ParamEQ_Gain = value;
        }

        internal static void SetParamEQCenter(object filter, float value)
        {
            ((VFDSPFilter)filter).DS_ParamEQ_Center = value;
        }

        internal static void SetReverbDiffusion(object filter, float value)
        {
            ((VFDSPFilter)filter).DS_Reverb_Diffusion = value;
        }

        /// <summary>
        /// The preset arrives as object and is cast to string, so a non-string value raises
        /// InvalidCastException, while null passes through as a null string.
        /// </summary>
        internal static void SetReverbPreset(object filter, object preset)
        {
            ((VFDSPFilter)filter).DS_Reverb_Preset = (string)preset;
        }

        internal static void SetReverbQuality(object filter, int value)
        {
            ((VFDSPFilter)filter).DS_Reverb_Quality = value;
        }

        internal static void SetReverbReverb(object filter, int value)
        {
            ((VFDSPFilter)filter).DS_Reverb_Reverb = value;
        }

        internal static void SetReverbReverbDelay(object filter, float value)
        {
            ((VFDSPFilter)filter).DS_Reverb_ReverbDelay = value;
        }

        internal static void SetReverbRoomRolloffFactor(object filter, float value)
        {
            ((VFDSPFilter)filter).DS_Reverb_RoomRolloffFactor = value;
        }

        internal static void SetReverbDensity(object filter, float value)
        {
            ((VFDSPFilter)filter).DS_Reverb_Density = value;
        }

        internal static void SetReverbReflectionsDelay(object filter, float value)
        {
            ((VFDSPFilter)filter).DS_Reverb_ReflectionsDelay = value;
        }

        internal static void SetReverbDecayHFRatio(object filter, float value)
        {
            ((VFDSPFilter)filter).DS_Reverb_DecayHFRatio = value;
        }

        internal static void SetReverbDecayTime(object filter, float value)
        {
            ((VFDSPFilter)filter).DS_Reverb_DecayTime = value;
        }

        internal static void SetReverbRoomHF(object filter, int value)
        {
            ((VFDSPFilter)filter).DS_Reverb_RoomHF = value;
        }

        internal static void SetReverbHFReference(object filter, float value)
        {
            ((VFDSPFilter)filter).DS_Reverb_HFReference = value;
        }

        internal static void SetReverbRoom(object filter, int value)
        {
            ((VFDSPFilter)filter).DS_Reverb_Room = value;
        }

        internal static void SetReverbReflections(object filter, int value)
        {
            ((VFDSPFilter)filter).DS_Reverb_Reflections = value;
        }

        internal static void SetWavesReverbHighFreqRTRatio(object filter, float value)
        {
            ((VFDSPFilter)filter).DS_WavesReverb_HighFreqRTRatio = value;
        }

        internal static void SetWavesReverbInGain(object filter, float value)
        {
            ((VFDSPFilter)filter).DS_WavesReverb_InGain = value;
        }

        internal static void SetWavesReverbReverbMix(object filter, float value)
        {
            ((VFDSPFilter)filter).DS_WavesReverb_ReverbMix = value;
        }

        internal static void SetWavesReverbReverbTime(object filter, float value)
        {
            ((VFDSPFilter)filter).DS_WavesReverb_ReverbTime = value;
        }

        /// <summary>
        /// The dynamic amplify attack, release and maximum amplification are int values, unlike the
        /// float DS_* parameters.
        /// </summary>
        internal static void SetDynamicAmplifyAttackTime(object filter, int value)
        {
            ((VFDSPFilter)filter).DynamicAmplify_AttackTime = value;
        }

        internal static void SetDynamicAmplifyReleaseTime(object filter, int value)
        {
            ((VFDSPFilter)filter).DynamicAmplify_ReleaseTime = value;
        }

        internal static void SetDynamicAmplifyMaxAmplification(object filter, int value)
        {
            ((VFDSPFilter)filter).DynamicAmplify_MaxAmplification = value;
        }

        /// <summary>
        /// The only read of a live filter value in this file; it returns
        /// DynamicAmplify_CurrentAmplification as a double.
        /// </summary>
        internal static double GetDynamicAmplifyCurrentAmplification(object filter)
        {
            return ((VFDSPFilter)filter).DynamicAmplify_CurrentAmplification;
        }

        internal static void SetEchoDelayAmp(object filter, int value)
        {
            ((VFDSPFilter)filter).EchoDelay_DelayAmp = value;
        }

        internal static void SetEchoDelayHighpass(object filter, bool value)
        {
            ((VFDSPFilter)filter).EchoDelay_Highpass = value;
        }

        internal static void SetEchoDelayKillMain(object filter, bool value)
        {
            ((VFDSPFilter)filter).EchoDelay_KillMain = value;
        }

        /// <summary>
        /// The byte parameter limits the delay count to 0 through 255 before it reaches the filter.
        /// </summary>
        internal static void SetEchoDelayNumDelays(object filter, byte value)
        {
            ((VFDSPFilter)filter).EchoDelay_NumDelays = value;
        }

        internal static void SetEchoDelayDelay(object filter, int value)
        {
            ((VFDSPFilter)filter).EchoDelay_Delay = value;
        }

        /// <summary>
        /// Writes the filter's Enabled property, which is distinct from EnabledDefault set by
        /// SetEnabledDefault.
        /// </summary>
        internal static void SetEnabled2(object filter, bool value)
        {
            ((VFDSPFilter)filter).Enabled = value;
        }

        /// <summary>
        /// The FFT size is restricted by its parameter type to the values of VFFFTSize.
        /// </summary>
        internal static void SetEqualizerFFTSize(object filter, VFFFTSize value)
        {
            ((VFDSPFilter)filter).Equalizer_FFTSize = value;
        }

        internal static void SetEqualizerSeparate(object filter, bool value)
        {
            ((VFDSPFilter)filter).Equalizer_Separate = value;
        }

        /// <summary>
        /// Reads a single equalizer band by index through GetEqualizer_Band; the index is not
        /// checked here, so its range is whatever the filter accepts.
        /// </summary>
        internal static int GetEqualizerBand(object filter, int band)
        {
            return ((VFDSPFilter)filter).GetEqualizer_Band(band);
        }

        /// <summary>
        /// The write counterpart of GetEqualizerBand, taking the same band index and the value to
        /// store for that band.
        /// </summary>
        internal static void SetEqualizerBand(object filter, int band, int value)
        {
            ((VFDSPFilter)filter).SetEqualizer_Band(band, value);
        }

        /// <summary>
        /// Like SetReverbPreset, this casts the preset object to string, so only strings or null
        /// get past the cast.
        /// </summary>
        internal static void SetEqualizerPreset(object filter, object preset)
        {
            ((VFDSPFilter)filter).Equalizer_Preset = (string)preset;
        }

        /// <summary>
        /// Writes Flanger_Frequency, not the DS_Flanger_Frequency property that
        /// SetDsFlangerFrequency sets.
        /// </summary>
        internal static void SetFlangerFrequency(object filter, float value)
        {
            ((VFDSPFilter)filter).Flanger_Frequency = value;
        }
    }
}
