/*
 * Manages per-stream audio effect chains for the editing class, where the eight effect-chain
 * fields serve audio stream indexes 0 to 7 in order. Callers can empty a chain, ask how many
 * filters a chain holds, and write a full set of chorus parameters into one filter slot picked by
 * its position in a chain. A stream index of -1 addresses every chain at once when clearing and
 * setting chorus values. Any other index outside 0 to 7 is silently ignored. The chorus setter
 * only writes into slots below a chain's current count, so the filter must already exist in that
 * chain before its parameters can be set.
 */
namespace VisioForge.VideoEdit
{
    using System;
    using System.Windows.Forms;
    using VisioForge.MediaFramework;
    using VisioForge.MediaFramework.AudioEffects;
    using VisioForge.MediaFramework.Classes;
    using VisioForge.Types;

    public sealed partial class VideoEditSlave : IDisposable
    {
        /// <summary>
        /// Removes the filters of one stream's effect chain, or of all eight chains when the index
        /// is -1. The attribute stops the JIT from inlining this method into its callers. Indexes
        /// other than -1 and 0 to 7 do nothing and raise no error.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Audio_Effects_Clear(int streamIndex)
        {
            // Each case maps a zero-based stream index to its one-based field, so index 0 uses
            // dsAudioEffects1 and index 7 uses dsAudioEffects8.
            switch (streamIndex)
            {
                case 0:
                    {
                        this.dsAudioEffects1.Filters_Clear();
                        break;
                    }
                case 1:
                    {
                        this.dsAudioEffects2.Filters_Clear();
                        break;
                    }
                case 2:
                    {
                        this.dsAudioEffects3.Filters_Clear();
                        break;
                    }
                case 3:
                    {
                        this.dsAudioEffects4.Filters_Clear();
                        break;
                    }
                case 4:
                    {
                        this.dsAudioEffects5.Filters_Clear();
                        break;
                    }
                case 5:
                    {
                        this.dsAudioEffects6.Filters_Clear();
                        break;
                    }
                case 6:
                    {
                        this.dsAudioEffects7.Filters_Clear();
                        break;
                    }
                case 7:
                    {
                        this.dsAudioEffects8.Filters_Clear();
                        break;
                    }
                // The default branch handles both the "all streams" value -1 and every invalid
                // index, so the two are told apart here.
                default:
                    {
                        // For an out-of-range index such as 8 or -2, the method returns before
                        // touching any chain, and no exception reaches the caller.
                        if (streamIndex != -1)
                        {
                            return;
                        }

                        // With -1, every chain is cleared in order from the first stream to the
                        // eighth, whether or not it holds any filters.
                        this.dsAudioEffects1.Filters_Clear();
                        this.dsAudioEffects2.Filters_Clear();
                        this.dsAudioEffects3.Filters_Clear();
                        this.dsAudioEffects4.Filters_Clear();
                        this.dsAudioEffects5.Filters_Clear();
                        this.dsAudioEffects6.Filters_Clear();
                        this.dsAudioEffects7.Filters_Clear();
                        this.dsAudioEffects8.Filters_Clear();
                        break;
                    }
            }
        }
        
        /// <summary>
        /// Reports how many filters one stream's effect chain holds, using the same index-to-field
        /// mapping as the clear method. Unlike clearing, -1 is not treated as "all streams" here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int Audio_Effects_Count(int streamIndex)
        {
            // The count starts at 0 so that any index not matched below, including -1, returns 0
            // rather than a sum over all chains.
            int count = 0;

            // For example, passing 2 returns dsAudioEffects3.Filters_Count(), while passing -1 or
            // 8 returns 0.
            switch (streamIndex)
            {
                case 0:
                    {
                        count = this.dsAudioEffects1.Filters_Count();
                        break;
                    }
                case 1:
                    {
                        count = this.dsAudioEffects2.Filters_Count();
                        break;
                    }
                case 2:
                    {
                        count = this.dsAudioEffects3.Filters_Count();
                        break;
                    }
                case 3:
                    {
                        count = this.dsAudioEffects4.Filters_Count();
                        break;
                    }
                case 4:
                    {
                        count = this.dsAudioEffects5.Filters_Count();
                        break;
                    }
                case 5:
                    {
                        count = this.dsAudioEffects6.Filters_Count();
                        break;
                    }
                case 6:
                    {
                        count = this.dsAudioEffects7.Filters_Count();
                        break;
                    }
                case 7:
                    {
                        count = this.dsAudioEffects8.Filters_Count();
                        break;
                    }
                // No chain is read for unmatched indexes, so the initial zero is what the caller
                // receives.
                default:
                    {
                        break;
                    }
            }

            // A result of 0 cannot tell an empty chain apart from an invalid stream index.
            return count;
        }

        /// <summary>
        /// Writes seven chorus settings into the filter at position id in one stream's chain, or in
        /// every chain that has such a slot when streamIndex is -1. The values are passed through
        /// without range checks in this method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Audio_Effects_DS_Chorus(int streamIndex, int id, float delay, float depth, float feedback, float frequency, int phase, bool waveformTriangle, float wetDryMix)
        {
            // Any exception from a chain or filter inside this block is caught and discarded, so
            // the caller gets no error. Settings written before the throwing line stay in place.
            try
            {
                // Stream indexes map to chains exactly as in the clear and count methods: 0 to 7
                // select dsAudioEffects1 to dsAudioEffects8.
                switch (streamIndex)
                {
                    case 0:
                        {
                            // A slot at or past the chain's current count is skipped without an
                            // error. For example, id 3 in a chain of 3 filters writes nothing.
                            if (id >= this.dsAudioEffects1.Filters_Count())
                            {
                                break;
                            }

                            // The filter is fetched again for each property rather than held in a
                            // local, so each of the seven assignments makes its own Filters_Get
                            // call.
                            this.dsAudioEffects1.Filters_Get(id).DS_Chorus_Delay = delay;
                            this.dsAudioEffects1.Filters_Get(id).DS_Chorus_Depth = depth;
                            this.dsAudioEffects1.Filters_Get(id).DS_Chorus_Feedback = feedback;
                            this.dsAudioEffects1.Filters_Get(id).DS_Chorus_Frequency = frequency;
                            // Phase is the only integer setting, while delay, depth, feedback,
                            // frequency and wet/dry mix are floats.
                            this.dsAudioEffects1.Filters_Get(id).DS_Chorus_Phase = phase;
                            // The waveform is chosen by a flag: true selects triangle, and false
                            // leaves the other waveform the filter supports.
                            this.dsAudioEffects1.Filters_Get(id).DS_Chorus_Waveform_Triangle = waveformTriangle;
                            this.dsAudioEffects1.Filters_Get(id).DS_Chorus_WetDryMix = wetDryMix;
                            break;
                        }
                    case 1:
                        {
                            // Each of the remaining single-stream cases repeats the same bound
                            // check and seven assignments on its own chain.
                            if (id >= this.dsAudioEffects2.Filters_Count())
                            {
                                break;
                            }

                            this.dsAudioEffects2.Filters_Get(id).DS_Chorus_Delay = delay;
                            this.dsAudioEffects2.Filters_Get(id).DS_Chorus_Depth = depth;
                            this.dsAudioEffects2.Filters_Get(id).DS_Chorus_Feedback = feedback;
                            this.dsAudioEffects2.Filters_Get(id).DS_Chorus_Frequency = frequency;
                            this.dsAudioEffects2.Filters_Get(id).DS_Chorus_Phase = phase;
                            this.dsAudioEffects2.Filters_Get(id).DS_Chorus_Waveform_Triangle = waveformTriangle;
                            this.dsAudioEffects2.Filters_Get(id).DS_Chorus_WetDryMix = wetDryMix;
                            break;
                        }
                    case 2:
                        {
                            if (id >= this.dsAudioEffects3.Filters_Count())
                            {
                                break;
                            }

                            this.dsAudioEffects3.Filters_Get(id).DS_Chorus_Delay = delay;
                            this.dsAudioEffects3.Filters_Get(id).DS_Chorus_Depth = depth;
                            this.dsAudioEffects3.Filters_Get(id).DS_Chorus_Feedback = feedback;
                            this.dsAudioEffects3.Filters_Get(id).DS_Chorus_Frequency = frequency;
                            this.dsAudioEffects3.Filters_Get(id).DS_Chorus_Phase = phase;
                            this.dsAudioEffects3.Filters_Get(id).DS_Chorus_Waveform_Triangle = waveformTriangle;
                            this.dsAudioEffects3.Filters_Get(id).DS_Chorus_WetDryMix = wetDryMix;
                            break;
                        }
                    case 3:
                        {
                            if (id >= this.dsAudioEffects4.Filters_Count())
                            {
                                break;
                            }

                            this.dsAudioEffects4.Filters_Get(id).DS_Chorus_Delay = delay;
                            this.dsAudioEffects4.Filters_Get(id).DS_Chorus_Depth = depth;
                            this.dsAudioEffects4.Filters_Get(id).DS_Chorus_Feedback = feedback;
                            this.dsAudioEffects4.Filters_Get(id).DS_Chorus_Frequency = frequency;
                            this.dsAudioEffects4.Filters_Get(id).DS_Chorus_Phase = phase;
                            this.dsAudioEffects4.Filters_Get(id).DS_Chorus_Waveform_Triangle = waveformTriangle;
                            this.dsAudioEffects4.Filters_Get(id).DS_Chorus_WetDryMix = wetDryMix;
                            break;
                        }
                    case 4:
                        {
                            if (id >= this.dsAudioEffects5.Filters_Count())
                            {
                                break;
                            }

                            this.dsAudioEffects5.Filters_Get(id).DS_Chorus_Delay = delay;
                            this.dsAudioEffects5.Filters_Get(id).DS_Chorus_Depth = depth;
                            this.dsAudioEffects5.Filters_Get(id).DS_Chorus_Feedback = feedback;
                            this.dsAudioEffects5.Filters_Get(id).DS_Chorus_Frequency = frequency;
                            this.dsAudioEffects5.Filters_Get(id).DS_Chorus_Phase = phase;
                            this.dsAudioEffects5.Filters_Get(id).DS_Chorus_Waveform_Triangle = waveformTriangle;
                            this.dsAudioEffects5.Filters_Get(id).DS_Chorus_WetDryMix = wetDryMix;
                            break;
                        }
                    case 5:
                        {
                            if (id >= this.dsAudioEffects6.Filters_Count())
                            {
                                break;
                            }

                            this.dsAudioEffects6.Filters_Get(id).DS_Chorus_Delay = delay;
                            this.dsAudioEffects6.Filters_Get(id).DS_Chorus_Depth = depth;
                            this.dsAudioEffects6.Filters_Get(id).DS_Chorus_Feedback = feedback;
                            this.dsAudioEffects6.Filters_Get(id).DS_Chorus_Frequency = frequency;
                            this.dsAudioEffects6.Filters_Get(id).DS_Chorus_Phase = phase;
                            this.dsAudioEffects6.Filters_Get(id).DS_Chorus_Waveform_Triangle = waveformTriangle;
                            this.dsAudioEffects6.Filters_Get(id).DS_Chorus_WetDryMix = wetDryMix;
                            break;
                        }
                    case 6:
                        {
                            if (id >= this.dsAudioEffects7.Filters_Count())
                            {
                                break;
                            }

                            this.dsAudioEffects7.Filters_Get(id).DS_Chorus_Delay = delay;
                            this.dsAudioEffects7.Filters_Get(id).DS_Chorus_Depth = depth;
                            this.dsAudioEffects7.Filters_Get(id).DS_Chorus_Feedback = feedback;
                            this.dsAudioEffects7.Filters_Get(id).DS_Chorus_Frequency = frequency;
                            this.dsAudioEffects7.Filters_Get(id).DS_Chorus_Phase = phase;
                            this.dsAudioEffects7.Filters_Get(id).DS_Chorus_Waveform_Triangle = waveformTriangle;
                            this.dsAudioEffects7.Filters_Get(id).DS_Chorus_WetDryMix = wetDryMix;
                            break;
                        }
                    case 7:
                        {
                            if (id >= this.dsAudioEffects8.Filters_Count())
                            {
                                break;
                            }

                            this.dsAudioEffects8.Filters_Get(id).DS_Chorus_Delay = delay;
                            this.dsAudioEffects8.Filters_Get(id).DS_Chorus_Depth = depth;
                            this.dsAudioEffects8.Filters_Get(id).DS_Chorus_Feedback = feedback;
                            this.dsAudioEffects8.Filters_Get(id).DS_Chorus_Frequency = frequency;
                            this.dsAudioEffects8.Filters_Get(id).DS_Chorus_Phase = phase;
                            this.dsAudioEffects8.Filters_Get(id).DS_Chorus_Waveform_Triangle = waveformTriangle;
                            this.dsAudioEffects8.Filters_Get(id).DS_Chorus_WetDryMix = wetDryMix;
                            break;
                        }
                    // With -1, each chain is checked separately. For example, with id 2, a first
                    // chain holding 3 filters is updated, while a second chain holding 1 filter is
                    // skipped, and later chains are still processed.
                    default:
                        {
                            // Indexes outside -1 and 0 to 7 return here, so no chain receives the
                            // chorus values.
                            if (streamIndex != -1)
                            {
                                return;
                            }

                            // A chain is written only when its count exceeds id, so chains of
                            // different lengths can be updated in one call.
                            if (id < this.dsAudioEffects1.Filters_Count())
                            {
                                this.dsAudioEffects1.Filters_Get(id).DS_Chorus_Delay = delay;
                                this.dsAudioEffects1.Filters_Get(id).DS_Chorus_Depth = depth;
                                this.dsAudioEffects1.Filters_Get(id).DS_Chorus_Feedback = feedback;
                                this.dsAudioEffects1.Filters_Get(id).DS_Chorus_Frequency = frequency;
                                this.dsAudioEffects1.Filters_Get(id).DS_Chorus_Phase = phase;
                                this.dsAudioEffects1.Filters_Get(id).DS_Chorus_Waveform_Triangle = waveformTriangle;
                                this.dsAudioEffects1.Filters_Get(id).DS_Chorus_WetDryMix = wetDryMix;
                            }

                            // The second through seventh chains follow the same pattern: a chain
                            // too short for id is skipped, and processing moves on to the next
                            // one.
                            if (id < this.dsAudioEffects2.Filters_Count())
                            {
                                this.dsAudioEffects2.Filters_Get(id).DS_Chorus_Delay = delay;
                                this.dsAudioEffects2.Filters_Get(id).DS_Chorus_Depth = depth;
                                this.dsAudioEffects2.Filters_Get(id).DS_Chorus_Feedback = feedback;
                                this.dsAudioEffects2.Filters_Get(id).DS_Chorus_Frequency = frequency;
                                this.dsAudioEffects2.Filters_Get(id).DS_Chorus_Phase = phase;
                                this.dsAudioEffects2.Filters_Get(id).DS_Chorus_Waveform_Triangle = waveformTriangle;
                                this.dsAudioEffects2.Filters_Get(id).DS_Chorus_WetDryMix = wetDryMix;
                            }

                            if (id < this.dsAudioEffects3.Filters_Count())
                            {
                                this.dsAudioEffects3.Filters_Get(id).DS_Chorus_Delay = delay;
                                this.dsAudioEffects3.Filters_Get(id).DS_Chorus_Depth = depth;
                                this.dsAudioEffects3.Filters_Get(id).DS_Chorus_Feedback = feedback;
                                this.dsAudioEffects3.Filters_Get(id).DS_Chorus_Frequency = frequency;
                                this.dsAudioEffects3.Filters_Get(id).DS_Chorus_Phase = phase;
                                this.dsAudioEffects3.Filters_Get(id).DS_Chorus_Waveform_Triangle = waveformTriangle;
                                this.dsAudioEffects3.Filters_Get(id).DS_Chorus_WetDryMix = wetDryMix;
                            }

                            if (id < this.dsAudioEffects4.Filters_Count())
                            {
                                this.dsAudioEffects4.Filters_Get(id).DS_Chorus_Delay = delay;
                                this.dsAudioEffects4.Filters_Get(id).DS_Chorus_Depth = depth;
                                this.dsAudioEffects4.Filters_Get(id).DS_Chorus_Feedback = feedback;
                                this.dsAudioEffects4.Filters_Get(id).DS_Chorus_Frequency = frequency;
                                this.dsAudioEffects4.Filters_Get(id).DS_Chorus_Phase = phase;
                                this.dsAudioEffects4.Filters_Get(id).DS_Chorus_Waveform_Triangle = waveformTriangle;
                                this.dsAudioEffects4.Filters_Get(id).DS_Chorus_WetDryMix = wetDryMix;
                            }

                            if (id < this.dsAudioEffects5.Filters_Count())
                            {
                                this.dsAudioEffects5.Filters_Get(id).DS_Chorus_Delay = delay;
                                this.dsAudioEffects5.Filters_Get(id).DS_Chorus_Depth = depth;
                                this.dsAudioEffects5.Filters_Get(id).DS_Chorus_Feedback = feedback;
                                this.dsAudioEffects5.Filters_Get(id).DS_Chorus_Frequency = frequency;
                                this.dsAudioEffects5.Filters_Get(id).DS_Chorus_Phase = phase;
                                this.dsAudioEffects5.Filters_Get(id).DS_Chorus_Waveform_Triangle = waveformTriangle;
                                this.dsAudioEffects5.Filters_Get(id).DS_Chorus_WetDryMix = wetDryMix;
                            }

                            if (id < this.dsAudioEffects6.Filters_Count())
                            {
                                this.dsAudioEffects6.Filters_Get(id).DS_Chorus_Delay = delay;
                                this.dsAudioEffects6.Filters_Get(id).DS_Chorus_Depth = depth;
                                this.dsAudioEffects6.Filters_Get(id).DS_Chorus_Feedback = feedback;
                                this.dsAudioEffects6.Filters_Get(id).DS_Chorus_Frequency = frequency;
                                this.dsAudioEffects6.Filters_Get(id).DS_Chorus_Phase = phase;
                                this.dsAudioEffects6.Filters_Get(id).DS_Chorus_Waveform_Triangle = waveformTriangle;
                                this.dsAudioEffects6.Filters_Get(id).DS_Chorus_WetDryMix = wetDryMix;
                            }

                            if (id < this.dsAudioEffects7.Filters_Count())
                            {
                                this.dsAudioEffects7.Filters_Get(id).DS_Chorus_Delay = delay;
                                this.dsAudioEffects7.Filters_Get(id).DS_Chorus_Depth = depth;
                                this.dsAudioEffects7.Filters_Get(id).DS_Chorus_Feedback = feedback;
                                this.dsAudioEffects7.Filters_Get(id).DS_Chorus_Frequency = frequency;
                                this.dsAudioEffects7.Filters_Get(id).DS_Chorus_Phase = phase;
                                this.dsAudioEffects7.Filters_Get(id).DS_Chorus_Waveform_Triangle = waveformTriangle;
                                this.dsAudioEffects7.Filters_Get(id).DS_Chorus_WetDryMix = wetDryMix;
                            }

                            // The eighth chain is the last in the sequence, so leaving the switch
                            // here has the same effect as the guarded blocks used for the earlier
                            // chains.
                            if (id >= this.dsAudioEffects8.Filters_Count())
                            {
                                break;
                            }

                            // Updating the eighth chain completes the -1 case. If any earlier
                            // chain threw, this point is never reached and the exception is
                            // discarded by the surrounding catch.
                            this.dsAudioEffects8.Filters_Get(id).DS_Chorus_Delay = delay;
                            this.dsAudioEffects8.Filters_Get(id).DS_Chorus_Depth = depth;
                            this.dsAudioEffects8.Filters_Get(id).DS_Chorus_Feedback = feedback;
                            this.dsAudioEffects8.Filters_Get(id).DS_Chorus_Frequency = frequency;
                            this.dsAudioEffects8.Filters_Get(id).DS_Chorus_Phase = phase;
                            this.dsAudioEffects8.Filters_Get(id).DS_Chorus_Waveform_Triangle = waveformTriangle;
                            this.dsAudioEffects8.Filters_Get(id).DS_Chorus_WetDryMix = wetDryMix;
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
