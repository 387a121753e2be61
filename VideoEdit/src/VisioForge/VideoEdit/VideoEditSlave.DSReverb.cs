/*
 * Copies one set of reverb settings onto an audio effect filter that is picked by a stream index
 * and a filter index. A nested helper writes the values onto the filter. The method either targets
 * one of eight effect lists (dsAudioEffects1 to dsAudioEffects8) or, when the stream index is -1,
 * every one of them. All of this work sits behind a gate call and a try/catch that discards any
 * exception.
 */
using System;
using System.Runtime.CompilerServices;
using VisioForge.MediaFramework.AudioEffects;

namespace VisioForge.VideoEdit;

/// <summary>
/// Video editor slave.
/// </summary>
/// <seealso cref="IDisposable"/>
public sealed partial class VideoEditSlave : IDisposable
{

    /// <summary>
    /// Changes only filters that already exist, found by index. It never adds a filter, so the
    /// filter at `id` must have been created earlier. Each list is checked against its own count,
    /// so a list that is too short is skipped.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Audio_Effects_DS_Reverb(int streamIndex, int id, float decayHFRatio, float decayTime, float density, float diffusion, float HFReference, string preset, int reverbStream, int quality, int reflections, float reflectionsDelay, int reverb, float reverbDelay, int room, int roomHF, float roomRollOffFactor)
    {
        // Shared by every branch below, so each chosen filter gets the same fourteen reverb
        // values. The filter object is changed in place; nothing is returned.
        void ApplyReverb(VFDSPFilter filter)
        {
            filter.DS_Reverb_DecayHFRatio = decayHFRatio;
            filter.DS_Reverb_DecayTime = decayTime;
            filter.DS_Reverb_Density = density;
            filter.DS_Reverb_Diffusion = diffusion;
            filter.DS_Reverb_HFReference = HFReference;
            filter.DS_Reverb_Preset = preset;
            filter.DS_Reverb_Quality = quality;
            filter.DS_Reverb_Reflections = reflections;
            filter.DS_Reverb_ReflectionsDelay = reflectionsDelay;
            filter.DS_Reverb_Reverb = reverb;
            filter.DS_Reverb_ReverbDelay = reverbDelay;
            filter.DS_Reverb_Room = room;
            filter.DS_Reverb_RoomHF = roomHF;
            filter.DS_Reverb_RoomRolloffFactor = roomRollOffFactor;
        }

        // When this call returns false, the method does nothing and raises no error.
        if (FeatureGate.StringTable.eWgirByVv(56))
        {
            // Any exception thrown while reading counts, getting a filter or setting a property is
            // caught and dropped. The caller gets no sign that the update failed.
            try
            {
                // A streamIndex of -1 means broadcast: the else branch applies the same filter
                // index to all eight lists.
                if (streamIndex != -1)
                {
                    // Stream indexes 0 to 7 map to dsAudioEffects1 to dsAudioEffects8. Any other
                    // value matches no case, so nothing changes. For example, streamIndex 2 with
                    // id 0 updates the first filter of dsAudioEffects3, but only if that list
                    // holds at least one filter.
                    switch (streamIndex)
                    {
                        case 0:
                            {
                                if (id < dsAudioEffects1.Filters_Count())
                                {
                                    ApplyReverb(dsAudioEffects1.Filters_Get(id));
                                }
                                break;
                            }
                        case 1:
                            {
                                if (id < dsAudioEffects2.Filters_Count())
                                {
                                    ApplyReverb(dsAudioEffects2.Filters_Get(id));
                                }
                                break;
                            }
                        case 2:
                            {
                                if (id < dsAudioEffects3.Filters_Count())
                                {
                                    ApplyReverb(dsAudioEffects3.Filters_Get(id));
                                }
                                break;
                            }
                        case 3:
                            {
                                if (id < dsAudioEffects4.Filters_Count())
                                {
                                    ApplyReverb(dsAudioEffects4.Filters_Get(id));
                                }
                                break;
                            }
                        case 4:
                            {
                                if (id < dsAudioEffects5.Filters_Count())
                                {
                                    ApplyReverb(dsAudioEffects5.Filters_Get(id));
                                }
                                break;
                            }
                        case 5:
                            {
                                if (id < dsAudioEffects6.Filters_Count())
                                {
                                    ApplyReverb(dsAudioEffects6.Filters_Get(id));
                                }
                                break;
                            }
                        case 6:
                            {
                                if (id < dsAudioEffects7.Filters_Count())
                                {
                                    ApplyReverb(dsAudioEffects7.Filters_Get(id));
                                }
                                break;
                            }
                        case 7:
                            {
                                if (id < dsAudioEffects8.Filters_Count())
                                {
                                    ApplyReverb(dsAudioEffects8.Filters_Get(id));
                                }
                                break;
                            }
                    }
                }
                else
                {
                    // The eight checks are independent, so a short list does not stop the others.
                    // For example, with id 1, only lists holding two or more filters are updated.
                    if (id < dsAudioEffects1.Filters_Count())
                    {
                        ApplyReverb(dsAudioEffects1.Filters_Get(id));
                    }

                    if (id < dsAudioEffects2.Filters_Count())
                    {
                        ApplyReverb(dsAudioEffects2.Filters_Get(id));
                    }

                    if (id < dsAudioEffects3.Filters_Count())
                    {
                        ApplyReverb(dsAudioEffects3.Filters_Get(id));
                    }

                    if (id < dsAudioEffects4.Filters_Count())
                    {
                        ApplyReverb(dsAudioEffects4.Filters_Get(id));
                    }

                    if (id < dsAudioEffects5.Filters_Count())
                    {
                        ApplyReverb(dsAudioEffects5.Filters_Get(id));
                    }

                    if (id < dsAudioEffects6.Filters_Count())
                    {
                        ApplyReverb(dsAudioEffects6.Filters_Get(id));
                    }

                    if (id < dsAudioEffects7.Filters_Count())
                    {
                        ApplyReverb(dsAudioEffects7.Filters_Get(id));
                    }

                    // This is the last list in the broadcast. Once it is handled, the method
                    // returns with no result.
                    if (id < dsAudioEffects8.Filters_Count())
                    {
                        ApplyReverb(dsAudioEffects8.Filters_Get(id));
                    }
                }
            }
            catch
            {
            }
        }
    }
}
