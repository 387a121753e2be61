/*
 * Sets pitch-scale, pitch-shift and output-channel values on one filter, chosen by id, in the
 * eight per-stream audio effect chains held in the dsAudioEffects1–8 fields. Each method first
 * checks a FeatureGate entry by number, then walks the chains in order and changes either one
 * chain or all of them. Any exception stops the loop, so later chains stay unchanged, and it is
 * not reported.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using VisioForge.MediaFramework.AudioEffects;
using VisioForge.MediaFramework.Classes;
using VisioForge.Types;

namespace VisioForge.VideoEdit
{
    /// <summary>
    /// VideoEdit slave instance class.
    /// </summary>
    public sealed partial class VideoEditSlave : IDisposable
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Audio_Effects_PitchScale(int streamIndex, int id, VFFFTSize fftSize, int pitch, byte quality, bool separate)
        {
			if (!FeatureGate.StringTable.eWgirByVv(116))
			{
				return;
			}

			try
			{
				// Array position is the stream index: index 0 is dsAudioEffects1 and index 7 is
				// dsAudioEffects8.
				DSAudioEffects[] effects =
				{
					dsAudioEffects1, dsAudioEffects2, dsAudioEffects3, dsAudioEffects4,
					dsAudioEffects5, dsAudioEffects6, dsAudioEffects7, dsAudioEffects8
				};

				for (int i = 0; i < effects.Length; i++)
				{
					// -1 selects every chain, and 2 selects only dsAudioEffects3; any other value
					// outside 0 to 7 changes nothing.
					if (streamIndex != -1 && streamIndex != i)
					{
						continue;
					}

					// Chains with too few filters are skipped; for example, id 3 needs at least
					// four filters.
					if (id < effects[i].Filters_Count())
					{
						// All four pitch-scale values are written to the same filter, one after
						// another.
						effects[i].Filters_Get(id).PitchScale_FFTSize = fftSize;
						effects[i].Filters_Get(id).PitchScale_Pitch = pitch;
						effects[i].Filters_Get(id).PitchScale_Quality = quality;
						effects[i].Filters_Get(id).PitchScale_Separate = separate;
					}
				}
			}
			catch
			{
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Audio_Effects_PitchShift(int streamIndex, int id, int pitch)
        {
			if (FeatureGate.StringTable.eWgirByVv(120))
			{
				return;
			}

			try
			{
				DSAudioEffects[] effects =
				{
					dsAudioEffects1, dsAudioEffects2, dsAudioEffects3, dsAudioEffects4,
					dsAudioEffects5, dsAudioEffects6, dsAudioEffects7, dsAudioEffects8
				};

				for (int i = 0; i < effects.Length; i++)
				{
					if (streamIndex != -1 && streamIndex != i)
					{
						continue;
					}

					if (id < effects[i].Filters_Count())
					{
						effects[i].Filters_Get(id).PitchShift_Pitch = pitch;
					}
				}
			}
			catch
			{
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Audio_Effects_SetCurrentChannel(int streamIndex, int id, byte channel)
        {
			if (!FeatureGate.StringTable.eWgirByVv(124))
			{
				return;
			}

			try
			{
				DSAudioEffects[] effects =
				{
					dsAudioEffects1, dsAudioEffects2, dsAudioEffects3, dsAudioEffects4,
					dsAudioEffects5, dsAudioEffects6, dsAudioEffects7, dsAudioEffects8
				};

				for (int i = 0; i < effects.Length; i++)
				{
					if (streamIndex != -1 && streamIndex != i)
					{
						continue;
					}

					if (id < effects[i].Filters_Count())
					{
						effects[i].Filters_Get(id).Channel = channel;
					}
				}
			}
			catch
			{
			}
		}
    }


}
