/*
 * Sets distortion parameters on one audio stream's effect filter, or on all eight streams at once.
 * The public method collects the eight effect holders into an array and picks the target by index.
 * The helper then copies the five values onto the filter at the given id. Any exception is
 * swallowed.
 */
using System;
using System.Runtime.CompilerServices;
using VisioForge.MediaFramework.Classes;

namespace VisioForge.VideoEdit
{
	public sealed partial class VideoEditSlave : IDisposable
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Audio_Effects_DS_Distortion(int streamIndex, int id, float edge, float gain, float postEQBandwidth, float postEQCenterFrequency, float preLowPassCutOff)
		{
			// If an exception occurs mid-loop, streams already handled keep their new values and
			// the rest stay unchanged.
			try
			{
				DSAudioEffects[] effects =
				{
					dsAudioEffects1,
					dsAudioEffects2,
					dsAudioEffects3,
					dsAudioEffects4,
					dsAudioEffects5,
					dsAudioEffects6,
					dsAudioEffects7,
					dsAudioEffects8
				};

				// -1 selects every stream. Other out-of-range indexes, such as 8 or -2, change
				// nothing.
				if (streamIndex == -1)
				{
					foreach (DSAudioEffects audioEffects in effects)
					{
						ApplyDistortion(audioEffects, id, edge, gain, postEQBandwidth, postEQCenterFrequency, preLowPassCutOff);
					}
				}
				else if (streamIndex >= 0 && streamIndex < effects.Length)
				{
					ApplyDistortion(effects[streamIndex], id, edge, gain, postEQBandwidth, postEQCenterFrequency, preLowPassCutOff);
				}
			}
			catch
			{
			}
		}

		private static void ApplyDistortion(DSAudioEffects audioEffects, int id, float edge, float gain, float postEQBandwidth, float postEQCenterFrequency, float preLowPassCutOff)
		{
			// With three filters, an id of 3 or more returns here without touching anything.
			if (id >= audioEffects.Filters_Count())
			{
				return;
			}

			var filter = audioEffects.Filters_Get(id);
			filter.DS_Distortion_Edge = edge;
			filter.DS_Distortion_Gain = gain;
			filter.DS_Distortion_PostEQBandwidth = postEQBandwidth;
			filter.DS_Distortion_PostEQCenterFrequency = postEQCenterFrequency;
			filter.DS_Distortion_PreLowpassCutoff = preLowPassCutOff;
		}
	}
}
