/*
 * Forwards audio effect settings to up to eight effect chains held in the fields dsAudioEffects1
 * through dsAudioEffects8. A stream index of 0 to 7 picks one chain, and -1 applies the same
 * change to all eight in turn. Each setter first calls FeatureGate.StringTable.eWgirByVv with its
 * own constant, and only then looks up the filter at position id in each selected chain and writes
 * an equalizer band, an equalizer preset name or the flanger parameters onto it. A filter is
 * written only when id is below that chain's Filters_Count, so chains with fewer filters are
 * passed over without notice. Exceptions raised inside the setters' try blocks end in empty catch
 * blocks, so the caller gets no error, while the preset list is read from the first chain alone
 * and is not wrapped.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

#pragma warning disable CS1591

namespace VisioForge.VideoEdit
{
    public sealed partial class VideoEditSlave : IDisposable
    {
        /// <summary>
        /// Sets one equalizer band on the filter at position id: index and value are handed to
        /// SetEqualizer_Band unchanged, with no range check here. For example, streamIndex 2, id 0,
        /// index 3 and value 5 call SetEqualizer_Band(3, 5) on filter 0 of dsAudioEffects3,
        /// provided that chain holds at least one filter.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Audio_Effects_Equalizer_Band_Set(int streamIndex, int id, int index, int value)
        {
            // The body runs only when this call with 80 returns true; there is no else branch, so
            // a false result leaves every chain unchanged and the method returns normally.
            if (FeatureGate.StringTable.eWgirByVv(80))
            {
                // Any exception from the lookups or setters below lands in the empty catch, so the
                // caller cannot tell whether the band was applied. With streamIndex -1, a throw on
                // one chain also skips every chain after it, because they are updated one after
                // another inside the same try.
                try
                {
                    // Negative values other than -1 match neither branch below, so they change
                    // nothing and raise no error.
                    if (streamIndex < 0)
                    {
                        if (streamIndex == -1)
                        {
                            // Each chain is checked against its own count. With id 2 and chains 1,
                            // 2 and 3 holding 3, 1 and 4 filters, dsAudioEffects1 and
                            // dsAudioEffects3 are updated and dsAudioEffects2 is skipped. The
                            // check is only an upper bound: a negative id passes it and reaches
                            // Filters_Get.
                            if (id < dsAudioEffects1.Filters_Count())
                            {
                                dsAudioEffects1.Filters_Get(id).SetEqualizer_Band(index, value);
                            }

                            if (id < dsAudioEffects2.Filters_Count())
                            {
                                dsAudioEffects2.Filters_Get(id).SetEqualizer_Band(index, value);
                            }

                            if (id < dsAudioEffects3.Filters_Count())
                            {
                                dsAudioEffects3.Filters_Get(id).SetEqualizer_Band(index, value);
                            }

                            if (id < dsAudioEffects4.Filters_Count())
                            {
                                dsAudioEffects4.Filters_Get(id).SetEqualizer_Band(index, value);
                            }

                            if (id < dsAudioEffects5.Filters_Count())
                            {
                                dsAudioEffects5.Filters_Get(id).SetEqualizer_Band(index, value);
                            }

                            if (id < dsAudioEffects6.Filters_Count())
                            {
                                dsAudioEffects6.Filters_Get(id).SetEqualizer_Band(index, value);
                            }

                            if (id < dsAudioEffects7.Filters_Count())
                            {
                                dsAudioEffects7.Filters_Get(id).SetEqualizer_Band(index, value);
                            }

                            if (id < dsAudioEffects8.Filters_Count())
                            {
                                dsAudioEffects8.Filters_Get(id).SetEqualizer_Band(index, value);
                            }

                            // Reached only after all eight checks have run; returning here keeps
                            // the broadcast case from continuing past the if blocks.
                            return;
                        }
                    }
                    else
                    {
                        // Index n selects the field dsAudioEffects(n+1), so 0 maps to
                        // dsAudioEffects1 and 7 to dsAudioEffects8. Values above 7 match no case
                        // and leave every chain untouched.
                        switch (streamIndex)
                        {
                            case 0:
                                if (id < dsAudioEffects1.Filters_Count())
                                {
                                    dsAudioEffects1.Filters_Get(id).SetEqualizer_Band(index, value);
                                }

                                break;
                            case 1:
                                if (id < dsAudioEffects2.Filters_Count())
                                {
                                    dsAudioEffects2.Filters_Get(id).SetEqualizer_Band(index, value);
                                }

                                break;
                            case 2:
                                if (id < dsAudioEffects3.Filters_Count())
                                {
                                    dsAudioEffects3.Filters_Get(id).SetEqualizer_Band(index, value);
                                }

                                break;
                            case 3:
                                if (id < dsAudioEffects4.Filters_Count())
                                {
                                    dsAudioEffects4.Filters_Get(id).SetEqualizer_Band(index, value);
                                }

                                break;
                            case 4:
                                if (id < dsAudioEffects5.Filters_Count())
                                {
                                    dsAudioEffects5.Filters_Get(id).SetEqualizer_Band(index, value);
                                }

                                break;
                            case 5:
                                if (id < dsAudioEffects6.Filters_Count())
                                {
                                    dsAudioEffects6.Filters_Get(id).SetEqualizer_Band(index, value);
                                }

                                break;
                            case 6:
                                if (id < dsAudioEffects7.Filters_Count())
                                {
                                    dsAudioEffects7.Filters_Get(id).SetEqualizer_Band(index, value);
                                }

                                break;
                            // Seven is the highest index the switch handles; a further chain would
                            // need both a case here and a matching block in the -1 branch above,
                            // or it would never be reached.
                            case 7:
                                if (id < dsAudioEffects8.Filters_Count())
                                {
                                    dsAudioEffects8.Filters_Get(id).SetEqualizer_Band(index, value);
                                }

                                break;
                        }
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Returns the EqualizerPresets list of dsAudioEffects1 only; the other seven chains are
        /// not consulted. There is no gate check and no try here, unlike the setters, so anything
        /// the property throws reaches the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<string> Audio_Effects_Equalizer_Presets()
        {
            return dsAudioEffects1.EqualizerPresets;
        }

        /// <summary>
        /// Assigns name to Equalizer_Preset on the filter at position id, using the same stream
        /// routing as the band setter: 0 to 7 for one chain, -1 for all eight, anything else for
        /// none. The name is passed through as given and is not checked against the list from
        /// Audio_Effects_Equalizer_Presets.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Audio_Effects_Equalizer_Preset_Set(int streamIndex, int id, string name)
        {
            // The condition is negated here: the body runs only when eWgirByVv(84) returns false,
            // the opposite of the band setter, so a true result makes this call do nothing.
            if (!FeatureGate.StringTable.eWgirByVv(84))
            {
                // Failures in the assignments below are swallowed by the empty catch at the end,
                // leaving the caller unaware of any chain that did not take the preset.
                try
                {
                    // As in the band setter, a negative index other than -1 skips both branches
                    // and the method ends without a change.
                    if (streamIndex < 0)
                    {
                        if (streamIndex == -1)
                        {
                            // With id 0, every chain holding at least one filter gets the same
                            // preset name on its first filter, in order from dsAudioEffects1 to
                            // dsAudioEffects8.
                            if (id < dsAudioEffects1.Filters_Count())
                            {
                                dsAudioEffects1.Filters_Get(id).Equalizer_Preset = name;
                            }

                            if (id < dsAudioEffects2.Filters_Count())
                            {
                                dsAudioEffects2.Filters_Get(id).Equalizer_Preset = name;
                            }

                            if (id < dsAudioEffects3.Filters_Count())
                            {
                                dsAudioEffects3.Filters_Get(id).Equalizer_Preset = name;
                            }
                            
                            if (id < dsAudioEffects4.Filters_Count())
                            {
                                dsAudioEffects4.Filters_Get(id).Equalizer_Preset = name;
                            }
                            
                            if (id < dsAudioEffects5.Filters_Count())
                            {
                                dsAudioEffects5.Filters_Get(id).Equalizer_Preset = name;
                            }
                            
                            if (id < dsAudioEffects6.Filters_Count())
                            {
                                dsAudioEffects6.Filters_Get(id).Equalizer_Preset = name;
                            }

                            if (id < dsAudioEffects7.Filters_Count())
                            {
                                dsAudioEffects7.Filters_Get(id).Equalizer_Preset = name;
                            }

                            if (id < dsAudioEffects8.Filters_Count())
                            {
                                dsAudioEffects8.Filters_Get(id).Equalizer_Preset = name;
                            }

                            // Leaves after the broadcast so the switch below is not evaluated for
                            // -1.
                            return;
                        }
                    }
                    else
                    {
                        // Each case writes to a single chain and only if id is below its count; an
                        // index of 8 or more falls through with no effect.
                        switch (streamIndex)
                        {
                            case 0:
                                if (id < dsAudioEffects1.Filters_Count())
                                {
                                    dsAudioEffects1.Filters_Get(id).Equalizer_Preset = name;
                                }

                                break;
                            case 1:
                                if (id < dsAudioEffects2.Filters_Count())
                                {
                                    dsAudioEffects2.Filters_Get(id).Equalizer_Preset = name;
                                }

                                break;
                            case 2:
                                if (id < dsAudioEffects3.Filters_Count())
                                {
                                    dsAudioEffects3.Filters_Get(id).Equalizer_Preset = name;
                                }

                                break;
                            case 3:
                                if (id < dsAudioEffects4.Filters_Count())
                                {
                                    dsAudioEffects4.Filters_Get(id).Equalizer_Preset = name;
                                }

                                break;
                            case 4:
                                if (id < dsAudioEffects5.Filters_Count())
                                {
                                    dsAudioEffects5.Filters_Get(id).Equalizer_Preset = name;
                                }

                                break;
                            case 5:
                                if (id < dsAudioEffects6.Filters_Count())
                                {
                                    dsAudioEffects6.Filters_Get(id).Equalizer_Preset = name;
                                }

                                break;
                            case 6:
                                if (id < dsAudioEffects7.Filters_Count())
                                {
                                    dsAudioEffects7.Filters_Get(id).Equalizer_Preset = name;
                                }

                                break;
                            case 7:
                                // The last chain, dsAudioEffects8, is reached only through index 7
                                // or through the broadcast above.
                                if (id < dsAudioEffects8.Filters_Count())
                                {
                                    dsAudioEffects8.Filters_Get(id).Equalizer_Preset = name;
                                }

                                break;
                        }
                    }
                }
                catch  { }
            }
        }

        /// <summary>
        /// Writes four flanger values onto the filter at position id in the selected chain or
        /// chains: delay, frequency, the phase inversion flag and the separate flag. They are
        /// assigned as given, with no range checks in this method, and the routing matches the two
        /// equalizer setters.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Audio_Effects_Flanger(int streamIndex, int id, float delay, float frequency, bool phaseInvert, bool separate)
        {
            // Like the preset setter, this body runs only when the call returns false, here with
            // the constant 88.
            if (!FeatureGate.StringTable.eWgirByVv(88))
            {
                // An exception in any assignment below ends the whole call through the empty
                // catch, so some chains, or some properties of one filter, may already hold the
                // new values while the rest keep the old ones.
                try
                {
                    // A negative index other than -1 matches neither branch and leaves all chains
                    // unchanged.
                    if (streamIndex < 0)
                    {
                        if (streamIndex == -1)
                        {
                            // Every chain whose filter count exceeds id gets all four values; a
                            // chain whose count is id or less is skipped entirely.
                            if (id < dsAudioEffects1.Filters_Count())
                            {
                                // Filters_Get(id) is called again for each property, and the
                                // properties are written in the fixed order delay, frequency,
                                // phase invert, separate; if one write throws, the ones before it
                                // on this filter stay applied.
                                dsAudioEffects1.Filters_Get(id).Flanger_Delay = delay;
                                dsAudioEffects1.Filters_Get(id).Flanger_Frequency = frequency;
                                dsAudioEffects1.Filters_Get(id).Flanger_PhaseInvert = phaseInvert;
                                dsAudioEffects1.Filters_Get(id).Flanger_Separate = separate;
                            }

                            if (id < dsAudioEffects2.Filters_Count())
                            {
                                dsAudioEffects2.Filters_Get(id).Flanger_Delay = delay;
                                dsAudioEffects2.Filters_Get(id).Flanger_Frequency = frequency;
                                dsAudioEffects2.Filters_Get(id).Flanger_PhaseInvert = phaseInvert;
                                dsAudioEffects2.Filters_Get(id).Flanger_Separate = separate;
                            }

                            if (id < dsAudioEffects3.Filters_Count())
                            {
                                dsAudioEffects3.Filters_Get(id).Flanger_Delay = delay;
                                dsAudioEffects3.Filters_Get(id).Flanger_Frequency = frequency;
                                dsAudioEffects3.Filters_Get(id).Flanger_PhaseInvert = phaseInvert;
                                dsAudioEffects3.Filters_Get(id).Flanger_Separate = separate;
                            }

                            if (id < dsAudioEffects4.Filters_Count())
                            {
                                dsAudioEffects4.Filters_Get(id).Flanger_Delay = delay;
                                dsAudioEffects4.Filters_Get(id).Flanger_Frequency = frequency;
                                dsAudioEffects4.Filters_Get(id).Flanger_PhaseInvert = phaseInvert;
                                dsAudioEffects4.Filters_Get(id).Flanger_Separate = separate;
                            }

                            if (id < dsAudioEffects5.Filters_Count())
                            {
                                dsAudioEffects5.Filters_Get(id).Flanger_Delay = delay;
                                dsAudioEffects5.Filters_Get(id).Flanger_Frequency = frequency;
                                dsAudioEffects5.Filters_Get(id).Flanger_PhaseInvert = phaseInvert;
                                dsAudioEffects5.Filters_Get(id).Flanger_Separate = separate;
                            }

                            if (id < dsAudioEffects6.Filters_Count())
                            {
                                dsAudioEffects6.Filters_Get(id).Flanger_Delay = delay;
                                dsAudioEffects6.Filters_Get(id).Flanger_Frequency = frequency;
                                dsAudioEffects6.Filters_Get(id).Flanger_PhaseInvert = phaseInvert;
                                dsAudioEffects6.Filters_Get(id).Flanger_Separate = separate;
                            }

                            if (id < dsAudioEffects7.Filters_Count())
                            {
                                dsAudioEffects7.Filters_Get(id).Flanger_Delay = delay;
                                dsAudioEffects7.Filters_Get(id).Flanger_Frequency = frequency;
                                dsAudioEffects7.Filters_Get(id).Flanger_PhaseInvert = phaseInvert;
                                dsAudioEffects7.Filters_Get(id).Flanger_Separate = separate;
                            }

                            if (id < dsAudioEffects8.Filters_Count())
                            {
                                dsAudioEffects8.Filters_Get(id).Flanger_Delay = delay;
                                dsAudioEffects8.Filters_Get(id).Flanger_Frequency = frequency;
                                dsAudioEffects8.Filters_Get(id).Flanger_PhaseInvert = phaseInvert;
                                dsAudioEffects8.Filters_Get(id).Flanger_Separate = separate;
                            }

                            // Ends the broadcast once all eight chains have been visited, so the
                            // switch is never evaluated for -1.
                            return;
                        }
                    }
                    else
                    {
                        // Index n targets dsAudioEffects(n+1) alone. For example, streamIndex 4
                        // with id 1 writes the four values to filter 1 of dsAudioEffects5,
                        // provided that chain holds at least two filters.
                        switch (streamIndex)
                        {
                            case 0:
                                if (id < dsAudioEffects1.Filters_Count())
                                {
                                    dsAudioEffects1.Filters_Get(id).Flanger_Delay = delay;
                                    dsAudioEffects1.Filters_Get(id).Flanger_Frequency = frequency;
                                    dsAudioEffects1.Filters_Get(id).Flanger_PhaseInvert = phaseInvert;
                                    dsAudioEffects1.Filters_Get(id).Flanger_Separate = separate;
                                }

                                break;
                            case 1:
                                if (id < dsAudioEffects2.Filters_Count())
                                {
                                    dsAudioEffects2.Filters_Get(id).Flanger_Delay = delay;
                                    dsAudioEffects2.Filters_Get(id).Flanger_Frequency = frequency;
                                    dsAudioEffects2.Filters_Get(id).Flanger_PhaseInvert = phaseInvert;
                                    dsAudioEffects2.Filters_Get(id).Flanger_Separate = separate;
                                }

                                break;
                            case 2:
                                if (id < dsAudioEffects3.Filters_Count())
                                {
                                    dsAudioEffects3.Filters_Get(id).Flanger_Delay = delay;
                                    dsAudioEffects3.Filters_Get(id).Flanger_Frequency = frequency;
                                    dsAudioEffects3.Filters_Get(id).Flanger_PhaseInvert = phaseInvert;
                                    dsAudioEffects3.Filters_Get(id).Flanger_Separate = separate;
                                }

                                break;
                            case 3:
                                if (id < dsAudioEffects4.Filters_Count())
                                {
                                    dsAudioEffects4.Filters_Get(id).Flanger_Delay = delay;
                                    dsAudioEffects4.Filters_Get(id).Flanger_Frequency = frequency;
                                    dsAudioEffects4.Filters_Get(id).Flanger_PhaseInvert = phaseInvert;
                                    dsAudioEffects4.Filters_Get(id).Flanger_Separate = separate;
                                }

                                break;
                            case 4:
                                if (id < dsAudioEffects5.Filters_Count())
                                {
                                    dsAudioEffects5.Filters_Get(id).Flanger_Delay = delay;
                                    dsAudioEffects5.Filters_Get(id).Flanger_Frequency = frequency;
                                    dsAudioEffects5.Filters_Get(id).Flanger_PhaseInvert = phaseInvert;
                                    dsAudioEffects5.Filters_Get(id).Flanger_Separate = separate;
                                }

                                break;
                            case 5:
                                if (id < dsAudioEffects6.Filters_Count())
                                {
                                    dsAudioEffects6.Filters_Get(id).Flanger_Delay = delay;
                                    dsAudioEffects6.Filters_Get(id).Flanger_Frequency = frequency;
                                    dsAudioEffects6.Filters_Get(id).Flanger_PhaseInvert = phaseInvert;
                                    dsAudioEffects6.Filters_Get(id).Flanger_Separate = separate;
                                }

                                break;
                            case 6:
                                if (id < dsAudioEffects7.Filters_Count())
                                {
                                    dsAudioEffects7.Filters_Get(id).Flanger_Delay = delay;
                                    dsAudioEffects7.Filters_Get(id).Flanger_Frequency = frequency;
                                    dsAudioEffects7.Filters_Get(id).Flanger_PhaseInvert = phaseInvert;
                                    dsAudioEffects7.Filters_Get(id).Flanger_Separate = separate;
                                }

                                break;
                            // Index 7 is the last handled case; indices of 8 or more match nothing
                            // and the call returns without touching any chain.
                            case 7:
                                if (id < dsAudioEffects8.Filters_Count())
                                {
                                    dsAudioEffects8.Filters_Get(id).Flanger_Delay = delay;
                                    dsAudioEffects8.Filters_Get(id).Flanger_Frequency = frequency;
                                    dsAudioEffects8.Filters_Get(id).Flanger_PhaseInvert = phaseInvert;
                                    dsAudioEffects8.Filters_Get(id).Flanger_Separate = separate;
                                }

                                break;
                        }
                    }
                }
                catch { }
            }
        }
    }
}

#pragma warning restore CS1591
