/*
 * Builds the video branch of a DirectShow filter graph by appending filters after the current tail
 * pin, which is kept in dsVideoOutputPin. Each step creates a filter, connects its input to that
 * tail, releases the old pin, and then stores the new filter's output pin as the tail. Because of
 * this, the order in which these methods are called sets the order of filters in the chain.
 * Rotation also swaps the stored frame size, and effects setup adds a colour converter and copies
 * motion-detection, chroma-key and effect-list settings into the effects filter. Failures go to
 * OnErrorSS or end a step early, and nothing is thrown to the caller.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using DirectShowLib;

using VisioForge.MediaFramework;
using VisioForge.MediaFramework.Classes;
using VisioForge.MediaFramework.DS;
using VisioForge.MediaFramework.VisioForge;
using VisioForge.MediaInfo;
using VisioForge.Types;
using VisioForge.VideoEdit.Resources;

namespace VisioForge.VideoEdit
{
    /// <summary>
    /// .NET video edit control
    /// </summary>
    public sealed partial class VideoEditSlave : IDisposable
    {
        #region Private functions

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddRotate()
        {
            // Adds a resize filter that rotates the picture and makes its output pin the new tail
            // of the chain. If Init or the connection fails, the chain and the stored size stay as
            // they were; a failed connection is reported.
            this.dsRotate = new DSResize
            {
                ResizeMode = VFResizeFilterMode.DX50
            };

            if (!this.dsRotate.Init(this.dsFilterGraph))
            {
                return;
            }

            if (ConnectBaseFilterIn(this.dsRotate, this.dsFilterGraph, this.dsVideoOutputPin) != 0)
            {
                this.OnErrorSS(Resources.Resources.Unable_to_connect_video_filter);
                return;
            }

            // The old tail is released only after the connection succeeds, so on failure
            // dsVideoOutputPin still holds a live pin.
            DSHelper.ReleaseCOM(this.dsVideoOutputPin);
            this.dsVideoOutputPin = null;

            this.dsRotate.GetOut(out this.dsVideoOutputPin);

            // If this fails, the filter is already connected and its output is already the tail,
            // but the method returns before the rotate mode is set and before the size is swapped.
            if (!InitResizeInterface(this.dsRotate))
            {
                return;
            }

            this.dsRotate.RotateMode = this.Video_Rotation;

            UpdateResizeFilter(this.dsRotate);

            // Only quarter turns change the frame's proportions. For example, 640x480 with
            // Rotate90 leaves VideoWidth 480 and VideoHeight 640, while Rotate180 keeps 640x480.
            if ((this.Video_Rotation == VFRotateMode.Rotate90) || (this.Video_Rotation == VFRotateMode.Rotate270))
            {
                int oldH = this.VideoHeight;
                this.VideoHeight = this.VideoWidth;
                this.VideoWidth = oldH;
            }
        }

        /// <summary>
        /// On success the chain becomes old tail, then Color Space Converter, then the effects
        /// filter, and the effects filter's output becomes the new tail.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddVideoEffects()
        {
            try
            {
                this.dsVideoEffects = new DSVideoEffectsPro();

                this.dsVideoEffects.OnError += this.errorHandler;

                if (!this.dsVideoEffects.Init(this.dsFilterGraph))
                {
                    // Execution does not stop after this error and falls through to the effects
                    // block below, which runs only if InitIntf succeeds there.
                    this.OnErrorSS((string)GetVideoEffectsProAddError());
                }
                else
                {
                    // color format
                    if (this.dsColorConvEff != null)
                    {
                        // Any converter left from an earlier build is cleared and disposed before
                        // a new one takes the field.
                        this.dsColorConvEff.Clear();
                        this.dsColorConvEff.Dispose();
                        this.dsColorConvEff = null;
                    }

                    this.dsColorConvEff = new DSCatFilter
                    {
                        Name = "Color Converter",
                        FilterName = "Color Space Converter",
                        FilterCategory = FilterCategory.LegacyAmFilterCategory
                    };

                    this.dsColorConvEff.Init(this.dsFilterGraph);

                    // As elsewhere in this class, a non-zero result from ConnectBaseFilterIn is
                    // treated as failure.
                    if (ConnectBaseFilterIn(this.dsColorConvEff, this.dsFilterGraph, this.dsVideoOutputPin) != 0)
                    {
                        this.OnErrorSS((string)GetColorSpaceConnectError());
                        return;
                    }

                    DSHelper.ReleaseCOM(this.dsVideoOutputPin);
                    this.dsVideoOutputPin = null;

                    this.dsColorConvEff.GetOut(out this.dsVideoOutputPin);

                    // If this connection fails, the converter stays connected and its output pin
                    // remains the tail.
                    if (ConnectBaseFilterIn(this.dsVideoEffects, this.dsFilterGraph, this.dsVideoOutputPin) != 0)
                    {
                        this.OnErrorSS((string)GetVideoEffectsConnectError());
                        return;
                    }

                    ReleaseComObject(this.dsVideoOutputPin);
                    this.dsVideoOutputPin = null;

                    this.dsVideoEffects.GetOut(out this.dsVideoOutputPin);

                    // The return value is not checked here; it is checked again at the effects
                    // block below.
                    this.dsVideoEffects.InitIntf();

                    // video renderer hack
                    if (this.Video_Renderer == VFVideoRenderer.DirectDraw)
                    {
                        this.dsVideoEffects.ChromaSet(this.Video_Effects_Enabled, this.MotionDetection_Enabled, this.ChromaKey_Enabled, true, true);

                        this.dsVideoEffects.OnBufferEvent24 += new EventHandler<VideoFrameBufferEventArgs2>(this.FrameBufferCB24);
                        this.dsVideoEffects.OnBufferEvent32 += new EventHandler<VideoFrameBufferEventArgs2>(this.FrameBufferCB32);
                    }
                    else
                    {
                        this.dsVideoEffects.ChromaSet(this.Video_Effects_Enabled, this.MotionDetection_Enabled, this.ChromaKey_Enabled, true, false);

                        this.dsVideoEffects.OnBufferEvent24 += new EventHandler<VideoFrameBufferEventArgs2>(this.FrameBufferCB24);
                    }

                    this.dsVideoEffects.MotionAppHandle = IntPtr.Zero;
                    this.dsVideoEffects.MotionEnabled = this.MotionDetection_Enabled;
                    this.dsVideoEffects.MotionRed = this.MotionDetection_Compare_Red;
                    this.dsVideoEffects.MotionGreen = this.MotionDetection_Compare_Green;
                    this.dsVideoEffects.MotionBlue = this.MotionDetection_Compare_Blue;
                    this.dsVideoEffects.MotionGrayscale = this.MotionDetection_Compare_Greyscale;
                    SetVideoEffectsMotionChlEnabled(this.dsVideoEffects, this.MotionDetection_Highlight_Enabled);
                    this.dsVideoEffects.MotionCHLColor = this.MotionDetection_Highlight_Color;
                    SetVideoEffectsMotionChlThreshold(this.dsVideoEffects, this.MotionDetection_Highlight_Threshold);
                    this.dsVideoEffects.MotionMatrixWidth = this.MotionDetection_Matrix_Width;
                    this.dsVideoEffects.MotionMatrixHeight = this.MotionDetection_Matrix_Height;
                    this.dsVideoEffects.MotionFrameInterval = this.MotionDetection_FrameInterval;
                    SetVideoEffectsMotionDropFramesEnabled(this.dsVideoEffects, this.MotionDetection_DropFrames_Enabled);
                    this.dsVideoEffects.MotionDropFramesThreshold = this.MotionDetection_DropFrames_Threshold;

                    // Removing MotionCB before adding it keeps a single subscription on this
                    // filter instance.
                    this.dsVideoEffects.OnMotionEvent -= MotionCB;
                    this.dsVideoEffects.OnMotionEvent += MotionCB;

                    // Called after every motion property above has been assigned.
                    // UpdateVideoEffectsChroma below is likewise called only after the chroma
                    // properties are set.
                    UpdateVideoEffectsMotion(this.dsVideoEffects);

                    this.dsVideoEffects.ChromaContrastHigh = this.FChromaKeyContrastHigh;
                    this.dsVideoEffects.ChromaContrastLow = this.FChromaKeyContrastLow;
                    this.dsVideoEffects.ChromaColorMode = this.FChromaKeyColor;
                    this.dsVideoEffects.ChromaImageFilename = this.ChromaKey_ImageFilename;

                    UpdateVideoEffectsChroma(this.dsVideoEffects);
                }

                // effects
                if (this.Video_Effects_Enabled && this.dsVideoEffects.InitIntf())
                {
                    for (int i = 0; i < this.FEffectList.Count; i++)
                    {
                        this.dsVideoEffects.EffectsIntf.add_effect(this.FEffectList[i].smp);
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception in setup, including one partway through the chain, is reported
                // with its message appended. Whatever filters were already connected stay in the
                // graph.
                this.OnErrorSS(Resources.Resources.AddVideoEffects + e.Message);
            }
        }

        /// <summary>
        /// Appends each named filter in FVideoFilters in list order. The tail moves forward only
        /// when a filter's input connects, so a failed name is reported and the next name is tried
        /// against the unchanged tail.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddVideoFilters()
        {
            IPin tempInputPin;
            IBaseFilter filter;

            for (int i = 0; i < FVideoFilters.Count; i++)
            {
                filter = (IBaseFilter)AddNamedFilter(this.dsFilterGraph, FilterCategory.LegacyAmFilterCategory, FVideoFilters[i]);
                
                if (filter != null)
                {
                    DSHelper.GetPin(filter, PinDirection.Input, 1, out tempInputPin);

                    if (tempInputPin != null)
                    {
                        // A result of 0 means success, so the connected filter's output becomes
                        // the new tail.
                        if (ConnectPins(this.dsFilterGraph, this.dsVideoOutputPin, tempInputPin) == 0)
                        {
                            if (this.dsVideoOutputPin != null)
                            {
                                ReleaseComObject(dsVideoOutputPin);
                            }

                            this.dsVideoOutputPin = null;
                            DSHelper.GetPin(filter, PinDirection.Output, 1, out this.dsVideoOutputPin);

                            // When no output pin is found, the tail stays null after the old pin
                            // has been released. The loop still goes on to the next filter.
                            if (this.dsVideoOutputPin == null)
                            {
                                this.OnErrorSS((string)GetVideoFilterOutputPinError());
                            }
                        }
                        else
                        {
                            this.OnErrorSS(Resources.Resources.Unable_to_connect_video_filter);
                        }
                    }
                    else
                    {
                        this.OnErrorSS(Resources.Resources.Unable_to_get_video_filter_input_pin);
                    }
                }
                else
                {
                    this.OnErrorSS((string)GetVideoFilterCreateError());
                }
            }
        }
        #endregion
    }

}
