/*
 * Sets flanger parameters on one or all of eight per-stream audio effect holders. The public
 * method gathers the eight holder fields into an array and chooses targets from the stream index.
 * For each target it calls a static helper that writes the seven flanger values onto the filter
 * with the given ID, skipping any holder that has no filter with that ID. Exceptions are
 * swallowed, so the caller never learns whether anything was applied.
 */
using System;
using System.Runtime.CompilerServices;
using VisioForge.MediaFramework.Classes;

namespace VisioForge.VideoEdit
{
    /// <summary>
    /// VideoEditSlave class
    /// </summary>
    public sealed partial class VideoEditSlave : IDisposable 
    {
        /// <summary>
        /// DirectX Audio flanger
        /// </summary>
        /// <param name="streamIndex">Stream index. Set -1 for all streams</param>
        /// <param name="id">Filter ID</param>
        /// <param name="delay">Delay</param>
        /// <param name="depth">Depth</param>
        /// <param name="feedback">Feedback</param>
        /// <param name="frequency">Frequency</param>
        /// <param name="phase">Phase</param>
        /// <param name="waveformTriangle">Waveform triangle</param>
        /// <param name="wetDryMix">Wet dry mix</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Audio_Effects_DS_Flanger(int streamIndex, int id, float delay, float depth, float feedback, float frequency, int phase, bool waveformTriangle, float wetDryMix)
        {
            // Any exception raised while applying is caught and discarded, so this method never
            // reports failure to its caller.
            try
            {
                // Array position maps stream index to holder: index 0 is dsAudioEffects1 and index
                // 7 is dsAudioEffects8.
                DSAudioEffects[] effects =
                {
                    this.dsAudioEffects1,
                    this.dsAudioEffects2,
                    this.dsAudioEffects3,
                    this.dsAudioEffects4,
                    this.dsAudioEffects5,
                    this.dsAudioEffects6,
                    this.dsAudioEffects7,
                    this.dsAudioEffects8
                };

                // -1 targets all eight holders; any other negative value, or any value of 8 or
                // more, matches neither branch and changes nothing.
                if (streamIndex == -1)
                {
                    foreach (DSAudioEffects effect in effects)
                    {
                        ApplyFlanger(effect, id, delay, depth, feedback, frequency, phase, waveformTriangle, wetDryMix);
                    }
                }
                else if (streamIndex >= 0 && streamIndex < effects.Length)
                {
                    ApplyFlanger(effects[streamIndex], id, delay, depth, feedback, frequency, phase, waveformTriangle, wetDryMix);
                }
            }
            catch
            {
            }
        }

        private static void ApplyFlanger(DSAudioEffects effects, int id, float delay, float depth, float feedback, float frequency, int phase, bool waveformTriangle, float wetDryMix)
        {
            // An id at or above the holder's filter count means no such filter exists there, so
            // the holder is left unchanged; for example, id 3 with three filters returns here.
            if (id >= effects.Filters_Count())
            {
                return;
            }

            // Each property is written through its own Filters_Get lookup with the same id; if a
            // later write throws, the earlier values stay set.
            effects.Filters_Get(id).DS_Flanger_Delay = delay;
            effects.Filters_Get(id).DS_Flanger_Depth = depth;
            effects.Filters_Get(id).DS_Flanger_Feedback = feedback;
            effects.Filters_Get(id).DS_Flanger_Frequency = frequency;
            effects.Filters_Get(id).DS_Flanger_Phase = phase;
            effects.Filters_Get(id).DS_Flanger_Waveform_Triangle = waveformTriangle;
            effects.Filters_Get(id).DS_Flanger_WetDryMix = wetDryMix;
        }
    }
}
