/*
 * Pushes new settings for three audio effects (3D sound volume, tempo, and the treble enhancer's
 * frequency, separation flag and volume) into the filters held by the eight effect chains
 * dsAudioEffects1 through dsAudioEffects8. Each method takes a stream index that selects the
 * chain: -1 writes the same value into every chain, 0 through 7 write into chain 1 through 8, and
 * any other value writes nothing. Within a chain, the id picks one filter, and a write happens
 * only when id is below that chain's Filters_Count(), so a chain with too few filters is skipped
 * instead of failing. Any exception raised while reading or setting a filter is caught and
 * discarded, so callers get no signal that a value was not applied.
 */
using System;
using System.Runtime.CompilerServices;
using VisioForge.MediaFramework.Classes;
using VisioForge.MediaFramework.AudioEffects;

namespace VisioForge.VideoEdit
{
	public sealed partial class VideoEditSlave : IDisposable
	{
		#region Precompiled Code

		/// <summary>
		/// Sets Sound3D_Volume on filter id of the selected chain or chains. The attribute stops
		/// the JIT from inlining this method, so it keeps its own frame in stack traces and
		/// profiles.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Audio_Effects_Sound3D(int streamIndex, int id, int volume)
		{
            // The empty catch below swallows every exception. A failure partway through the -1
            // case leaves the earlier chains updated and the later ones untouched.
            try
            {
                var sindex = streamIndex;
                // Values outside -1 through 7 match no case, so the call returns without writing
                // anything.
                switch (sindex)
                {
                    // Broadcast case: each chain is checked against its own filter count. With id
                    // 1 and chains holding 3, 0 and 2 filters, chains 1 and 3 are written and
                    // chain 2 is skipped.
                    case -1:
                        {
                            // The check is only an upper bound against the count. For example, id
                            // 2 in a chain whose count is 2 fails 2 < 2 and is skipped.
                            if (id < dsAudioEffects1.Filters_Count())
                            {
                                dsAudioEffects1.Filters_Get(id).Sound3D_Volume = volume;
                            }
                            if (id < dsAudioEffects2.Filters_Count())
                            {
                                dsAudioEffects2.Filters_Get(id).Sound3D_Volume = volume;
                            }
                            if (id < dsAudioEffects3.Filters_Count())
                            {
                                dsAudioEffects3.Filters_Get(id).Sound3D_Volume = volume;
                            }
                            if (id < dsAudioEffects4.Filters_Count())
                            {
                                dsAudioEffects4.Filters_Get(id).Sound3D_Volume = volume;
                            }
                            if (id < dsAudioEffects5.Filters_Count())
                            {
                                dsAudioEffects5.Filters_Get(id).Sound3D_Volume = volume;
                            }
                            if (id < dsAudioEffects6.Filters_Count())
                            {
                                dsAudioEffects6.Filters_Get(id).Sound3D_Volume = volume;
                            }
                            if (id < dsAudioEffects7.Filters_Count())
                            {
                                dsAudioEffects7.Filters_Get(id).Sound3D_Volume = volume;
                            }
                            if (id < dsAudioEffects8.Filters_Count())
                            {
                                dsAudioEffects8.Filters_Get(id).Sound3D_Volume = volume;
                            }
                            // The break comes only after all eight checks, because skipping one
                            // chain does not stop the others from being written.
                            break;
                        }
                    // The single-chain cases map streamIndex n onto chain n+1, so 0 targets
                    // dsAudioEffects1 and 7 targets dsAudioEffects8.
                    case 0:
                        {
                            if (id < dsAudioEffects1.Filters_Count())
                            {
                                dsAudioEffects1.Filters_Get(id).Sound3D_Volume = volume;
                            }

                            break;
                        }
                    case 1:
                        {
                            if (id < dsAudioEffects2.Filters_Count())
                            {
                                dsAudioEffects2.Filters_Get(id).Sound3D_Volume = volume;
                            }

                            break;
                        }
                    case 2:
                        {
                            if (id < dsAudioEffects3.Filters_Count())
                            {
                                dsAudioEffects3.Filters_Get(id).Sound3D_Volume = volume;
                            }

                            break;
                        }
                    case 3:
                        {
                            if (id < dsAudioEffects4.Filters_Count())
                            {
                                dsAudioEffects4.Filters_Get(id).Sound3D_Volume = volume;
                            }

                            break;
                        }
                    case 4:
                        {
                            if (id < dsAudioEffects5.Filters_Count())
                            {
                                dsAudioEffects5.Filters_Get(id).Sound3D_Volume = volume;
                            }

                            break;
                        }
                    case 5:
                        {
                            if (id < dsAudioEffects6.Filters_Count())
                            {
                                dsAudioEffects6.Filters_Get(id).Sound3D_Volume = volume;
                            }

                            break;
                        }
                    case 6:
                        {
                            if (id < dsAudioEffects7.Filters_Count())
                            {
                                dsAudioEffects7.Filters_Get(id).Sound3D_Volume = volume;
                            }

                            break;
                        }
                    // Last chain. Adding a ninth chain would need a case here and a matching check
                    // in the -1 block above.
                    case 7:
                        {
                            if (id < dsAudioEffects8.Filters_Count())
                            {
                                dsAudioEffects8.Filters_Get(id).Sound3D_Volume = volume;
                            }

                            break;
                        }
                }
            }
            catch
            {
            }
		}

		/// <summary>
		/// Same chain and filter selection as Audio_Effects_Sound3D, written as an if/else chain.
		/// It stores tempo in Tempo_Tempo with no range check on the value itself.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Audio_Effects_Tempo(int streamIndex, int id, int tempo)
		{
			// As above, any exception is discarded, so an update interrupted midway is left
			// partial without notice.
			try
			{
				// The -1 test comes first so the broadcast never reaches the per-index branches.
				// Each of the eight chains is bounded by its own count.
				if (streamIndex == -1)
				{
					if (id < dsAudioEffects1.Filters_Count())
					{
						dsAudioEffects1.Filters_Get(id).Tempo_Tempo = tempo;
					}
					if (id < dsAudioEffects2.Filters_Count())
					{
						dsAudioEffects2.Filters_Get(id).Tempo_Tempo = tempo;
					}
					if (id < dsAudioEffects3.Filters_Count())
					{
						dsAudioEffects3.Filters_Get(id).Tempo_Tempo = tempo;
					}
					if (id < dsAudioEffects4.Filters_Count())
					{
						dsAudioEffects4.Filters_Get(id).Tempo_Tempo = tempo;
					}
					if (id < dsAudioEffects5.Filters_Count())
					{
						dsAudioEffects5.Filters_Get(id).Tempo_Tempo = tempo;
					}
					if (id < dsAudioEffects6.Filters_Count())
					{
						dsAudioEffects6.Filters_Get(id).Tempo_Tempo = tempo;
					}
					if (id < dsAudioEffects7.Filters_Count())
					{
						dsAudioEffects7.Filters_Get(id).Tempo_Tempo = tempo;
					}
					if (id < dsAudioEffects8.Filters_Count())
					{
						dsAudioEffects8.Filters_Get(id).Tempo_Tempo = tempo;
					}
				}
				else if (streamIndex == 0)
				{
					// Only one branch runs for indices 0 to 7. An index such as 8 or -2 matches
					// none of them, and the method returns with no change.
					if (id < dsAudioEffects1.Filters_Count())
					{
						dsAudioEffects1.Filters_Get(id).Tempo_Tempo = tempo;
					}
				}
				else if (streamIndex == 1)
				{
					if (id < dsAudioEffects2.Filters_Count())
					{
						dsAudioEffects2.Filters_Get(id).Tempo_Tempo = tempo;
					}
				}
				else if (streamIndex == 2)
				{
					if (id < dsAudioEffects3.Filters_Count())
					{
						dsAudioEffects3.Filters_Get(id).Tempo_Tempo = tempo;
					}
				}
				else if (streamIndex == 3)
				{
					if (id < dsAudioEffects4.Filters_Count())
					{
						dsAudioEffects4.Filters_Get(id).Tempo_Tempo = tempo;
					}
				}
				else if (streamIndex == 4)
				{
					if (id < dsAudioEffects5.Filters_Count())
					{
						dsAudioEffects5.Filters_Get(id).Tempo_Tempo = tempo;
					}
				}
				else if (streamIndex == 5)
				{
					if (id < dsAudioEffects6.Filters_Count())
					{
						dsAudioEffects6.Filters_Get(id).Tempo_Tempo = tempo;
					}
				}
				else if (streamIndex == 6)
				{
					if (id < dsAudioEffects7.Filters_Count())
					{
						dsAudioEffects7.Filters_Get(id).Tempo_Tempo = tempo;
					}
				}
				else if (streamIndex == 7)
				{
					if (id < dsAudioEffects8.Filters_Count())
					{
						// Last branch, for dsAudioEffects8. A new chain would need a branch here
						// as well as in the broadcast block.
						dsAudioEffects8.Filters_Get(id).Tempo_Tempo = tempo;
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Sets three treble enhancer properties on each selected filter. They are written one
		/// after another, so an exception between them would leave that filter partly updated, and
		/// the catch would hide it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Audio_Effects_TrebleEnhancer(int streamIndex, int id, int frequency, bool separate, int volume)
		{
			try
			{
				if (streamIndex == -1)
				{
					if (id < dsAudioEffects1.Filters_Count())
					{
						// Filters_Get(id) is called again for each property instead of being held
						// in a local. The order is frequency, then separate, then volume.
						dsAudioEffects1.Filters_Get(id).TrebleEnhancer_Frequency = frequency;
						dsAudioEffects1.Filters_Get(id).TrebleEnhancer_Separate = separate;
						dsAudioEffects1.Filters_Get(id).TrebleEnhancer_Volume = volume;
					}
					if (id < dsAudioEffects2.Filters_Count())
					{
						dsAudioEffects2.Filters_Get(id).TrebleEnhancer_Frequency = frequency;
						dsAudioEffects2.Filters_Get(id).TrebleEnhancer_Separate = separate;
						dsAudioEffects2.Filters_Get(id).TrebleEnhancer_Volume = volume;
					}
					if (id < dsAudioEffects3.Filters_Count())
					{
						dsAudioEffects3.Filters_Get(id).TrebleEnhancer_Frequency = frequency;
						dsAudioEffects3.Filters_Get(id).TrebleEnhancer_Separate = separate;
						dsAudioEffects3.Filters_Get(id).TrebleEnhancer_Volume = volume;
					}
					if (id < dsAudioEffects4.Filters_Count())
					{
						dsAudioEffects4.Filters_Get(id).TrebleEnhancer_Frequency = frequency;
						dsAudioEffects4.Filters_Get(id).TrebleEnhancer_Separate = separate;
						dsAudioEffects4.Filters_Get(id).TrebleEnhancer_Volume = volume;
					}
					if (id < dsAudioEffects5.Filters_Count())
					{
						dsAudioEffects5.Filters_Get(id).TrebleEnhancer_Frequency = frequency;
						dsAudioEffects5.Filters_Get(id).TrebleEnhancer_Separate = separate;
						dsAudioEffects5.Filters_Get(id).TrebleEnhancer_Volume = volume;
					}
					if (id < dsAudioEffects6.Filters_Count())
					{
						dsAudioEffects6.Filters_Get(id).TrebleEnhancer_Frequency = frequency;
						dsAudioEffects6.Filters_Get(id).TrebleEnhancer_Separate = separate;
						dsAudioEffects6.Filters_Get(id).TrebleEnhancer_Volume = volume;
					}
					if (id < dsAudioEffects7.Filters_Count())
					{
						dsAudioEffects7.Filters_Get(id).TrebleEnhancer_Frequency = frequency;
						dsAudioEffects7.Filters_Get(id).TrebleEnhancer_Separate = separate;
						dsAudioEffects7.Filters_Get(id).TrebleEnhancer_Volume = volume;
					}
					if (id < dsAudioEffects8.Filters_Count())
					{
						dsAudioEffects8.Filters_Get(id).TrebleEnhancer_Frequency = frequency;
						dsAudioEffects8.Filters_Get(id).TrebleEnhancer_Separate = separate;
						dsAudioEffects8.Filters_Get(id).TrebleEnhancer_Volume = volume;
					}


					// The return ends the broadcast path here. The switch below handles only 0
					// through 7.
					return;
				}

				// Indices 0 to 7 each select one chain, as in the other two methods. Other values
				// match no case and nothing is written.
				switch (streamIndex)
				{
					// Case n writes to dsAudioEffects(n+1), guarded by the same id-below-count
					// check as the broadcast block.
					case 0:
						if (id < dsAudioEffects1.Filters_Count())
						{
							dsAudioEffects1.Filters_Get(id).TrebleEnhancer_Frequency = frequency;
							dsAudioEffects1.Filters_Get(id).TrebleEnhancer_Separate = separate;
							dsAudioEffects1.Filters_Get(id).TrebleEnhancer_Volume = volume;
						}
						break;
					case 1:
						if (id < dsAudioEffects2.Filters_Count())
						{
							dsAudioEffects2.Filters_Get(id).TrebleEnhancer_Frequency = frequency;
							dsAudioEffects2.Filters_Get(id).TrebleEnhancer_Separate = separate;
							dsAudioEffects2.Filters_Get(id).TrebleEnhancer_Volume = volume;
						}
						break;
					case 2:
						if (id < dsAudioEffects3.Filters_Count())
						{
							dsAudioEffects3.Filters_Get(id).TrebleEnhancer_Frequency = frequency;
							dsAudioEffects3.Filters_Get(id).TrebleEnhancer_Separate = separate;
							dsAudioEffects3.Filters_Get(id).TrebleEnhancer_Volume = volume;
						}
						break;
					case 3:
						if (id < dsAudioEffects4.Filters_Count())
						{
							dsAudioEffects4.Filters_Get(id).TrebleEnhancer_Frequency = frequency;
							dsAudioEffects4.Filters_Get(id).TrebleEnhancer_Separate = separate;
							dsAudioEffects4.Filters_Get(id).TrebleEnhancer_Volume = volume;
						}
						break;
					case 4:
						if (id < dsAudioEffects5.Filters_Count())
						{
							dsAudioEffects5.Filters_Get(id).TrebleEnhancer_Frequency = frequency;
							dsAudioEffects5.Filters_Get(id).TrebleEnhancer_Separate = separate;
							dsAudioEffects5.Filters_Get(id).TrebleEnhancer_Volume = volume;
						}
						break;
					case 5:
						if (id < dsAudioEffects6.Filters_Count())
						{
							dsAudioEffects6.Filters_Get(id).TrebleEnhancer_Frequency = frequency;
							dsAudioEffects6.Filters_Get(id).TrebleEnhancer_Separate = separate;
							dsAudioEffects6.Filters_Get(id).TrebleEnhancer_Volume = volume;
						}
						break;
					case 6:
						if (id < dsAudioEffects7.Filters_Count())
						{
							dsAudioEffects7.Filters_Get(id).TrebleEnhancer_Frequency = frequency;
							dsAudioEffects7.Filters_Get(id).TrebleEnhancer_Separate = separate;
							dsAudioEffects7.Filters_Get(id).TrebleEnhancer_Volume = volume;
						}
						break;
					// Last chain, dsAudioEffects8. A ninth chain would need a case here, a block
					// in the -1 path above, and the matching branches in Audio_Effects_Sound3D and
					// Audio_Effects_Tempo.
					case 7:
						if (id < dsAudioEffects8.Filters_Count())
						{
							dsAudioEffects8.Filters_Get(id).TrebleEnhancer_Frequency = frequency;
							dsAudioEffects8.Filters_Get(id).TrebleEnhancer_Separate = separate;
							dsAudioEffects8.Filters_Get(id).TrebleEnhancer_Volume = volume;
						}
						break;
				}
			}
			catch
			{
			}
		}
		#endregion
	}}
