/*
 * Writes one set of phaser parameters into a filter slot of the audio-effect chains held in the
 * fields dsAudioEffects1 through dsAudioEffects8. A streamIndex of -1 sends the values to every
 * chain. A streamIndex from 0 to 7 picks exactly one chain. Any other value changes nothing. In
 * every case a chain is touched only when id is below its Filters_Count(), and each property write
 * fetches the filter again through Filters_Get(id). Any exception is swallowed, so the caller gets
 * no sign of whether anything was applied.
 */
using System;
using System.Windows.Forms;
using VisioForge.MediaInfo;
using VisioForge.Types;

namespace VisioForge.VideoEdit
{
	public sealed partial class VideoEditSlave : IDisposable
	{
		/// <summary>
		/// NoInlining makes the JIT keep this method as its own call frame rather than folding it
		/// into its callers.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Audio_Effects_Phaser(int streamIndex, int id, byte depth, byte dryWetRatio, byte feedback, float frequency, bool separate, byte stages, float startPhase)
        {
            // The empty catch turns any exception from Filters_Count, Filters_Get or a Phaser_
            // setter into a silent return, and writes made before the throw stay in place. For
            // example, if the Phaser_Stages setter throws on chain 3 during a broadcast, chains 1
            // and 2 hold all seven new values. Chain 3 holds new Depth, DryWetRatio, Feedback and
            // Frequency but its old Stages, StartPhase and Separate. Chains 4 to 8 are untouched.
            try
            {
                // -1 is the broadcast value, and it must be tested before the general negative
                // check below. If the two checks were swapped, -1 would be caught by streamIndex <
                // 0 and the broadcast branch could never run.
                if (streamIndex == -1)
                {
                    // Each chain is bounds-checked on its own because the chains may hold
                    // different numbers of filters. With id = 2, a chain with 3 filters is updated
                    // and a chain with 2 filters is skipped, and the loop simply moves on to the
                    // next chain instead of returning.
                    if (id < this.dsAudioEffects1.Filters_Count())
                    {
                        // The seven writes run in the same order in every block: Depth,
                        // DryWetRatio, Feedback, Frequency, Stages, StartPhase, Separate.
                        // Filters_Get(id) is called once per write, so all seven land on whatever
                        // that call returns for this id. The byte parameters are limited to 0–255
                        // by their type, while the two floats reach the filter unchecked.
                        this.dsAudioEffects1.Filters_Get(id).Phaser_Depth = depth;
                        this.dsAudioEffects1.Filters_Get(id).Phaser_DryWetRatio = dryWetRatio;
                        this.dsAudioEffects1.Filters_Get(id).Phaser_Feedback = feedback;
                        this.dsAudioEffects1.Filters_Get(id).Phaser_Frequency = frequency;
                        this.dsAudioEffects1.Filters_Get(id).Phaser_Stages = stages;
                        this.dsAudioEffects1.Filters_Get(id).Phaser_StartPhase = startPhase;
                        this.dsAudioEffects1.Filters_Get(id).Phaser_Separate = separate;
                    }

                    // The second chain gets the same treatment, independently of whether the first
                    // chain had a filter at this id.
                    if (id < this.dsAudioEffects2.Filters_Count())
                    {
                        this.dsAudioEffects2.Filters_Get(id).Phaser_Depth = depth;
                        this.dsAudioEffects2.Filters_Get(id).Phaser_DryWetRatio = dryWetRatio;
                        this.dsAudioEffects2.Filters_Get(id).Phaser_Feedback = feedback;
                        this.dsAudioEffects2.Filters_Get(id).Phaser_Frequency = frequency;
                        this.dsAudioEffects2.Filters_Get(id).Phaser_Stages = stages;
                        this.dsAudioEffects2.Filters_Get(id).Phaser_StartPhase = startPhase;
                        this.dsAudioEffects2.Filters_Get(id).Phaser_Separate = separate;
                    }

                    // The third chain is checked against its own count; a skip here does not stop
                    // chains 4 to 8 from being updated.
                    if (id < this.dsAudioEffects3.Filters_Count())
                    {
                        this.dsAudioEffects3.Filters_Get(id).Phaser_Depth = depth;
                        this.dsAudioEffects3.Filters_Get(id).Phaser_DryWetRatio = dryWetRatio;
                        this.dsAudioEffects3.Filters_Get(id).Phaser_Feedback = feedback;
                        this.dsAudioEffects3.Filters_Get(id).Phaser_Frequency = frequency;
                        this.dsAudioEffects3.Filters_Get(id).Phaser_Stages = stages;
                        this.dsAudioEffects3.Filters_Get(id).Phaser_StartPhase = startPhase;
                        this.dsAudioEffects3.Filters_Get(id).Phaser_Separate = separate;
                    }

                    if (id < this.dsAudioEffects4.Filters_Count())
                    {
                        this.dsAudioEffects4.Filters_Get(id).Phaser_Depth = depth;
                        this.dsAudioEffects4.Filters_Get(id).Phaser_DryWetRatio = dryWetRatio;
                        this.dsAudioEffects4.Filters_Get(id).Phaser_Feedback = feedback;
                        this.dsAudioEffects4.Filters_Get(id).Phaser_Frequency = frequency;
                        this.dsAudioEffects4.Filters_Get(id).Phaser_Stages = stages;
                        this.dsAudioEffects4.Filters_Get(id).Phaser_StartPhase = startPhase;
                        this.dsAudioEffects4.Filters_Get(id).Phaser_Separate = separate;
                    }

                    // Chains 5 to 8 repeat the same bounds check and seven writes, so a broadcast
                    // reaches every chain that has a filter at this id.
                    if (id < this.dsAudioEffects5.Filters_Count())
                    {
                        this.dsAudioEffects5.Filters_Get(id).Phaser_Depth = depth;
                        this.dsAudioEffects5.Filters_Get(id).Phaser_DryWetRatio = dryWetRatio;
                        this.dsAudioEffects5.Filters_Get(id).Phaser_Feedback = feedback;
                        this.dsAudioEffects5.Filters_Get(id).Phaser_Frequency = frequency;
                        this.dsAudioEffects5.Filters_Get(id).Phaser_Stages = stages;
                        this.dsAudioEffects5.Filters_Get(id).Phaser_StartPhase = startPhase;
                        this.dsAudioEffects5.Filters_Get(id).Phaser_Separate = separate;
                    }

                    if (id < this.dsAudioEffects6.Filters_Count())
                    {
                        this.dsAudioEffects6.Filters_Get(id).Phaser_Depth = depth;
                        this.dsAudioEffects6.Filters_Get(id).Phaser_DryWetRatio = dryWetRatio;
                        this.dsAudioEffects6.Filters_Get(id).Phaser_Feedback = feedback;
                        this.dsAudioEffects6.Filters_Get(id).Phaser_Frequency = frequency;
                        this.dsAudioEffects6.Filters_Get(id).Phaser_Stages = stages;
                        this.dsAudioEffects6.Filters_Get(id).Phaser_StartPhase = startPhase;
                        this.dsAudioEffects6.Filters_Get(id).Phaser_Separate = separate;
                    }

                    if (id < this.dsAudioEffects7.Filters_Count())
                    {
                        this.dsAudioEffects7.Filters_Get(id).Phaser_Depth = depth;
                        this.dsAudioEffects7.Filters_Get(id).Phaser_DryWetRatio = dryWetRatio;
                        this.dsAudioEffects7.Filters_Get(id).Phaser_Feedback = feedback;
                        this.dsAudioEffects7.Filters_Get(id).Phaser_Frequency = frequency;
                        this.dsAudioEffects7.Filters_Get(id).Phaser_Stages = stages;
                        this.dsAudioEffects7.Filters_Get(id).Phaser_StartPhase = startPhase;
                        this.dsAudioEffects7.Filters_Get(id).Phaser_Separate = separate;
                    }

                    // The eighth chain is the last one the broadcast covers.
                    if (id < this.dsAudioEffects8.Filters_Count())
                    {
                        this.dsAudioEffects8.Filters_Get(id).Phaser_Depth = depth;
                        this.dsAudioEffects8.Filters_Get(id).Phaser_DryWetRatio = dryWetRatio;
                        this.dsAudioEffects8.Filters_Get(id).Phaser_Feedback = feedback;
                        this.dsAudioEffects8.Filters_Get(id).Phaser_Frequency = frequency;
                        this.dsAudioEffects8.Filters_Get(id).Phaser_Stages = stages;
                        this.dsAudioEffects8.Filters_Get(id).Phaser_StartPhase = startPhase;
                        this.dsAudioEffects8.Filters_Get(id).Phaser_Separate = separate;
                    }

                    // This return ends the broadcast so control does not fall through into the
                    // single-stream switch below. Without it, the switch would run with
                    // streamIndex -1 and hit the default, which is harmless today but would break
                    // if a case were ever added for that value.
                    return;
                }

                // Negative values other than -1, such as -2, change no filter and leave the method
                // here.
                if (streamIndex < 0)
                {
                    return;
                }

                // The switch maps the zero-based streamIndex onto the one-based field names: 0
                // picks dsAudioEffects1 and 7 picks dsAudioEffects8.
                switch (streamIndex)
                {
                    case 0:
                        // In single-stream mode an id at or beyond the chain's count returns at
                        // once with nothing written. For example, id 4 against a chain of 4
                        // filters fails the check, because valid ids there are 0 to 3.
                        if (id >= this.dsAudioEffects1.Filters_Count())
                        {
                            return;
                        }
                        this.dsAudioEffects1.Filters_Get(id).Phaser_Depth = depth;
                        this.dsAudioEffects1.Filters_Get(id).Phaser_DryWetRatio = dryWetRatio;
                        this.dsAudioEffects1.Filters_Get(id).Phaser_Feedback = feedback;
                        this.dsAudioEffects1.Filters_Get(id).Phaser_Frequency = frequency;
                        this.dsAudioEffects1.Filters_Get(id).Phaser_Stages = stages;
                        this.dsAudioEffects1.Filters_Get(id).Phaser_StartPhase = startPhase;
                        this.dsAudioEffects1.Filters_Get(id).Phaser_Separate = separate;
                        // break leaves the switch, and the method then ends normally after the try
                        // block.
                        break;
                    // Stream index 1 goes to the second chain under the same id rule.
                    case 1:
                        if (id >= this.dsAudioEffects2.Filters_Count())
                        {
                            return;
                        }
                        this.dsAudioEffects2.Filters_Get(id).Phaser_Depth = depth;
                        this.dsAudioEffects2.Filters_Get(id).Phaser_DryWetRatio = dryWetRatio;
                        this.dsAudioEffects2.Filters_Get(id).Phaser_Feedback = feedback;
                        this.dsAudioEffects2.Filters_Get(id).Phaser_Frequency = frequency;
                        this.dsAudioEffects2.Filters_Get(id).Phaser_Stages = stages;
                        this.dsAudioEffects2.Filters_Get(id).Phaser_StartPhase = startPhase;
                        this.dsAudioEffects2.Filters_Get(id).Phaser_Separate = separate;
                        break;
                    case 2:
                        if (id >= this.dsAudioEffects3.Filters_Count())
                        {
                            return;
                        }
                        this.dsAudioEffects3.Filters_Get(id).Phaser_Depth = depth;
                        this.dsAudioEffects3.Filters_Get(id).Phaser_DryWetRatio = dryWetRatio;
                        this.dsAudioEffects3.Filters_Get(id).Phaser_Feedback = feedback;
                        this.dsAudioEffects3.Filters_Get(id).Phaser_Frequency = frequency;
                        this.dsAudioEffects3.Filters_Get(id).Phaser_Stages = stages;
                        this.dsAudioEffects3.Filters_Get(id).Phaser_StartPhase = startPhase;
                        this.dsAudioEffects3.Filters_Get(id).Phaser_Separate = separate;
                        break;
                    // Stream index 3 goes to the fourth chain; only this chain is changed, unlike
                    // the broadcast path.
                    case 3:
                        if (id >= this.dsAudioEffects4.Filters_Count())
                        {
                            return;
                        }
                        this.dsAudioEffects4.Filters_Get(id).Phaser_Depth = depth;
                        this.dsAudioEffects4.Filters_Get(id).Phaser_DryWetRatio = dryWetRatio;
                        this.dsAudioEffects4.Filters_Get(id).Phaser_Feedback = feedback;
                        this.dsAudioEffects4.Filters_Get(id).Phaser_Frequency = frequency;
                        this.dsAudioEffects4.Filters_Get(id).Phaser_Stages = stages;
                        this.dsAudioEffects4.Filters_Get(id).Phaser_StartPhase = startPhase;
                        this.dsAudioEffects4.Filters_Get(id).Phaser_Separate = separate;
                        break;
                    case 4:
                        if (id >= this.dsAudioEffects5.Filters_Count())
                        {
                            return;
                        }
                        this.dsAudioEffects5.Filters_Get(id).Phaser_Depth = depth;
                        this.dsAudioEffects5.Filters_Get(id).Phaser_DryWetRatio = dryWetRatio;
                        this.dsAudioEffects5.Filters_Get(id).Phaser_Feedback = feedback;
                        this.dsAudioEffects5.Filters_Get(id).Phaser_Frequency = frequency;
                        this.dsAudioEffects5.Filters_Get(id).Phaser_Stages = stages;
                        this.dsAudioEffects5.Filters_Get(id).Phaser_StartPhase = startPhase;
                        this.dsAudioEffects5.Filters_Get(id).Phaser_Separate = separate;
                        break;
                    case 5:
                        if (id >= this.dsAudioEffects6.Filters_Count())
                        {
                            return;
                        }
                        this.dsAudioEffects6.Filters_Get(id).Phaser_Depth = depth;
                        this.dsAudioEffects6.Filters_Get(id).Phaser_DryWetRatio = dryWetRatio;
                        this.dsAudioEffects6.Filters_Get(id).Phaser_Feedback = feedback;
                        this.dsAudioEffects6.Filters_Get(id).Phaser_Frequency = frequency;
                        this.dsAudioEffects6.Filters_Get(id).Phaser_Stages = stages;
                        this.dsAudioEffects6.Filters_Get(id).Phaser_StartPhase = startPhase;
                        this.dsAudioEffects6.Filters_Get(id).Phaser_Separate = separate;
                        break;
                    case 6:
                        if (id >= this.dsAudioEffects7.Filters_Count())
                        {
                            return;
                        }
                        this.dsAudioEffects7.Filters_Get(id).Phaser_Depth = depth;
                        this.dsAudioEffects7.Filters_Get(id).Phaser_DryWetRatio = dryWetRatio;
                        this.dsAudioEffects7.Filters_Get(id).Phaser_Feedback = feedback;
                        this.dsAudioEffects7.Filters_Get(id).Phaser_Frequency = frequency;
                        this.dsAudioEffects7.Filters_Get(id).Phaser_Stages = stages;
                        this.dsAudioEffects7.Filters_Get(id).Phaser_StartPhase = startPhase;
                        this.dsAudioEffects7.Filters_Get(id).Phaser_Separate = separate;
                        break;
                    // Stream index 7 is the highest value that selects a chain.
                    case 7:
                        if (id >= this.dsAudioEffects8.Filters_Count())
                        {
                            return;
                        }
                        this.dsAudioEffects8.Filters_Get(id).Phaser_Depth = depth;
                        this.dsAudioEffects8.Filters_Get(id).Phaser_DryWetRatio = dryWetRatio;
                        this.dsAudioEffects8.Filters_Get(id).Phaser_Feedback = feedback;
                        this.dsAudioEffects8.Filters_Get(id).Phaser_Frequency = frequency;
                        this.dsAudioEffects8.Filters_Get(id).Phaser_Stages = stages;
                        this.dsAudioEffects8.Filters_Get(id).Phaser_StartPhase = startPhase;
                        this.dsAudioEffects8.Filters_Get(id).Phaser_Separate = separate;
                        break;
                    // Any streamIndex of 8 or above lands here and changes nothing, matching the
                    // treatment of unsupported negative values.
                    default:
                        return;
                }
            }
            catch
            {
            }
        }
	}
}
