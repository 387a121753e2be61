/*
 * Exposes the settings of VideoEditSlave as public properties, each a getter and setter over one
 * private field. Most accessors only store or return the value, with no range, null or
 * cross-property checks, so a reader gets exactly what was last assigned. The chroma key contrast
 * and color setters also forward the new value to dsVideoEffects and call Chroma_Update when that
 * object is not null; otherwise only the field changes. Every accessor is marked
 * MethodImplOptions.NoInlining, so the JIT compiles each as a separate call and never folds it
 * into its callers.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;

using VisioForge.Types;
using VisioForge.MediaFramework.Classes;

using Microsoft.Win32;

namespace VisioForge.VideoEdit
{
    /// <summary>
    /// Provides internal video edit functions.
    /// </summary>
    public sealed partial class VideoEditSlave : IDisposable
    {
        /// <summary>
        /// Sets color suppression pixels high value.
        /// </summary>
        public int ChromaKey_ContrastHigh
        {
            // Returns the cached field and does not read ChromaContrastHigh back from
            // dsVideoEffects. The result is the last value assigned through this property, even if
            // no effect object existed at the time.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.FChromaKeyContrastHigh; }
            // Unlike most setters in this file, this one does more than store a field: it may also
            // write into dsVideoEffects.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // The field is written before the null check. This keeps the value, readable
                // through the getter, even when dsVideoEffects is null.
                this.FChromaKeyContrastHigh = value;
                // When dsVideoEffects is null, only the field changes and no update call is made.
                if (this.dsVideoEffects != null)
                {
                    // The effect's own property is set first so that Chroma_Update on the next
                    // line sees the new value. Swapping the two lines would run the update with
                    // the old value.
                    this.dsVideoEffects.ChromaContrastHigh = value;
                    // Each assignment triggers its own Chroma_Update. Setting high and then low
                    // contrast causes two updates, and the first one still sees the old low value.
                    this.dsVideoEffects.Chroma_Update();
                }
            }
        }

        /// <summary>
        /// Sets color suppression pixels low value.
        /// </summary>
        public int ChromaKey_ContrastLow
        {
            // Like the high contrast getter, this returns the stored FChromaKeyContrastLow and
            // does not read a value from dsVideoEffects.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.FChromaKeyContrastLow; }
            // Nothing keeps the low value below the high one; both are plain ints taken as given.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // Example: assigning 20 while dsVideoEffects is null leaves FChromaKeyContrastLow
                // at 20 and changes nothing else.
                this.FChromaKeyContrastLow = value;
                // This is the same null guard as in the high contrast setter: without an effect
                // object the value is only cached.
                if (this.dsVideoEffects != null)
                {
                    // With an effect object present, assigning 20 sets ChromaContrastLow to 20
                    // here, and the next line then calls Chroma_Update.
                    this.dsVideoEffects.ChromaContrastLow = value;
                    // Runs after the property write, so the update uses the low value just
                    // assigned.
                    this.dsVideoEffects.Chroma_Update();
                }
            }
        }

        /// <summary>
        /// Gets or sets HighLight Color.
        /// </summary>
        public int MotionDetection_Highlight_Color
        {
            // Returns a plain int field; nothing here interprets the number as a particular color
            // layout.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.motionDetectionHighlightColor; }
            // Stores the value without validation. Unlike the chroma setters, it does not push the
            // value anywhere.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.motionDetectionHighlightColor = value; }
        }

        /// <summary>
        /// Gets or sets HighLight Enabled.
        /// </summary>
        public bool MotionDetection_Highlight_Enabled
        {
            // Returns the flag exactly as last stored.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.motionDetectionHighlightEnabled; }
            // Setting this flag does not change the highlight color or threshold; the three
            // highlight properties are stored independently.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.motionDetectionHighlightEnabled = value; }
        }

        /// <summary>
        /// Gets or sets HighLight Threshold.
        /// </summary>
        public int MotionDetection_Highlight_Threshold
        {
            // Returns a plain int; no range is enforced.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.motionDetectionHighlightThreshold; }
            // Any int, including zero or a negative number, is stored as given.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.motionDetectionHighlightThreshold = value; }
        }

        /// <summary>
        /// Gets or sets Matrix Height.
        /// </summary>
        public int MotionDetection_Matrix_Height
        {
            // Matrix height and width are separate fields, and reading one says nothing about the
            // other.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.motionDetectionMatrixHeight; }
            // Nothing ties this to the video dimensions or requires a positive value.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.motionDetectionMatrixHeight = value; }
        }

        /// <summary>
        /// Gets or sets Matrix Width.
        /// </summary>
        public int MotionDetection_Matrix_Width
        {
            // Returns the stored width independently of the matrix height.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.motionDetectionMatrixWidth; }
            // Example: setting width 8 and height 6 leaves two independent fields holding 8 and 6;
            // nothing here combines them.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.motionDetectionMatrixWidth = value; }
        }

        /// <summary>
        /// Gets or sets is chromakey enabled.
        /// </summary>
        public bool ChromaKey_Enabled
        {
            // Returns the stored flag only; it is not read from dsVideoEffects.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.chromaKeyEnabled; }
            // Unlike the contrast and color setters, this one does not touch dsVideoEffects or
            // call Chroma_Update, so toggling it changes only the field.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.chromaKeyEnabled = value; }
        }

        /// <summary>
        /// Gets or sets color which will be suppressed.
        /// </summary>
        public VisioForge.Types.VFChromaColor ChromaKey_Color
        {
            // Returns the cached FChromaKeyColor, which is the last value assigned here, even if
            // no effect object existed at that time.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.FChromaKeyColor; }
            // Follows the same pattern as the contrast setters: cache the value first, then
            // forward it if an effect object exists.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // Written unconditionally, so the color choice is kept when dsVideoEffects is
                // null.
                this.FChromaKeyColor = value;
                // Null guard: with no effect object, the color is only cached.
                if (this.dsVideoEffects != null)
                {
                    // The effect receives the VFChromaColor value unchanged, through a property
                    // named ChromaColorMode.
                    this.dsVideoEffects.ChromaColorMode = value;
                    // Runs after ChromaColorMode is assigned, so the update reflects the new
                    // color.
                    this.dsVideoEffects.Chroma_Update();
                }
            }
        }

        /// <summary>
        /// Gets or sets chromakey image filename.
        /// </summary>
        public string ChromaKey_ImageFilename
        {
            // Returns the string reference as stored; if null was assigned, null comes back.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.chromaKeyImageFilename; }
            // Stores the path as given, with no existence check, trimming or null check, and
            // dsVideoEffects is not informed.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.chromaKeyImageFilename = value; }
        }

        /// <summary>
        /// Gets or sets WPF rendering map.
        /// </summary>
        public IntPtr WPFMap
        {
            // Returns the pointer value as stored; these accessors neither allocate nor free the
            // memory it points to.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.wpfMap; }
            // Accepts any IntPtr, including IntPtr.Zero. Nothing here copies or releases the
            // memory behind it.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.wpfMap = value; }
        }

        /// <summary>
        /// Gets or sets Frame_Save_Resize.
        /// </summary>
        public bool Frame_Save_Resize
        {
            // Returns the flag only; reading it does not consult the resize width, height or zoom
            // ratio.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.frameSaveResize; }
            // Setting this to true does not check that Frame_Save_Resize_Width and
            // Frame_Save_Resize_Height hold usable values.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.frameSaveResize = value; }
        }

        /// <summary>
        /// Gets or sets Dynamic_Reconnection.
        /// </summary>
        public bool Dynamic_Reconnection
        {
            // Returns the stored flag.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.dynamicReconnection; }
            // Stores the value with no side effects; no reconnection happens inside this setter.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.dynamicReconnection = value; }
        }

        /// <summary>
        /// Gets or sets Video_Custom_Resizer_CLSID.
        /// </summary>
        public Guid Video_Custom_Resizer_CLSID
        {
            // Guid is a value type, so the getter returns a copy, and changing that copy does not
            // alter the field.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.videoCustomResizerClsid; }
            // Any Guid is accepted; nothing here checks that it names a registered class.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.videoCustomResizerClsid = value; }
        }

        /// <summary>
        /// Gets or sets Frame_Save_Resize_Height.
        /// </summary>
        public int Frame_Save_Resize_Height
        {
            // The frame-save height and width have their own fields, separate from VideoHeight and
            // VideoWidth.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.frameSaveResizeHeight; }
            // No check against zero, negative values or the source size.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.frameSaveResizeHeight = value; }
        }

        /// <summary>
        /// Gets or sets Frame_Save_Resize_Width.
        /// </summary>
        public int Frame_Save_Resize_Width
        {
            // Plain storage, the same as the height property.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.frameSaveResizeWidth; }
            // Setting the width alone leaves the height unchanged; both must be assigned
            // separately.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.frameSaveResizeWidth = value; }
        }

        /// <summary>
        /// Gets or sets Video Resize ZoomRatio.
        /// </summary>            
        public double Frame_Save_ZoomRatio
        {
            // Returns the double value as stored.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.frameSaveZoomRatio; }
            // Stored independently of the resize width and height, and neither is derived from the
            // other. For example, a ratio of 2.0 does not change a width of 640.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.frameSaveZoomRatio = value; }
        }

        /// <summary>
        /// Gets or sets FFMPEG_AudioBitrate.
        /// </summary>            
        public int FFMPEG_AudioBitrate
        {
            // Returns the stored int; the accessor does no unit conversion.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.ffmpegAudioBitrate; }
            // Any int is accepted, with no check that it is positive.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.ffmpegAudioBitrate = value; }
        }

        /// <summary>
        /// Gets or sets FFMPEG_AudioSampleRate.
        /// </summary>            
        public int FFMPEG_AudioSampleRate
        {
            // Returns the sample rate as a raw int.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.ffmpegAudioSampleRate; }
            // Example: 44100 or 48000 is stored exactly, and so is 0, since nothing validates the
            // value.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.ffmpegAudioSampleRate = value; }
        }

        /// <summary>
        /// Gets or sets FFMPEG_AudioChannels.
        /// </summary>            
        public int FFMPEG_AudioChannels
        {
            // Returns the channel count as stored.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.ffmpegAudioChannels; }
            // No range check; a value such as 0 or 9 is kept as given.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.ffmpegAudioChannels = value; }
        }

        /// <summary>
        /// Gets or sets FFMPEG_VideoWidth.
        /// </summary>            
        public int FFMPEG_VideoWidth
        {
            // Output width for the FFMPEG settings, kept apart from VideoWidth.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.ffmpegVideoWidth; }
            // Setting this does not update FFMPEG_VideoHeight or the aspect ratio fields.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.ffmpegVideoWidth = value; }
        }

        /// <summary>
        /// Gets or sets FFMPEG_VideoHeight.
        /// </summary>            
        public int FFMPEG_VideoHeight
        {
            // Output height for the FFMPEG settings, kept apart from VideoHeight.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.ffmpegVideoHeight; }
            // Stored as given, with no even-number or minimum check.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.ffmpegVideoHeight = value; }
        }

        /// <summary>
        /// Gets or sets FFMPEG_AspectRatioW.
        /// </summary>            
        public int FFMPEG_AspectRatioW
        {
            // The aspect ratio is held as two separate ints rather than as one fraction.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.ffmpegAspectRatioW; }
            // Example: 16 and 9 are stored as 16 and 9. Nothing reduces 32:18 to 16:9 or rejects
            // 0.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.ffmpegAspectRatioW = value; }
        }

        /// <summary>
        /// Gets or sets FFMPEG_AspectRatioH.
        /// </summary>            
        public int FFMPEG_AspectRatioH
        {
            // Returns the height part of the aspect ratio, independent of the width part.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.ffmpegAspectRatioH; }
            // A value of 0 is accepted; this accessor does no division.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.ffmpegAspectRatioH = value; }
        }

        /// <summary>
        /// Gets or sets FFMPEG_VideoBitrate.
        /// </summary>            
        public int FFMPEG_VideoBitrate
        {
            // Returns the target video bitrate as a raw int.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.ffmpegVideoBitrate; }
            // No relation to the minimum or maximum bitrate is enforced.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.ffmpegVideoBitrate = value; }
        }

        /// <summary>
        /// Gets or sets FFMPEG_VideoMaxBitrate.
        /// </summary>            
        public int FFMPEG_VideoMaxBitrate
        {
            // Returns the stored maximum without comparing it to anything.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.ffmpegVideoMaxBitrate; }
            // Nothing keeps this at or above FFMPEG_VideoBitrate or FFMPEG_VideoMinBitrate.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.ffmpegVideoMaxBitrate = value; }
        }

        /// <summary>
        /// Gets or sets FFMPEG_VideoMinBitrate.
        /// </summary>            
        public int FFMPEG_VideoMinBitrate
        {
            // Returns the stored minimum without comparing it to anything.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.ffmpegVideoMinBitrate; }
            // Example: a minimum of 5000 with a maximum of 1000 is stored without complaint,
            // because the accessors never compare the two.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.ffmpegVideoMinBitrate = value; }
        }

        /// <summary>
        /// Gets or sets FFMPEG_VideoBufferSize.
        /// </summary>            
        public int FFMPEG_VideoBufferSize
        {
            // Returns the buffer size as a raw int.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.ffmpegVideoBufferSize; }
            // Stored as given, with no check.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.ffmpegVideoBufferSize = value; }
        }

        /// <summary>
        /// Gets or sets FFMPEG_Interlace.
        /// </summary>            
        public bool FFMPEG_Interlace
        {
            // Returns the flag as stored.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.ffmpegInterlace; }
            // Only stores the flag; changing it does not alter FFMPEG_TVSystem.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.ffmpegInterlace = value; }
        }

        /// <summary>
        /// Gets or sets FFMPEG_TVSystem.
        /// </summary>            
        public VisioForge.Types.VFFFMPEGTVSystem FFMPEG_TVSystem
        {
            // Returns the enum value as stored.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.ffmpegTvSystem; }
            // An enum field accepts any underlying integer cast to the enum type, including values
            // with no named member. No Enum.IsDefined check happens here.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.ffmpegTvSystem = value; }
        }

        /// <summary>
        /// Gets or sets FFMPEG_OutputFormat.
        /// </summary>            
        public VisioForge.Types.VFFFMPEGOutputFormat FFMPEG_OutputFormat
        {
            // Returns the enum value as stored.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.ffmpegOutputFormat; }
            // As with the TV system, any cast value is stored without a check.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.ffmpegOutputFormat = value; }
        }

        /// <summary>
        /// Gets or sets is AForge.NET motion detection enabled
        /// </summary>     
        public bool AForge_Motion_Detection_Enabled
        {
            // Returns the AForge.NET motion detection flag as stored.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.aforgeMotionDetectionEnabled; }
            // Toggling this does not reset or validate the detector, processor or threshold
            // settings below.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.aforgeMotionDetectionEnabled = value; }
        }

        /// <summary>
        /// Gets or sets motion processor type.
        /// </summary>     
        public VisioForge.Types.AFMotionProcessorType AForge_Motion_Detection_ProcessorType
        {
            // Returns the processor type as stored.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.motionProcessorType; }
            // Processor type and detector type are set separately, and no combination of the two
            // is checked here.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.motionProcessorType = value; }
        }

        /// <summary>
        /// Gets or sets motion detector type.
        /// </summary>     
        public VisioForge.Types.AFMotionDetectorType AForge_Motion_Detection_DetectorType
        {
            // Returns the detector type as stored.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.motionDetectorType; }
            // Any cast enum value is accepted, as with the processor type.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.motionDetectorType = value; }
        }

        /// <summary>
        /// Gets or sets threshold value a pixel must value must exceed, to be counted as a changed one
        /// </summary>     
        public int AForge_Motion_Detection_DifferenceThreshold
        {
            // Returns the difference threshold as a raw int.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.aforgeMotionDetectionDifferenceThreshold; }
            // No range is enforced; a negative or very large value is kept.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.aforgeMotionDetectionDifferenceThreshold = value; }
        }

        /// <summary>
        /// Gets or sets apply noise suppression (just morphology erode 3x3 filter or unmapping when KeepObjectsEdges is on)
        /// </summary>     
        public bool AForge_Motion_Detection_SuppressNoise
        {
            // Returns the noise suppression flag as stored.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.aforgeMotionDetectionSuppressNoise; }
            // Stored independently of KeepObjectsEdges, even though the summary describes the two
            // as linked; setting one never changes the other.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.aforgeMotionDetectionSuppressNoise = value; }
        }

        /// <summary>
        /// Gets or sets keep objects edges from appearing as motion
        /// </summary>     
        public bool AForge_Motion_Detection_KeepObjectsEdges
        {
            // Returns the edge-keeping flag as stored.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.aforgeMotionDetectionKeepObjectsEdges; }
            // Stores the flag only; SuppressNoise is left as it was.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.aforgeMotionDetectionKeepObjectsEdges = value; }
        }

        /// <summary>
        /// Gets or sets highlight color for motion
        /// </summary>     
        public Color AForge_Motion_Detection_HighlightColor
        {
            // Color is a struct, so the getter returns a copy.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.aforgeMotionDetectionHighlightColor; }
            // Any Color is stored as given, including Color.Empty.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.aforgeMotionDetectionHighlightColor = value; }
        }

        /// <summary>
        /// Gets or sets copy motion areas from source to the result frame
        /// </summary>     
        public bool AForge_Motion_Detection_HighlightMotionRegions
        {
            // Returns the flag as stored.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.aforgeMotionDetectionHighlightMotionRegions; }
            // Stores the flag only; it does not change the highlight color or the grid flag.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.aforgeMotionDetectionHighlightMotionRegions = value; }
        }

        /// <summary>
        /// Gets or sets motion object height in pixels to apply
        /// </summary>     
        public int AForge_Motion_Detection_MinObjectsHeight
        {
            // Returns the minimum object height as stored.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.aforgeMotionDetectionMinObjectsHeight; }
            // No check ties this to the frame size; 0 or a negative value is kept.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.aforgeMotionDetectionMinObjectsHeight = value; }
        }

        /// <summary>
        /// Gets or sets motion object width in pixels to apply
        /// </summary>     
        public int AForge_Motion_Detection_MinObjectsWidth
        {
            // Returns the minimum object width as stored.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.aforgeMotionDetectionMinObjectsWidth; }
            // Independent of the minimum height; each dimension must be set on its own.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.aforgeMotionDetectionMinObjectsWidth = value; }
        }

        /// <summary>
        /// Gets or sets motion grid height in pixels
        /// </summary>     
        public int AForge_Motion_Detection_GridHeight
        {
            // Returns the grid height as stored.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.aforgeMotionDetectionGridHeight; }
            // Stored as given; nothing checks that it divides the frame height evenly or is
            // positive.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.aforgeMotionDetectionGridHeight = value; }
        }

        /// <summary>
        /// Gets or sets motion grid width in pixels
        /// </summary>     
        public int AForge_Motion_Detection_GridWidth
        {
            // Returns the grid width as stored.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.aforgeMotionDetectionGridWidth; }
            // Setting the width does not change the grid height, and no positive-value check
            // happens.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.aforgeMotionDetectionGridWidth = value; }
        }

        /// <summary>
        /// Gets or sets draw motion grid on frame
        /// </summary>     
        public bool AForge_Motion_Detection_HighlightMotionGrid
        {
            // Returns the grid drawing flag as stored.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.aforgeMotionDetectionHighlightMotionGrid; }
            // Stored independently of the grid width and height values.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.aforgeMotionDetectionHighlightMotionGrid = value; }
        }

        /// <summary>
        /// Gets or sets motion amount (percentage) to highlight
        /// </summary>     
        public float AForge_Motion_Detection_MotionAmountToHighlight
        {
            // Returns the float value as stored.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.aforgeMotionDetectionMotionAmountToHighlight; }
            // The summary calls this a percentage, but nothing here clamps it, so 150 or -1 is
            // stored as given.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.aforgeMotionDetectionMotionAmountToHighlight = value; }
        }

        /// <summary>
        /// Gets or sets Webm audio mode.
        /// </summary>
        public VisioForge.Types.VFVorbisMode WebM_Audio_Mode
        {
            // Returns the audio mode as stored.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.webMAudioMode; }
            // Changing the mode does not adjust the bitrate or quality fields that follow.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.webMAudioMode = value; }
        }

        /// <summary>
        /// Gets or sets the average variable bitrate for the audio.
        /// </summary>
        public int WebM_Audio_AvgBitRate
        {
            // Returns the average bitrate as a raw int.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.webMAudioAvgBitRate; }
            // No check places it between the minimum and maximum bitrates.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.webMAudioAvgBitRate = value; }
        }

        /// <summary>
        /// Gets or sets the maximum variable bitrate for the audio.
        /// </summary>
        public int WebM_Audio_MaxBitRate
        {
            // Returns the maximum bitrate as stored.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.webMAudioMaxBitRate; }
            // Stored as given, without comparison to the average or minimum.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.webMAudioMaxBitRate = value; }
        }

        /// <summary>
        /// Gets or sets the mininum variable bitrate for the audio.
        /// </summary>
        public int WebM_Audio_MinBitRate
        {
            // Returns the minimum bitrate as stored.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.webMAudioMinBitRate; }
            // Example: a minimum of 256 with an average of 128 is stored as is, because these
            // accessors never order the three values.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.webMAudioMinBitRate = value; }
        }

        /// <summary>
        /// Gets or sets the audio quality.
        /// </summary>
        public int WebM_Audio_Quality
        {
            // Returns the quality value as a raw int.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.webMAudioQuality; }
            // No range is enforced on the quality value.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.webMAudioQuality = value; }
        }

        /// <summary>
        /// Gets or sets the count of threads to use during the encoding.
        /// </summary>
        public int WebM_Video_ThreadCount
        {
            // Returns the thread count as stored.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.webMVideoThreadCount; }
            // Zero or a negative count is accepted; nothing here checks it against the processor
            // count.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.webMVideoThreadCount = value; }
        }

        /// <summary>
        /// Gets or sets the video bitrate.
        /// </summary>
        public int WebM_Video_Bitrate
        {
            // Returns the video bitrate as a raw int.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.webMVideoBitrate; }
            // Stored as given, independent of the end usage and quality mode.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.webMVideoBitrate = value; }
        }

        /// <summary>
        /// Gets or sets the video quality mode.
        /// </summary>
        public VP8QualityMode WebM_Video_Mode
        {
            // Returns the VP8 quality mode as stored.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.vp8QualityMode; }
            // Any cast enum value is accepted with no validation.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.vp8QualityMode = value; }
        }

        /// <summary>
        /// Gets or sets the video bitrate end usage.
        /// </summary>
        public VP8EndUsageMode WebM_Video_EndUsage
        {
            // Returns the end usage mode as stored.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.vp8EndUsageMode; }
            // Setting this does not touch WebM_Video_Bitrate; the two are kept independently.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.vp8EndUsageMode = value; }
        }

        /// <summary>
        /// Gets or sets video output height.
        /// </summary>
        public int VideoHeight
        {
            // Returns the stored FVideoHeight, without reading it from any source or effect
            // object.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.FVideoHeight; }
            // No check against zero or negative values, and the width is not adjusted to match.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.FVideoHeight = value; }
        }

        /// <summary>
        /// Gets or sets video output width.
        /// </summary>
        public int VideoWidth
        {
            // Returns the stored FVideoWidth, independent of the FFMPEG and frame-save widths.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.FVideoWidth; }
            // Stored as given. For example, setting 1280 leaves VideoHeight unchanged and does not
            // keep any aspect ratio.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.FVideoWidth = value; }
        }
    }    
} 
