/*
 * Writes audio-effect settings into filters held in eight effect-chain fields, dsAudioEffects1
 * through dsAudioEffects8, on the editor. One method sets ParamEQ bandwidth, center and gain; the
 * other sets the Gargle rate and triangle-waveform flag. Both follow the same path: a gate check,
 * then routing by streamIndex to one chain (0 to 7) or to all eight (-1), a bounds check of id
 * against that chain's Filters_Count, and property writes on the filter from Filters_Get(id).
 * Neither method returns a status; skipped calls, ignored indices and thrown exceptions all look
 * the same to the caller. The two methods share only the chain fields.
 */
using VisioForge.MediaFramework;
using VisioForge.MediaFramework.AudioEffects;
using VisioForge.MediaFramework.Classes;
using VisioForge.Types;
using System;
using System.Runtime.CompilerServices;

namespace VisioForge.VideoEdit
{
    public sealed partial class VideoEditSlave : IDisposable
    {
        /// <summary>
        /// NoInlining stops the JIT from inlining this method into its callers. The method returns
        /// nothing, so a caller cannot tell whether any filter was changed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Audio_Effects_DS_ParamEQ(int streamIndex, int id, float bandwidth, float center, float gain)
        {
            // If FeatureGate.StringTable.eWgirByVv returns false for 52, the method returns before
            // any chain is touched. The Gargle method makes the same check with 48, so each effect
            // is gated separately.
            if (!FeatureGate.StringTable.eWgirByVv(52))
            {
                return;
            }

            // Every exception raised while updating the chains is caught and discarded by the
            // empty catch below. Writes made before the throw stay in place, and later writes are
            // not made. For example, if a setter on chain 3 throws during a -1 call, chains 1 and
            // 2 keep their new values and chains 4 to 8 keep their old ones.
            try
            {
                // Negative indices take this branch, but only -1 acts on it. Any other negative
                // value, such as -2, falls through without changing anything and without raising
                // an error.
                if (streamIndex < 0)
                {
                    // With -1 the same id is applied to each of the eight chains in turn, from 1
                    // to 8. Each chain is checked on its own, so chains with too few filters are
                    // skipped while the others are still updated.
                    if (streamIndex == -1)
                    {
                        // The id must be below this chain's Filters_Count before Filters_Get is
                        // called. For example, with id 2, a chain holding 3 filters is updated,
                        // while a chain holding 1 filter is skipped.
                        if (id < this.dsAudioEffects1.Filters_Count())
                        {
                            // The three settings are written one at a time, bandwidth first, then
                            // center, then gain. If a later write throws, the earlier ones on this
                            // filter remain set.
                            this.dsAudioEffects1.Filters_Get(id).DS_ParamEQ_Bandwidth = bandwidth;
                            this.dsAudioEffects1.Filters_Get(id).DS_ParamEQ_Center = center;
                            this.dsAudioEffects1.Filters_Get(id).DS_ParamEQ_Gain = gain;
                        }
                        if (id < this.dsAudioEffects2.Filters_Count())
                        {
                            this.dsAudioEffects2.Filters_Get(id).DS_ParamEQ_Bandwidth = bandwidth;
                            this.dsAudioEffects2.Filters_Get(id).DS_ParamEQ_Center = center;
                            this.dsAudioEffects2.Filters_Get(id).DS_ParamEQ_Gain = gain;
                        }
                        if (id < this.dsAudioEffects3.Filters_Count())
                        {
                            this.dsAudioEffects3.Filters_Get(id).DS_ParamEQ_Bandwidth = bandwidth;
                            this.dsAudioEffects3.Filters_Get(id).DS_ParamEQ_Center = center;
                            this.dsAudioEffects3.Filters_Get(id).DS_ParamEQ_Gain = gain;
                        }
                        if (id < this.dsAudioEffects4.Filters_Count())
                        {
                            this.dsAudioEffects4.Filters_Get(id).DS_ParamEQ_Bandwidth = bandwidth;
                            this.dsAudioEffects4.Filters_Get(id).DS_ParamEQ_Center = center;
                            this.dsAudioEffects4.Filters_Get(id).DS_ParamEQ_Gain = gain;
                        }
                        if (id < this.dsAudioEffects5.Filters_Count())
                        {
                            this.dsAudioEffects5.Filters_Get(id).DS_ParamEQ_Bandwidth = bandwidth;
                            this.dsAudioEffects5.Filters_Get(id).DS_ParamEQ_Center = center;
                            this.dsAudioEffects5.Filters_Get(id).DS_ParamEQ_Gain = gain;
                        }
                        if (id < this.dsAudioEffects6.Filters_Count())
                        {
                            this.dsAudioEffects6.Filters_Get(id).DS_ParamEQ_Bandwidth = bandwidth;
                            this.dsAudioEffects6.Filters_Get(id).DS_ParamEQ_Center = center;
                            this.dsAudioEffects6.Filters_Get(id).DS_ParamEQ_Gain = gain;
                        }
                        if (id < this.dsAudioEffects7.Filters_Count())
                        {
                            this.dsAudioEffects7.Filters_Get(id).DS_ParamEQ_Bandwidth = bandwidth;
                            this.dsAudioEffects7.Filters_Get(id).DS_ParamEQ_Center = center;
                            this.dsAudioEffects7.Filters_Get(id).DS_ParamEQ_Gain = gain;
                        }
                        if (id < this.dsAudioEffects8.Filters_Count())
                        {
                            this.dsAudioEffects8.Filters_Get(id).DS_ParamEQ_Bandwidth = bandwidth;
                            this.dsAudioEffects8.Filters_Get(id).DS_ParamEQ_Center = center;
                            this.dsAudioEffects8.Filters_Get(id).DS_ParamEQ_Gain = gain;
                        }
                    }
                }
                else
                {
                    // Non-negative indices map to one chain each: 0 goes to dsAudioEffects1, up to
                    // 7 to dsAudioEffects8. There is no default case, so 8 or higher matches
                    // nothing and the call leaves every chain unchanged. For example, streamIndex
                    // 2 with id 1 updates filter 1 of dsAudioEffects3, provided that chain holds
                    // at least 2 filters.
                    switch (streamIndex)
                    {
                        // The case label is one less than the field's number, so case 0 uses
                        // dsAudioEffects1.
                        case 0:
                            if (id < this.dsAudioEffects1.Filters_Count())
                            {
                                this.dsAudioEffects1.Filters_Get(id).DS_ParamEQ_Bandwidth = bandwidth;
                                this.dsAudioEffects1.Filters_Get(id).DS_ParamEQ_Center = center;
                                this.dsAudioEffects1.Filters_Get(id).DS_ParamEQ_Gain = gain;
                            }
                            // Each case breaks after its own chain, so a single-stream call never
                            // touches the other seven chains.
                            break;
                        case 1:
                            if (id < this.dsAudioEffects2.Filters_Count())
                            {
                                this.dsAudioEffects2.Filters_Get(id).DS_ParamEQ_Bandwidth = bandwidth;
                                this.dsAudioEffects2.Filters_Get(id).DS_ParamEQ_Center = center;
                                this.dsAudioEffects2.Filters_Get(id).DS_ParamEQ_Gain = gain;
                            }
                            break;
                        case 2:
                            if (id < this.dsAudioEffects3.Filters_Count())
                            {
                                this.dsAudioEffects3.Filters_Get(id).DS_ParamEQ_Bandwidth = bandwidth;
                                this.dsAudioEffects3.Filters_Get(id).DS_ParamEQ_Center = center;
                                this.dsAudioEffects3.Filters_Get(id).DS_ParamEQ_Gain = gain;
                            }
                            break;
                        case 3:
                            if (id < this.dsAudioEffects4.Filters_Count())
                            {
                                this.dsAudioEffects4.Filters_Get(id).DS_ParamEQ_Bandwidth = bandwidth;
                                this.dsAudioEffects4.Filters_Get(id).DS_ParamEQ_Center = center;
                                this.dsAudioEffects4.Filters_Get(id).DS_ParamEQ_Gain = gain;
                            }
                            break;
                        case 4:
                            if (id < this.dsAudioEffects5.Filters_Count())
                            {
                                this.dsAudioEffects5.Filters_Get(id).DS_ParamEQ_Bandwidth = bandwidth;
                                this.dsAudioEffects5.Filters_Get(id).DS_ParamEQ_Center = center;
                                this.dsAudioEffects5.Filters_Get(id).DS_ParamEQ_Gain = gain;
                            }
                            break;
                        case 5:
                            if (id < this.dsAudioEffects6.Filters_Count())
                            {
                                this.dsAudioEffects6.Filters_Get(id).DS_ParamEQ_Bandwidth = bandwidth;
                                this.dsAudioEffects6.Filters_Get(id).DS_ParamEQ_Center = center;
                                this.dsAudioEffects6.Filters_Get(id).DS_ParamEQ_Gain = gain;
                            }
                            break;
                        case 6:
                            if (id < this.dsAudioEffects7.Filters_Count())
                            {
                                this.dsAudioEffects7.Filters_Get(id).DS_ParamEQ_Bandwidth = bandwidth;
                                this.dsAudioEffects7.Filters_Get(id).DS_ParamEQ_Center = center;
                                this.dsAudioEffects7.Filters_Get(id).DS_ParamEQ_Gain = gain;
                            }
                            break;
                        // The last case handles dsAudioEffects8, the highest chain reachable by
                        // index.
                        case 7:
                            if (id < this.dsAudioEffects8.Filters_Count())
                            {
                                this.dsAudioEffects8.Filters_Get(id).DS_ParamEQ_Bandwidth = bandwidth;
                                this.dsAudioEffects8.Filters_Get(id).DS_ParamEQ_Center = center;
                                this.dsAudioEffects8.Filters_Get(id).DS_ParamEQ_Gain = gain;
                            }
                            break;
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// NoInlining applies here as well. The routing, bounds checks and silent failure mirror
        /// Audio_Effects_DS_ParamEQ, but only two Gargle properties are written on each matching
        /// filter: the rate in hertz and the triangle-waveform flag.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Audio_Effects_DS_Gargle(int streamIndex, int id, int rateHz, bool waveFormTriangle)
        {
            // This uses gate value 48, not the 52 used for ParamEQ. If it returns false, no Gargle
            // setting is written to any chain.
            if (!FeatureGate.StringTable.eWgirByVv(48))
            {
                return;
            }

            // As with ParamEQ, the empty catch hides any exception from the caller. Chains or
            // properties written before a failure keep their new values.
            try
            {
                // Only -1 among the negative values does anything. Other negative indices return
                // silently, with every chain left unchanged.
                if (streamIndex < 0)
                {
                    if (streamIndex == -1)
                    {
                        // For -1, each of the eight chains receives the same rate and waveform
                        // flag at position id, where that chain has enough filters. The rate is
                        // written before the flag, so a throw on the flag leaves the rate changed.
                        if (id < this.dsAudioEffects1.Filters_Count())
                        {
                            this.dsAudioEffects1.Filters_Get(id).DS_Gargle_RateHz = rateHz;
                            this.dsAudioEffects1.Filters_Get(id).DS_Gargle_WaveForm_Triangle = waveFormTriangle;
                        }
                        if (id < this.dsAudioEffects2.Filters_Count())
                        {
                            this.dsAudioEffects2.Filters_Get(id).DS_Gargle_RateHz = rateHz;
                            this.dsAudioEffects2.Filters_Get(id).DS_Gargle_WaveForm_Triangle = waveFormTriangle;
                        }
                        if (id < this.dsAudioEffects3.Filters_Count())
                        {
                            this.dsAudioEffects3.Filters_Get(id).DS_Gargle_RateHz = rateHz;
                            this.dsAudioEffects3.Filters_Get(id).DS_Gargle_WaveForm_Triangle = waveFormTriangle;
                        }
                        if (id < this.dsAudioEffects4.Filters_Count())
                        {
                            this.dsAudioEffects4.Filters_Get(id).DS_Gargle_RateHz = rateHz;
                            this.dsAudioEffects4.Filters_Get(id).DS_Gargle_WaveForm_Triangle = waveFormTriangle;
                        }
                        if (id < this.dsAudioEffects5.Filters_Count())
                        {
                            this.dsAudioEffects5.Filters_Get(id).DS_Gargle_RateHz = rateHz;
                            this.dsAudioEffects5.Filters_Get(id).DS_Gargle_WaveForm_Triangle = waveFormTriangle;
                        }
                        if (id < this.dsAudioEffects6.Filters_Count())
                        {
                            this.dsAudioEffects6.Filters_Get(id).DS_Gargle_RateHz = rateHz;
                            this.dsAudioEffects6.Filters_Get(id).DS_Gargle_WaveForm_Triangle = waveFormTriangle;
                        }
                        if (id < this.dsAudioEffects7.Filters_Count())
                        {
                            this.dsAudioEffects7.Filters_Get(id).DS_Gargle_RateHz = rateHz;
                            this.dsAudioEffects7.Filters_Get(id).DS_Gargle_WaveForm_Triangle = waveFormTriangle;
                        }
                        if (id < this.dsAudioEffects8.Filters_Count())
                        {
                            this.dsAudioEffects8.Filters_Get(id).DS_Gargle_RateHz = rateHz;
                            this.dsAudioEffects8.Filters_Get(id).DS_Gargle_WaveForm_Triangle = waveFormTriangle;
                        }
                    }
                }
                else
                {
                    // Routing matches ParamEQ: 0 through 7 select dsAudioEffects1 through
                    // dsAudioEffects8, and any other value leaves every chain unchanged.
                    switch (streamIndex)
                    {
                        // With streamIndex 0 and id 0, filter 0 of dsAudioEffects1 is updated only
                        // if that chain holds at least one filter. With an empty chain the call
                        // does nothing.
                        case 0:
                            if (id < this.dsAudioEffects1.Filters_Count())
                            {
                                this.dsAudioEffects1.Filters_Get(id).DS_Gargle_RateHz = rateHz;
                                this.dsAudioEffects1.Filters_Get(id).DS_Gargle_WaveForm_Triangle = waveFormTriangle;
                            }
                            break;
                        case 1:
                            if (id < this.dsAudioEffects2.Filters_Count())
                            {
                                this.dsAudioEffects2.Filters_Get(id).DS_Gargle_RateHz = rateHz;
                                this.dsAudioEffects2.Filters_Get(id).DS_Gargle_WaveForm_Triangle = waveFormTriangle;
                            }
                            break;
                        case 2:
                            if (id < this.dsAudioEffects3.Filters_Count())
                            {
                                this.dsAudioEffects3.Filters_Get(id).DS_Gargle_RateHz = rateHz;
                                this.dsAudioEffects3.Filters_Get(id).DS_Gargle_WaveForm_Triangle = waveFormTriangle;
                            }
                            break;
                        case 3:
                            if (id < this.dsAudioEffects4.Filters_Count())
                            {
                                this.dsAudioEffects4.Filters_Get(id).DS_Gargle_RateHz = rateHz;
                                this.dsAudioEffects4.Filters_Get(id).DS_Gargle_WaveForm_Triangle = waveFormTriangle;
                            }
                            break;
                        case 4:
                            if (id < this.dsAudioEffects5.Filters_Count())
                            {
                                this.dsAudioEffects5.Filters_Get(id).DS_Gargle_RateHz = rateHz;
                                this.dsAudioEffects5.Filters_Get(id).DS_Gargle_WaveForm_Triangle = waveFormTriangle;
                            }
                            break;
                        case 5:
                            if (id < this.dsAudioEffects6.Filters_Count())
                            {
                                this.dsAudioEffects6.Filters_Get(id).DS_Gargle_RateHz = rateHz;
                                this.dsAudioEffects6.Filters_Get(id).DS_Gargle_WaveForm_Triangle = waveFormTriangle;
                            }
                            break;
                        case 6:
                            if (id < this.dsAudioEffects7.Filters_Count())
                            {
                                this.dsAudioEffects7.Filters_Get(id).DS_Gargle_RateHz = rateHz;
                                this.dsAudioEffects7.Filters_Get(id).DS_Gargle_WaveForm_Triangle = waveFormTriangle;
                            }
                            break;
                        // Case 7 reaches dsAudioEffects8. A streamIndex of 8 or higher matches no
                        // case and returns without any write.
                        case 7:
                            if (id < this.dsAudioEffects8.Filters_Count())
                            {
                                this.dsAudioEffects8.Filters_Get(id).DS_Gargle_RateHz = rateHz;
                                this.dsAudioEffects8.Filters_Get(id).DS_Gargle_WaveForm_Triangle = waveFormTriangle;
                            }
                            break;
                    }
                }
            }
            catch
            {
            }
        }
    }
}
