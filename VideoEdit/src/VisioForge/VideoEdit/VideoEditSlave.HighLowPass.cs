/*
 * Pushes a filter setting, a cutoff value plus a separate flag, into one filter entry of the audio
 * effect chains held in the fields dsAudioEffects1 through dsAudioEffects8. The three methods
 * share one shape and differ only in which pair of properties they write: high-pass, low-pass or
 * notch. streamIndex picks the target: -1 means all eight chains, 0 to 7 means the single chain
 * one number higher, and any other value matches no case and changes nothing. Before each write,
 * the filter position id is compared against that chain's Filters_Count, so a chain with too few
 * filters is skipped. Exceptions are swallowed and nothing is returned, so callers get no sign of
 * whether any write happened.
 */
namespace VisioForge.VideoEdit
{
    public sealed partial class VideoEditSlave : System.IDisposable
    {
        /// <summary>
        /// Writes HighPass_CutOff and HighPass_Separate on the filter at position id, in the chain
        /// or chains chosen by streamIndex; the low-pass and notch properties of that same filter
        /// are left as they were.
        /// </summary>
        public void Audio_Effects_HighPass(int streamIndex, int id, int cutOff, bool separate)
        {
            // The try encloses the whole switch, so the first exception from any chain ends the
            // method there; with streamIndex -1, the chains after the failing one keep their
            // previous values.
            try
            {
                // The mapping is shifted by one: streamIndex 0 selects dsAudioEffects1 and
                // streamIndex 7 selects dsAudioEffects8. A value such as 8 or -2 falls through
                // every case, and the method returns with no change.
                switch (streamIndex)
                {
                    // Each of the eight chains is checked on its own, so the update can land on
                    // only some of them. For example, with id 3, a chain holding four filters is
                    // updated, while a chain holding three is skipped because 3 < 3 is false.
                    case -1:
                        // Only the upper bound is tested. A count of 3 accepts ids 0, 1 and 2 and
                        // rejects 3; a chain with zero filters accepts no id at all.
                        if (id < dsAudioEffects1.Filters_Count())
                        {
                            // cutOff goes through unchanged, with no range or sign check here, so
                            // zero or negative values reach the filter as given. It is written
                            // before the flag; if this write throws, the flag is not set.
                            dsAudioEffects1.Filters_Get(id).HighPass_CutOff = cutOff;
                            // Filters_Get is called again here instead of reusing the earlier
                            // result, so each property write does its own lookup by id.
                            dsAudioEffects1.Filters_Get(id).HighPass_Separate = separate;
                        }

                        // The second chain gets the same gated pair of writes; its count is read
                        // fresh and does not depend on the first chain's result.
                        if (id < dsAudioEffects2.Filters_Count())
                        {
                            dsAudioEffects2.Filters_Get(id).HighPass_CutOff = cutOff;
                            dsAudioEffects2.Filters_Get(id).HighPass_Separate = separate;
                        }

                        if (id < dsAudioEffects3.Filters_Count())
                        {
                            dsAudioEffects3.Filters_Get(id).HighPass_CutOff = cutOff;
                            dsAudioEffects3.Filters_Get(id).HighPass_Separate = separate;
                        }

                        if (id < dsAudioEffects4.Filters_Count())
                        {
                            dsAudioEffects4.Filters_Get(id).HighPass_CutOff = cutOff;
                            dsAudioEffects4.Filters_Get(id).HighPass_Separate = separate;
                        }

                        if (id < dsAudioEffects5.Filters_Count())
                        {
                            dsAudioEffects5.Filters_Get(id).HighPass_CutOff = cutOff;
                            dsAudioEffects5.Filters_Get(id).HighPass_Separate = separate;
                        }

                        if (id < dsAudioEffects6.Filters_Count())
                        {
                            dsAudioEffects6.Filters_Get(id).HighPass_CutOff = cutOff;
                            dsAudioEffects6.Filters_Get(id).HighPass_Separate = separate;
                        }

                        if (id < dsAudioEffects7.Filters_Count())
                        {
                            dsAudioEffects7.Filters_Get(id).HighPass_CutOff = cutOff;
                            dsAudioEffects7.Filters_Get(id).HighPass_Separate = separate;
                        }

                        // The last chain in the all-chains pass is reached only if none of the
                        // seven earlier writes threw.
                        if (id < dsAudioEffects8.Filters_Count())
                        {
                            dsAudioEffects8.Filters_Get(id).HighPass_CutOff = cutOff;
                            dsAudioEffects8.Filters_Get(id).HighPass_Separate = separate;
                        }

                        break;
                    // Targets dsAudioEffects1 only; the other seven chains are not read at all.
                    case 0:
                        if (id < dsAudioEffects1.Filters_Count())
                        {
                            dsAudioEffects1.Filters_Get(id).HighPass_CutOff = cutOff;
                            dsAudioEffects1.Filters_Get(id).HighPass_Separate = separate;
                        }

                        break;
                    // streamIndex 1 maps to dsAudioEffects2, following the same one-higher rule as
                    // every single-chain case.
                    case 1:
                        if (id < dsAudioEffects2.Filters_Count())
                        {
                            dsAudioEffects2.Filters_Get(id).HighPass_CutOff = cutOff;
                            dsAudioEffects2.Filters_Get(id).HighPass_Separate = separate;
                        }

                        break;
                    case 2:
                        if (id < dsAudioEffects3.Filters_Count())
                        {
                            dsAudioEffects3.Filters_Get(id).HighPass_CutOff = cutOff;
                            dsAudioEffects3.Filters_Get(id).HighPass_Separate = separate;
                        }

                        break;
                    case 3:
                        if (id < dsAudioEffects4.Filters_Count())
                        {
                            dsAudioEffects4.Filters_Get(id).HighPass_CutOff = cutOff;
                            dsAudioEffects4.Filters_Get(id).HighPass_Separate = separate;
                        }

                        break;
                    // For example, streamIndex 4 with id 0 updates the first filter of
                    // dsAudioEffects5, provided that chain holds at least one filter.
                    case 4:
                        if (id < dsAudioEffects5.Filters_Count())
                        {
                            dsAudioEffects5.Filters_Get(id).HighPass_CutOff = cutOff;
                            dsAudioEffects5.Filters_Get(id).HighPass_Separate = separate;
                        }

                        break;
                    case 5:
                        if (id < dsAudioEffects6.Filters_Count())
                        {
                            dsAudioEffects6.Filters_Get(id).HighPass_CutOff = cutOff;
                            dsAudioEffects6.Filters_Get(id).HighPass_Separate = separate;
                        }

                        break;
                    case 6:
                        if (id < dsAudioEffects7.Filters_Count())
                        {
                            dsAudioEffects7.Filters_Get(id).HighPass_CutOff = cutOff;
                            dsAudioEffects7.Filters_Get(id).HighPass_Separate = separate;
                        }

                        break;
                    // The highest accepted streamIndex is 7, which reaches dsAudioEffects8, the
                    // last chain field.
                    case 7:
                        if (id < dsAudioEffects8.Filters_Count())
                        {
                            dsAudioEffects8.Filters_Get(id).HighPass_CutOff = cutOff;
                            dsAudioEffects8.Filters_Get(id).HighPass_Separate = separate;
                        }

                        break;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same selection and gating as Audio_Effects_HighPass, but it writes LowPass_CutOff and
        /// LowPass_Separate. Calling both methods on the same id sets both pairs on one filter, and
        /// neither call resets the other's values.
        /// </summary>
        public void Audio_Effects_LowPass(int streamIndex, int id, int cutOff, bool separate)
        {
            // As in the high-pass method, a single try around the switch means a failure stops all
            // later writes, and nothing reaches the caller.
            try
            {
                // Values outside -1 to 7 leave every chain untouched, with no exception and no
                // return value to show it.
                switch (streamIndex)
                {
                    // Updates chains 1 to 8 in order, writing to each only where id is below that
                    // chain's filter count.
                    case -1:
                        if (id < dsAudioEffects1.Filters_Count())
                        {
                            // The low-pass cutoff is written unchecked, before the flag, just like
                            // the high-pass cutoff.
                            dsAudioEffects1.Filters_Get(id).LowPass_CutOff = cutOff;
                            dsAudioEffects1.Filters_Get(id).LowPass_Separate = separate;
                        }

                        if (id < dsAudioEffects2.Filters_Count())
                        {
                            dsAudioEffects2.Filters_Get(id).LowPass_CutOff = cutOff;
                            dsAudioEffects2.Filters_Get(id).LowPass_Separate = separate;
                        }

                        if (id < dsAudioEffects3.Filters_Count())
                        {
                            dsAudioEffects3.Filters_Get(id).LowPass_CutOff = cutOff;
                            dsAudioEffects3.Filters_Get(id).LowPass_Separate = separate;
                        }

                        if (id < dsAudioEffects4.Filters_Count())
                        {
                            dsAudioEffects4.Filters_Get(id).LowPass_CutOff = cutOff;
                            dsAudioEffects4.Filters_Get(id).LowPass_Separate = separate;
                        }

                        if (id < dsAudioEffects5.Filters_Count())
                        {
                            dsAudioEffects5.Filters_Get(id).LowPass_CutOff = cutOff;
                            dsAudioEffects5.Filters_Get(id).LowPass_Separate = separate;
                        }

                        if (id < dsAudioEffects6.Filters_Count())
                        {
                            dsAudioEffects6.Filters_Get(id).LowPass_CutOff = cutOff;
                            dsAudioEffects6.Filters_Get(id).LowPass_Separate = separate;
                        }

                        if (id < dsAudioEffects7.Filters_Count())
                        {
                            dsAudioEffects7.Filters_Get(id).LowPass_CutOff = cutOff;
                            dsAudioEffects7.Filters_Get(id).LowPass_Separate = separate;
                        }

                        if (id < dsAudioEffects8.Filters_Count())
                        {
                            dsAudioEffects8.Filters_Get(id).LowPass_CutOff = cutOff;
                            dsAudioEffects8.Filters_Get(id).LowPass_Separate = separate;
                        }

                        // After the all-chains pass, the method returns; there is no summary of
                        // how many chains were actually changed.
                        break;
                    // Index 0 maps to dsAudioEffects1, the same off-by-one mapping as the
                    // high-pass switch.
                    case 0:
                        if (id < dsAudioEffects1.Filters_Count())
                        {
                            dsAudioEffects1.Filters_Get(id).LowPass_CutOff = cutOff;
                            dsAudioEffects1.Filters_Get(id).LowPass_Separate = separate;
                        }

                        break;
                    case 1:
                        if (id < dsAudioEffects2.Filters_Count())
                        {
                            dsAudioEffects2.Filters_Get(id).LowPass_CutOff = cutOff;
                            dsAudioEffects2.Filters_Get(id).LowPass_Separate = separate;
                        }

                        break;
                    case 2:
                        if (id < dsAudioEffects3.Filters_Count())
                        {
                            dsAudioEffects3.Filters_Get(id).LowPass_CutOff = cutOff;
                            dsAudioEffects3.Filters_Get(id).LowPass_Separate = separate;
                        }

                        break;
                    case 3:
                        if (id < dsAudioEffects4.Filters_Count())
                        {
                            dsAudioEffects4.Filters_Get(id).LowPass_CutOff = cutOff;
                            dsAudioEffects4.Filters_Get(id).LowPass_Separate = separate;
                        }

                        break;
                    // streamIndex 4 maps to dsAudioEffects5.
                    case 4:
                        if (id < dsAudioEffects5.Filters_Count())
                        {
                            dsAudioEffects5.Filters_Get(id).LowPass_CutOff = cutOff;
                            dsAudioEffects5.Filters_Get(id).LowPass_Separate = separate;
                        }

                        break;
                    case 5:
                        if (id < dsAudioEffects6.Filters_Count())
                        {
                            dsAudioEffects6.Filters_Get(id).LowPass_CutOff = cutOff;
                            dsAudioEffects6.Filters_Get(id).LowPass_Separate = separate;
                        }

                        break;
                    case 6:
                        if (id < dsAudioEffects7.Filters_Count())
                        {
                            dsAudioEffects7.Filters_Get(id).LowPass_CutOff = cutOff;
                            dsAudioEffects7.Filters_Get(id).LowPass_Separate = separate;
                        }

                        break;
                    // streamIndex 7 maps to dsAudioEffects8, the last case; anything higher is
                    // ignored.
                    case 7:
                        if (id < dsAudioEffects8.Filters_Count())
                        {
                            dsAudioEffects8.Filters_Get(id).LowPass_CutOff = cutOff;
                            dsAudioEffects8.Filters_Get(id).LowPass_Separate = separate;
                        }

                        break;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same selection and gating as the other two methods, applied to Notch_CutOff and
        /// Notch_Separate. The parameter is named cutOff here too, and it is passed through without
        /// any conversion.
        /// </summary>
        public void Audio_Effects_Notch(int streamIndex, int id, int cutOff, bool separate)
        {
            // Any exception from the Filters_Count or Filters_Get calls, or from the property
            // writes, is absorbed by the empty catch below.
            try
            {
                // Only -1 and 0 to 7 have cases, so, for example, streamIndex 9 is a silent no-op.
                switch (streamIndex)
                {
                    // Writes the notch pair into every chain whose filter count exceeds id. The
                    // result can be that some chains carry the new notch setting and others do
                    // not.
                    case -1:
                        if (id < dsAudioEffects1.Filters_Count())
                        {
                            // The cutoff is written before the separate flag; if this write
                            // throws, the flag is left at its previous value.
                            dsAudioEffects1.Filters_Get(id).Notch_CutOff = cutOff;
                            dsAudioEffects1.Filters_Get(id).Notch_Separate = separate;
                        }

                        if (id < dsAudioEffects2.Filters_Count())
                        {
                            dsAudioEffects2.Filters_Get(id).Notch_CutOff = cutOff;
                            dsAudioEffects2.Filters_Get(id).Notch_Separate = separate;
                        }

                        if (id < dsAudioEffects3.Filters_Count())
                        {
                            dsAudioEffects3.Filters_Get(id).Notch_CutOff = cutOff;
                            dsAudioEffects3.Filters_Get(id).Notch_Separate = separate;
                        }

                        if (id < dsAudioEffects4.Filters_Count())
                        {
                            dsAudioEffects4.Filters_Get(id).Notch_CutOff = cutOff;
                            dsAudioEffects4.Filters_Get(id).Notch_Separate = separate;
                        }

                        if (id < dsAudioEffects5.Filters_Count())
                        {
                            dsAudioEffects5.Filters_Get(id).Notch_CutOff = cutOff;
                            dsAudioEffects5.Filters_Get(id).Notch_Separate = separate;
                        }

                        if (id < dsAudioEffects6.Filters_Count())
                        {
                            dsAudioEffects6.Filters_Get(id).Notch_CutOff = cutOff;
                            dsAudioEffects6.Filters_Get(id).Notch_Separate = separate;
                        }

                        if (id < dsAudioEffects7.Filters_Count())
                        {
                            dsAudioEffects7.Filters_Get(id).Notch_CutOff = cutOff;
                            dsAudioEffects7.Filters_Get(id).Notch_Separate = separate;
                        }

                        if (id < dsAudioEffects8.Filters_Count())
                        {
                            dsAudioEffects8.Filters_Get(id).Notch_CutOff = cutOff;
                            dsAudioEffects8.Filters_Get(id).Notch_Separate = separate;
                        }

                        // Ends the all-chains notch pass; a chain skipped by its count check keeps
                        // its old notch values.
                        break;
                    // Targets dsAudioEffects1 alone.
                    case 0:
                        if (id < dsAudioEffects1.Filters_Count())
                        {
                            dsAudioEffects1.Filters_Get(id).Notch_CutOff = cutOff;
                            dsAudioEffects1.Filters_Get(id).Notch_Separate = separate;
                        }

                        break;
                    case 1:
                        if (id < dsAudioEffects2.Filters_Count())
                        {
                            dsAudioEffects2.Filters_Get(id).Notch_CutOff = cutOff;
                            dsAudioEffects2.Filters_Get(id).Notch_Separate = separate;
                        }

                        break;
                    case 2:
                        if (id < dsAudioEffects3.Filters_Count())
                        {
                            dsAudioEffects3.Filters_Get(id).Notch_CutOff = cutOff;
                            dsAudioEffects3.Filters_Get(id).Notch_Separate = separate;
                        }

                        break;
                    case 3:
                        if (id < dsAudioEffects4.Filters_Count())
                        {
                            dsAudioEffects4.Filters_Get(id).Notch_CutOff = cutOff;
                            dsAudioEffects4.Filters_Get(id).Notch_Separate = separate;
                        }

                        break;
                    // streamIndex 4 maps to dsAudioEffects5.
                    case 4:
                        if (id < dsAudioEffects5.Filters_Count())
                        {
                            dsAudioEffects5.Filters_Get(id).Notch_CutOff = cutOff;
                            dsAudioEffects5.Filters_Get(id).Notch_Separate = separate;
                        }

                        break;
                    case 5:
                        if (id < dsAudioEffects6.Filters_Count())
                        {
                            dsAudioEffects6.Filters_Get(id).Notch_CutOff = cutOff;
                            dsAudioEffects6.Filters_Get(id).Notch_Separate = separate;
                        }

                        break;
                    case 6:
                        if (id < dsAudioEffects7.Filters_Count())
                        {
                            dsAudioEffects7.Filters_Get(id).Notch_CutOff = cutOff;
                            dsAudioEffects7.Filters_Get(id).Notch_Separate = separate;
                        }

                        break;
                    // The final case maps streamIndex 7 to dsAudioEffects8; if id is not below
                    // that chain's count, the call leaves every chain unchanged.
                    case 7:
                        if (id < dsAudioEffects8.Filters_Count())
                        {
                            dsAudioEffects8.Filters_Get(id).Notch_CutOff = cutOff;
                            dsAudioEffects8.Filters_Get(id).Notch_Separate = separate;
                        }

                        break;
                }
            }
            catch
            {
            }
        }
    }
}
