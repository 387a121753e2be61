// Stand-in for VisioForge.Types, the enums, event argument classes and effect records of the video
// SDK that VideoEditSlave is built on (outside code not available here); members as the callers use them.
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace VisioForge.Types
{
    public enum VFVideoEditStatus { Free, Processing }
    public enum VFVideoEditStreamType { Video, Audio, Image, Color, Text }
    public enum VFVideoEditMode { vemConvert, vemPreview }
    public enum VFVideoEditOutputFormat { AVI, AVI_HighQ, MKV, WMV, WMA, DV, FFMPEG, WebM, Custom, MP3, OGG, ACM, MPEG_1, MPEG_2, RGB32 }
    public enum VFVideoEditStretchMode { ToData, smStretch, smAddBlackBars }
    public enum VFVideoRenderer { VMR9, EVR, DirectDraw, WPF, External }
    public enum VFRotateMode { rmNone, Rotate90, Rotate180, Rotate270 }
    public enum VFVorbisMode { AVERAGE_BITRATE_MODE, QUALITY_MODE }
    public enum VFLameChannelsMode { AUTO_MODE, STEREO, JOINT_STEREO, MONO }
    public enum VFWMVMode { WMV_MODE_INTERNAL, WMV_MODE_V8, WMV_MODE_EXTERNAL, WMV_MODE_CUSTOM }
    public enum VFWMVStreamMode { WMVST_None, WMVST_CBR, WMVST_VBR_Quality, WMVST_VBR_Bitrate, WMVST_VBR_PeakBitrate }
    public enum VFWMVTVSystem { WMVTV_NTSC, WMVTV_PAL }
    public enum VFResizeFilterMode { DX50, NearestNeighbor, Bilinear }
    public enum VFSampleGrabberMediaType { Video, Audio }
    public enum VFChromaColor { Green, Blue, Red }
    public enum VFDVVideoFormat { PAL, NTSC }
    public enum VFAVIInterleaving { None, Capture, Full }
    public enum VFFFMPEGTVSystem { None, PAL, NTSC }
    public enum VFFFMPEGOutputFormat { MPEG1, MPEG2, DVD, VCD, SVCD }
    public enum VFPropertyPage { Default }
    public enum VFAudioEffectType { Amplify, Equalizer, DynamicAmplify, Sound3D, TrueBass }
    public enum VFFFTSize { FFT256, FFT512, FFT1024, FFT2048 }
    public enum DCFilterType { None, Amplify, Equalizer, DynamicAmplify, Sound3D, TrueBass }
    public enum AFMotionProcessorType { None }
    public enum AFMotionDetectorType { None }
    public enum VP8QualityMode { Good, Best, Realtime }
    public enum VP8EndUsageMode { VBR, CBR }
    public enum VFFilePlaybackError { NoError, FileNotFound, UnknownFormat }
    public enum VFTextAlign { Left, Center, Right }
    public enum VFTextAntialiasingMode { SystemDefault, AntiAlias }
    public enum VFTextDrawMode { Normal, HighQuality }
    public enum VFTextEffectMode { None, Inner, Outer, InnerAndOuter }
    public enum VFTextFlipMode { None, Horizontal, Vertical }
    public enum VFTextGradientMode { Horizontal, Vertical }
    public enum VFTextRotationMode { None, Rm90, Rm180, Rm270 }
    public enum VFTextShapeType { Rectangle, Ellipse }

    /// <summary>The colour filters Video_Effect_Ex takes; their values are the effect type codes.</summary>
    public enum VFVideoEffectType { FilterRed = TVfEffectType.vfetFilterRed, FilterRed2 = TVfEffectType.vfetFilterRed2, FilterBlue = TVfEffectType.vfetFilterBlue, FilterBlue2 = TVfEffectType.vfetFilterBlue2 }
    public static class TVfLogoStretchingMode { public const int vflsmStretchImage = 1; }
    /// <summary>Effect type codes; the effect records carry them as ints.</summary>
    public static class TVfEffectType
    {
        public const int vfetTextLogo = 0, vfetGraphicalLogo = 1, vfetFilterRed = 2, vfetFilterRed2 = 3, vfetFilterGreen = 4, vfetFilterGreen4 = 5,
            vfetFilterBlue = 6, vfetFilterBlue2 = 7, vfetMarble = 8, vfetShakeDown = 9, vfetDenoiseAdaptive = 30, vfetDenoiseCAST = 31,
            vfetDenoiseMosquito = 32, vfetDeinterlaceBlend = 33, vfetDeinterlaceTriangle = 34, vfetDeinterlaceCAVT = 35;
    }

    public struct VFTextLogo
    {
        public string Text, FontName, DateMask;
        public int X, Y, FontSize, Transp, RectWidth, RectHeight, BGShapeX, BGShapeY, BGShapeWidth, BGShapeHeight, InnerBorderSize, OuterBorderSize;
        public bool FontBold, FontItalic, FontStrikeout, FontUnderline, TransparentBg, Gradient, RightToLeft, Vertical, BGShape, DateMode;
        public int FontColor, BGColor, BGShapeColor, GradientColor1, GradientColor2, InnerBorderColor, OuterBorderColor;
        /// <summary>Enum settings, stored as their int values.</summary>
        public int Align, Antialiasing, BGShapeType, BorderMode, DrawQuality, FlipMode, GradientMode, RotationMode;
    }
    public struct VFDeintBlend { public int BlendThresh1, BlendThresh2; public double BlendConstants1, BlendConstants2; }
    public struct VFDenoiseCAST
    {
        public int TemporalDifferenceThreshold, NumberOfMotionPixelsThreshold, StrongEdgeThreshold, BlockWidth, BlockHeight,
            EdgePixelWeight, NonEdgePixelWeight, GaussianThresholdY, GaussianThresholdUV, HistoryWeight;
    }
    public struct VFGraphicalLogo
    {
        public string Filename;
        public uint X, Y;
        public int TranspLevel, ColorKey, HBmp, StretchMode;
        public bool UseColorKey;
    }

    /// <summary>One video effect as the effect filter takes it: type code, id, times and parameters.</summary>
    public struct VFVideoEffectSimple
    {
        public int Type, ID;
        public bool Enabled;
        public long StartTime, StopTime;
        public int AmountI, FactorI, InferenceI, MaxI, MinI, SeamI, SizeI, StyleI, TurbulenceI;
        public double AmountD, ScaleD;
        public int DeintCAVTThreshold, DeintTriangleWeight, DenoiseAdaptiveBlurMode, DenoiseAdaptiveThreshold;
        public VFTextLogo TextLogo;
        public VFDeintBlend DeintBlend;
        public VFDenoiseCAST DenoiseCAST;
        public VFGraphicalLogo GraphicalLogo;
    }

    public class ProgressEventArgs : EventArgs
    {
        public int Progress { get; private set; }
        public ProgressEventArgs(int progress) { Progress = progress; }
    }
    public class ErrorsEventArgs : EventArgs
    {
        public string Message { get; private set; }
        public ErrorsEventArgs(string message) { Message = message; }
    }
    public class FilterEventArgs : EventArgs
    {
        public string Name { get; private set; }
        public object Filter { get; private set; }
        public Guid CLSID { get; private set; }
        public FilterEventArgs(string name, object filter, Guid clsid) { Name = name; Filter = filter; CLSID = clsid; }
    }
    public class AudioFrameBufferEventArgs : EventArgs
    {
        public IntPtr Buffer; public int BufferLen, SampleRate, Channels, BPS, Count;
        public AudioFrameBufferEventArgs(IntPtr buffer, int bufferLen, int sampleRate, int channels, int bps, int count)
        { Buffer = buffer; BufferLen = bufferLen; SampleRate = sampleRate; Channels = channels; BPS = bps; Count = count; }
    }
    public class VideoFrameBufferEventArgs : EventArgs
    {
        public byte[] Buffer; public int BufferLen, Width, Height; public PixelFormat PixelFormat; public bool UpdateData;
        public VideoFrameBufferEventArgs(ref byte[] buffer, int bufferLen, int width, int height, PixelFormat pf, ref bool updateData)
        { Buffer = buffer; BufferLen = bufferLen; Width = width; Height = height; PixelFormat = pf; UpdateData = updateData; }
    }
    public class VideoFrameBitmapEventArgs : EventArgs
    {
        public Bitmap Frame; public bool UpdateData;
        public VideoFrameBitmapEventArgs(ref Bitmap frame, ref bool updateData) { Frame = frame; UpdateData = updateData; }
    }
    public class MotionDetectionEventArgs : EventArgs
    {
        public int Level; public byte[] Matrix;
        public MotionDetectionEventArgs(int level, ref byte[] matrix) { Level = level; Matrix = matrix; }
    }
    public class VUMeterEventArgs : EventArgs { }
    public class AFMotionDetectionEventArgs : EventArgs { }
}

namespace VisioForge.Types.OutputFormat { internal static class Namespace { } }
namespace VisioForge.Types.VisioWaveformGraph { internal static class Namespace { } }
namespace VisioForge.Types.VideoEffects { internal static class Namespace { } }
namespace VisioForge.Types.FFMPEG.VolumeFX { internal static class Namespace { } }
namespace VisioForge.Types.FFMPEG.VideoFX { internal static class Namespace { } }
namespace VisioForge.Types.FFMPEG.VideoEffects { internal static class Namespace { } }
namespace VisioForge.Types.FFMPEG.OverlayEngine { internal static class Namespace { } }
namespace VisioForge.Types.FFMPEG.AudioFX { internal static class Namespace { } }
namespace VisioForge.Types.Events { internal static class Namespace { } }
namespace VisioForge.Types.EventArguments { internal static class Namespace { } }
