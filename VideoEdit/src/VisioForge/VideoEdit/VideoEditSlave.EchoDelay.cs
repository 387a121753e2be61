/*
 * Reads and writes per-filter settings on eight audio effect chains, held in the fields
 * dsAudioEffects1 to dsAudioEffects8. A stream index of 0 to 7 picks one chain, -1 addresses all
 * eight in order, and any other value does nothing. Before touching a filter, each path checks
 * that id is below that chain's Filters_Count. The getter reads the DynamicAmplify current
 * amplification and the setter writes five EchoDelay properties. Both wrap their work in a try
 * with an empty catch, so failures never reach the caller: the getter falls back to its last value
 * and the setter just stops.
 */
namespace VisioForge.VideoEdit
{
    using System;

    public sealed partial class VideoEditSlave : IDisposable
    {
        #region Audio Effects

        /// <summary>
        /// Gets the current amplification of the filter at position id in the chain chosen by
        /// streamIndex. The result is 0.0 when streamIndex is neither 0 to 7 nor -1, when id is not
        /// below the chain's filter count, or when a call throws before any assignment.
        /// </summary>
        public double Audio_Effects_DynamicAmplify_GetCurrentAmp(int streamIndex, int id)
        {
            // Default result, returned unchanged whenever no branch below assigns it.
            double amp = 0.0;

            // Covers the whole switch, so an exception from Filters_Count, Filters_Get or the
            // property read skips to the final return instead of reaching the caller.
            try
            {
                // Each case maps an index to a chain: 0 to dsAudioEffects1, 1 to dsAudioEffects2,
                // and so on up to 7 to dsAudioEffects8.
                switch (streamIndex)
                {
                    case 0:
                        // Only an upper bound is checked. With 3 filters, ids 0, 1 and 2 are read,
                        // while id 3 leaves amp at 0.0. A negative id passes this test, and what
                        // follows then depends on Filters_Get; anything it throws is caught below.
                        if (id < this.dsAudioEffects1.Filters_Count())
                        {
                            amp = this.dsAudioEffects1.Filters_Get(id).DynamicAmplify_CurrentAmplification;
                        }

                        break;
                    // Same read as case 0, against the second chain's own filter count.
                    case 1:
                        if (id < this.dsAudioEffects2.Filters_Count())
                        {
                            amp = this.dsAudioEffects2.Filters_Get(id).DynamicAmplify_CurrentAmplification;
                        }

                        break;
                    case 2:
                        if (id < this.dsAudioEffects3.Filters_Count())
                        {
                            amp = this.dsAudioEffects3.Filters_Get(id).DynamicAmplify_CurrentAmplification;
                        }

                        break;
                    case 3:
                        if (id < this.dsAudioEffects4.Filters_Count())
                        {
                            amp = this.dsAudioEffects4.Filters_Get(id).DynamicAmplify_CurrentAmplification;
                        }

                        break;
                    // Cases 4 to 7 repeat the pattern for chains five to eight.
                    case 4:
                        if (id < this.dsAudioEffects5.Filters_Count())
                        {
                            amp = this.dsAudioEffects5.Filters_Get(id).DynamicAmplify_CurrentAmplification;
                        }

                        break;
                    case 5:
                        if (id < this.dsAudioEffects6.Filters_Count())
                        {
                            amp = this.dsAudioEffects6.Filters_Get(id).DynamicAmplify_CurrentAmplification;
                        }

                        break;
                    case 6:
                        if (id < this.dsAudioEffects7.Filters_Count())
                        {
                            amp = this.dsAudioEffects7.Filters_Get(id).DynamicAmplify_CurrentAmplification;
                        }

                        break;
                    case 7:
                        if (id < this.dsAudioEffects8.Filters_Count())
                        {
                            amp = this.dsAudioEffects8.Filters_Get(id).DynamicAmplify_CurrentAmplification;
                        }

                        break;
                    // Covers -1 and every unmapped index; only -1 does any work, so values such as
                    // 8 or -2 return 0.0.
                    default:
                        // The eight tests are separate ifs, not else-ifs, so each chain that has a
                        // filter at id overwrites amp in turn. The result comes from the
                        // highest-numbered such chain. Example: if chain 3 has 2 filters and
                        // chains 1, 2 and 4 to 8 have 1 each, id 1 skips every chain but 3 and
                        // returns that chain's value, while id 0 returns chain 8's value.
                        if (streamIndex == -1)
                        {
                            if (id < this.dsAudioEffects1.Filters_Count())
                            {
                                amp = this.dsAudioEffects1.Filters_Get(id).DynamicAmplify_CurrentAmplification;
                            }

                            if (id < this.dsAudioEffects2.Filters_Count())
                            {
                                amp = this.dsAudioEffects2.Filters_Get(id).DynamicAmplify_CurrentAmplification;
                            }

                            if (id < this.dsAudioEffects3.Filters_Count())
                            {
                                amp = this.dsAudioEffects3.Filters_Get(id).DynamicAmplify_CurrentAmplification;
                            }

                            if (id < this.dsAudioEffects4.Filters_Count())
                            {
                                amp = this.dsAudioEffects4.Filters_Get(id).DynamicAmplify_CurrentAmplification;
                            }

                            if (id < this.dsAudioEffects5.Filters_Count())
                            {
                                amp = this.dsAudioEffects5.Filters_Get(id).DynamicAmplify_CurrentAmplification;
                            }

                            if (id < this.dsAudioEffects6.Filters_Count())
                            {
                                amp = this.dsAudioEffects6.Filters_Get(id).DynamicAmplify_CurrentAmplification;
                            }

                            if (id < this.dsAudioEffects7.Filters_Count())
                            {
                                amp = this.dsAudioEffects7.Filters_Get(id).DynamicAmplify_CurrentAmplification;
                            }

                            // Last test in the sequence, so when chain 8 holds a filter at id, its
                            // value always wins over every earlier chain.
                            if (id < this.dsAudioEffects8.Filters_Count())
                            {
                                amp = this.dsAudioEffects8.Filters_Get(id).DynamicAmplify_CurrentAmplification;
                            }
                        }

                        break;
                }

                // Normal exit, taken whenever no exception was raised, including when nothing
                // matched.
                return amp;
            }
            catch
            {
            }

            // Reached only after an exception was swallowed. Amp then holds whatever was assigned
            // before the throw: 0.0, or, in the -1 path, the value from an earlier chain when a
            // later chain threw.
            return amp;
        }

        /// <summary>
        /// Writes echo settings to the filter at position id in the chosen chain, or to that
        /// position in every chain that has it when streamIndex is -1. Values are passed through
        /// without range checks; numDelays, being a byte, is limited to 0 to 255. Nothing is
        /// returned, so a caller cannot tell whether any filter was changed.
        /// </summary>
        public void Audio_Effects_EchoDelay(int streamIndex, int id, int delayAmp, int delay, bool highpass, bool killMain, byte numDelays)
        {
            // One try spans the whole switch, so the first exception ends all further writes and
            // is then discarded.
            try
            {
                // Uses the same index-to-chain mapping as the getter above.
                switch (streamIndex)
                {
                    case 0:
                        // If id is not below the count, this chain is left untouched and the call
                        // returns silently.
                        if (id < this.dsAudioEffects1.Filters_Count())
                        {
                            // Filters_Get is called again for each property, and the writes run in
                            // the order Delay, DelayAmp, Highpass, KillMain, NumDelays. If one
                            // write throws, the earlier ones stay applied and the later ones are
                            // skipped.
                            this.dsAudioEffects1.Filters_Get(id).EchoDelay_Delay = delay;
                            this.dsAudioEffects1.Filters_Get(id).EchoDelay_DelayAmp = delayAmp;
                            this.dsAudioEffects1.Filters_Get(id).EchoDelay_Highpass = highpass;
                            this.dsAudioEffects1.Filters_Get(id).EchoDelay_KillMain = killMain;
                            this.dsAudioEffects1.Filters_Get(id).EchoDelay_NumDelays = numDelays;
                        }

                        break;
                    // Same five writes against the second chain, bounded by its own filter count.
                    case 1:
                        if (id < this.dsAudioEffects2.Filters_Count())
                        {
                            this.dsAudioEffects2.Filters_Get(id).EchoDelay_Delay = delay;
                            this.dsAudioEffects2.Filters_Get(id).EchoDelay_DelayAmp = delayAmp;
                            this.dsAudioEffects2.Filters_Get(id).EchoDelay_Highpass = highpass;
                            this.dsAudioEffects2.Filters_Get(id).EchoDelay_KillMain = killMain;
                            this.dsAudioEffects2.Filters_Get(id).EchoDelay_NumDelays = numDelays;
                        }

                        break;
                    case 2:
                        if (id < this.dsAudioEffects3.Filters_Count())
                        {
                            this.dsAudioEffects3.Filters_Get(id).EchoDelay_Delay = delay;
                            this.dsAudioEffects3.Filters_Get(id).EchoDelay_DelayAmp = delayAmp;
                            this.dsAudioEffects3.Filters_Get(id).EchoDelay_Highpass = highpass;
                            this.dsAudioEffects3.Filters_Get(id).EchoDelay_KillMain = killMain;
                            this.dsAudioEffects3.Filters_Get(id).EchoDelay_NumDelays = numDelays;
                        }

                        break;
                    case 3:
                        if (id < this.dsAudioEffects4.Filters_Count())
                        {
                            this.dsAudioEffects4.Filters_Get(id).EchoDelay_Delay = delay;
                            this.dsAudioEffects4.Filters_Get(id).EchoDelay_DelayAmp = delayAmp;
                            this.dsAudioEffects4.Filters_Get(id).EchoDelay_Highpass = highpass;
                            this.dsAudioEffects4.Filters_Get(id).EchoDelay_KillMain = killMain;
                            this.dsAudioEffects4.Filters_Get(id).EchoDelay_NumDelays = numDelays;
                        }

                        break;
                    // Cases 4 to 7 repeat the pattern for chains five to eight.
                    case 4:
                        if (id < this.dsAudioEffects5.Filters_Count())
                        {
                            this.dsAudioEffects5.Filters_Get(id).EchoDelay_Delay = delay;
                            this.dsAudioEffects5.Filters_Get(id).EchoDelay_DelayAmp = delayAmp;
                            this.dsAudioEffects5.Filters_Get(id).EchoDelay_Highpass = highpass;
                            this.dsAudioEffects5.Filters_Get(id).EchoDelay_KillMain = killMain;
                            this.dsAudioEffects5.Filters_Get(id).EchoDelay_NumDelays = numDelays;
                        }

                        break;
                    case 5:
                        if (id < this.dsAudioEffects6.Filters_Count())
                        {
                            this.dsAudioEffects6.Filters_Get(id).EchoDelay_Delay = delay;
                            this.dsAudioEffects6.Filters_Get(id).EchoDelay_DelayAmp = delayAmp;
                            this.dsAudioEffects6.Filters_Get(id).EchoDelay_Highpass = highpass;
                            this.dsAudioEffects6.Filters_Get(id).EchoDelay_KillMain = killMain;
                            this.dsAudioEffects6.Filters_Get(id).EchoDelay_NumDelays = numDelays;
                        }

                        break;
                    case 6:
                        if (id < this.dsAudioEffects7.Filters_Count())
                        {
                            this.dsAudioEffects7.Filters_Get(id).EchoDelay_Delay = delay;
                            this.dsAudioEffects7.Filters_Get(id).EchoDelay_DelayAmp = delayAmp;
                            this.dsAudioEffects7.Filters_Get(id).EchoDelay_Highpass = highpass;
                            this.dsAudioEffects7.Filters_Get(id).EchoDelay_KillMain = killMain;
                            this.dsAudioEffects7.Filters_Get(id).EchoDelay_NumDelays = numDelays;
                        }

                        break;
                    case 7:
                        if (id < this.dsAudioEffects8.Filters_Count())
                        {
                            this.dsAudioEffects8.Filters_Get(id).EchoDelay_Delay = delay;
                            this.dsAudioEffects8.Filters_Get(id).EchoDelay_DelayAmp = delayAmp;
                            this.dsAudioEffects8.Filters_Get(id).EchoDelay_Highpass = highpass;
                            this.dsAudioEffects8.Filters_Get(id).EchoDelay_KillMain = killMain;
                            this.dsAudioEffects8.Filters_Get(id).EchoDelay_NumDelays = numDelays;
                        }

                        break;
                    // Here -1 updates every matching chain, whereas the getter keeps only the last
                    // chain's value; other unmapped indexes change nothing.
                    default:
                        // Chains are tested one by one, so a chain with too few filters is skipped
                        // while the others are still updated.
                        if (streamIndex == -1)
                        {
                            // A throw in any chain stops the whole broadcast. For example, if
                            // chain 3 throws, chains 1 and 2 keep their new settings, chain 3 may
                            // be partly written, and chains 4 to 8 are not touched.
                            if (id < this.dsAudioEffects1.Filters_Count())
                            {
                                this.dsAudioEffects1.Filters_Get(id).EchoDelay_Delay = delay;
                                this.dsAudioEffects1.Filters_Get(id).EchoDelay_DelayAmp = delayAmp;
                                this.dsAudioEffects1.Filters_Get(id).EchoDelay_Highpass = highpass;
                                this.dsAudioEffects1.Filters_Get(id).EchoDelay_KillMain = killMain;
                                this.dsAudioEffects1.Filters_Get(id).EchoDelay_NumDelays = numDelays;
                            }

                            if (id < this.dsAudioEffects2.Filters_Count())
                            {
                                this.dsAudioEffects2.Filters_Get(id).EchoDelay_Delay = delay;
                                this.dsAudioEffects2.Filters_Get(id).EchoDelay_DelayAmp = delayAmp;
                                this.dsAudioEffects2.Filters_Get(id).EchoDelay_Highpass = highpass;
                                this.dsAudioEffects2.Filters_Get(id).EchoDelay_KillMain = killMain;
                                this.dsAudioEffects2.Filters_Get(id).EchoDelay_NumDelays = numDelays;
                            }

                            if (id < this.dsAudioEffects3.Filters_Count())
                            {
                                this.dsAudioEffects3.Filters_Get(id).EchoDelay_Delay = delay;
                                this.dsAudioEffects3.Filters_Get(id).EchoDelay_DelayAmp = delayAmp;
                                this.dsAudioEffects3.Filters_Get(id).EchoDelay_Highpass = highpass;
                                this.dsAudioEffects3.Filters_Get(id).EchoDelay_KillMain = killMain;
                                this.dsAudioEffects3.Filters_Get(id).EchoDelay_NumDelays = numDelays;
                            }

                            if (id < this.dsAudioEffects4.Filters_Count())
                            {
                                this.dsAudioEffects4.Filters_Get(id).EchoDelay_Delay = delay;
                                this.dsAudioEffects4.Filters_Get(id).EchoDelay_DelayAmp = delayAmp;
                                this.dsAudioEffects4.Filters_Get(id).EchoDelay_Highpass = highpass;
                                this.dsAudioEffects4.Filters_Get(id).EchoDelay_KillMain = killMain;
                                this.dsAudioEffects4.Filters_Get(id).EchoDelay_NumDelays = numDelays;
                            }

                            if (id < this.dsAudioEffects5.Filters_Count())
                            {
                                this.dsAudioEffects5.Filters_Get(id).EchoDelay_Delay = delay;
                                this.dsAudioEffects5.Filters_Get(id).EchoDelay_DelayAmp = delayAmp;
                                this.dsAudioEffects5.Filters_Get(id).EchoDelay_Highpass = highpass;
                                this.dsAudioEffects5.Filters_Get(id).EchoDelay_KillMain = killMain;
                                this.dsAudioEffects5.Filters_Get(id).EchoDelay_NumDelays = numDelays;
                            }

                            if (id < this.dsAudioEffects6.Filters_Count())
                            {
                                this.dsAudioEffects6.Filters_Get(id).EchoDelay_Delay = delay;
                                this.dsAudioEffects6.Filters_Get(id).EchoDelay_DelayAmp = delayAmp;
                                this.dsAudioEffects6.Filters_Get(id).EchoDelay_Highpass = highpass;
                                this.dsAudioEffects6.Filters_Get(id).EchoDelay_KillMain = killMain;
                                this.dsAudioEffects6.Filters_Get(id).EchoDelay_NumDelays = numDelays;
                            }

                            if (id < this.dsAudioEffects7.Filters_Count())
                            {
                                this.dsAudioEffects7.Filters_Get(id).EchoDelay_Delay = delay;
                                this.dsAudioEffects7.Filters_Get(id).EchoDelay_DelayAmp = delayAmp;
                                this.dsAudioEffects7.Filters_Get(id).EchoDelay_Highpass = highpass;
                                this.dsAudioEffects7.Filters_Get(id).EchoDelay_KillMain = killMain;
                                this.dsAudioEffects7.Filters_Get(id).EchoDelay_NumDelays = numDelays;
                            }

                            // Chain 8 is the last one written, so after a full -1 call every chain
                            // with a filter at id holds identical echo settings.
                            if (id < this.dsAudioEffects8.Filters_Count())
                            {
                                this.dsAudioEffects8.Filters_Get(id).EchoDelay_Delay = delay;
                                this.dsAudioEffects8.Filters_Get(id).EchoDelay_DelayAmp = delayAmp;
                                this.dsAudioEffects8.Filters_Get(id).EchoDelay_Highpass = highpass;
                                this.dsAudioEffects8.Filters_Get(id).EchoDelay_KillMain = killMain;
                                this.dsAudioEffects8.Filters_Get(id).EchoDelay_NumDelays = numDelays;
                            }
                        }

                        // After a -1 broadcast, control goes straight to the end of the method;
                        // nothing is reported back.
                        break;
                }
            }
            catch
            {
            }
        }
        #endregion
    }
}
