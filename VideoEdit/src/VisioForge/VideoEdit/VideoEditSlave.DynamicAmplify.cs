/*
 * Pushes new settings for two audio effects into eight effect-chain objects, dsAudioEffects1
 * through dsAudioEffects8, picked by a stream index. Each public method first asks
 * FeatureGate.StringTable.eWgirByVv whether to go on, then writes its values into the filter at
 * position id of the chosen objects. A stream index of -1 writes to all eight objects in order, 0
 * to 7 writes to one, and any other index writes nothing. Both methods share these eight objects
 * and their filter lists with the rest of the partial class, and every exception inside them is
 * caught and dropped.
 */
namespace VisioForge.VideoEdit 
{
	using System;
	using System.Windows.Forms;
	using VisioForge.MediaFramework.Classes;
	using VisioForge.Types;
	using VisioForge.MediaFramework;
	using VisioForge.MediaFramework.AudioEffects;

public sealed partial class VideoEditSlave : System.IDisposable
{

#region Audio DirectShow FX

	/// <summary>
	/// Sets the four reverb values on filter id of one or all effect-chain objects. NoInlining
	/// keeps the JIT from inlining this method into its callers. Nothing is returned, so a caller
	/// cannot tell whether any filter was changed.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void Audio_Effects_DS_WavesReverb(int streamIndex, int id, float highFreqRTRatio, float inGain, float reverbMix, float reverbTime)
	{
	// The method goes on only when eWgirByVv(60) returns true. When it returns false, the call
	// ends here and no filter is touched.
	if (!FeatureGate.StringTable.eWgirByVv(60))
	return;
	// The empty catch below swallows any exception from the filter calls. Values already written
	// before the throw stay in place, and later objects are not updated.
	try
	{
	
		// -1 means every stream. Each of the eight objects is handled in its own if, so an id that
		// is too large for one object does not stop the others from being updated.
		if (streamIndex == -1)//all streams
		{
			// Only id below Filters_Count() is written. For example, with 3 filters, id 2 is
			// written and id 3 skips this object. Filters_Get(id) is called once for each of the
			// four properties.
			if (id < dsAudioEffects1.Filters_Count()) { dsAudioEffects1.Filters_Get(id).DS_WavesReverb_HighFreqRTRatio = highFreqRTRatio; dsAudioEffects1.Filters_Get(id).DS_WavesReverb_InGain = inGain; dsAudioEffects1.Filters_Get(id).DS_WavesReverb_ReverbMix = reverbMix;  dsAudioEffects1.Filters_Get(id).DS_WavesReverb_ReverbTime = reverbTime; }

			if (id < dsAudioEffects2.Filters_Count()) { dsAudioEffects2.Filters_Get(id).DS_WavesReverb_HighFreqRTRatio = highFreqRTRatio; dsAudioEffects2.Filters_Get(id).DS_WavesReverb_InGain = inGain; dsAudioEffects2.Filters_Get(id).DS_WavesReverb_ReverbMix = reverbMix;  dsAudioEffects2.Filters_Get(id).DS_WavesReverb_ReverbTime = reverbTime; }

			// Objects can hold different numbers of filters, so the same id may exist in some
			// objects and not in others.
			if (id < dsAudioEffects3.Filters_Count()) { dsAudioEffects3.Filters_Get(id).DS_WavesReverb_HighFreqRTRatio = highFreqRTRatio; dsAudioEffects3.Filters_Get(id).DS_WavesReverb_InGain = inGain; dsAudioEffects3.Filters_Get(id).DS_WavesReverb_ReverbMix = reverbMix;  dsAudioEffects3.Filters_Get(id).DS_WavesReverb_ReverbTime = reverbTime; }

			if (id < dsAudioEffects4.Filters_Count()) { dsAudioEffects4.Filters_Get(id).DS_WavesReverb_HighFreqRTRatio = highFreqRTRatio; dsAudioEffects4.Filters_Get(id).DS_WavesReverb_InGain = inGain; dsAudioEffects4.Filters_Get(id).DS_WavesReverb_ReverbMix = reverbMix;  dsAudioEffects4.Filters_Get(id).DS_WavesReverb_ReverbTime = reverbTime; }

			if (id < dsAudioEffects5.Filters_Count()) { dsAudioEffects5.Filters_Get(id).DS_WavesReverb_HighFreqRTRatio = highFreqRTRatio; dsAudioEffects5.Filters_Get(id).DS_WavesReverb_InGain = inGain; dsAudioEffects5.Filters_Get(id).DS_WavesReverb_ReverbMix = reverbMix;  dsAudioEffects5.Filters_Get(id).DS_WavesReverb_ReverbTime = reverbTime; }

			if (id < dsAudioEffects6.Filters_Count()) { dsAudioEffects6.Filters_Get(id).DS_WavesReverb_HighFreqRTRatio = highFreqRTRatio; dsAudioEffects6.Filters_Get(id).DS_WavesReverb_InGain = inGain; dsAudioEffects6.Filters_Get(id).DS_WavesReverb_ReverbMix = reverbMix;  dsAudioEffects6.Filters_Get(id).DS_WavesReverb_ReverbTime = reverbTime; }

			if (id < dsAudioEffects7.Filters_Count()) { dsAudioEffects7.Filters_Get(id).DS_WavesReverb_HighFreqRTRatio = highFreqRTRatio; dsAudioEffects7.Filters_Get(id).DS_WavesReverb_InGain = inGain; dsAudioEffects7.Filters_Get(id).DS_WavesReverb_ReverbMix = reverbMix;  dsAudioEffects7.Filters_Get(id).DS_WavesReverb_ReverbTime = reverbTime; }

			// dsAudioEffects8 is the last object in the all-streams pass. If an exception is
			// thrown in any earlier object, this line is not reached.
			if (id < dsAudioEffects8.Filters_Count()) { dsAudioEffects8.Filters_Get(id).DS_WavesReverb_HighFreqRTRatio = highFreqRTRatio; dsAudioEffects8.Filters_Get(id).DS_WavesReverb_InGain = inGain; dsAudioEffects8.Filters_Get(id).DS_WavesReverb_ReverbMix = reverbMix;  dsAudioEffects8.Filters_Get(id).DS_WavesReverb_ReverbTime = reverbTime; }
		}
		else
		{
			// Maps a stream index to one object: index n goes to dsAudioEffects(n+1). An index
			// above 7, or below -1, matches no case, so nothing is changed and no error is raised.
			switch (streamIndex)
			{
				// Stream 0 goes to dsAudioEffects1, with the same id bound check as the
				// all-streams branch.
				case 0:
					{ if (id < dsAudioEffects1.Filters_Count()) { dsAudioEffects1.Filters_Get(id).DS_WavesReverb_HighFreqRTRatio = highFreqRTRatio; dsAudioEffects1.Filters_Get(id).DS_WavesReverb_InGain = inGain; dsAudioEffects1.Filters_Get(id).DS_WavesReverb_ReverbMix = reverbMix;  dsAudioEffects1.Filters_Get(id).DS_WavesReverb_ReverbTime = reverbTime; } break; }
          
				case 1:
					{ if (id < dsAudioEffects2.Filters_Count()) { dsAudioEffects2.Filters_Get(id).DS_WavesReverb_HighFreqRTRatio = highFreqRTRatio; dsAudioEffects2.Filters_Get(id).DS_WavesReverb_InGain = inGain; dsAudioEffects2.Filters_Get(id).DS_WavesReverb_ReverbMix = reverbMix;  dsAudioEffects2.Filters_Get(id).DS_WavesReverb_ReverbTime = reverbTime; } break; }
                    
				case 2:
					{ if (id < dsAudioEffects3.Filters_Count()) { dsAudioEffects3.Filters_Get(id).DS_WavesReverb_HighFreqRTRatio = highFreqRTRatio; dsAudioEffects3.Filters_Get(id).DS_WavesReverb_InGain = inGain; dsAudioEffects3.Filters_Get(id).DS_WavesReverb_ReverbMix = reverbMix;  dsAudioEffects3.Filters_Get(id).DS_WavesReverb_ReverbTime = reverbTime; } break; }
                    
				case 3:
					{ if (id < dsAudioEffects4.Filters_Count()) { dsAudioEffects4.Filters_Get(id).DS_WavesReverb_HighFreqRTRatio = highFreqRTRatio; dsAudioEffects4.Filters_Get(id).DS_WavesReverb_InGain = inGain; dsAudioEffects4.Filters_Get(id).DS_WavesReverb_ReverbMix = reverbMix;  dsAudioEffects4.Filters_Get(id).DS_WavesReverb_ReverbTime = reverbTime; } break; }
                    
				case 4:
					{ if (id < dsAudioEffects5.Filters_Count()) { dsAudioEffects5.Filters_Get(id).DS_WavesReverb_HighFreqRTRatio = highFreqRTRatio; dsAudioEffects5.Filters_Get(id).DS_WavesReverb_InGain = inGain; dsAudioEffects5.Filters_Get(id).DS_WavesReverb_ReverbMix = reverbMix;  dsAudioEffects5.Filters_Get(id).DS_WavesReverb_ReverbTime = reverbTime; } break; }
                   
				case 5:
					{ if (id < dsAudioEffects6.Filters_Count()) { dsAudioEffects6.Filters_Get(id).DS_WavesReverb_HighFreqRTRatio = highFreqRTRatio; dsAudioEffects6.Filters_Get(id).DS_WavesReverb_InGain = inGain; dsAudioEffects6.Filters_Get(id).DS_WavesReverb_ReverbMix = reverbMix;  dsAudioEffects6.Filters_Get(id).DS_WavesReverb_ReverbTime = reverbTime; } break; }
                   
				case 6:
					{ if (id < dsAudioEffects7.Filters_Count()) { dsAudioEffects7.Filters_Get(id).DS_WavesReverb_HighFreqRTRatio = highFreqRTRatio; dsAudioEffects7.Filters_Get(id).DS_WavesReverb_InGain = inGain; dsAudioEffects7.Filters_Get(id).DS_WavesReverb_ReverbMix = reverbMix;  dsAudioEffects7.Filters_Get(id).DS_WavesReverb_ReverbTime = reverbTime; } break; }
                   

				// Stream 7 goes to dsAudioEffects8, the highest index that is handled.
				case 7:
					{ if (id < dsAudioEffects8.Filters_Count()) { dsAudioEffects8.Filters_Get(id).DS_WavesReverb_HighFreqRTRatio = highFreqRTRatio; dsAudioEffects8.Filters_Get(id).DS_WavesReverb_InGain = inGain; dsAudioEffects8.Filters_Get(id).DS_WavesReverb_ReverbMix = reverbMix;  dsAudioEffects8.Filters_Get(id).DS_WavesReverb_ReverbTime = reverbTime; } break; }
                   
			}
		}
	}
	catch
	{
	}
	}

	/// <summary>
	/// Sets attack time, maximum amplification and release time on filter id of one or all
	/// effect-chain objects. It follows the same stream routing, id check and exception swallowing
	/// as the reverb method.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void Audio_Effects_DynamicAmplify(int streamIndex, int id,  int attackTime, int maxAmplification, int releaseTime)
	{
	// This gate runs the other way round from the reverb method: the call ends when eWgirByVv(64)
	// returns true and goes on only when it returns false.
	if (FeatureGate.StringTable.eWgirByVv(64))
	return;
	// Any exception thrown inside is dropped by the empty catch. Properties and objects already
	// set before the throw keep their new values.
	try
	{
	
		// -1 updates all eight objects in turn, dsAudioEffects1 first. Each object is checked
		// against its own filter count.
		if (streamIndex == -1)//all streams
		{
			// For example, id 1 is written when this object has 2 filters and skipped when it has
			// only 1.
			if (id < dsAudioEffects1.Filters_Count())
			{
				// The three properties are written in this order: attack, maximum amplification,
				// release. If a later write throws, the earlier ones have already taken effect.
				dsAudioEffects1.Filters_Get(id).DynamicAmplify_AttackTime = attackTime;
				dsAudioEffects1.Filters_Get(id).DynamicAmplify_MaxAmplification = maxAmplification;
				dsAudioEffects1.Filters_Get(id).DynamicAmplify_ReleaseTime = releaseTime;
			}

			if (id < dsAudioEffects2.Filters_Count())
			{
			dsAudioEffects2.Filters_Get(id).DynamicAmplify_AttackTime = attackTime;
			dsAudioEffects2.Filters_Get(id).DynamicAmplify_MaxAmplification = maxAmplification;
			dsAudioEffects2.Filters_Get(id).DynamicAmplify_ReleaseTime = releaseTime;

			}

			if (id < dsAudioEffects3.Filters_Count())
			{
			dsAudioEffects3.Filters_Get(id).DynamicAmplify_AttackTime = attackTime;
			dsAudioEffects3.Filters_Get(id).DynamicAmplify_MaxAmplification = maxAmplification;
			dsAudioEffects3.Filters_Get(id).DynamicAmplify_ReleaseTime = releaseTime;

			}

			if (id < dsAudioEffects4.Filters_Count())
				{
                    dsAudioEffects4.Filters_Get(id).DynamicAmplify_AttackTime = attackTime;
                    dsAudioEffects4.Filters_Get(id).DynamicAmplify_MaxAmplification = maxAmplification;
                    dsAudioEffects4.Filters_Get(id).DynamicAmplify_ReleaseTime = releaseTime;
				}

			if (id < dsAudioEffects5.Filters_Count())
				{
                     dsAudioEffects5.Filters_Get(id).DynamicAmplify_AttackTime = attackTime;
                     dsAudioEffects5.Filters_Get(id).DynamicAmplify_MaxAmplification = maxAmplification;
                     dsAudioEffects5.Filters_Get(id).DynamicAmplify_ReleaseTime = releaseTime;
				}

			if (id < dsAudioEffects6.Filters_Count())
				{
                     dsAudioEffects6.Filters_Get(id).DynamicAmplify_AttackTime = attackTime;
                     dsAudioEffects6.Filters_Get(id).DynamicAmplify_MaxAmplification = maxAmplification;
                     dsAudioEffects6.Filters_Get(id).DynamicAmplify_ReleaseTime = releaseTime;
				}

			if (id < dsAudioEffects7.Filters_Count())
				{
                    dsAudioEffects7.Filters_Get(id).DynamicAmplify_AttackTime = attackTime;
                    dsAudioEffects7.Filters_Get(id).DynamicAmplify_MaxAmplification = maxAmplification;
                    dsAudioEffects7.Filters_Get(id).DynamicAmplify_ReleaseTime = releaseTime;
				}

			// The final object in the all-streams pass. It is only reached if none of the first
			// seven objects threw an exception.
			if (id < dsAudioEffects8.Filters_Count())
				{
                     dsAudioEffects8.Filters_Get(id).DynamicAmplify_AttackTime = attackTime;
                     dsAudioEffects8.Filters_Get(id).DynamicAmplify_MaxAmplification = maxAmplification;
                     dsAudioEffects8.Filters_Get(id).DynamicAmplify_ReleaseTime = releaseTime;
				}
		}
		else
		{
			// Stream index n maps to dsAudioEffects(n+1). Indexes outside 0 to 7 fall through the
			// switch without changing anything.
			switch (streamIndex)
			{
				// Stream 0 maps to dsAudioEffects1.
				case 0:
					{ 
			if (id < dsAudioEffects1.Filters_Count())
				{
                    dsAudioEffects1.Filters_Get(id).DynamicAmplify_AttackTime = attackTime;
                    dsAudioEffects1.Filters_Get(id).DynamicAmplify_MaxAmplification = maxAmplification;
                    dsAudioEffects1.Filters_Get(id).DynamicAmplify_ReleaseTime = releaseTime;
				}
				break; }

				case 1:
					{ 
			if (id < dsAudioEffects2.Filters_Count())
				{
                    dsAudioEffects2.Filters_Get(id).DynamicAmplify_AttackTime = attackTime;
                    dsAudioEffects2.Filters_Get(id).DynamicAmplify_MaxAmplification = maxAmplification;
                    dsAudioEffects2.Filters_Get(id).DynamicAmplify_ReleaseTime = releaseTime;
				}
				break; }

				// Stream 2 maps to dsAudioEffects3. The same three properties are set as in the
				// other cases.
				case 2:
				{
					if (id < dsAudioEffects3.Filters_Count())
					{
                        dsAudioEffects3.Filters_Get(id).DynamicAmplify_AttackTime = attackTime;
                        dsAudioEffects3.Filters_Get(id).DynamicAmplify_MaxAmplification = maxAmplification;
                        dsAudioEffects3.Filters_Get(id).DynamicAmplify_ReleaseTime = releaseTime;
					}
                    break;
                }

				case 3:
				{
					if (id < dsAudioEffects4.Filters_Count())
					{
						dsAudioEffects4.Filters_Get(id).DynamicAmplify_AttackTime = attackTime;
						dsAudioEffects4.Filters_Get(id).DynamicAmplify_MaxAmplification = maxAmplification;
						dsAudioEffects4.Filters_Get(id).DynamicAmplify_ReleaseTime = releaseTime;
					}
                    break;
                }

				case 4:
					{ 
			if (id < dsAudioEffects5.Filters_Count())
				{
                    dsAudioEffects5.Filters_Get(id).DynamicAmplify_AttackTime = attackTime;
                    dsAudioEffects5.Filters_Get(id).DynamicAmplify_MaxAmplification = maxAmplification;
                    dsAudioEffects5.Filters_Get(id).DynamicAmplify_ReleaseTime = releaseTime;
				}
				break; }

				case 5:
					{ 
			if (id < dsAudioEffects6.Filters_Count())
				{
                    dsAudioEffects6.Filters_Get(id).DynamicAmplify_AttackTime = attackTime;
                    dsAudioEffects6.Filters_Get(id).DynamicAmplify_MaxAmplification = maxAmplification;
                    dsAudioEffects6.Filters_Get(id).DynamicAmplify_ReleaseTime = releaseTime;
				}
				break; }

				case 6:
					{ 
			if (id < dsAudioEffects7.Filters_Count())
				{
					dsAudioEffects7.Filters_Get(id).DynamicAmplify_AttackTime = attackTime;
					dsAudioEffects7.Filters_Get(id).DynamicAmplify_MaxAmplification = maxAmplification;
					dsAudioEffects7.Filters_Get(id).DynamicAmplify_ReleaseTime = releaseTime;
				}
                    break; }

				// Stream 7 maps to dsAudioEffects8, the last case handled.
				case 7:
					{ 
			if (id < dsAudioEffects8.Filters_Count())
				{
                    dsAudioEffects8.Filters_Get(id).DynamicAmplify_AttackTime = attackTime;
                    dsAudioEffects8.Filters_Get(id).DynamicAmplify_MaxAmplification = maxAmplification;
                    dsAudioEffects8.Filters_Get(id).DynamicAmplify_ReleaseTime = releaseTime;
				}
				break; }
			}
		}


	}
	catch
	{
	}
	}
#endregion
}
}
