/*
 * Sets the three TrueBass parameters (frequency, separate flag, volume) on an audio effect filter
 * and exposes the list of video transition names. The first method picks one of eight audio effect
 * chains, dsAudioEffects1 to dsAudioEffects8, by stream index, or all eight for -1, and changes
 * only a filter whose index lies below that chain's filter count. Each call writes the values
 * straight into the chosen filters, so there is no ordering requirement beyond the chains already
 * existing.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using VisioForge.MediaFramework.Classes;
using VisioForge.MediaFramework.Interfaces;
using VisioForge.MediaFramework.AudioEffects;
using VisioForge.MediaFramework.VideoEffects;
using VisioForge.Types.OutputFormat;
using VisioForge.Types;
using VisioForge.Types.VideoEffects;
using VisioForge.MediaFramework;
using VisioForge.Types.Events;
using System.Security.Permissions;
using System.Security.AccessControl;
using System.Windows.Forms.VisualStyles;

namespace VisioForge.VideoEdit
{
public sealed partial class VideoEditSlave : IDisposable
{
 /// <summary>
 /// streamIndex 0 to 7 maps to dsAudioEffects1 to dsAudioEffects8 in order, and -1 updates every
 /// chain; any other value matches no case, so the call does nothing and raises no error.
 /// </summary>
 [MethodImpl(MethodImplOptions.NoInlining)]
public void Audio_Effects_TrueBass(int streamIndex, int id, int frequency, bool separate, int volume)
  {
    // The try wraps the whole switch and the empty catch discards every exception, so the caller
    // never learns of a failure, and a failure partway through can leave some settings or chains
    // updated and others not.
    try
    {
        switch (streamIndex)
        {
        case 0:
            // Only the upper bound of id is checked: with three filters in the chain, id 2 is
            // updated and id 3 is skipped silently.
            if (id < dsAudioEffects1.Filters_Count())
            {
                // The three values are written one after another, each through its own
                // Filters_Get(id) call, so an exception on a later setter leaves the earlier
                // values already applied.
                dsAudioEffects1.Filters_Get(id).TrueBass_Frequency = frequency;
                dsAudioEffects1.Filters_Get(id).TrueBass_Separate = separate;
                dsAudioEffects1.Filters_Get(id).TrueBass_Volume = volume;
            }
            break;
        case 1:
            if (id < dsAudioEffects2.Filters_Count())
            {
                dsAudioEffects2.Filters_Get(id).TrueBass_Frequency = frequency;
                dsAudioEffects2.Filters_Get(id).TrueBass_Separate = separate;
                dsAudioEffects2.Filters_Get(id).TrueBass_Volume = volume;
            }
            break;
        case 2:
            if (id < dsAudioEffects3.Filters_Count())
            {
                dsAudioEffects3.Filters_Get(id).TrueBass_Frequency = frequency;
                dsAudioEffects3.Filters_Get(id).TrueBass_Separate = separate;
                dsAudioEffects3.Filters_Get(id).TrueBass_Volume = volume;
            }
            break;
        case 3:
            if (id < dsAudioEffects4.Filters_Count())
            {
                dsAudioEffects4.Filters_Get(id).TrueBass_Frequency = frequency;
                dsAudioEffects4.Filters_Get(id).TrueBass_Separate = separate;
                dsAudioEffects4.Filters_Get(id).TrueBass_Volume = volume;
            }
            break;
        case 4:
            if (id < dsAudioEffects5.Filters_Count())
            {
                dsAudioEffects5.Filters_Get(id).TrueBass_Frequency = frequency;
                dsAudioEffects5.Filters_Get(id).TrueBass_Separate = separate;
                dsAudioEffects5.Filters_Get(id).TrueBass_Volume = volume;
            }
            break;
        case 5:
            if (id < dsAudioEffects6.Filters_Count())
            {
                dsAudioEffects6.Filters_Get(id).TrueBass_Frequency = frequency;
                dsAudioEffects6.Filters_Get(id).TrueBass_Separate = separate;
                dsAudioEffects6.Filters_Get(id).TrueBass_Volume = volume;
            }
            break;
        case 6:
            if (id < dsAudioEffects7.Filters_Count())
            {
                dsAudioEffects7.Filters_Get(id).TrueBass_Frequency = frequency;
                dsAudioEffects7.Filters_Get(id).TrueBass_Separate = separate;
                dsAudioEffects7.Filters_Get(id).TrueBass_Volume = volume;
            }
            break;
        case 7:
            if (id < dsAudioEffects8.Filters_Count())
            {
                dsAudioEffects8.Filters_Get(id).TrueBass_Frequency = frequency;
                dsAudioEffects8.Filters_Get(id).TrueBass_Separate = separate;
                dsAudioEffects8.Filters_Get(id).TrueBass_Volume = volume;
            }
            break;
        // For -1 each chain is tested on its own, so with id 2 a chain holding only two filters is
        // skipped while chains with three or more are updated; because the catch sits outside the
        // switch, an exception in one chain stops the remaining chains from being updated.
        case -1:
            if (id < dsAudioEffects1.Filters_Count())
            {
                dsAudioEffects1.Filters_Get(id).TrueBass_Frequency = frequency;
                dsAudioEffects1.Filters_Get(id).TrueBass_Separate = separate;
                dsAudioEffects1.Filters_Get(id).TrueBass_Volume = volume;
            }

            // Same bound check and writes as the block above, repeated for the second chain and
            // then for each chain up to the eighth.
            if (id < dsAudioEffects2.Filters_Count())
            {
                dsAudioEffects2.Filters_Get(id).TrueBass_Frequency = frequency;
                dsAudioEffects2.Filters_Get(id).TrueBass_Separate = separate;
                dsAudioEffects2.Filters_Get(id).TrueBass_Volume = volume;
            }

            if (id < dsAudioEffects3.Filters_Count())
            {
                dsAudioEffects3.Filters_Get(id).TrueBass_Frequency = frequency;
                dsAudioEffects3.Filters_Get(id).TrueBass_Separate = separate;
                dsAudioEffects3.Filters_Get(id).TrueBass_Volume = volume;
            }

            if (id < dsAudioEffects4.Filters_Count())
            {
                dsAudioEffects4.Filters_Get(id).TrueBass_Frequency = frequency;
                dsAudioEffects4.Filters_Get(id).TrueBass_Separate = separate;
                dsAudioEffects4.Filters_Get(id).TrueBass_Volume = volume;
            }

            if (id < dsAudioEffects5.Filters_Count())
            {
                dsAudioEffects5.Filters_Get(id).TrueBass_Frequency = frequency;
                dsAudioEffects5.Filters_Get(id).TrueBass_Separate = separate;
                dsAudioEffects5.Filters_Get(id).TrueBass_Volume = volume;
            }

            if (id < dsAudioEffects6.Filters_Count())
            {
                dsAudioEffects6.Filters_Get(id).TrueBass_Frequency = frequency;
                dsAudioEffects6.Filters_Get(id).TrueBass_Separate = separate;
                dsAudioEffects6.Filters_Get(id).TrueBass_Volume = volume;
            }

            if (id < dsAudioEffects7.Filters_Count())
            {
                dsAudioEffects7.Filters_Get(id).TrueBass_Frequency = frequency;
                dsAudioEffects7.Filters_Get(id).TrueBass_Separate = separate;
                dsAudioEffects7.Filters_Get(id).TrueBass_Volume = volume;
            }

            if (id < dsAudioEffects8.Filters_Count())
            {
                dsAudioEffects8.Filters_Get(id).TrueBass_Frequency = frequency;
                dsAudioEffects8.Filters_Get(id).TrueBass_Separate = separate;
                dsAudioEffects8.Filters_Get(id).TrueBass_Volume = volume;
            }
            break;
        }
    }
    catch
    {
    }
 }

 /// <summary>
 /// Returns the FTransitionNames list object itself rather than a new list, so any change a caller
 /// makes to the returned list also changes the list this class holds.
 /// </summary>
 [MethodImpl(MethodImplOptions.NoInlining)]
public List<string> Video_Transition_Names()
{
    return FTransitionNames;
}

}
}
