/*
 * Builds the audio end of a DirectShow filter graph for up to eight streams, each tracked by a
 * numbered pin field, dsAudioOutputPin1 through dsAudioOutputPin8. AddAudioEffects puts an effects
 * filter behind each non-null pin and then swaps the pin field for that filter's output pin, so
 * the field names the current end of the stream's chain. AddAudioOutput attaches a new audio
 * renderer to whatever pin each field holds, and replaces any renderer left from an earlier call.
 * When AddAudioEffects runs first, the renderers therefore sit behind the effects. Both methods
 * share dsFilterGraph, the pin fields and errorHandler, and each is switched by a FeatureGate
 * check, but the two checks run the opposite way.
 */
using System;
using DirectShowLib;
using VisioForge.MediaFramework.DS;
using VisioForge.MediaFramework.Classes;

namespace VisioForge.VideoEdit
{
    public sealed partial class VideoEditSlave : IDisposable
    {
        #region Methods

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void LoadTrustedFilters()
        {
        }

        /// <summary>
        /// For each of the eight slots whose pin is set, replaces that slot's renderer with a new
        /// audio renderer filter and connects it to the pin. A slot with a null pin is skipped
        /// entirely, so a renderer left there from before is neither replaced nor disposed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AddAudioOutput()
        {
            // When feature 152 is enabled, the method adds no renderers and leaves the existing
            // ones as they are.
            if (FeatureGate.StringTable.IsEnabled(152))
            {
                return;
            }

            if (dsAudioOutputPin1 != null)
            {
                // A renderer from a previous call is cleared and disposed before the field is
                // reused, so repeated calls do not stack renderers for the same slot.
                if (dsAudioRenderer1 != null)
                {
                    dsAudioRenderer1.Clear();
                    dsAudioRenderer1.Dispose();
                    dsAudioRenderer1 = null;
                }

                // FilterCategory picks the DirectShow audio renderer category. FilterName comes
                // from a per-slot resource string.
                dsAudioRenderer1 = new VisioForge.MediaFramework.Classes.DSAudioOutput();
                dsAudioRenderer1.FilterName = Resources.StringResources.SampleGrabberAudio1;
                dsAudioRenderer1.FilterCategory = DirectShowLib.FilterCategory.AudioRendererCategory;
                // The handler is subscribed before Init, so it is already attached for anything
                // the renderer reports while it initializes.
                dsAudioRenderer1.OnError += errorHandler;

                // InitIntf and ConnectIn run only when Init returns true. If Init fails, the new
                // renderer stays in the field unconnected, and the next call disposes it.
                if (dsAudioRenderer1.Init(dsFilterGraph))
                {
                    dsAudioRenderer1.InitIntf(dsFilterGraph);
                    dsAudioRenderer1.ConnectIn(dsFilterGraph, dsAudioOutputPin1);
                }
            }

            // Slots 2 to 8 repeat the slot 1 steps with their own pin, renderer field and resource
            // name. A change to one block has to be mirrored in the others to keep the slots
            // consistent.
            if (dsAudioOutputPin2 != null)
            {
                if (dsAudioRenderer2 != null)
                {
                    dsAudioRenderer2.Clear();
                    dsAudioRenderer2.Dispose();
                    dsAudioRenderer2 = null;
                }

                dsAudioRenderer2 = new VisioForge.MediaFramework.Classes.DSAudioOutput();
                dsAudioRenderer2.FilterName = Resources.StringResources.SampleGrabberAudio2;
                dsAudioRenderer2.FilterCategory = DirectShowLib.FilterCategory.AudioRendererCategory;
                dsAudioRenderer2.OnError += errorHandler;

                if (dsAudioRenderer2.Init(dsFilterGraph))
                {
                    dsAudioRenderer2.InitIntf(dsFilterGraph);
                    dsAudioRenderer2.ConnectIn(dsFilterGraph, dsAudioOutputPin2);
                }
            }

            if (dsAudioOutputPin3 != null)
            {
                if (dsAudioRenderer3 != null)
                {
                    dsAudioRenderer3.Clear();
                    dsAudioRenderer3.Dispose();
                    dsAudioRenderer3 = null;
                }

                dsAudioRenderer3 = new VisioForge.MediaFramework.Classes.DSAudioOutput();
                dsAudioRenderer3.FilterName = Resources.StringResources.SampleGrabberAudio3;
                dsAudioRenderer3.FilterCategory = DirectShowLib.FilterCategory.AudioRendererCategory;
                dsAudioRenderer3.OnError += errorHandler;

                if (dsAudioRenderer3.Init(dsFilterGraph))
                {
                    dsAudioRenderer3.InitIntf(dsFilterGraph);
                    dsAudioRenderer3.ConnectIn(dsFilterGraph, dsAudioOutputPin3);
                }
            }

            // This method only reads the pin field. AddAudioEffects is the one that replaces it.
            if (dsAudioOutputPin4 != null)
            {
                if (dsAudioRenderer4 != null)
                {
                    dsAudioRenderer4.Clear();
                    dsAudioRenderer4.Dispose();
                    dsAudioRenderer4 = null;
                }

                dsAudioRenderer4 = new VisioForge.MediaFramework.Classes.DSAudioOutput();
                dsAudioRenderer4.FilterName = Resources.StringResources.SampleGrabberAudio4;
                dsAudioRenderer4.FilterCategory = DirectShowLib.FilterCategory.AudioRendererCategory;
                dsAudioRenderer4.OnError += errorHandler;

                if (dsAudioRenderer4.Init(dsFilterGraph))
                {
                    dsAudioRenderer4.InitIntf(dsFilterGraph);
                    dsAudioRenderer4.ConnectIn(dsFilterGraph, dsAudioOutputPin4);
                }
            }

            if (dsAudioOutputPin5 != null)
            {
                if (dsAudioRenderer5 != null)
                {
                    dsAudioRenderer5.Clear();
                    dsAudioRenderer5.Dispose();
                    dsAudioRenderer5 = null;
                }

                dsAudioRenderer5 = new VisioForge.MediaFramework.Classes.DSAudioOutput();
                dsAudioRenderer5.FilterName = Resources.StringResources.SampleGrabberAudio5;
                dsAudioRenderer5.FilterCategory = DirectShowLib.FilterCategory.AudioRendererCategory;
                dsAudioRenderer5.OnError += errorHandler;

                if (dsAudioRenderer5.Init(dsFilterGraph))
                {
                    dsAudioRenderer5.InitIntf(dsFilterGraph);
                    dsAudioRenderer5.ConnectIn(dsFilterGraph, dsAudioOutputPin5);
                }
            }

            if (dsAudioOutputPin6 != null)
            {
                if (dsAudioRenderer6 != null)
                {
                    dsAudioRenderer6.Clear();
                    dsAudioRenderer6.Dispose();
                    dsAudioRenderer6 = null;
                }

                dsAudioRenderer6 = new VisioForge.MediaFramework.Classes.DSAudioOutput();
                dsAudioRenderer6.FilterName = Resources.StringResources.SampleGrabberAudio6;
                dsAudioRenderer6.FilterCategory = DirectShowLib.FilterCategory.AudioRendererCategory;
                dsAudioRenderer6.OnError += errorHandler;

                if (dsAudioRenderer6.Init(dsFilterGraph))
                {
                    dsAudioRenderer6.InitIntf(dsFilterGraph);
                    dsAudioRenderer6.ConnectIn(dsFilterGraph, dsAudioOutputPin6);
                }
            }

            if (dsAudioOutputPin7 != null)
            {
                if (dsAudioRenderer7 != null)
                {
                    dsAudioRenderer7.Clear();
                    dsAudioRenderer7.Dispose();
                    dsAudioRenderer7 = null;
                }

                dsAudioRenderer7 = new VisioForge.MediaFramework.Classes.DSAudioOutput();
                dsAudioRenderer7.FilterName = Resources.StringResources.SampleGrabberAudio7;
                dsAudioRenderer7.FilterCategory = DirectShowLib.FilterCategory.AudioRendererCategory;
                dsAudioRenderer7.OnError += errorHandler;

                if (dsAudioRenderer7.Init(dsFilterGraph))
                {
                    dsAudioRenderer7.InitIntf(dsFilterGraph);
                    dsAudioRenderer7.ConnectIn(dsFilterGraph, dsAudioOutputPin7);
                }
            }

            if (dsAudioOutputPin8 != null)
            {
                if (dsAudioRenderer8 != null)
                {
                    dsAudioRenderer8.Clear();
                    dsAudioRenderer8.Dispose();
                    dsAudioRenderer8 = null;
                }

                dsAudioRenderer8 = new VisioForge.MediaFramework.Classes.DSAudioOutput();
                dsAudioRenderer8.FilterName = Resources.StringResources.SampleGrabberAudio8;
                dsAudioRenderer8.FilterCategory = DirectShowLib.FilterCategory.AudioRendererCategory;
                dsAudioRenderer8.OnError += errorHandler;

                // As in every slot, a false Init skips the connection within this method, and the
                // method returns nothing to its caller.
                if (dsAudioRenderer8.Init(dsFilterGraph))
                {
                    dsAudioRenderer8.InitIntf(dsFilterGraph);
                    dsAudioRenderer8.ConnectIn(dsFilterGraph, dsAudioOutputPin8);
                }
            }
        }

        /// <summary>
        /// Inserts an effects filter into each stream whose pin is set, then moves that slot's pin
        /// field to the effects filter's output. A renderer that AddAudioOutput connects afterwards
        /// therefore receives the processed audio, not the original pin's output.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AddAudioEffects()
        {
            // Unlike AddAudioOutput, this method goes on only when its gate, feature 148, is
            // enabled.
            if (!FeatureGate.StringTable.IsEnabled(148))
            {
                return;
            }

            // The dsAudioEffects objects are used without a null check, so each must already exist
            // before this method runs. Only the pins decide whether a slot is processed.
            if (dsAudioOutputPin1 != null)
            {
                dsAudioEffects1.Name = Resources.StringResources.SampleGrabberAudioEffects1;
                // Nesting Init and InitIntf here has the same effect as the && in the other slots:
                // InitIntf is called only if Init succeeded.
                if (dsAudioEffects1.Init(dsFilterGraph))
                {
                    if (dsAudioEffects1.InitIntf())
                    {
                        dsAudioEffects1.Filters_Fill();

                        // In every slot the steps run in this order: Filters_Fill, ConnectIn to
                        // the current pin, release that pin, then GetOut into the same field.
                        dsAudioEffects1.ConnectIn(dsFilterGraph, dsAudioOutputPin1);

                        if (dsAudioOutputPin1 != null)
                        {
                            // The old pin is released only after ConnectIn has used it. GetOut
                            // overwrites the field next, so without the release that COM reference
                            // would be dropped and never freed.
                            VisioForge.MediaFramework.DS.DSHelper.ReleaseCOM(dsAudioOutputPin1);
                            dsAudioOutputPin1 = null;
                        }

                        // GetOut stores the effects filter's output pin in the same field, which
                        // makes it the attachment point for whatever is connected to this stream
                        // later.
                        dsAudioEffects1.GetOut(out dsAudioOutputPin1);
                    }
                }
            }

            if (dsAudioOutputPin2 != null)
            {
                dsAudioEffects2.Name = Resources.StringResources.SampleGrabberAudioEffects2;

                // If Init or InitIntf fails, the pin field is left as it was. The stream then
                // bypasses effects, and later stages connect straight to the original pin.
                if (dsAudioEffects2.Init(dsFilterGraph) && dsAudioEffects2.InitIntf())
                {
                    dsAudioEffects2.Filters_Fill();

                    dsAudioEffects2.ConnectIn(dsFilterGraph, dsAudioOutputPin2);

                    // The release needs no null check of its own here: the enclosing condition
                    // already proved the pin non-null, and ConnectIn receives the field by value,
                    // so it cannot clear it.
                    VisioForge.MediaFramework.DS.DSHelper.ReleaseCOM(dsAudioOutputPin2);
                    dsAudioOutputPin2 = null;

                    dsAudioEffects2.GetOut(out dsAudioOutputPin2);
                }
            }

            if (dsAudioOutputPin3 != null)
            {
                dsAudioEffects3.Name = Resources.StringResources.SampleGrabberAudioEffects3;
                if (dsAudioEffects3.Init(dsFilterGraph) && dsAudioEffects3.InitIntf())
                {
                    dsAudioEffects3.Filters_Fill();
                    dsAudioEffects3.ConnectIn(dsFilterGraph, dsAudioOutputPin3);

                    // Slot 3 releases its pin only after ConnectIn has finished using it.
                    VisioForge.MediaFramework.DS.DSHelper.ReleaseCOM(dsAudioOutputPin3);
                    dsAudioOutputPin3 = null;

                    dsAudioEffects3.GetOut(out dsAudioOutputPin3);
                }
            }

            if (dsAudioOutputPin4 != null)
            {
                dsAudioEffects4.Name = Resources.StringResources.SampleGrabberAudioEffects4;

                if (dsAudioEffects4.Init(dsFilterGraph) && dsAudioEffects4.InitIntf())
                {
                    dsAudioEffects4.Filters_Fill();
                    dsAudioEffects4.ConnectIn(dsFilterGraph, dsAudioOutputPin4);

                    // Slot 4 follows the same rule: release the old pin and null the field before
                    // GetOut assigns the new one.
                    VisioForge.MediaFramework.DS.DSHelper.ReleaseCOM(dsAudioOutputPin4);
                    dsAudioOutputPin4 = null;

                    dsAudioEffects4.GetOut(out dsAudioOutputPin4);
                }
            }

            if (dsAudioOutputPin5 != null)
            {
                dsAudioEffects5.Name = Resources.StringResources.SampleGrabberAudioEffects5;

                if (dsAudioEffects5.Init(dsFilterGraph) && dsAudioEffects5.InitIntf())
                {
                    dsAudioEffects5.Filters_Fill();
                    dsAudioEffects5.ConnectIn(dsFilterGraph, dsAudioOutputPin5);
                    // Slot 5 runs the same four steps back to back. Between the release and GetOut
                    // the field briefly holds null.
                    VisioForge.MediaFramework.DS.DSHelper.ReleaseCOM(dsAudioOutputPin5);
                    dsAudioOutputPin5 = null;
                    dsAudioEffects5.GetOut(out dsAudioOutputPin5);
                }
            }

            if (dsAudioOutputPin6 != null)
            {
                dsAudioEffects6.Name = Resources.StringResources.SampleGrabberAudioEffects6;

                if (dsAudioEffects6.Init(dsFilterGraph) && dsAudioEffects6.InitIntf())
                {
                    dsAudioEffects6.Filters_Fill();

                    dsAudioEffects6.ConnectIn(dsFilterGraph, dsAudioOutputPin6);

                    if (dsAudioOutputPin6 != null)
                    {
                        VisioForge.MediaFramework.DS.DSHelper.ReleaseCOM(dsAudioOutputPin6);
                        dsAudioOutputPin6 = null;
                    }

                    // After GetOut, the field for slot 6 refers to the effects output, not the pin
                    // that was connected in.
                    dsAudioEffects6.GetOut(out dsAudioOutputPin6);
                }
            }

            if (dsAudioOutputPin7 != null)
            {
                dsAudioEffects7.Name = Resources.StringResources.SampleGrabberAudioEffects7;

                if (dsAudioEffects7.Init(dsFilterGraph) && dsAudioEffects7.InitIntf())
                {
                    dsAudioEffects7.Filters_Fill();

                    dsAudioEffects7.ConnectIn(dsFilterGraph, dsAudioOutputPin7);

                    if (dsAudioOutputPin7 != null)
                    {
                        VisioForge.MediaFramework.DS.DSHelper.ReleaseCOM(dsAudioOutputPin7);
                        dsAudioOutputPin7 = null;
                    }

                    // Slot 7 ends the same way, with the effects filter's output pin in the slot's
                    // field.
                    dsAudioEffects7.GetOut(out dsAudioOutputPin7);
                }
            }

            if (dsAudioOutputPin8 != null)
            {
                dsAudioEffects8.Name = Resources.StringResources.SampleGrabberAudioEffects8;

                if (dsAudioEffects8.Init(dsFilterGraph) && dsAudioEffects8.InitIntf())
                {
                    dsAudioEffects8.Filters_Fill();

                    dsAudioEffects8.ConnectIn(dsFilterGraph, dsAudioOutputPin8);

                    VisioForge.MediaFramework.DS.DSHelper.ReleaseCOM(dsAudioOutputPin8);
                    dsAudioOutputPin8 = null;

                    // Once slot 8 finishes, each slot whose effects filter initialized has its pin
                    // field pointing at that filter's output. Slots that failed or had no pin keep
                    // their previous value.
                    dsAudioEffects8.GetOut(out dsAudioOutputPin8);
                }
            }
        }

        #endregion
    }
}
