/*
 * Pushes one set of compressor parameters onto audio effect chains held by the editor. The public
 * method maps a stream index onto one or all of eight chains, and a private helper writes six
 * values onto one filter of each chosen chain. Exceptions are swallowed, so a failed update gives
 * the caller no signal.
 */
using System;
using VisioForge.MediaFramework;
using VisioForge.MediaFramework.Classes;
using VisioForge.MediaFramework.AudioEffects;
using VisioForge.Types;

namespace VisioForge.VideoEdit
{
      public sealed partial class VideoEditSlave : IDisposable
      {
            #region Audio effec
            /// <summary>
            /// streamIndex picks the chain, and id is the position of the filter inside that chain.
            /// The values are stored as given, with no range checks or unit conversion here.
            /// </summary>
            public void Audio_Effects_DS_Compressor(int streamIndex, int id, float attack, float gain, float preDelay, float ratio, float release, float threshold)
            {
                  // Any exception ends the call silently. Under -1, the chains after the one that
                  // threw are left unchanged.
                  try
                  {
                        switch (streamIndex)
                        {
                              // -1 means every stream: chains 1 through 8 are updated in that
                              // order, each with the same id and values.
                              case -1:
                                    ApplyCompressorSettings(this.dsAudioEffects1, id, attack, gain, preDelay, ratio, release, threshold);
                                    ApplyCompressorSettings(this.dsAudioEffects2, id, attack, gain, preDelay, ratio, release, threshold);
                                    ApplyCompressorSettings(this.dsAudioEffects3, id, attack, gain, preDelay, ratio, release, threshold);
                                    ApplyCompressorSettings(this.dsAudioEffects4, id, attack, gain, preDelay, ratio, release, threshold);
                                    ApplyCompressorSettings(this.dsAudioEffects5, id, attack, gain, preDelay, ratio, release, threshold);
                                    ApplyCompressorSettings(this.dsAudioEffects6, id, attack, gain, preDelay, ratio, release, threshold);
                                    ApplyCompressorSettings(this.dsAudioEffects7, id, attack, gain, preDelay, ratio, release, threshold);
                                    ApplyCompressorSettings(this.dsAudioEffects8, id, attack, gain, preDelay, ratio, release, threshold);
                                    break;
                              // Indexes are zero-based, so stream 0 maps to chain 1. For example,
                              // 3 maps to chain 4.
                              case 0:
                                    ApplyCompressorSettings(this.dsAudioEffects1, id, attack, gain, preDelay, ratio, release, threshold);
                                    break;
                              case 1:
                                    ApplyCompressorSettings(this.dsAudioEffects2, id, attack, gain, preDelay, ratio, release, threshold);
                                    break;
                              case 2:
                                    ApplyCompressorSettings(this.dsAudioEffects3, id, attack, gain, preDelay, ratio, release, threshold);
                                    break;
                              case 3:
                                    ApplyCompressorSettings(this.dsAudioEffects4, id, attack, gain, preDelay, ratio, release, threshold);
                                    break;
                              case 4:
                                    ApplyCompressorSettings(this.dsAudioEffects5, id, attack, gain, preDelay, ratio, release, threshold);
                                    break;
                              case 5:
                                    ApplyCompressorSettings(this.dsAudioEffects6, id, attack, gain, preDelay, ratio, release, threshold);
                                    break;
                              case 6:
                                    ApplyCompressorSettings(this.dsAudioEffects7, id, attack, gain, preDelay, ratio, release, threshold);
                                    break;
                              case 7:
                                    ApplyCompressorSettings(this.dsAudioEffects8, id, attack, gain, preDelay, ratio, release, threshold);
                                    break;
                              // Any other index, such as 8 or -2, matches no case and changes
                              // nothing.
                              default:
                                    break;
                        }
                  }
                  catch
                  {
                  }
            }

            /// <summary>
            /// Static, so it uses only the chain it is given. The same id must address a filter in
            /// that chain.
            /// </summary>
            private static void ApplyCompressorSettings(DSAudioEffects effects, int id, float attack, float gain, float preDelay, float ratio, float release, float threshold)
            {
                  // An id equal to or above the chain's filter count is ignored. For example, with
                  // 2 filters, id 2 is skipped, while 0 and 1 are written.
                  if (id < effects.Filters_Count())
                  {
                        // Filters_Get is called again for each property, and the six values are
                        // written in this order.
                        effects.Filters_Get(id).DS_Compressor_Attack = attack;
                        effects.Filters_Get(id).DS_Compressor_Gain = gain;
                        effects.Filters_Get(id).DS_Compressor_PreDelay = preDelay;
                        effects.Filters_Get(id).DS_Compressor_Ratio = ratio;
                        effects.Filters_Get(id).DS_Compressor_Release = release;
                        effects.Filters_Get(id).DS_Compressor_Threshold = threshold;
                  }
            }
            #endregion
      }
}
