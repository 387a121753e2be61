/*
 * Declares the per-instance state of the sealed partial class VideoEditSlave, with no methods in
 * this part. The fields hold scalar settings, delegate fields for callbacks, Windows Forms and
 * GDI+ objects, DirectShow and DirectShow Editing Services interface references, and lists. Every
 * part of the partial class can see all of these fields because they belong to each instance. The
 * class also lists IDisposable, and several field types here (Bitmap, System.Threading.Timer, COM
 * wrappers) hold resources that garbage collection alone does not release at once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using DirectShowLib;
using DirectShowLib.DES;
using VisioForge.MediaFramework;
using VisioForge.MediaFramework.Classes;
using VisioForge.MediaFramework.DS;
using VisioForge.MediaFramework.VisioForge;
using VisioForge.Types;
#pragma warning disable 649
namespace VisioForge.VideoEdit
{
    public sealed partial class VideoEditSlave : IDisposable
    {
        /// <summary>
        /// No field in this part has an initializer. Until code assigns them, numbers start at 0,
        /// bools at false, strings, arrays, lists and interface references at null, and enum fields
        /// at the member whose value is 0.
        /// </summary>
        private int audioCodecBps;
        private int audioCodecChannels;
        private string audioCodecName;
        private int audioCodecSampleRate;
        private bool audioEffectsEnabled;
        private int audioLameCbrBitrate;
        private VFLameChannelsMode audioLameChannelsMode;
        private bool audioLameCopyright;
        private bool audioLameCrcProtected;
        private bool audioLameDisableShortBlocks;
        private bool audioLameEnableXingVbrTag;
        private int audioLameEncodingQuality;
        private bool audioLameForceMono;
        private bool audioLameKeepAllFrequencies;
        private bool audioLameModeFixed;
        private bool audioLameOriginal;
        private int audioLameSampleRate;
        private bool audioLameStrictlyEnforceVbrMinBitrate;
        private bool audioLameStrictIsoCompliance;
        private bool audioLameUseInAvi;
        private int audioLameVbrMaxBitrate;
        private int audioLameVbrMinBitrate;
        private bool audioLameVbrMode;
        private int audioLameVbrQuality;
        private bool audioLameVoiceEncodingMode;
        private int audioOggVorbisAvgBitRate;
        private int audioOggVorbisMaxBitRate;
        private int audioOggVorbisMinBitRate;
        private VFVorbisMode audioOggVorbisMode;
        private double audioOggVorbisQuality;
        private bool audioPreviewEnabled;
        private bool audioUseCompression;
        private string customOutputAudioCodec;
        private bool customOutputAudioCodecUseFiltersCategory;
        private bool customOutputMuxFilterIsEncoder;
        private string customOutputMuxFilterName;
        private string customOutputSpecialFileWriterFilterName;
        private bool customOutputSpecialFileWriterNeeded;
        private string customOutputVideoCodec;
        private bool customOutputVideoCodecUseFiltersCategory;
        private string debugDir;
        private bool debugMode;
        private int dvCaptureAudioChannels;
        private int dvCaptureAudioSampleRate;
        private bool dvCaptureType2;
        private VFDVVideoFormat dvCaptureVideoFormat;
        private VFVideoEditMode videoEditMode;
        private string outputFilename;
        private VFVideoEditOutputFormat outputFormat;
        private bool screenAspectRatioOverride;
        private int screenAspectRatioX;
        private int screenAspectRatioY;
        private bool screenFlipHorizontal;
        private bool screenFlipVertical;
        private bool screenStretch;
        private VFVideoEditStatus videoEditStatus;
        private bool videoAvi10Compatibility;
        private VFAVIInterleaving aviInterleaving;
        private string videoCodec;
        private double videoFrameRate;
        private bool videoPreviewEnabled;
        private VFVideoRenderer videoRenderer;
        private string videoRendererDeinterlaceMode;
        private bool videoRendererDeinterlaceUseDefault;
        private bool videoResize;
        private int videoResizeHeight;
        private int videoResizeWidth;
        private VFRotateMode rotateMode;
        private bool videoUseCompression;
        private bool videoUseCompressionDecodeUncompressedToRgb;
        private bool videoEffectsEnabled;
        private string wmvCustomAudioCodec;
        private string wmvCustomAudioFormat;
        private VFWMVStreamMode wmvCustomAudioMode;
        private int wmvCustomAudioPeakBitrate;
        /// <summary>
        /// This and the other byte-typed fields in this class accept only 0 to 255. An int value
        /// must be cast to be stored here, and in the default unchecked context the cast keeps only
        /// the low 8 bits, so (byte)300 stores 44 rather than failing.
        /// </summary>
        private byte wmvCustomAudioPeakBufferSize;
        private string wmvCustomAudioLanguageId;
        private bool wmvCustomAudioStreamPresent;
        private string wmvCustomProfileDescription;
        private string wmvCustomProfileLanguage;
        private string wmvCustomProfileName;
        private int wmvCustomVideoBitrate;
        private int wmvCustomVideoBufferSize;
        private bool wmvCustomVideoBufferUseDefault;
        private string wmvCustomVideoCodec;
        private double wmvCustomVideoFrameRate;
        private int wmvCustomVideoHeight;
        private byte wmvCustomVideoKeyFrameInterval;
        private VFWMVStreamMode wmvCustomVideoMode;
        private int wmvCustomVideoPeakBitRate;
        private byte wmvCustomVideoPeakBufferSizeSeconds;
        private byte wmvCustomVideoQuality;
        private bool wmvCustomVideoSizeSameAsInput;
        private byte wmvCustomVideoSmoothness;
        private bool wmvCustomVideoStreamPresent;
        private VFWMVTVSystem wmvTvSystem;
        private int wmvCustomVideoWidth;
        private string wmvExternalProfileFileName;
        private string wmvInternalProfileName;
        private VFWMVMode wmvMode;
        private string wmvV8ProfileName;
        private bool motionDetectionCompareBlue;
        private bool motionDetectionCompareGreen;
        private bool motionDetectionCompareGreyscale;
        private bool motionDetectionCompareRed;
        private bool motionDetectionDropFramesEnabled;
        private int motionDetectionDropFramesThreshold;
        private bool motionDetectionEnabled;
        private int motionDetectionFrameInterval;
        private int motionDetectionHighlightColor;
        private bool motionDetectionHighlightEnabled;
        private int motionDetectionHighlightThreshold;
        private int motionDetectionMatrixHeight;
        private int motionDetectionMatrixWidth;
        private bool chromaKeyEnabled;
        private string chromaKeyImageFilename;
        /// <summary>
        /// An IntPtr is a raw address or handle, and its default is IntPtr.Zero. The runtime does
        /// not track or free whatever memory it refers to.
        /// </summary>
        private IntPtr wpfMap;
        private bool frameSaveResize;
        private bool dynamicReconnection;
        /// <summary>
        /// This Guid starts as Guid.Empty, whose bytes are all zero, until it is assigned.
        /// </summary>
        private Guid videoCustomResizerClsid;
        private int frameSaveResizeHeight;
        private int frameSaveResizeWidth;
        private double frameSaveZoomRatio;
        private int ffmpegAudioBitrate;
        private int ffmpegAudioSampleRate;
        private int ffmpegAudioChannels;
        private int ffmpegVideoWidth;
        private int ffmpegVideoHeight;
        private int ffmpegAspectRatioW;
        private int ffmpegAspectRatioH;
        private int ffmpegVideoBitrate;
        private int ffmpegVideoMaxBitrate;
        private int ffmpegVideoMinBitrate;
        private int ffmpegVideoBufferSize;
        private bool ffmpegInterlace;
        private VFFFMPEGTVSystem ffmpegTvSystem;
        private VFFFMPEGOutputFormat ffmpegOutputFormat;
        private bool aforgeMotionDetectionEnabled;
        private AFMotionProcessorType motionProcessorType;
        private AFMotionDetectorType motionDetectorType;
        private int aforgeMotionDetectionDifferenceThreshold;
        private bool aforgeMotionDetectionSuppressNoise;
        private bool aforgeMotionDetectionKeepObjectsEdges;
        /// <summary>
        /// default(Color) is Color.Empty, which has A, R, G and B all 0 and IsEmpty true. It does
        /// not compare equal to Color.Black, even though the channel values are the same.
        /// </summary>
        private Color aforgeMotionDetectionHighlightColor;
        private bool aforgeMotionDetectionHighlightMotionRegions;
        private int aforgeMotionDetectionMinObjectsHeight;
        private int aforgeMotionDetectionMinObjectsWidth;
        private int aforgeMotionDetectionGridHeight;
        private int aforgeMotionDetectionGridWidth;
        private bool aforgeMotionDetectionHighlightMotionGrid;
        private float aforgeMotionDetectionMotionAmountToHighlight;
        private VFVorbisMode webMAudioMode;
        private int webMAudioAvgBitRate;
        private int webMAudioMaxBitRate;
        private int webMAudioMinBitRate;
        private int webMAudioQuality;
        private int webMVideoThreadCount;
        private int webMVideoBitrate;
        private VP8QualityMode vp8QualityMode;
        private VP8EndUsageMode vp8EndUsageMode;
        /// <summary>
        /// These are plain delegate fields, null until a handler is assigned, so invoking one while
        /// it is null throws NullReferenceException. Combining handlers with += builds a multicast
        /// delegate that runs its targets in the order they were added. An exception thrown by one
        /// target stops the targets after it from running.
        /// </summary>
        private EventHandler<FilterEventArgs> filterHandler;
        private EventHandler<ProgressEventArgs> progressHandler;
        private EventHandler<ErrorsEventArgs> errorHandler;
        private EventHandler<AudioFrameBufferEventArgs> audioFrameBufferHandler;
        private EventHandler<VideoFrameBufferEventArgs> videoFrameBufferHandler;
        private EventHandler<VideoFrameBitmapEventArgs> videoBitmapHandler;
        private EventHandler<VUMeterEventArgs> vuMeterHandler;
        private EventHandler<MotionDetectionEventArgs> motionDetectionHandler;
        private EventHandler<EventArgs> startHandler;
        private EventHandler<EventArgs> stopHandler;
        private EventHandler<EventArgs> videoScreenCreatedHandler;
        private EventHandler<EventArgs> externalRendererInitHandler;
        private EventHandler<EventArgs> frameCopiedHandler;
        private EventHandler<EventArgs> wpfStopHandler;
        private EventHandler<AFMotionDetectionEventArgs> afMotionDetectionHandler;
        private int FChromaKeyContrastHigh;
        private int FChromaKeyContrastLow;
        private VFChromaColor FChromaKeyColor;
        /// <summary>
        /// Being readonly, this reference can be set only in a field initializer or constructor,
        /// but the Control it points to stays mutable. Windows Forms requires members of a control
        /// to be used from the thread that created its handle, with Invoke or BeginInvoke used from
        /// other threads.
        /// </summary>
        private readonly Control FHost;
        /// <summary>
        /// An AMMediaType carries its format block in unmanaged memory. DirectShowLib releases that
        /// block through DsUtils.FreeAMMediaType, so dropping the reference alone does not free it.
        /// </summary>
        private AMMediaType FAudioMediaGroup;
        private byte[] FMotionBuffer;
        /// <summary>
        /// Bitmap implements IDisposable and holds a GDI+ image. If this field is overwritten
        /// without disposing the old bitmap, its native memory stays allocated until the finalizer
        /// runs.
        /// </summary>
        private Bitmap FCurrentFrame;
        private byte[] FCurrentFrameBuffer;
        private IntPtr TVMatrix;
        private int FCurrentFrameWidth;
        private int FCurrentFrameHeight;
        private PixelFormat FCurrentFrameFormat;
        private VFDESTrack FDESTrack;

        #region DS Section
        /// <summary>
        /// The DirectShow interfaces held here are runtime callable wrappers around COM objects.
        /// Setting a field to null does not release the COM object right away. Release happens
        /// through Marshal.ReleaseComObject or when the wrapper is collected.
        /// </summary>
        private DSACMEncoder acmEncoder;
        private DsDevice[] dsAudioCodecs;
        private DsDevice[] dsVideoCodecs;
        /// <summary>
        /// IAMTimelineComp is the DirectShow Editing Services interface for a composition, a
        /// timeline node that contains tracks or other compositions.
        /// </summary>
        private IAMTimelineComp dsAudioComp;
        /// <summary>
        /// These are eight separate numbered fields, not an array. Code that selects one by number
        /// must name each field explicitly, and the same holds for the numbered output pins and
        /// renderers below.
        /// </summary>
        private DSAudioEffects dsAudioEffects1;
        private DSAudioEffects dsAudioEffects2;
        private DSAudioEffects dsAudioEffects3;
        private DSAudioEffects dsAudioEffects4;
        private DSAudioEffects dsAudioEffects5;
        private DSAudioEffects dsAudioEffects6;
        private DSAudioEffects dsAudioEffects7;
        private DSAudioEffects dsAudioEffects8;
        private IAMTimelineGroup dsAudioGroup;
        /// <summary>
        /// In DirectShow Editing Services, groups, tracks, sources and effects are all created as
        /// IAMTimelineObj nodes and then cast to their specific interface. Each Obj field next to a
        /// group, track, source or effect field can therefore hold a second interface view of one
        /// node.
        /// </summary>
        private IAMTimelineObj dsAudioGroupObj;
        private IPin dsAudioOutputPin1;
        private IPin dsAudioOutputPin2;
        private IPin dsAudioOutputPin3;
        private IPin dsAudioOutputPin4;
        private IPin dsAudioOutputPin5;
        private IPin dsAudioOutputPin6;
        private IPin dsAudioOutputPin7;
        private IPin dsAudioOutputPin8;
        private DSAudioOutput dsAudioRenderer1;
        private DSAudioOutput dsAudioRenderer2;
        private DSAudioOutput dsAudioRenderer3;
        private DSAudioOutput dsAudioRenderer4;
        private DSAudioOutput dsAudioRenderer5;
        private DSAudioOutput dsAudioRenderer6;
        private DSAudioOutput dsAudioRenderer7;
        private DSAudioOutput dsAudioRenderer8;
        private IAMTimelineTrack dsAudioTrack;
        private IAMTimelineObj dsAudioTrackObj;
        private DSAVIEncoder dsAVIEnc;
        private DSCatFilter dsColorConvEff;
        private ICaptureGraphBuilder2 dsCaptureBuilder;
        private DSCustomEncoder dsCustomEncoder;
        private DSDVEncoder dsDVEnc;
        /// <summary>
        /// IAMTimelineEffectable is the interface through which a timeline node accepts effects,
        /// with each effect added as its own IAMTimelineObj.
        /// </summary>
        private IAMTimelineEffectable dsEffectable;
        private IAMTimelineObj dsEffectObj;
        private DsDevice[] dsFilters;
        private IAMTimelineTrack dsFirstVideoTrack;
        /// <summary>
        /// IFilterGraph2 derives from IGraphBuilder, so this field and the next can refer to the
        /// same filter graph object through different interfaces.
        /// </summary>
        private IFilterGraph2 dsFilterGraph;
        private IGraphBuilder dsGraphBuilder;
        private IAMTimelineGroup dsVideoGroup;
        private IAMTimelineObj dsVideoGroupObj;
        private DSLameEncoder dsLameEnc;
        private IAMTimelineTrack dsLastVideoTrack;
        /// <summary>
        /// IMediaControl runs, pauses and stops the graph. IMediaSeeking reads and sets the graph's
        /// position and duration, in 100-nanosecond units under its default time format.
        /// </summary>
        private IMediaControl dsMediaControl;
        private IMediaSeeking dsMediaSeeking;
        private DSOGGVorbisEncoder dsOggVorbis;
        /// <summary>
        /// In DirectShow Editing Services, the render engine is given a timeline with
        /// SetTimelineObject before ConnectFrontEnd builds the source part of the graph. Output
        /// pins come from GetGroupOutputPin or are rendered with RenderOutputPins after that.
        /// </summary>
        private IRenderEngine dsRenderEngine;
        private IAMTimelineSrc dsSource;
        private IAMTimelineObj dsSourceObj;
        private IAMTimeline dsTimeline;
        private IAMTimelineTrack dsTransVideoTrack;
        private DSVideoEffectsPro dsVideoEffects;
        private DSResize dsRotate;
        private DSVideoEffectsPro dsVideoEffects2;
        private IPin dsVideoOutputPin;
        private DSInfTee dsVideoTee;
        private DSWMVEncoder dsWMEnc;
        private int dsDVEventID;
        private VFEventWorker FEventWorker;
        private VFMeritManager FMeritManager;
        /// <summary>
        /// A System.Threading.Timer runs its callback on thread-pool threads, concurrently with the
        /// thread that created it. Disposing it stops further callbacks, but a callback already
        /// running can still finish after Dispose returns.
        /// </summary>
        private System.Threading.Timer FProgressTimer;


        #endregion

        #region EditList
        /// <summary>
        /// The list fields in this region are null until code creates them, so reading Count or
        /// enumerating one before then throws NullReferenceException.
        /// </summary>
        private List<string> FAudioCodecs;
        private List<VFAudioFade> FAudioFades;
        private bool FAudioPresent;
        private List<VFDESTrack> FDESVideoTracks;
        private List<string> FDSFilters;
        private long FDuration;
        private List<VFVideoEffect> FEffectList;
        private List<VFVideoEffect> FEffectListImages;
        /// <summary>
        /// ArrayList stores its items as object, so each item read from it needs a cast, and value
        /// types stored in it are boxed.
        /// </summary>
        private ArrayList FEventWatcher;
        private List<VFStream> FInputStreams;
        /// <summary>
        /// This is the only public field in this part of the class. Code outside the class can read
        /// it or replace it at any time, without any check.
        /// </summary>
        public DSScreen dsMainScreen;
        private DSSampleGrabber dsAudioSampleGrabberMain;
        private List<string> FProblemFilters;
        private int FProgress;
        private int FScreenZoomRatio;
        private int FScreenZoomShiftX;
        private int FScreenZoomShiftY;
        private string FSerial;
        private VFTransition FTrans;
        private List<string> FTransitionNames;
        private List<VFTransition> FTransitions;
        private List<string> FTrustedFilters;
        private bool FUseEventWatcher;
        private List<string> FVideoCodecs;
        private List<string> FVideoFilters;
        private int FVideoHeight;
        private bool FVideoPresent;
        private List<string> FVideoRendererDeinterlaceModes;
        private int FVideoWidth;
        private List<DSWMV8Profile> FWMV8Profiles;
        private List<string> FWMVInternalProfiles;
        private List<string> FWMVInternalProfilesData;
        private DSWMVCustomProfile FWMVProfile;
        /// <summary>
        /// Like FAudioMediaGroup, this AMMediaType keeps its format block in unmanaged memory until
        /// DsUtils.FreeAMMediaType is called on it.
        /// </summary>
        private AMMediaType FVideoMediaType;
        private DSWebMEncoder dsWebMEnc;
        private DSFFMPEGEncoder dsFFMPEG;

        #endregion
    }
}
