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
            this.FHost = host;
            this.VideoEditSlaveInit();
        }

        public VFVideoEditStatus Status { get { return this.videoEditStatus; } set { this.videoEditStatus = value; } }

        public bool Video_AVI_10_Compatibility { get { return this.flagCm; } set { this.flagCm = value; } }
        public string Video_Codec { get { return this.textSettingCo; } set { this.textSettingCo = value; } }
        public double Video_FrameRate { get { return this.doubleSettingCp; } set { this.doubleSettingCp = value; } }
        public bool Video_Preview_Enabled { get { return this.flagCq; } set { this.flagCq = value; } }
        public VFVideoRenderer Video_Renderer { get { return this.videoRenderer; } set { this.videoRenderer = value; } }
        public string Video_Renderer_Deinterlace_Mode { get { return this.textSettingCs; } set { this.textSettingCs = value; } }
        public bool Video_Renderer_Deinterlace_UseDefault { get { return this.flagCt; } set { this.flagCt = value; } }
        public bool Video_Resize { get { return this.flagCu; } set { this.flagCu = value; } }
        public int Video_Resize_Height { get { return this.intSettingCv; } set { this.intSettingCv = value; } }
        public int Video_Resize_Width { get { return this.intSettingCw; } set { this.intSettingCw = value; } }
        public VFRotateMode Video_Rotation { get { return this.rotateMode; } set { this.rotateMode = value; } }
        public bool Video_Use_Compression { get { return this.flagCy; } set { this.flagCy = value; } }
        public bool Video_Use_Compression_DecodeUncompressedToRGB { get { return this.flagCz; } set { this.flagCz = value; } }
        public bool Video_Effects_Enabled { get { return this.flagDa; } set { this.flagDa = value; } }

        public string WMV_Custom_Audio_Codec { get { return this.textSettingDb; } set { this.textSettingDb = value; } }
        public string WMV_Custom_Audio_Format { get { return this.textSettingDc; } set { this.textSettingDc = value; } }
        public VFWMVStreamMode WMV_Custom_Audio_Mode { get { return this.wmvStreamMode; } set { this.wmvStreamMode = value; } }
        public int WMV_Custom_Audio_PeakBitrate { get { return this.intSettingDe; } set { this.intSettingDe = value; } }
        public byte WMV_Custom_Audio_PeakBufferSize { get { return this.byteSettingDf; } set { this.byteSettingDf = value; } }
        public string WMV_Custom_Audio_LanguageID { get { return this.textSettingDg; } set { this.textSettingDg = value; } }
        public bool WMV_Custom_Audio_StreamPresent { get { return this.flagDh; } set { this.flagDh = value; } }
        public string WMV_Custom_Profile_Description { get { return this.textSettingDi; } set { this.textSettingDi = value; } }
        public string WMV_Custom_Profile_Language { get { return this.textSettingDj; } set { this.textSettingDj = value; } }
        public string WMV_Custom_Profile_Name { get { return this.textSettingDk; } set { this.textSettingDk = value; } }
        public int WMV_Custom_Video_Bitrate { get { return this.intSettingDl; } set { this.intSettingDl = value; } }
        public int WMV_Custom_Video_Buffer_Size { get { return this.intSettingDm; } set { this.intSettingDm = value; } }
        public bool WMV_Custom_Video_Buffer_UseDefault { get { return this.flagDn; } set { this.flagDn = value; } }
        public string WMV_Custom_Video_Codec { get { return this.textSettingDp; } set { this.textSettingDp = value; } }
        public double WMV_Custom_Video_FrameRate { get { return this.doubleSettingDq; } set { this.doubleSettingDq = value; } }
        public int WMV_Custom_Video_Height { get { return this.intSettingDr; } set { this.intSettingDr = value; } }
        public byte WMV_Custom_Video_KeyFrameInterval { get { return this.byteSettingDs; } set { this.byteSettingDs = value; } }
        public VFWMVStreamMode WMV_Custom_Video_Mode { get { return this.wmvStreamModeAlt; } set { this.wmvStreamModeAlt = value; } }
        public int WMV_Custom_Video_PeakBitRate { get { return this.intSettingDu; } set { this.intSettingDu = value; } }
        public byte WMV_Custom_Video_PeakBufferSizeSeconds { get { return this.byteSettingDv; } set { this.byteSettingDv = value; } }
        public byte WMV_Custom_Video_Quality { get { return this.byteSettingDw; } set { this.byteSettingDw = value; } }
        public bool WMV_Custom_Video_SizeSameAsInput { get { return this.flagDx; } set { this.flagDx = value; } }
        public byte WMV_Custom_Video_Smoothness { get { return this.byteSettingDy; } set { this.byteSettingDy = value; } }
        public bool WMV_Custom_Video_StreamPresent { get { return this.flagDz; } set { this.flagDz = value; } }
        public VFWMVTVSystem WMV_Custom_Video_TVSystem { get { return this.wmvTvSystem; } set { this.wmvTvSystem = value; } }
        public int WMV_Custom_Video_Width { get { return this.intSettingEb; } set { this.intSettingEb = value; } }
        public string WMV_External_Profile_File_Name { get { return this.textSettingEc; } set { this.textSettingEc = value; } }
        public string WMV_Internal_Profile_Name { get { return this.textSettingEd; } set { this.textSettingEd = value; } }
        public VFWMVMode WMV_Mode { get { return this.wmvMode; } set { this.wmvMode = value; } }
        public string WMV_V8_Profile_Name { get { return this.textSettingEf; } set { this.textSettingEf = value; } }

        public bool MotionDetection_Compare_Blue { get { return this.flagEg; } set { this.flagEg = value; } }
        public bool MotionDetection_Compare_Green { get { return this.flagEh; } set { this.flagEh = value; } }
        public bool MotionDetection_Compare_Greyscale { get { return this.flagEi; } set { this.flagEi = value; } }
        public bool MotionDetection_Compare_Red { get { return this.flagEj; } set { this.flagEj = value; } }
        public bool MotionDetection_DropFrames_Enabled { get { return this.flagEk; } set { this.flagEk = value; } }
        public int MotionDetection_DropFrames_Threshold { get { return this.intSettingEl; } set { this.intSettingEl = value; } }
        public bool MotionDetection_Enabled { get { return this.flagEm; } set { this.flagEm = value; } }
        public int MotionDetection_FrameInterval { get { return this.intSettingEn; } set { this.intSettingEn = value; } }

        public event EventHandler<FilterEventArgs> OnFilterAdded { add { this.filterHandler += value; } remove { this.filterHandler -= value; } }
        public event EventHandler<ProgressEventArgs> OnProgress { add { this.progressHandler += value; } remove { this.progressHandler -= value; } }
        public event EventHandler<ErrorsEventArgs> OnError { add { this.errorHandler += value; } remove { this.errorHandler -= value; } }
        public event EventHandler<AudioFrameBufferEventArgs> OnAudioFrameBuffer { add { this.audioFrameBufferHandler += value; } remove { this.audioFrameBufferHandler -= value; } }
        public event EventHandler<VideoFrameBufferEventArgs> OnVideoFrameBuffer { add { this.videoFrameBufferHandler += value; } remove { this.videoFrameBufferHandler -= value; } }
        public event EventHandler<VideoFrameBitmapEventArgs> OnVideoFrameBitmap { add { this.videoBitmapHandler += value; } remove { this.videoBitmapHandler -= value; } }
        public event EventHandler<MotionDetectionEventArgs> OnMotion { add { this.motionDetectionHandler += value; } remove { this.motionDetectionHandler -= value; } }
        public event EventHandler<EventArgs> OnStart { add { this.plainEventHandlerOne += value; } remove { this.plainEventHandlerOne -= value; } }
        public event EventHandler<EventArgs> OnStop { add { this.plainEventHandlerTwo += value; } remove { this.plainEventHandlerTwo -= value; } }
        /// <summary>Raised when the preview screen exists, before the screen options are copied onto it.</summary>
        public event EventHandler<EventArgs> OnVideoScreenCreated { add { this.plainEventHandlerThree += value; } remove { this.plainEventHandlerThree -= value; } }
        /// <summary>Raised with the External renderer, before the video window is set up.</summary>
        public event EventHandler<EventArgs> OnExternalRendererInit { add { this.plainEventHandlerFour += value; } remove { this.plainEventHandlerFour -= value; } }
        /// <summary>Raised after a frame was copied into WPFMap.</summary>
        public event EventHandler<EventArgs> OnFrameCopied { add { this.frameCopiedHandler += value; } remove { this.frameCopiedHandler -= value; } }
        /// <summary>Raised on completion with the WPF renderer.</summary>
        public event EventHandler<EventArgs> OnWPFStop { add { this.plainEventHandlerSix += value; } remove { this.plainEventHandlerSix -= value; } }

        /// <summary>Reports an error message to the OnError subscribers.</summary>
        private void OnErrorSS(string message)
        {
            EventHandler<ErrorsEventArgs> onError = this.errorHandler;
            if (onError != null)
            {
                onError(this, new ErrorsEventArgs(message));
            }
        }

        private void InvokeOnStart(EventArgs e)
        {
            EventHandler<EventArgs> onStart = this.plainEventHandlerOne;
            if (onStart != null)
            {
                onStart(this, e);
            }
        }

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
