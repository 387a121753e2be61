using System;
using System.Windows.Forms;

using VisioForge.MediaFramework.AudioEffects;
using VisioForge.MediaFramework.Classes;
using VisioForge.MediaFramework.Effects;
using VisioForge.MediaFramework.Effects.AudioEffects;
using VisioForge.MediaFramework.ImageEffects;
using VisioForge.MediaFramework.VideoEffects;
using VisioForge.MediaFramework.VideoEffects.Parametric;
using VisioForge.MediaFramework.VideoEffects.Template;
using VisioForge.Types;
using VisioForge.Types.EventArguments;


namespace VisioForge.VideoEdit
{
#if !NO_SLAVE_FULL

    /// <summary>
    /// Slave control for the <see cref='VisioForge.VideoEdit'/>. This class cannot be inherited.
    /// </summary>         
    public sealed partial class VideoEditSlave : IDisposable
    {
        public void Audio_Effects_DS_Echo(int streamIndex, int id, float feedback, float leftDelay, float rightDelay, double panDelay, bool panDelayUseMax, float wetDryMix)
        {
            if (HelperFunctions.IsActivationString(33))
            {
                try
                {
                
                    switch (streamIndex)
                    {
                        case -1:
                            if (id < dsAudioEffects1.Filters_Count())
                            {
                                dsAudioEffects1.Filters_Get(id).DS_Echo_Feedback = feedback;
                                dsAudioEffects1.Filters_Get(id).DS_Echo_LeftDelay = leftDelay;
                                dsAudioEffects1.Filters_Get(id).DS_Echo_PanDelay_UseMax = panDelayUseMax;
                                dsAudioEffects1.Filters_Get(id).DS_Echo_RightDelay = rightDelay;
                                dsAudioEffects1.Filters_Get(id).DS_Echo_WetDryMix = wetDryMix;
                            }
                            if (id < dsAudioEffects2.Filters_Count())
                            {
                                dsAudioEffects2.Filters_Get(id).DS_Echo_Feedback = feedback;
                                dsAudioEffects2.Filters_Get(id).DS_Echo_LeftDelay = leftDelay;
                                dsAudioEffects2.Filters_Get(id).DS_Echo_PanDelay_UseMax = panDelayUseMax;
                                dsAudioEffects2.Filters_Get(id).DS_Echo_RightDelay = rightDelay;
                                dsAudioEffects2.Filters_Get(id).DS_Echo_WetDryMix = wetDryMix;
                            }
                            if (id < dsAudioEffects3.Filters_Count())
                            {
                                dsAudioEffects3.Filters_Get(id).DS_Echo_Feedback = feedback;
                                dsAudioEffects3.Filters_Get(id).DS_Echo_LeftDelay = leftDelay;
                                dsAudioEffects3.Filters_Get(id).DS_Echo_PanDelay_UseMax = panDelayUseMax;
                                dsAudioEffects3.Filters_Get(id).DS_Echo_RightDelay = rightDelay;
                                dsAudioEffects3.Filters_Get(id).DS_Echo_WetDryMix = wetDryMix;
                            }
                            if (id < this.dsAudioEffects4.Filters_Count())
                            {
                                dsAudioEffects4.Filters_Get(id).DS_Echo_Feedback = feedback;
                                dsAudioEffects4.Filters_Get(id).DS_Echo_LeftDelay = leftDelay;
                                dsAudioEffects4.Filters_Get(id).DS_Echo_PanDelay_UseMax = panDelayUseMax;
                                dsAudioEffects4.Filters_Get(id).DS_Echo_RightDelay = rightDelay;
                                dsAudioEffects4.Filters_Get(id).DS_Echo_WetDryMix = wetDryMix;
                            }
                            if (id < dsAudioEffects5.Filters_Count())
                            {
                                dsAudioEffects5.Filters_Get(id).DS_Echo_Feedback = feedback;
                                dsAudioEffects5.Filters_Get(id).DS_Echo_LeftDelay = leftDelay;
                                dsAudioEffects5.Filters_Get(id).DS_Echo_PanDelay_UseMax = panDelayUseMax;
                                dsAudioEffects5.Filters_Get(id).DS_Echo_RightDelay = rightDelay;
                                dsAudioEffects5.Filters_Get(id).DS_Echo_WetDryMix = wetDryMix;
                            }
                            if (id < dsAudioEffects6.Filters_Count())
                            {
                                dsAudioEffects6.Filters_Get(id).DS_Echo_Feedback = feedback;
                                dsAudioEffects6.Filters_Get(id).DS_Echo_LeftDelay = leftDelay;
                                dsAudioEffects6.Filters_Get(id).DS_Echo_PanDelay_UseMax = panDelayUseMax;
                                dsAudioEffects6.Filters_Get(id).DS_Echo_RightDelay = rightDelay;
                                dsAudioEffects6.Filters_Get(id).DS_Echo_WetDryMix = wetDryMix;
                            }
                            if (id < dsAudioEffects7.Filters_Count())
                            {
                                dsAudioEffects7.Filters_Get(id).DS_Echo_Feedback = feedback;
                                dsAudioEffects7.Filters_Get(id).DS_Echo_LeftDelay = leftDelay;
                                dsAudioEffects7.Filters_Get(id).DS_Echo_PanDelay_UseMax = panDelayUseMax;
                                dsAudioEffects7.Filters_Get(id).DS_Echo_RightDelay = rightDelay;
                                dsAudioEffects7.Filters_Get(id).DS_Echo_WetDryMix = wetDryMix;
                            }
                            if (id < dsAudioEffects8.Filters_Count())
                            {
                                dsAudioEffects8.Filters_Get(id).DS_Echo_Feedback = feedback;
                                dsAudioEffects8.Filters_Get(id).DS_Echo_LeftDelay = leftDelay;
                                dsAudioEffects8.Filters_Get(id).DS_Echo_PanDelay_UseMax = panDelayUseMax;
                                dsAudioEffects8.Filters_Get(id).DS_Echo_RightDelay = rightDelay;
                                dsAudioEffects8.Filters_Get(id).DS_Echo_WetDryMix = wetDryMix;
                            }
                            break;

                        case 0:
                            if (id < dsAudioEffects1.Filters_Count())
                            {
                                dsAudioEffects1.Filters_Get(id).DS_Echo_Feedback = feedback;
                                dsAudioEffects1.Filters_Get(id).DS_Echo_LeftDelay = leftDelay;
                                dsAudioEffects1.Filters_Get(id).DS_Echo_PanDelay_UseMax = panDelayUseMax;
                                dsAudioEffects1.Filters_Get(id).DS_Echo_RightDelay = rightDelay;
                                dsAudioEffects1.Filters_Get(id).DS_Echo_WetDryMix = wetDryMix;
                            }
                            break;
                        case 1:
                            if (id < dsAudioEffects2.Filters_Count())
                            {
                                dsAudioEffects2.Filters_Get(id).DS_Echo_Feedback = feedback;
                                dsAudioEffects2.Filters_Get(id).DS_Echo_LeftDelay = leftDelay;
                                dsAudioEffects2.Filters_Get(id).DS_Echo_PanDelay_UseMax = panDelayUseMax;
                                dsAudioEffects2.Filters_Get(id).DS_Echo_RightDelay = rightDelay;
                                dsAudioEffects2.Filters_Get(id).DS_Echo_WetDryMix = wetDryMix;
                            }
                            break;

                        case 2:
                            if (id < dsAudioEffects3.Filters_Count())
                            {
                                dsAudioEffects3.Filters_Get(id).DS_Echo_Feedback = feedback;
                                dsAudioEffects3.Filters_Get(id).DS_Echo_LeftDelay = leftDelay;
                                dsAudioEffects3.Filters_Get(id).DS_Echo_PanDelay_UseMax = panDelayUseMax;
                                dsAudioEffects3.Filters_Get(id).DS_Echo_RightDelay = rightDelay;
                                dsAudioEffects3.Filters_Get(id).DS_Echo_WetDryMix = wetDryMix;
                            }
                            break;

                        case 3:
                            if (id < this.dsAudioEffects4.Filters_Count())
                            {
                                dsAudioEffects4.Filters_Get(id).DS_Echo_Feedback = feedback;
                                dsAudioEffects4.Filters_Get(id).DS_Echo_LeftDelay = leftDelay;
                                dsAudioEffects4.Filters_Get(id).DS_Echo_PanDelay_UseMax = panDelayUseMax;
                                dsAudioEffects4.Filters_Get(id).DS_Echo_RightDelay = rightDelay;
                                dsAudioEffects4.Filters_Get(id).DS_Echo_WetDryMix = wetDryMix;
                            }
                            break;
                        case 4:
                            if (id < dsAudioEffects5.Filters_Count())
                            {
                                dsAudioEffects5.Filters_Get(id).DS_Echo_Feedback = feedback;
                                dsAudioEffects5.Filters_Get(id).DS_Echo_LeftDelay = leftDelay;
                                dsAudioEffects5.Filters_Get(id).DS_Echo_PanDelay_UseMax = panDelayUseMax;
                                dsAudioEffects5.Filters_Get(id).DS_Echo_RightDelay = rightDelay;
                                dsAudioEffects5.Filters_Get(id).DS_Echo_WetDryMix = wetDryMix;
                            }
                            break;
                        case 5:
                            if (id < dsAudioEffects6.Filters_Count())
                            {
                                dsAudioEffects6.Filters_Get(id).DS_Echo_Feedback = feedback;
                                dsAudioEffects6.Filters_Get(id).DS_Echo_LeftDelay = leftDelay;
                                dsAudioEffects6.Filters_Get(id).DS_Echo_PanDelay_UseMax = panDelayUseMax;
                                dsAudioEffects6.Filters_Get(id).DS_Echo_RightDelay = rightDelay;
                                dsAudioEffects6.Filters_Get(id).DS_Echo_WetDryMix = wetDryMix;
                            }
                            break;
                        case 6:
                            if (id < dsAudioEffects7.Filters_Count())
                            {
                                dsAudioEffects7.Filters_Get(id).DS_Echo_Feedback = feedback;
                                dsAudioEffects7.Filters_Get(id).DS_Echo_LeftDelay = leftDelay;
                                dsAudioEffects7.Filters_Get(id).DS_Echo_PanDelay_UseMax = panDelayUseMax;
                                dsAudioEffects7.Filters_Get(id).DS_Echo_RightDelay = rightDelay;
                                dsAudioEffects7.Filters_Get(id).DS_Echo_WetDryMix = wetDryMix;
                            }
                            break;
                        case 7:
                            if (id < dsAudioEffects8.Filters_Count())
                            {
                                dsAudioEffects8.Filters_Get(id).DS_Echo_Feedback = feedback;
                                dsAudioEffects8.Filters_Get(id).DS_Echo_LeftDelay = leftDelay;
                                dsAudioEffects8.Filters_Get(id).DS_Echo_PanDelay_UseMax = panDelayUseMax;
                                dsAudioEffects8.Filters_Get(id).DS_Echo_RightDelay = rightDelay;
                                dsAudioEffects8.Filters_Get(id).DS_Echo_WetDryMix = wetDryMix;
                            }
                            break;
                    }
                }
                catch
                {
                }
            }
        }
    }
#endif
}
