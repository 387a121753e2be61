// Stand-in for VisioForge.MediaFramework, the DirectShow filter and encoder wrappers of the video SDK
// that VideoEditSlave is built on (outside code not available here). Each wrapper puts a filter
// with its pins into the DirectShow stand-in's graph and keeps the settings the code gives it; file
// writers create their output file when the graph runs. No media is encoded.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using DirectShowLib;
using DirectShowLib.DES;
using VisioForge.MediaFramework.DS;
using VisioForge.MediaFramework.AudioEffects;
using VisioForge.MediaFramework.VisioForge;
using VisioForge.Types;

namespace VisioForge.MediaFramework.Classes
{
    /// <summary>
    /// Each wrapper builds a DsFilter in the graph from InTypes and OutTypes when Init is called,
    /// so subclasses set those arrays before calling base.Init, and every connect or output call
    /// needs Init to have run first. Pins are looked up by a zero-based index that is passed to
    /// DSHelper.GetPin plus one. An encoder's Build then adds its own writer and opens one output
    /// per connected input: video goes to writer input 0, and audio goes to inputs 1, 2 and onward
    /// in pin order. File writers and encoders that write their own file set Running so that an
    /// empty file is created when the graph starts. The effects filter uses a Forms timer to draw
    /// the timeline's first group at its frame rate and passes each frame to OnBufferEvent24 as a
    /// 24-bit buffer.
    /// </summary>
    public class DSSimpleBaseFilter : IDisposable
    {
        public string Name { get; set; }
        public event EventHandler<ErrorsEventArgs> OnError;
        protected void Error(string message) { var h = OnError; if (h != null) h(this, new ErrorsEventArgs(message)); }
        public virtual void Dispose() { }
    }

    /// <summary>A wrapper around one filter of the graph, with its input and output pins.</summary>
    public class DSBaseFilter : DSSimpleBaseFilter
    {
        public IBaseFilter Filter;
        /// <summary>Major types of the input pins and of the output pins this filter gets.</summary>
        protected Guid[] InTypes = new Guid[0], OutTypes = new Guid[0];
        protected DsFilter GraphFilter { get { return Filter as DsFilter; } }

        public virtual bool Init(IFilterGraph2 graph)
        {
            if (graph == null) return false;
            var f = new DsFilter(Name ?? GetType().Name, GetType().GUID);
            foreach (Guid t in InTypes) f.AddPin(PinDirection.Input, t);
            foreach (Guid t in OutTypes) f.AddPin(PinDirection.Output, t);
            Filter = f;
            return graph.AddFilter(f, f.Name) == 0;
        }

        private DsPin Pin(PinDirection dir, int index) { IPin pin; DSHelper.GetPin(Filter, dir, index + 1, out pin); return (DsPin)pin; }

        public int ConnectIn(IFilterGraph2 graph, IPin pin) { return ConnectInX(graph, 0, pin); }
        public int ConnectInX(IFilterGraph2 graph, int index, IPin pin)
        {
            DsPin input = Pin(PinDirection.Input, index);
            if (graph == null || input == null || pin == null) return unchecked((int)0x80004003);
            return graph.Connect(pin, input);
        }
        public int GetOut(out IPin pin) { return GetOutPin(0, out pin); }
        public int GetOutPin(int index, out IPin pin) { pin = Pin(PinDirection.Output, index); return pin == null ? unchecked((int)0x80040216) : 0; }
        public virtual void Clear() { Filter = null; }
        public virtual bool InitIntf() { return Filter != null; }
    }

    /// <summary>A file writer: creates its file when the graph starts running.</summary>
    public class DSFileWriter : DSBaseFilter
    {
        public string FileName { get; set; }
        public DSFileWriter(string name, params Guid[] inputs) { Name = name; InTypes = inputs; }
        public override bool Init(IFilterGraph2 graph)
        {
            if (!base.Init(graph)) return false;
            GraphFilter.Running = () => File.WriteAllBytes(FileName, new byte[0]);
            return true;
        }
    }

    /// <summary>Encoders: a video and an audio input, and the mux that writes the file.</summary>
    public class DSEncoderBase : DSBaseFilter
    {
        public string Filename { get; set; }
        public bool AudioEnabled { get; set; }
        public int AudioChannels { get; set; }
        public int AudioSampleRate { get; set; }
        protected DSFileWriter Mux(string name) { return new DSFileWriter(name, MediaType.Video, MediaType.Audio, MediaType.Audio, MediaType.Audio, MediaType.Audio, MediaType.Audio, MediaType.Audio, MediaType.Audio, MediaType.Audio); }
        protected DSFileWriter Writer;
        public override bool Init(IFilterGraph2 graph)
        {
            InTypes = new[] { MediaType.Video, MediaType.Audio };
            Writer = Writer ?? Mux(Name ?? GetType().Name + " writer");
            return base.Init(graph);
        }
        /// <summary>Adds the writer to the graph and connects every input that is connected.</summary>
        public virtual bool Build(object graphOrBuilder)
        {
            var graph = graphOrBuilder as IFilterGraph2 ?? (graphOrBuilder is CaptureGraphBuilder2 ? ((CaptureGraphBuilder2)graphOrBuilder).Graph as IFilterGraph2 : null);
            if (graph == null || GraphFilter == null) return false;
            Writer.FileName = Filename;
            if (!Writer.Init(graph)) return false;
            int n = 0;
            foreach (DsPin p in GraphFilter.Pins.ToArray())
            {
                if (p.Direction != PinDirection.Input || p.ConnectedTo == null) continue;
                var o = GraphFilter.AddPin(PinDirection.Output, p.MajorType);
                if (Writer.ConnectInX(graph, p.MajorType == MediaType.Video ? 0 : 1 + n++, o) != 0) return false;
            }
            return true;
        }
        public int ConnectVideoIn(IFilterGraph2 graph, IPin pin) { return ConnectInX(graph, 0, pin); }
        public int ConnectAudioIn(IFilterGraph2 graph, IPin pin) { return ConnectInX(graph, 1, pin); }
        public override void Clear() { base.Clear(); if (Writer != null) Writer.Clear(); }
    }

    public class DSAVIEncoder : DSEncoderBase
    {
        public DSBaseFilter dsAVIMux { get { return Writer; } }
        public string VideoCodec { get; set; }
        public bool VideoUseCompression { get; set; }
        public bool VideoUseCompressionDecodeUncompressedToRGB { get; set; }
        public string AudioCodec { get; set; }
        public int AudioBPS { get; set; }
        public bool AudioUseCompression { get; set; }
        public bool AudioUseLame { get; set; }
        public bool AudioStreamEnabled1 { get; set; }
        public bool AudioStreamEnabled2 { get; set; }
        public bool AudioStreamEnabled3 { get; set; }
        public bool AudioStreamEnabled4 { get; set; }
        public bool AudioStreamEnabled5 { get; set; }
        public bool AudioStreamEnabled6 { get; set; }
        public bool AudioStreamEnabled7 { get; set; }
        public bool AudioStreamEnabled8 { get; set; }
        public int AudioLameCbrBitrate { get; set; }
        public VFLameChannelsMode AudioLameChannelsMode { get; set; }
        public bool AudioLameCopyright { get; set; }
        public bool AudioLameCrcProtected { get; set; }
        public bool AudioLameDisableShortBlocks { get; set; }
        public bool AudioLameEnableXingVbrTag { get; set; }
        public int AudioLameEncodingQuality { get; set; }
        public bool AudioLameForceMono { get; set; }
        public bool AudioLameKeepAllFrequencies { get; set; }
        public bool AudioLameModeFixed { get; set; }
        public bool AudioLameOriginal { get; set; }
        public int AudioLameSampleRate { get; set; }
        public bool AudioLameStrictIsoCompliance { get; set; }
        public bool AudioLameStrictlyEnforceVbrMinBitrate { get; set; }
        public int AudioLameVbrMaxBitrate { get; set; }
        public int AudioLameVbrMinBitrate { get; set; }
        public bool AudioLameVbrMode { get; set; }
        public int AudioLameVbrQuality { get; set; }
        public bool AudioLameVoiceEncodingMode { get; set; }
        /// <summary>The AVI mux has one video and eight audio inputs.</summary>
        public override bool Init(IFilterGraph2 graph)
        {
            if (!base.Init(graph)) return false;
            for (int i = 1; i < 8; i++) GraphFilter.AddPin(PinDirection.Input, MediaType.Audio);
            return true;
        }
        /// <summary>Connects an audio branch to audio input index (0 to 7).</summary>
        public int ConnectAudioInX(IFilterGraph2 graph, int index, IPin pin) { return ConnectInX(graph, 1 + index, pin); }
    }

    public class DSCustomEncoder : DSEncoderBase
    {
        public DSBaseFilter dsMux { get { return Writer; } }
        public string VideoCodec { get; set; }
        public string AudioCodec { get; set; }
        public bool VideoDS { get; set; }
        public bool AudioDS { get; set; }
        public bool VideoUseCompression { get; set; }
        public bool AudioUseCompression { get; set; }
        public int AudioBPS { get; set; }
        public string MuxFilterName { get; set; }
        public bool MuxFilterIsEncoder { get; set; }
        public string SpecialFileWriterFilterName { get; set; }
        public bool SpecialFileWriterNeeded { get; set; }
        public event EventHandler<FilterEventArgs> OnFilterAdded;
        public override bool Build(object graphOrBuilder)
        {
            bool ok = base.Build(graphOrBuilder);
            var h = OnFilterAdded;
            if (ok && h != null) h(this, new FilterEventArgs(Writer.Name, Writer.Filter, Guid.Empty));
            return ok;
        }
    }

    public class DSDVEncoder : DSEncoderBase
    {
        public DSBaseFilter dsAVIMux { get { return Writer; } }
        public VFDVVideoFormat VideoFormat { get; set; }
        public bool Type2 { get; set; }
    }

    public class DSWebMEncoder : DSEncoderBase
    {
        public DSBaseFilter dsMuxer { get { return Writer; } }
        public VFVorbisMode AudioMode { get; set; }
        public int AudioQuality { get; set; }
        public int AudioAvgBitRate { get; set; }
        public int AudioMaxBitRate { get; set; }
        public int AudioMinBitRate { get; set; }
        public int VideoBitrate { get; set; }
        public VP8EndUsageMode VideoEndUsage { get; set; }
        public VP8QualityMode VideoMode { get; set; }
        public int VideoThreadCount { get; set; }
    }

    /// <summary>The FFMPEG encoder filter writes the file itself: inputs 1 (video) and 2 (audio).</summary>
    public class DSFFMPEGEncoder : DSBaseFilter
    {
        public string Filename { get; set; }
        public bool AudioAvailable { get; set; }
        public int AudioBitrate { get; set; }
        public int AudioChannels { get; set; }
        public int AudioSampleRate { get; set; }
        public int AspectRatioW { get; set; }
        public int AspectRatioH { get; set; }
        public bool Interlace { get; set; }
        public VFFFMPEGOutputFormat OutputFormat { get; set; }
        public VFFFMPEGTVSystem TVSystem { get; set; }
        public int VideoBitrate { get; set; }
        public int VideoBufferSize { get; set; }
        public int VideoWidth { get; set; }
        public int VideoHeight { get; set; }
        public int VideoMaxRate { get; set; }
        public int VideoMinRate { get; set; }
        public override bool Init(IFilterGraph2 graph)
        {
            InTypes = new[] { Guid.Empty, MediaType.Video, MediaType.Audio };
            if (!base.Init(graph)) return false;
            GraphFilter.Running = () => File.WriteAllBytes(Filename, new byte[0]);
            return true;
        }
        public void Update() { }
    }

    /// <summary>Audio-only encoders: one audio input, then the writer.</summary>
    public class DSAudioEncoderBase : DSBaseFilter
    {
        public string FileName { get; set; }
        protected DSFileWriter Writer;
        public override bool Init(IFilterGraph2 graph)
        {
            InTypes = new[] { MediaType.Audio };
            OutTypes = new[] { MediaType.Audio };
            return base.Init(graph);
        }
        /// <summary>Adds the writer after the encoder and connects it.</summary>
        public bool Build(IFilterGraph2 graph)
        {
            Writer = new DSFileWriter((Name ?? GetType().Name) + " writer", MediaType.Audio) { FileName = FileName };
            if (GraphFilter == null || !Writer.Init(graph)) return false;
            IPin o; GetOut(out o);
            return Writer.ConnectIn(graph, o) == 0;
        }
        public override void Clear() { base.Clear(); if (Writer != null) Writer.Clear(); }
    }

    public class DSLameEncoder : DSAudioEncoderBase
    {
        public DSBaseFilter dsDump { get { return Writer; } }
        public int CBRBitrate { get; set; }
        public VFLameChannelsMode ChannelsMode { get; set; }
        public bool Copyright { get; set; }
        public bool CrcProtected { get; set; }
        public bool DisableShortBlocks { get; set; }
        public bool EnableXingVBRTag { get; set; }
        public int EncodingQuality { get; set; }
        public bool ForceMono { get; set; }
        public bool KeepAllFrequencies { get; set; }
        public bool ModeFixed { get; set; }
        public bool Original { get; set; }
        public int SampleRate { get; set; }
        public bool StrictIsoCompliance { get; set; }
        public bool StrictlyEnforceVBRMinBitrate { get; set; }
        public int VBRMaxBitrate { get; set; }
        public int VBRMinBitrate { get; set; }
        public bool VBRMode { get; set; }
        public int VBRQuality { get; set; }
        public bool VoiceEncodingMode { get; set; }
        public bool AddDump { get; set; }
    }

    public class DSOGGVorbisEncoder : DSAudioEncoderBase
    {
        public DSBaseFilter dsOggMux { get { return Writer; } }
        public int AvgBitRate { get; set; }
        public int MaxBitRate { get; set; }
        public int MinBitRate { get; set; }
        public VFVorbisMode Mode { get; set; }
        public double Quality { get; set; }
    }

    public class DSACMEncoder : DSAudioEncoderBase
    {
        public DSBaseFilter dsWavDest { get { return Writer; } }
        public string EncoderName { get; set; }
        public int BPS { get; set; }
        public int Channels { get; set; }
        public int SampleRate { get; set; }
        public bool AddFileWriter { get; set; }
    }

    /// <summary>The Windows Media encoder writes the file itself.</summary>
    public class DSWMVEncoder : DSBaseFilter
    {
        public string Output_Filename { get; set; }
        public bool AudioPresent { get; set; }
        public bool VideoPresent { get; set; }
        public int InputVideoWidth { get; set; }
        public int InputVideoHeight { get; set; }
        public DSWMVCustomProfile WMVProfile { get; set; }
        public List<string> WMVInternalProfilesData { get; set; }
        public List<string> WMVInternalProfilesNames { get; set; }
        public List<DSWMV8Profile> WMV8Profiles { get; set; }
        public VFWMVMode WMV_Mode { get; set; }
        public string WMV_External_Profile_File_Name { get; set; }
        public string WMV_Internal_Profile_Name { get; set; }
        public string WMV_V8_Profile_Name { get; set; }
        public string WMV_Custom_Audio_Codec { get; set; }
        public string WMV_Custom_Audio_Format { get; set; }
        public VFWMVStreamMode WMV_Custom_Audio_Mode { get; set; }
        public int WMV_Custom_Audio_PeakBitrate { get; set; }
        public byte WMV_Custom_Audio_PeakBufferSize { get; set; }
        public string WMV_Custom_Audio_rfc1766langid { get; set; }
        public bool WMV_Custom_Audio_StreamPresent { get; set; }
        public string WMV_Custom_Profile_Description { get; set; }
        public string WMV_Custom_Profile_Language { get; set; }
        public string WMV_Custom_Profile_Name { get; set; }
        public int WMV_Custom_Video_Bitrate { get; set; }
        public int WMV_Custom_Video_Buffer_Size { get; set; }
        public bool WMV_Custom_Video_Buffer_UseDefault { get; set; }
        public string WMV_Custom_Video_Codec { get; set; }
        public double WMV_Custom_Video_FrameRate { get; set; }
        public int WMV_Custom_Video_Height { get; set; }
        public byte WMV_Custom_Video_KeyFrameInterval { get; set; }
        public VFWMVStreamMode WMV_Custom_Video_Mode { get; set; }
        public int WMV_Custom_Video_PeakBitRate { get; set; }
        public byte WMV_Custom_Video_PeakBufferSizeSeconds { get; set; }
        public byte WMV_Custom_Video_Quality { get; set; }
        public bool WMV_Custom_Video_SizeSameAsInput { get; set; }
        public byte WMV_Custom_Video_Smoothness { get; set; }
        public bool WMV_Custom_Video_StreamPresent { get; set; }
        public VFWMVTVSystem WMV_Custom_Video_TVSystem { get; set; }
        public int WMV_Custom_Video_Width { get; set; }

        /// <summary>Puts the encoder into the graph with a video input and, when present, an audio input.</summary>
        public bool CreateFilter(IFilterGraph2 graph)
        {
            var types = new List<Guid>();
            if (VideoPresent) types.Add(MediaType.Video);
            if (AudioPresent) types.Add(MediaType.Audio);
            InTypes = types.ToArray();
            if (!base.Init(graph)) return false;
            GraphFilter.Running = () => File.WriteAllBytes(Output_Filename, new byte[0]);
            return true;
        }
        public void ApplyParameters() { }
        public int ConnectVideoIn(IFilterGraph2 graph, IPin pin) { return ConnectInX(graph, 0, pin); }
        public int ConnectAudioIn(IFilterGraph2 graph, IPin pin) { return ConnectInX(graph, VideoPresent ? 1 : 0, pin); }
    }

    /// <summary>A Windows Media system profile.</summary>
    public class DSWMV8Profile
    {
        public Guid ID;
        public string Name;
        public string Description;
    }

    public class WMVAudioCodecFormat { public string Name; public VFWMVStreamMode Mode; }
    public class WMVAudioCodec { public string Name; public List<WMVAudioCodecFormat> Formats = new List<WMVAudioCodecFormat>(); }

    /// <summary>A custom Windows Media profile; the codecs come from the host, which has none here.</summary>
    public class DSWMVCustomProfile
    {
        public List<WMVAudioCodec> AudioCodecs = new List<WMVAudioCodec>();
        public List<WMVAudioCodec> VideoCodecs = new List<WMVAudioCodec>();
        public bool CodecsEnumerated;
        private string profile;
        public void EnumCodecs() { AudioCodecs.Clear(); VideoCodecs.Clear(); CodecsEnumerated = true; }
        public bool BuildProfile() { profile = "<profile version=\"589824\" storageformat=\"1\"></profile>"; return true; }
        public bool SaveToFile(string fileName) { return SaveProfileToFile(fileName); }
        public bool SaveProfileToFile(string fileName)
        {
            if (profile == null && !BuildProfile()) return false;
            File.WriteAllText(fileName, profile);
            return true;
        }
    }

    /// <summary>Filters chosen by category and name.</summary>
    public class DSCatFilter : DSBaseFilter
    {
        public Guid FilterCategory { get; set; }
        public string FilterName { get; set; }
        public DSCatFilter() { InTypes = new[] { Guid.Empty }; OutTypes = new[] { Guid.Empty }; }
    }

    public class DSAudioOutput : DSBaseFilter
    {
        public Guid FilterCategory { get; set; }
        public string FilterName { get; set; }
        public int Volume { get; set; }
        public DSAudioOutput() { InTypes = new[] { MediaType.Audio }; }
        public bool InitIntf(IFilterGraph2 graph) { return Filter != null; }
    }

    public class DSInfTee : DSBaseFilter
    {
        /// <summary>One input and three outputs (a tee adds an output for each one connected; the editor takes 1 and 2).</summary>
        public DSInfTee() { InTypes = new[] { MediaType.Video }; OutTypes = new[] { MediaType.Video, MediaType.Video, MediaType.Video }; }
    }

    public class DSResize : DSBaseFilter
    {
        public VFResizeFilterMode ResizeMode { get; set; }
        public VFRotateMode RotateMode { get; set; }
        public DSResize() { InTypes = new[] { MediaType.Video }; OutTypes = new[] { MediaType.Video }; }
        public void Update() { }
    }

    public class SampleGrabberBufferCBEventArgs : EventArgs { public IntPtr Buffer; public int BufferLen; }

    public class DSSampleGrabber : DSBaseFilter
    {
        public VFSampleGrabberMediaType GrabberMediaType { get; set; }
        public bool MediaTypeFilled { get; set; }
        public bool OneShot { get; set; }
        public bool BufferSamples { get; set; }
        public int MethodToCall { get; set; }
        public int SampleRate { get; set; }
        public int Channels { get; set; }
        public int BitsPerSample { get; set; }
        public event EventHandler<SampleGrabberBufferCBEventArgs> OnBufferCB;
        public DSSampleGrabber() { InTypes = new[] { MediaType.Audio }; OutTypes = new[] { MediaType.Audio }; }
        /// <summary>Reads the sample format from the connected input's media type.</summary>
        public void FillMediaType() { MediaTypeFilled = true; }
        public void SetMediaType() { }
        public void ApplyParameters() { }
    }

    public class DSVideoEffectsPro : DSBaseFilter
    {
        public IVFEffects45 EffectsIntf { get; private set; }
        public bool IntfAvailable { get { return EffectsIntf != null; } }
        public VFChromaColor ChromaColorMode { get; set; }
        public int ChromaContrastHigh { get; set; }
        public int ChromaContrastLow { get; set; }
        public string ChromaImageFilename { get; set; }
        public IntPtr MotionAppHandle { get; set; }
        public bool MotionBlue { get; set; }
        public bool MotionGreen { get; set; }
        public bool MotionRed { get; set; }
        public bool MotionGrayscale { get; set; }
        public int MotionCHLColor { get; set; }
        public bool MotionCHLEnabled { get; set; }
        public int MotionCHLThreshold { get; set; }
        public bool MotionDropFramesEnabled { get; set; }
        public int MotionDropFramesThreshold { get; set; }
        public bool MotionEnabled { get; set; }
        public int MotionFrameInterval { get; set; }
        public int MotionMatrixHeight { get; set; }
        public int MotionMatrixWidth { get; set; }
        public event EventHandler<VideoFrameBufferEventArgs2> OnBufferEvent24;
        public event EventHandler<VideoFrameBufferEventArgs2> OnBufferEvent32;
        public event EventHandler<MotionDetectionInternalEventArgs> OnMotionEvent;
        public DSVideoEffectsPro() { InTypes = new[] { MediaType.Video }; OutTypes = new[] { MediaType.Video }; }
        public override bool InitIntf() { if (Filter == null) return false; EffectsIntf = EffectsIntf ?? new EffectList(); return true; }
        public override void Clear() { base.Clear(); EffectsIntf = null; if (frameTimer != null) frameTimer.Dispose(); }
        public void ChromaSet(bool effects, bool motion, bool chroma, bool buffer24, bool buffer32) { MotionEnabled = motion; }
        public void SetEnabled(bool effects, bool motion, bool chroma, bool buffer24, bool buffer32) { ChromaSet(effects, motion, chroma, buffer24, buffer32); }
        public void Chroma_Update() { }
        public void Motion_Update() { }

        private Timer frameTimer;

        public override bool Init(IFilterGraph2 graph)
        {
            if (!base.Init(graph)) return false;
            GraphFilter.Running = StartFrames;
            return true;
        }

        /// <summary>While the graph runs, passes each frame of the timeline's video group to the frame
        /// subscribers as a bottom-up 24-bit buffer, one per frame time at the group's rate.</summary>
        private void StartFrames()
        {
            FilterGraph g = GraphFilter.Graph;
            if (g == null || g.Timeline == null || g.Timeline.Groups.Count == 0 || g.Timeline.Groups[0].MediaType == null) return;
            TimelineNode group = g.Timeline.Groups[0];
            var vih = (VideoInfoHeader)Marshal.PtrToStructure(group.MediaType.formatPtr, typeof(VideoInfoHeader));
            int w = vih.BmiHeader.Width, h = Math.Abs(vih.BmiHeader.Height);
            long frameTime = (long)(10000000 / (group.Fps > 0 ? group.Fps : 25)), last = -1;
            if (w <= 0 || h <= 0) return;
            if (frameTimer != null) frameTimer.Dispose();
            frameTimer = new Timer { Interval = Math.Max(10, (int)(frameTime / 10000 / g.Speed)) };
            frameTimer.Tick += (s, e) =>
            {
                FilterState state; long pos;
                g.GetState(0, out state); g.GetCurrentPosition(out pos);
                if (Filter == null || state == FilterState.Stopped || pos >= g.Duration) { ((Timer)s).Dispose(); return; }
                if (state != FilterState.Running || pos / frameTime == last) return;
                last = pos / frameTime;
                DeliverFrame(group, last * frameTime, w, h);
            };
            frameTimer.Start();
        }

        /// <summary>Draws the sources the video group shows at time t, lowest track first, and passes the frame on.</summary>
        private void DeliverFrame(TimelineNode group, long t, int w, int h)
        {
            using (var frame = new Bitmap(w, h, PixelFormat.Format24bppRgb))
            {
                using (Graphics gr = Graphics.FromImage(frame))
                {
                    gr.Clear(Color.Black);
                    foreach (TimelineNode track in group.Children)
                        foreach (TimelineNode src in track.Children)
                        {
                            if (t < src.Start || t >= src.Stop) continue;
                            if (src.SubObject == typeof(ColorSource).GUID && src.Properties != null)
                            {
                                using (var b = new SolidBrush(Color.FromArgb(unchecked((int)Convert.ToInt64(src.Properties.Props[0].Value[0].v)))))
                                    gr.FillRectangle(b, 0, 0, w, h);
                                continue;
                            }
                            long media = src.MediaStart + (src.Stop > src.Start ? (t - src.Start) * (src.MediaStop - src.MediaStart) / (src.Stop - src.Start) : 0);
                            Image image = null;
                            try { image = DSHelper.GetFrameFromFile(src.MediaName, media) ?? Image.FromFile(src.MediaName); }
                            catch (Exception) { }
                            if (image != null) using (image) gr.DrawImage(image, 0, 0, w, h);
                        }
                }
                int len = ((w * 3 + 3) / 4) * 4 * h;
                IntPtr buffer = Marshal.AllocHGlobal(len);
                try
                {
                    Bitmap b = frame;
                    ImageHelper.BitmapToIntPtr(ref b, w, h, PixelFormat.Format24bppRgb, buffer, len);
                    var args = new VideoFrameBufferEventArgs2 { Buffer = buffer, BufferLen = len, Width = w, Height = h, PixelFormat = PixelFormat.Format24bppRgb, StartTime = t };
                    var handler = OnBufferEvent24;
                    if (handler != null) handler(this, args);
                }
                finally { Marshal.FreeHGlobal(buffer); }
            }
        }

        /// <summary>The live effect list, by effect id.</summary>
        private class EffectList : IVFEffects45
        {
            public List<VFVideoEffectSimple> Effects { get; } = new List<VFVideoEffectSimple>();
            public void add_effect(VFVideoEffectSimple e) { Effects.Add(e); }
            public void remove_effect(int id) { remove(id); }
            public VFVideoEffectSimple effect_settings
            {
                set { int i = Effects.FindIndex(x => x.ID == value.ID); if (i >= 0) Effects[i] = value; else Effects.Add(value); }
            }
            public void remove(int id) { Effects.RemoveAll(x => x.ID == id); }
            public void clear() { Effects.Clear(); }
            public void clear_effects() { Effects.Clear(); }
        }
    }

    /// <summary>The effect filter's interface: effects are added, updated (by id) and removed.</summary>
    public interface IVFEffects45
    {
        List<VFVideoEffectSimple> Effects { get; }
        void add_effect(VFVideoEffectSimple effect);
        void remove_effect(int id);
        VFVideoEffectSimple effect_settings { set; }
        void remove(int id);
        void clear();
        void clear_effects();
    }

    public class VideoFrameBufferEventArgs2 : EventArgs
    {
        public IntPtr Buffer; public int BufferLen, Width, Height; public PixelFormat PixelFormat; public long StartTime;
    }
    public class MotionDetectionInternalEventArgs : EventArgs { public IntPtr Buffer; public int BufferLen; public int Similarity; }

    /// <summary>The video window of the renderer.</summary>
    public class DSVideoWindow
    {
        public void NotifyOwnerMessage(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam) { }
    }

    /// <summary>The preview screen: the video renderer and its window settings.</summary>
    public class DSScreen : DSBaseFilter
    {
        public VFVideoRenderer Renderer { get; set; }
        public IntPtr ScreenHandle { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public int VideoInWidth { get; set; }
        public int VideoInHeight { get; set; }
        public bool Stretch { get; set; }
        public bool FlipHorizontal { get; set; }
        public bool FlipVertical { get; set; }
        public bool ForceRect { get; set; }
        public int ZoomRatio { get; set; }
        public int ZoomShiftX { get; set; }
        public int ZoomShiftY { get; set; }
        public string DeinterlaceMode { get; set; }
        public bool DeinterlaceUseDefault { get; set; }
        public IBaseFilter dsVideoRenderer { get { return Filter; } }
        public DSVideoWindow dsVideoWindow;
        public object BaseInterface { get { return Filter; } }
        public DSScreen() { InTypes = new[] { MediaType.Video }; }
        /// <summary>Puts the renderer chosen in Renderer into the graph, for the given video stream.</summary>
        public bool Init_Renderer(IFilterGraph2 graph, int stream)
        {
            Name = Renderer + " renderer " + stream;
            dsVideoWindow = new DSVideoWindow();
            return Init(graph);
        }
        public void Update_Renderer(IFilterGraph2 graph) { }
        public override void Clear() { base.Clear(); dsVideoWindow = null; }
    }
    /// <summary>A chain of audio DSP filters on one audio stream.</summary>
    public class DSAudioEffects : DSBaseFilter
    {
        private readonly List<VFDSPFilter> filters = new List<VFDSPFilter>();
        public DSAudioEffects() { InTypes = new[] { MediaType.Audio }; OutTypes = new[] { MediaType.Audio }; }
        /// <summary>The equalizer presets the filter has (none here); Equalizer_Preset keeps the name it is given.</summary>
        public List<string> EqualizerPresets { get { return new List<string>(); } }
        public void Filters_Add(VFDSPFilter filter) { filters.Add(filter); }
        public void Filters_Clear() { filters.Clear(); }
        public int Filters_Count() { return filters.Count; }
        public VFDSPFilter Filters_Get(int index) { return filters[index]; }
        public void Filters_SetTime(int index, long startTime, long stopTime) { filters[index].StartTime = startTime; filters[index].StopTime = stopTime; }
        /// <summary>The list here is the filter's own state, so there is nothing more to pass on.</summary>
        public void Filters_Fill() { }
    }

}

namespace VisioForge.MediaFramework
{
    public class MessageEventArgs : EventArgs { public System.Windows.Forms.Message Message; }
}
