/*
 * Gives VideoEditSlave its public surface. The constructor records the host control and then runs
 * VideoEditSlaveInit. Each property reads or writes one backing field and does nothing else: no
 * range check, no event and no side effect. Each event combines handlers into a private delegate
 * field through explicit add/remove accessors. Three private helpers raise the error, start and
 * filter-added events, and each does nothing when no handler is subscribed.
 */
using System;
using System.Windows.Forms;
using VisioForge.Types;

namespace VisioForge.VideoEdit
{
    /// <summary>
    /// The members the other parts of VideoEditSlave call and none of them holds: the constructor that
    /// takes the host control, the properties over the backing fields in VideoEditSlave.cs, the error
    /// and start/filter notifications, and the public events over the handler fields.
    /// </summary>
    public sealed partial class VideoEditSlave : IDisposable
    {
        /// <summary>
        /// Slave for the host control: the preview window, paint and resize hooks use the host.
        /// </summary>
        public VideoEditSlave(Control host)
        {
            // FHost is assigned before VideoEditSlaveInit is called, so the host is already stored
            // when that call runs. A null host is not rejected here.
            this.FHost = host;
            this.VideoEditSlaveInit();
        }

        /// <summary>
        /// Setting Status only overwrites the stored value. Nothing here checks or carries out a
        /// change of state, so writing a status from outside does not start or stop anything by
        /// itself.
        /// </summary>
        public VFVideoEditStatus Status { get { return this.videoEditStatus; } set { this.videoEditStatus = value; } }

        /// <summary>
        /// All video settings below are plain pass-throughs. Values such as a zero or negative
        /// frame rate, or an empty codec name, are stored exactly as given.
        /// </summary>
        public bool Video_AVI_10_Compatibility { get { return this.videoAvi10Compatibility; } set { this.videoAvi10Compatibility = value; } }
        public string Video_Codec { get { return this.videoCodec; } set { this.videoCodec = value; } }
        public double Video_FrameRate { get { return this.videoFrameRate; } set { this.videoFrameRate = value; } }
        public bool Video_Preview_Enabled { get { return this.videoPreviewEnabled; } set { this.videoPreviewEnabled = value; } }
        public VFVideoRenderer Video_Renderer { get { return this.videoRenderer; } set { this.videoRenderer = value; } }
        public string Video_Renderer_Deinterlace_Mode { get { return this.videoRendererDeinterlaceMode; } set { this.videoRendererDeinterlaceMode = value; } }
        public bool Video_Renderer_Deinterlace_UseDefault { get { return this.videoRendererDeinterlaceUseDefault; } set { this.videoRendererDeinterlaceUseDefault = value; } }
        /// <summary>
        /// Video_Resize, Video_Resize_Width and Video_Resize_Height are kept in separate fields.
        /// Setting a width or height does not switch resizing on, and clearing the flag does not
        /// reset the sizes.
        /// </summary>
        public bool Video_Resize { get { return this.videoResize; } set { this.videoResize = value; } }
        public int Video_Resize_Height { get { return this.videoResizeHeight; } set { this.videoResizeHeight = value; } }
        public int Video_Resize_Width { get { return this.videoResizeWidth; } set { this.videoResizeWidth = value; } }
        /// <summary>
        /// The property name differs from its field: Video_Rotation reads and writes rotateMode.
        /// Search for the field name when tracing where rotation is used.
        /// </summary>
        public VFRotateMode Video_Rotation { get { return this.rotateMode; } set { this.rotateMode = value; } }
        public bool Video_Use_Compression { get { return this.videoUseCompression; } set { this.videoUseCompression = value; } }
        public bool Video_Use_Compression_DecodeUncompressedToRGB { get { return this.videoUseCompressionDecodeUncompressedToRgb; } set { this.videoUseCompressionDecodeUncompressedToRgb = value; } }
        public bool Video_Effects_Enabled { get { return this.videoEffectsEnabled; } set { this.videoEffectsEnabled = value; } }

        /// <summary>
        /// WMV custom-profile settings, stored one field each with no cross-checks between mode,
        /// bitrate, buffer and size.
        /// </summary>
        public string WMV_Custom_Audio_Codec { get { return this.wmvCustomAudioCodec; } set { this.wmvCustomAudioCodec = value; } }
        public string WMV_Custom_Audio_Format { get { return this.wmvCustomAudioFormat; } set { this.wmvCustomAudioFormat = value; } }
        public VFWMVStreamMode WMV_Custom_Audio_Mode { get { return this.wmvCustomAudioMode; } set { this.wmvCustomAudioMode = value; } }
        public int WMV_Custom_Audio_PeakBitrate { get { return this.wmvCustomAudioPeakBitrate; } set { this.wmvCustomAudioPeakBitrate = value; } }
        /// <summary>
        /// The byte-typed WMV settings here and below (peak buffer size, key-frame interval, peak
        /// buffer seconds, quality, smoothness) are limited to 0..255 by their type. An int cast to
        /// byte in an unchecked context wraps; for example, (byte)300 gives 44.
        /// </summary>
        public byte WMV_Custom_Audio_PeakBufferSize { get { return this.wmvCustomAudioPeakBufferSize; } set { this.wmvCustomAudioPeakBufferSize = value; } }
        public string WMV_Custom_Audio_LanguageID { get { return this.wmvCustomAudioLanguageId; } set { this.wmvCustomAudioLanguageId = value; } }
        public bool WMV_Custom_Audio_StreamPresent { get { return this.wmvCustomAudioStreamPresent; } set { this.wmvCustomAudioStreamPresent = value; } }
        public string WMV_Custom_Profile_Description { get { return this.wmvCustomProfileDescription; } set { this.wmvCustomProfileDescription = value; } }
        public string WMV_Custom_Profile_Language { get { return this.wmvCustomProfileLanguage; } set { this.wmvCustomProfileLanguage = value; } }
        public string WMV_Custom_Profile_Name { get { return this.wmvCustomProfileName; } set { this.wmvCustomProfileName = value; } }
        public int WMV_Custom_Video_Bitrate { get { return this.wmvCustomVideoBitrate; } set { this.wmvCustomVideoBitrate = value; } }
        public int WMV_Custom_Video_Buffer_Size { get { return this.wmvCustomVideoBufferSize; } set { this.wmvCustomVideoBufferSize = value; } }
        /// <summary>
        /// The use-default flag and Video_Buffer_Size are independent fields, so a size set while
        /// the flag is true is still kept.
        /// </summary>
        public bool WMV_Custom_Video_Buffer_UseDefault { get { return this.wmvCustomVideoBufferUseDefault; } set { this.wmvCustomVideoBufferUseDefault = value; } }
        public string WMV_Custom_Video_Codec { get { return this.wmvCustomVideoCodec; } set { this.wmvCustomVideoCodec = value; } }
        public double WMV_Custom_Video_FrameRate { get { return this.wmvCustomVideoFrameRate; } set { this.wmvCustomVideoFrameRate = value; } }
        public int WMV_Custom_Video_Height { get { return this.wmvCustomVideoHeight; } set { this.wmvCustomVideoHeight = value; } }
        public byte WMV_Custom_Video_KeyFrameInterval { get { return this.wmvCustomVideoKeyFrameInterval; } set { this.wmvCustomVideoKeyFrameInterval = value; } }
        public VFWMVStreamMode WMV_Custom_Video_Mode { get { return this.wmvCustomVideoMode; } set { this.wmvCustomVideoMode = value; } }
        public int WMV_Custom_Video_PeakBitRate { get { return this.wmvCustomVideoPeakBitRate; } set { this.wmvCustomVideoPeakBitRate = value; } }
        public byte WMV_Custom_Video_PeakBufferSizeSeconds { get { return this.wmvCustomVideoPeakBufferSizeSeconds; } set { this.wmvCustomVideoPeakBufferSizeSeconds = value; } }
        public byte WMV_Custom_Video_Quality { get { return this.wmvCustomVideoQuality; } set { this.wmvCustomVideoQuality = value; } }
        /// <summary>
        /// SizeSameAsInput does not clear or override WMV_Custom_Video_Width and Height here. All
        /// three values are stored side by side.
        /// </summary>
        public bool WMV_Custom_Video_SizeSameAsInput { get { return this.wmvCustomVideoSizeSameAsInput; } set { this.wmvCustomVideoSizeSameAsInput = value; } }
        public byte WMV_Custom_Video_Smoothness { get { return this.wmvCustomVideoSmoothness; } set { this.wmvCustomVideoSmoothness = value; } }
        public bool WMV_Custom_Video_StreamPresent { get { return this.wmvCustomVideoStreamPresent; } set { this.wmvCustomVideoStreamPresent = value; } }
        /// <summary>
        /// The field name drops the Custom part: this property is backed by wmvTvSystem.
        /// </summary>
        public VFWMVTVSystem WMV_Custom_Video_TVSystem { get { return this.wmvTvSystem; } set { this.wmvTvSystem = value; } }
        public int WMV_Custom_Video_Width { get { return this.wmvCustomVideoWidth; } set { this.wmvCustomVideoWidth = value; } }
        public string WMV_External_Profile_File_Name { get { return this.wmvExternalProfileFileName; } set { this.wmvExternalProfileFileName = value; } }
        public string WMV_Internal_Profile_Name { get { return this.wmvInternalProfileName; } set { this.wmvInternalProfileName = value; } }
        public VFWMVMode WMV_Mode { get { return this.wmvMode; } set { this.wmvMode = value; } }
        public string WMV_V8_Profile_Name { get { return this.wmvV8ProfileName; } set { this.wmvV8ProfileName = value; } }

        /// <summary>
        /// The four channel flags are independent booleans. Nothing here prevents all of them from
        /// being false or several from being true at once.
        /// </summary>
        public bool MotionDetection_Compare_Blue { get { return this.motionDetectionCompareBlue; } set { this.motionDetectionCompareBlue = value; } }
        public bool MotionDetection_Compare_Green { get { return this.motionDetectionCompareGreen; } set { this.motionDetectionCompareGreen = value; } }
        public bool MotionDetection_Compare_Greyscale { get { return this.motionDetectionCompareGreyscale; } set { this.motionDetectionCompareGreyscale = value; } }
        public bool MotionDetection_Compare_Red { get { return this.motionDetectionCompareRed; } set { this.motionDetectionCompareRed = value; } }
        public bool MotionDetection_DropFrames_Enabled { get { return this.motionDetectionDropFramesEnabled; } set { this.motionDetectionDropFramesEnabled = value; } }
        /// <summary>
        /// The threshold and frame interval below are stored without bounds, so zero or negative
        /// values are accepted.
        /// </summary>
        public int MotionDetection_DropFrames_Threshold { get { return this.motionDetectionDropFramesThreshold; } set { this.motionDetectionDropFramesThreshold = value; } }
        public bool MotionDetection_Enabled { get { return this.motionDetectionEnabled; } set { this.motionDetectionEnabled = value; } }
        public int MotionDetection_FrameInterval { get { return this.motionDetectionFrameInterval; } set { this.motionDetectionFrameInterval = value; } }

        /// <summary>
        /// The explicit accessors use += and -= on the handler fields, which follows
        /// delegate-combine rules. Adding the same handler twice makes it run twice per raise.
        /// Removing takes away its last occurrence, and removing a handler that was never added
        /// changes nothing.
        /// </summary>
        public event EventHandler<FilterEventArgs> OnFilterAdded { add { this.filterHandler += value; } remove { this.filterHandler -= value; } }
        public event EventHandler<ProgressEventArgs> OnProgress { add { this.progressHandler += value; } remove { this.progressHandler -= value; } }
        public event EventHandler<ErrorsEventArgs> OnError { add { this.errorHandler += value; } remove { this.errorHandler -= value; } }
        public event EventHandler<AudioFrameBufferEventArgs> OnAudioFrameBuffer { add { this.audioFrameBufferHandler += value; } remove { this.audioFrameBufferHandler -= value; } }
        public event EventHandler<VideoFrameBufferEventArgs> OnVideoFrameBuffer { add { this.videoFrameBufferHandler += value; } remove { this.videoFrameBufferHandler -= value; } }
        public event EventHandler<VideoFrameBitmapEventArgs> OnVideoFrameBitmap { add { this.videoBitmapHandler += value; } remove { this.videoBitmapHandler -= value; } }
        public event EventHandler<MotionDetectionEventArgs> OnMotion { add { this.motionDetectionHandler += value; } remove { this.motionDetectionHandler -= value; } }
        /// <summary>
        /// OnStart is raised through InvokeOnStart below, which passes on the caller's EventArgs
        /// unchanged.
        /// </summary>
        public event EventHandler<EventArgs> OnStart { add { this.startHandler += value; } remove { this.startHandler -= value; } }
        public event EventHandler<EventArgs> OnStop { add { this.stopHandler += value; } remove { this.stopHandler -= value; } }
        /// <summary>Raised when the preview screen exists, before the screen options are copied onto it.</summary>
        public event EventHandler<EventArgs> OnVideoScreenCreated { add { this.videoScreenCreatedHandler += value; } remove { this.videoScreenCreatedHandler -= value; } }
        /// <summary>Raised with the External renderer, before the video window is set up.</summary>
        public event EventHandler<EventArgs> OnExternalRendererInit { add { this.externalRendererInitHandler += value; } remove { this.externalRendererInitHandler -= value; } }
        /// <summary>Raised after a frame was copied into WPFMap.</summary>
        public event EventHandler<EventArgs> OnFrameCopied { add { this.frameCopiedHandler += value; } remove { this.frameCopiedHandler -= value; } }
        /// <summary>Raised on completion with the WPF renderer.</summary>
        public event EventHandler<EventArgs> OnWPFStop { add { this.wpfStopHandler += value; } remove { this.wpfStopHandler -= value; } }

        /// <summary>Reports an error message to the OnError subscribers.</summary>
        private void OnErrorSS(string message)
        {
            // The field is read once into a local. A handler removed between the null test and the
            // call therefore cannot make the call hit null. Handlers added after this read are not
            // called on this raise.
            EventHandler<ErrorsEventArgs> onError = this.errorHandler;
            if (onError != null)
            {
                // A new ErrorsEventArgs is built only when there is a subscriber, so reporting an
                // error with no listeners allocates nothing.
                onError(this, new ErrorsEventArgs(message));
            }
        }

        /// <summary>
        /// Raises OnStart with whatever EventArgs the caller supplies; it could be EventArgs.Empty
        /// or a derived type.
        /// </summary>
        private void InvokeOnStart(EventArgs e)
        {
            EventHandler<EventArgs> onStart = this.startHandler;
            if (onStart != null)
            {
                // The call runs handlers in subscription order. If one throws, the exception
                // reaches the caller of InvokeOnStart and the remaining handlers are skipped.
                onStart(this, e);
            }
        }

        /// <summary>
        /// Raises OnFilterAdded with the caller's FilterEventArgs. It uses the same
        /// snapshot-then-call pattern as OnErrorSS, so it is a no-op with no subscribers.
        /// </summary>
        private void InvokeOnFilterAdded(FilterEventArgs e)
        {
            EventHandler<FilterEventArgs> onFilterAdded = this.filterHandler;
            if (onFilterAdded != null)
            {
                onFilterAdded(this, e);
            }
        }
    }
}
