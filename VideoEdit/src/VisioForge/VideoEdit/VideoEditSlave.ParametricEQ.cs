/*
 * Pushes parametric EQ settings (frequency, gain, Q and a separate flag) or phase-invert settings
 * (invert and a separate flag) into one filter slot of the audio effect objects held in the fields
 * dsAudioEffects1 to dsAudioEffects8. Stream index 0 maps to dsAudioEffects1 and index 7 to
 * dsAudioEffects8. Both methods route the same way: index -1 writes the slot in all eight objects,
 * index 0 to 7 writes it in one, and any other index changes nothing. A slot is written only when
 * its id is below that object's filter count. Any exception is swallowed, so the caller never
 * learns whether a write happened.
 */
using System;
using System.Runtime.CompilerServices;
using VisioForge.MediaFramework.Classes;

namespace VisioForge.VideoEdit
{
    /// <summary>
    ///   Video editing component.
    /// </summary>
    public sealed partial class VideoEditSlave : IDisposable
    {
        /// <summary>
        /// Audios the effects parametric eq.
        /// </summary>
        /// <param name="streamIndex">Index of the stream.</param>
        /// <param name="id">The id.</param>
        /// <param name="frequency">The frequency.</param>
        /// <param name="gain">The gain.</param>
        /// <param name="q">The q.</param>
        /// <param name="separate">if set to <c>true</c> [separate].</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Audio_Effects_ParametricEQ(int streamIndex, int id, float frequency, float gain, float q, bool separate)
        {
            // Every write below sits inside this try, and the empty catch ends the method quietly.
            // If a write fails partway, some objects can keep new values while later ones keep the
            // old ones, and no rollback happens.
            try
            {
                // Negative indices are handled here and always return before the switch. So the
                // switch only ever sees values of 0 or more.
                if (streamIndex < 0)
                {
                    // Only -1 means every stream. Any other negative value, such as -2, skips this
                    // block, reaches the return below and changes nothing.
                    if (streamIndex == -1)
                    {
                        // Each object is checked against its own filter count, so objects can hold
                        // different numbers of filters. For example, with id 2, an object holding
                        // 3 filters is written, while one holding 2 is skipped without error.
                        if (id < this.dsAudioEffects1.Filters_Count())
                        {
                            // Each property is set on the result of its own Filters_Get call.
                            // Keeping the four assignments together means one stream gets all four
                            // values in the same pass.
                            this.dsAudioEffects1.Filters_Get(id).ParametricEQ_Frequency = frequency;
                            this.dsAudioEffects1.Filters_Get(id).ParametricEQ_Gain = gain;
                            this.dsAudioEffects1.Filters_Get(id).ParametricEQ_Q = q;
                            // The separate flag goes with the three numeric values. It is written
                            // on every call, so passing false clears a flag set by an earlier
                            // call.
                            this.dsAudioEffects1.Filters_Get(id).ParametricEQ_Separate = separate;
                        }

                        // Same pattern for the second stream object, which stream index 1 also
                        // reaches. Its filter count is read afresh here, so a mismatch with the
                        // first object only skips this block.
                        if (id < this.dsAudioEffects2.Filters_Count())
                        {
                            this.dsAudioEffects2.Filters_Get(id).ParametricEQ_Frequency = frequency;
                            this.dsAudioEffects2.Filters_Get(id).ParametricEQ_Gain = gain;
                            this.dsAudioEffects2.Filters_Get(id).ParametricEQ_Q = q;
                            this.dsAudioEffects2.Filters_Get(id).ParametricEQ_Separate = separate;
                        }

                        // Third object, also reached by stream index 2. As with the others, a
                        // count of zero means no id passes the check and nothing is written.
                        if (id < this.dsAudioEffects3.Filters_Count())
                        {
                            this.dsAudioEffects3.Filters_Get(id).ParametricEQ_Frequency = frequency;
                            this.dsAudioEffects3.Filters_Get(id).ParametricEQ_Gain = gain;
                            this.dsAudioEffects3.Filters_Get(id).ParametricEQ_Q = q;
                            this.dsAudioEffects3.Filters_Get(id).ParametricEQ_Separate = separate;
                        }

                        if (id < this.dsAudioEffects4.Filters_Count())
                        {
                            this.dsAudioEffects4.Filters_Get(id).ParametricEQ_Frequency = frequency;
                            this.dsAudioEffects4.Filters_Get(id).ParametricEQ_Gain = gain;
                            this.dsAudioEffects4.Filters_Get(id).ParametricEQ_Q = q;
                            this.dsAudioEffects4.Filters_Get(id).ParametricEQ_Separate = separate;
                        }

                        // Fifth object, also reached by stream index 4. The eight blocks run in
                        // field order, so an exception in an earlier block stops every later one
                        // from being written.
                        if (id < this.dsAudioEffects5.Filters_Count())
                        {
                            this.dsAudioEffects5.Filters_Get(id).ParametricEQ_Frequency = frequency;
                            this.dsAudioEffects5.Filters_Get(id).ParametricEQ_Gain = gain;
                            this.dsAudioEffects5.Filters_Get(id).ParametricEQ_Q = q;
                            this.dsAudioEffects5.Filters_Get(id).ParametricEQ_Separate = separate;
                        }
                        
                        if (id < this.dsAudioEffects6.Filters_Count())
                        {
                            this.dsAudioEffects6.Filters_Get(id).ParametricEQ_Frequency = frequency;
                            this.dsAudioEffects6.Filters_Get(id).ParametricEQ_Gain = gain;
                            this.dsAudioEffects6.Filters_Get(id).ParametricEQ_Q = q;
                            this.dsAudioEffects6.Filters_Get(id).ParametricEQ_Separate = separate;
                        }

                        if (id < this.dsAudioEffects7.Filters_Count())
                        {
                            this.dsAudioEffects7.Filters_Get(id).ParametricEQ_Frequency = frequency;
                            this.dsAudioEffects7.Filters_Get(id).ParametricEQ_Gain = gain;
                            this.dsAudioEffects7.Filters_Get(id).ParametricEQ_Q = q;
                            this.dsAudioEffects7.Filters_Get(id).ParametricEQ_Separate = separate;
                        }

                        // Eighth and last object, also reached by stream index 7. When -1 is
                        // passed, this is the final write before returning.
                        if (id < this.dsAudioEffects8.Filters_Count())
                        {
                            this.dsAudioEffects8.Filters_Get(id).ParametricEQ_Frequency = frequency;
                            this.dsAudioEffects8.Filters_Get(id).ParametricEQ_Gain = gain;
                            this.dsAudioEffects8.Filters_Get(id).ParametricEQ_Q = q;
                            this.dsAudioEffects8.Filters_Get(id).ParametricEQ_Separate = separate;
                        }
                    }

                    // This return stops negative indices from reaching the switch. It is what
                    // makes any negative value other than -1 do nothing.
                    return;
                }

                // Indices 0 to 7 each pick exactly one object. Indices of 8 or more match no case
                // and fall out of the switch with no change.
                switch (streamIndex)
                {
                    // Stream index 0 is the first object. The switch value is one less than the
                    // number in the field name.
                    case 0:
                        // Same bound check as the all-streams branch. Only this one object's
                        // filter count matters here.
                        if (id < this.dsAudioEffects1.Filters_Count())
                        {
                            this.dsAudioEffects1.Filters_Get(id).ParametricEQ_Frequency = frequency;
                            this.dsAudioEffects1.Filters_Get(id).ParametricEQ_Gain = gain;
                            this.dsAudioEffects1.Filters_Get(id).ParametricEQ_Q = q;
                            this.dsAudioEffects1.Filters_Get(id).ParametricEQ_Separate = separate;
                        }

                        // Break ends the method after one object. Writes in the switch never
                        // spread to other streams.
                        break;
                    // Stream index 1 maps to dsAudioEffects2, following the same offset by one.
                    case 1:
                        if (id < this.dsAudioEffects2.Filters_Count())
                        {
                            this.dsAudioEffects2.Filters_Get(id).ParametricEQ_Frequency = frequency;
                            this.dsAudioEffects2.Filters_Get(id).ParametricEQ_Gain = gain;
                            this.dsAudioEffects2.Filters_Get(id).ParametricEQ_Q = q;
                            this.dsAudioEffects2.Filters_Get(id).ParametricEQ_Separate = separate;
                        }
                        break;
                    case 2:
                        if (id < this.dsAudioEffects3.Filters_Count())
                        {
                            this.dsAudioEffects3.Filters_Get(id).ParametricEQ_Frequency = frequency;
                            this.dsAudioEffects3.Filters_Get(id).ParametricEQ_Gain = gain;
                            this.dsAudioEffects3.Filters_Get(id).ParametricEQ_Q = q;
                            this.dsAudioEffects3.Filters_Get(id).ParametricEQ_Separate = separate;
                        }
                        break;
                    case 3:
                        if (id < this.dsAudioEffects4.Filters_Count())
                        {
                            this.dsAudioEffects4.Filters_Get(id).ParametricEQ_Frequency = frequency;
                            this.dsAudioEffects4.Filters_Get(id).ParametricEQ_Gain = gain;
                            this.dsAudioEffects4.Filters_Get(id).ParametricEQ_Q = q;
                            this.dsAudioEffects4.Filters_Get(id).ParametricEQ_Separate = separate;
                        }
                        break;
                    // Stream index 4 maps to dsAudioEffects5.
                    case 4:
                        if (id < this.dsAudioEffects5.Filters_Count())
                        {
                            this.dsAudioEffects5.Filters_Get(id).ParametricEQ_Frequency = frequency;
                            this.dsAudioEffects5.Filters_Get(id).ParametricEQ_Gain = gain;
                            this.dsAudioEffects5.Filters_Get(id).ParametricEQ_Q = q;
                            this.dsAudioEffects5.Filters_Get(id).ParametricEQ_Separate = separate;
                        }
                        break;
                    case 5:
                        if (id < this.dsAudioEffects6.Filters_Count())
                        {
                            this.dsAudioEffects6.Filters_Get(id).ParametricEQ_Frequency = frequency;
                            this.dsAudioEffects6.Filters_Get(id).ParametricEQ_Gain = gain;
                            this.dsAudioEffects6.Filters_Get(id).ParametricEQ_Q = q;
                            this.dsAudioEffects6.Filters_Get(id).ParametricEQ_Separate = separate;
                        }
                        break;
                    case 6:
                        if (id < this.dsAudioEffects7.Filters_Count())
                        {
                            this.dsAudioEffects7.Filters_Get(id).ParametricEQ_Frequency = frequency;
                            this.dsAudioEffects7.Filters_Get(id).ParametricEQ_Gain = gain;
                            this.dsAudioEffects7.Filters_Get(id).ParametricEQ_Q = q;
                            this.dsAudioEffects7.Filters_Get(id).ParametricEQ_Separate = separate;
                        }
                        break;
                    // Stream index 7 is the highest index handled and maps to dsAudioEffects8.
                    case 7:
                        if (id < this.dsAudioEffects8.Filters_Count())
                        {
                            this.dsAudioEffects8.Filters_Get(id).ParametricEQ_Frequency = frequency;
                            this.dsAudioEffects8.Filters_Get(id).ParametricEQ_Gain = gain;
                            this.dsAudioEffects8.Filters_Get(id).ParametricEQ_Q = q;
                            this.dsAudioEffects8.Filters_Get(id).ParametricEQ_Separate = separate;
                        }
                        // After this last case, control leaves the try normally. The method
                        // returns no status either way.
                        break;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Audios the effects phase invert.
        /// </summary>
        /// <param name="streamIndex">Index of the stream.</param>
        /// <param name="id">The id.</param>
        /// <param name="invert">if set to <c>true</c> [invert].</param>
        /// <param name="separate">if set to <c>true</c> [separate].</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Audio_Effects_PhaseInvert(int streamIndex, int id, bool invert, bool separate)
        {
            // Same swallow-all handling as the EQ method. A failed write only shows as a setting
            // that did not change.
            try
            {
                // Routes negative indices the same way as the EQ method. Only -1 does anything,
                // and every negative value returns before the switch.
                if (streamIndex < 0)
                {
                    // With -1, each of the eight objects is tried in turn, each against its own
                    // filter count.
                    if (streamIndex == -1)
                    {
                        // The id must be below this object's filter count. For example, an id of 0
                        // against a count of 0 is skipped.
                        if (id < this.dsAudioEffects1.Filters_Count())
                        {
                            // Only the invert flag and the separate flag are written here. The EQ
                            // frequency, gain and Q on the same filter are left as they were.
                            this.dsAudioEffects1.Filters_Get(id).PhaseInvert_Invert = invert;
                            // The separate flag is written on every call, in step with the invert
                            // flag. Passing false clears any earlier true.
                            this.dsAudioEffects1.Filters_Get(id).PhaseInvert_Separate = separate;
                        }

                        if (id < this.dsAudioEffects2.Filters_Count())
                        {
                            this.dsAudioEffects2.Filters_Get(id).PhaseInvert_Invert = invert;
                            this.dsAudioEffects2.Filters_Get(id).PhaseInvert_Separate = separate;
                        }

                        if (id < this.dsAudioEffects3.Filters_Count())
                        {
                            this.dsAudioEffects3.Filters_Get(id).PhaseInvert_Invert = invert;
                            this.dsAudioEffects3.Filters_Get(id).PhaseInvert_Separate = separate;
                        }

                        if (id < this.dsAudioEffects4.Filters_Count())
                        {
                            this.dsAudioEffects4.Filters_Get(id).PhaseInvert_Invert = invert;
                            this.dsAudioEffects4.Filters_Get(id).PhaseInvert_Separate = separate;
                        }

                        if (id < this.dsAudioEffects5.Filters_Count())
                        {
                            this.dsAudioEffects5.Filters_Get(id).PhaseInvert_Invert = invert;
                            this.dsAudioEffects5.Filters_Get(id).PhaseInvert_Separate = separate;
                        }

                        if (id < this.dsAudioEffects6.Filters_Count())
                        {
                            this.dsAudioEffects6.Filters_Get(id).PhaseInvert_Invert = invert;
                            this.dsAudioEffects6.Filters_Get(id).PhaseInvert_Separate = separate;
                        }

                        if (id < this.dsAudioEffects7.Filters_Count())
                        {
                            this.dsAudioEffects7.Filters_Get(id).PhaseInvert_Invert = invert;
                            this.dsAudioEffects7.Filters_Get(id).PhaseInvert_Separate = separate;
                        }

                        // Eighth object, which stream index 7 also reaches. Nothing follows it in
                        // the all-streams branch apart from the return.
                        if (id < this.dsAudioEffects8.Filters_Count())
                        {
                            this.dsAudioEffects8.Filters_Get(id).PhaseInvert_Invert = invert;
                            this.dsAudioEffects8.Filters_Get(id).PhaseInvert_Separate = separate;
                        } 
                    }

                    // Ends handling of every negative index, so -2 and below return without
                    // touching any object.
                    return;
                }

                // Picks a single object for indices 0 to 7. Indices of 8 or more match no case and
                // change nothing.
                switch (streamIndex)
                {
                    // Index 0 maps to dsAudioEffects1, with the same offset by one as the EQ
                    // method.
                    case 0:
                        // Bound check against the chosen object alone. An id at or above its
                        // filter count leaves every stream unchanged.
                        if (id < this.dsAudioEffects1.Filters_Count())
                        {
                            this.dsAudioEffects1.Filters_Get(id).PhaseInvert_Invert = invert;
                            this.dsAudioEffects1.Filters_Get(id).PhaseInvert_Separate = separate;
                        }

                        // Break keeps the change to this one stream.
                        break;
                    case 1:
                        if (id < this.dsAudioEffects2.Filters_Count())
                        {
                            this.dsAudioEffects2.Filters_Get(id).PhaseInvert_Invert = invert;
                            this.dsAudioEffects2.Filters_Get(id).PhaseInvert_Separate = separate;
                        }
                        break;
                    case 2:
                        if (id < this.dsAudioEffects3.Filters_Count())
                        {
                            this.dsAudioEffects3.Filters_Get(id).PhaseInvert_Invert = invert;
                            this.dsAudioEffects3.Filters_Get(id).PhaseInvert_Separate = separate;
                        }
                        break;
                    case 3:
                        if (id < this.dsAudioEffects4.Filters_Count())
                        {
                            this.dsAudioEffects4.Filters_Get(id).PhaseInvert_Invert = invert;
                            this.dsAudioEffects4.Filters_Get(id).PhaseInvert_Separate = separate;
                        }
                        break;
                    case 4:
                        if (id < this.dsAudioEffects5.Filters_Count())
                        {
                            this.dsAudioEffects5.Filters_Get(id).PhaseInvert_Invert = invert;
                            this.dsAudioEffects5.Filters_Get(id).PhaseInvert_Separate = separate;
                        }
                        break;
                    case 5:
                        if (id < this.dsAudioEffects6.Filters_Count())
                        {
                            this.dsAudioEffects6.Filters_Get(id).PhaseInvert_Invert = invert;
                            this.dsAudioEffects6.Filters_Get(id).PhaseInvert_Separate = separate;
                        }
                        break;
                    case 6:
                        if (id < this.dsAudioEffects7.Filters_Count())
                        {
                            this.dsAudioEffects7.Filters_Get(id).PhaseInvert_Invert = invert;
                            this.dsAudioEffects7.Filters_Get(id).PhaseInvert_Separate = separate;
                        }
                        break;
                    // Stream index 7 maps to dsAudioEffects8, the last object.
                    case 7:
                        if (id < this.dsAudioEffects8.Filters_Count())
                        {
                            this.dsAudioEffects8.Filters_Get(id).PhaseInvert_Invert = invert;
                            this.dsAudioEffects8.Filters_Get(id).PhaseInvert_Separate = separate;
                        }
                        // Last case. Any index that reaches here has written at most one object's
                        // filter slot.
                        break;
                }
            }
            catch
            {
            }
        }
    }
}
