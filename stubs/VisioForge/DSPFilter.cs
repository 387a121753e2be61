// Stand-in for VFDSPFilter of VisioForge.MediaFramework.AudioEffects (the video SDK that
// VideoEditSlave is built on, outside code not available here): one audio DSP filter of an effect
// chain, holding the settings the editor's Audio_Effects_* setters give it.
using System.Collections.Generic;
using VisioForge.Types;

namespace VisioForge.MediaFramework.AudioEffects
{
    /// <summary>One audio DSP filter of an effect chain: its type, time span and settings.</summary>
    public class VFDSPFilter
    {
        public DCFilterType FilterType { get; set; }
        public long StartTime { get; set; }
        public long StopTime { get; set; }
        private readonly Dictionary<int, int> equalizerBands = new Dictionary<int, int>();
        public int GetEqualizer_Band(int index) { int v; return equalizerBands.TryGetValue(index, out v) ? v : 0; }
        public void SetEqualizer_Band(int index, int value) { equalizerBands[index] = value; }
        public bool Amplify_Separate { get; set; }
        public int Amplify_Volume { get; set; }
        public float BandPass_CutOffHigh { get; set; }
        public float BandPass_CutOffLow { get; set; }
        public bool BandPass_Separate { get; set; }
        public int Channel { get; set; }
        public int ChannelOrder_Order { get; set; }
        public float DS_Chorus_Delay { get; set; }
        public float DS_Chorus_Depth { get; set; }
        public float DS_Chorus_Feedback { get; set; }
        public float DS_Chorus_Frequency { get; set; }
        public int DS_Chorus_Phase { get; set; }
        public bool DS_Chorus_Waveform_Triangle { get; set; }
        public float DS_Chorus_WetDryMix { get; set; }
        public float DS_Compressor_Attack { get; set; }
        public float DS_Compressor_Gain { get; set; }
        public float DS_Compressor_PreDelay { get; set; }
        public float DS_Compressor_Ratio { get; set; }
        public float DS_Compressor_Release { get; set; }
        public float DS_Compressor_Threshold { get; set; }
        public float DS_Distortion_Edge { get; set; }
        public float DS_Distortion_Gain { get; set; }
        public float DS_Distortion_PostEQBandwidth { get; set; }
        public float DS_Distortion_PostEQCenterFrequency { get; set; }
        public float DS_Distortion_PreLowpassCutoff { get; set; }
        public float DS_Echo_Feedback { get; set; }
        public float DS_Echo_LeftDelay { get; set; }
        public bool DS_Echo_PanDelay_UseMax { get; set; }
        public float DS_Echo_RightDelay { get; set; }
        public float DS_Echo_WetDryMix { get; set; }
        public float DS_Flanger_Delay { get; set; }
        public float DS_Flanger_Depth { get; set; }
        public float DS_Flanger_Feedback { get; set; }
        public float DS_Flanger_Frequency { get; set; }
        public int DS_Flanger_Phase { get; set; }
        public bool DS_Flanger_Waveform_Triangle { get; set; }
        public float DS_Flanger_WetDryMix { get; set; }
        public int DS_Gargle_RateHz { get; set; }
        public bool DS_Gargle_WaveForm_Triangle { get; set; }
        public float DS_ParamEQ_Bandwidth { get; set; }
        public float DS_ParamEQ_Center { get; set; }
        public float DS_ParamEQ_Gain { get; set; }
        public float DS_Reverb_DecayHFRatio { get; set; }
        public float DS_Reverb_DecayTime { get; set; }
        public float DS_Reverb_Density { get; set; }
        public float DS_Reverb_Diffusion { get; set; }
        public float DS_Reverb_HFReference { get; set; }
        public string DS_Reverb_Preset { get; set; }
        public int DS_Reverb_Quality { get; set; }
        public int DS_Reverb_Reflections { get; set; }
        public float DS_Reverb_ReflectionsDelay { get; set; }
        public int DS_Reverb_Reverb { get; set; }
        public float DS_Reverb_ReverbDelay { get; set; }
        public int DS_Reverb_Room { get; set; }
        public int DS_Reverb_RoomHF { get; set; }
        public float DS_Reverb_RoomRolloffFactor { get; set; }
        public float DS_WavesReverb_HighFreqRTRatio { get; set; }
        public float DS_WavesReverb_InGain { get; set; }
        public float DS_WavesReverb_ReverbMix { get; set; }
        public float DS_WavesReverb_ReverbTime { get; set; }
        public int DynamicAmplify_AttackTime { get; set; }
        public int DynamicAmplify_CurrentAmplification { get; set; }
        public int DynamicAmplify_MaxAmplification { get; set; }
        public int DynamicAmplify_ReleaseTime { get; set; }
        public int EchoDelay_Delay { get; set; }
        public int EchoDelay_DelayAmp { get; set; }
        public bool EchoDelay_Highpass { get; set; }
        public bool EchoDelay_KillMain { get; set; }
        public int EchoDelay_NumDelays { get; set; }
        public bool Enabled { get; set; }
        public bool EnabledDefault { get; set; }
        public VFFFTSize Equalizer_FFTSize { get; set; }
        public string Equalizer_Preset { get; set; }
        public bool Equalizer_Separate { get; set; }
        public bool Fades_Separate { get; set; }
        public int Fades_StartVolume { get; set; }
        public int Fades_StopVolume { get; set; }
        public float Flanger_Delay { get; set; }
        public float Flanger_Frequency { get; set; }
        public bool Flanger_PhaseInvert { get; set; }
        public bool Flanger_Separate { get; set; }
        public int HighPass_CutOff { get; set; }
        public bool HighPass_Separate { get; set; }
        public int LowPass_CutOff { get; set; }
        public bool LowPass_Separate { get; set; }
        public int Notch_CutOff { get; set; }
        public bool Notch_Separate { get; set; }
        public float ParametricEQ_Frequency { get; set; }
        public float ParametricEQ_Gain { get; set; }
        public float ParametricEQ_Q { get; set; }
        public bool ParametricEQ_Separate { get; set; }
        public bool PhaseInvert_Invert { get; set; }
        public bool PhaseInvert_Separate { get; set; }
        public int Phaser_Depth { get; set; }
        public int Phaser_DryWetRatio { get; set; }
        public int Phaser_Feedback { get; set; }
        public float Phaser_Frequency { get; set; }
        public bool Phaser_Separate { get; set; }
        public int Phaser_Stages { get; set; }
        public float Phaser_StartPhase { get; set; }
        public VFFFTSize PitchScale_FFTSize { get; set; }
        public int PitchScale_Pitch { get; set; }
        public int PitchScale_Quality { get; set; }
        public bool PitchScale_Separate { get; set; }
        public int PitchShift_Pitch { get; set; }
        public int Sound3D_Volume { get; set; }
        public int Tempo_Tempo { get; set; }
        public int TrebleEnhancer_Frequency { get; set; }
        public bool TrebleEnhancer_Separate { get; set; }
        public int TrebleEnhancer_Volume { get; set; }
        public int TrueBass_Frequency { get; set; }
        public bool TrueBass_Separate { get; set; }
        public int TrueBass_Volume { get; set; }
    }
}
