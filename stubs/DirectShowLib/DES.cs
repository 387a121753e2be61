// Stand-in for DirectShowLib.DES, the DirectShow Editing Services interop (timeline, render engine,
// media detector, property setter). The timeline keeps the groups, tracks, sources, effects and
// transitions the code builds, with their times and properties; the render engine turns it into a
// stand-in filter graph with one output pin per group; the media detector reads the stream headers
// of RIFF AVI and WAVE files.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace DirectShowLib.DES
{
    public enum TimelineMajorType { Composite = 1, Effect = 2, Group = 4, Source = 8, Track = 16, Transition = 32 }
    public enum Dexterf { Jump = 0, Interpolate = 1 }
    [Flags] public enum ResizeFlags { Stretch = 0, Crop = 1, PreserveAspectRatio = 2, PreserveAspectRatioNoLetterBox = 3 }
    public enum ConnectFDynamic { None = 0, Sources = 1, Effects = 2 }

    public struct DexterParam { public string Name; public int dispID; public int nValues; }
    public struct DexterValue { public object v; public long rt; public Dexterf dwInterp; }

    public interface IAMTimelineObj
    {
        int SetStartStop(long start, long stop);
        int SetSubObjectGUID(Guid guid);
        int SetPropertySetter(IPropertySetter setter);
    }
    public interface IAMTimelineGroup { int SetMediaType(AMMediaType mt); int SetOutputFPS(double fps); int SetPreviewMode(bool preview); }
    public interface IAMTimelineComp { int VTrackInsBefore(IAMTimelineObj track, int priority); }
    public interface IAMTimelineTrack { int SrcAdd(IAMTimelineObj source); }
    public interface IAMTimelineSrc { int SetMediaName(string name); int SetMediaTimes(long start, long stop); int SetDefaultFPS(double fps); int SetStretchMode(ResizeFlags mode); }
    public interface IAMTimelineEffectable { int EffectInsBefore(IAMTimelineObj fx, int priority); }
    public interface IAMTimelineTransable { int TransAdd(IAMTimelineObj trans); }
    public interface IAMTimelineTrans { int SetSwapInputs(bool swap); }
    public interface IPropertySetter { int AddProp(DexterParam param, DexterValue[] values); }
    public interface IAMTimeline
    {
        int CreateEmptyNode(out IAMTimelineObj obj, TimelineMajorType type);
        int AddGroup(IAMTimelineObj group);
        int GetGroupCount(out int count);
        int ClearAllGroups();
        int GetDuration(out long duration);
    }
    public interface IRenderEngine
    {
        int SetDynamicReconnectLevel(ConnectFDynamic level);
        int ScrapIt();
        int SetTimelineObject(IAMTimeline timeline);
        int ConnectFrontEnd();
        int GetFilterGraph(out IGraphBuilder graph);
        int GetGroupOutputPin(int group, out IPin pin);
    }
    public interface IRenderEngine2 { int SetResizerGUID(Guid resizer); }
    public interface IMediaDet
    {
        int put_Filename(string name);
        int get_OutputStreams(out int count);
        int put_CurrentStream(int stream);
        int get_StreamType(out Guid type);
        int get_StreamMediaType(AMMediaType mt);
        int get_StreamLength(out double seconds);
        int get_FrameRate(out double fps);
    }

    /// <summary>One timeline node: a group, track, source, effect or transition, as DES hands out one
    /// object that answers to all the timeline interfaces.</summary>
    public class TimelineNode : IAMTimelineObj, IAMTimelineGroup, IAMTimelineComp, IAMTimelineTrack, IAMTimelineSrc,
        IAMTimelineEffectable, IAMTimelineTransable, IAMTimelineTrans
    {
        public readonly TimelineMajorType Type;
        public long Start, Stop, MediaStart, MediaStop;
        public Guid SubObject;
        public PropertySetter Properties;
        public AMMediaType MediaType;
        public double Fps, DefaultFps = -1;
        public bool SwapInputs;
        public string MediaName;
        public ResizeFlags StretchMode;
        public readonly List<TimelineNode> Children = new List<TimelineNode>();
        public readonly List<TimelineNode> Effects = new List<TimelineNode>();
        public readonly List<TimelineNode> Transitions = new List<TimelineNode>();
        public TimelineNode(TimelineMajorType type) { Type = type; }

        public int SetStartStop(long start, long stop) { if (stop < start) return unchecked((int)0x80070057); Start = start; Stop = stop; return 0; }
        public int SetSubObjectGUID(Guid guid) { SubObject = guid; return 0; }
        public int SetPropertySetter(IPropertySetter setter) { Properties = setter as PropertySetter; return 0; }
        public int SetMediaType(AMMediaType mt) { if (Type != TimelineMajorType.Group) return 1; MediaType = mt; return 0; }
        public int SetOutputFPS(double fps) { Fps = fps; return 0; }
        /// <summary>
        /// Preview mode is dropped and the call always succeeds, whereas DES keeps the setting on
        /// the group.
        /// </summary>
        public int SetPreviewMode(bool preview) { return 0; }
        public int VTrackInsBefore(IAMTimelineObj track, int priority)
        {
            var t = track as TimelineNode;
            if (t == null || t.Type != TimelineMajorType.Track) return unchecked((int)0x80070057);
            if (priority < 0 || priority > Children.Count) Children.Add(t); else Children.Insert(priority, t);
            return 0;
        }
        public int SrcAdd(IAMTimelineObj source)
        {
            var s = source as TimelineNode;
            if (s == null || s.Type != TimelineMajorType.Source) return unchecked((int)0x80070057);
            Children.Add(s);
            return 0;
        }
        public int SetMediaName(string name) { MediaName = name; return 0; }
        public int SetMediaTimes(long start, long stop) { MediaStart = start; MediaStop = stop; return 0; }
        public int SetDefaultFPS(double fps) { DefaultFps = fps; return 0; }
        public int SetStretchMode(ResizeFlags mode) { StretchMode = mode; return 0; }
        /// <summary>
        /// The priority is ignored and every effect is appended, unlike DES, which inserts it at
        /// that priority and appends only for -1; an object that is not a TimelineNode throws an
        /// InvalidCastException here instead of giving an error code.
        /// </summary>
        public int EffectInsBefore(IAMTimelineObj fx, int priority) { Effects.Add((TimelineNode)fx); return 0; }
        public int TransAdd(IAMTimelineObj trans) { Transitions.Add((TimelineNode)trans); return 0; }
        public int SetSwapInputs(bool swap) { SwapInputs = swap; return 0; }

        /// <summary>The latest stop time of this node and everything below it.</summary>
        public long End()
        {
            long e = Type == TimelineMajorType.Group ? 0 : Stop;
            foreach (var c in Children) e = Math.Max(e, c.End());
            foreach (var c in Effects) e = Math.Max(e, c.Stop);
            foreach (var c in Transitions) e = Math.Max(e, c.Stop);
            return e;
        }
    }

    /// <summary>
    /// This is a plain managed class here, while DirectShowLib declares the DES classes as COM
    /// imports, so that new creates the DES object through COM.
    /// </summary>
    [Guid("78530b75-61f9-11d2-8cad-00a024580902")]
    public class AMTimeline : IAMTimeline
    {
        public readonly List<TimelineNode> Groups = new List<TimelineNode>();
        public int CreateEmptyNode(out IAMTimelineObj obj, TimelineMajorType type) { obj = new TimelineNode(type); return 0; }
        public int AddGroup(IAMTimelineObj group)
        {
            var g = group as TimelineNode;
            if (g == null || g.Type != TimelineMajorType.Group) return unchecked((int)0x80070057);
            Groups.Add(g);
            return 0;
        }
        public int GetGroupCount(out int count) { count = Groups.Count; return 0; }
        public int ClearAllGroups() { Groups.Clear(); return 0; }
        public int GetDuration(out long duration)
        {
            duration = 0;
            foreach (var g in Groups) duration = Math.Max(duration, g.End());
            return 0;
        }
    }

    /// <summary>Keeps each property with its values, as the effect or source reads them.</summary>
    [Guid("adf95821-dc7c-11d2-8de5-00c04f68f66a")]
    public class PropertySetter : IPropertySetter
    {
        public readonly List<KeyValuePair<DexterParam, DexterValue[]>> Props = new List<KeyValuePair<DexterParam, DexterValue[]>>();
        public int AddProp(DexterParam param, DexterValue[] values)
        {
            if (values == null || values.Length < param.nValues) return unchecked((int)0x80070057);
            Props.Add(new KeyValuePair<DexterParam, DexterValue[]>(param, (DexterValue[])values.Clone()));
            return 0;
        }
    }

    /// <summary>Renders a timeline into a filter graph: one output pin per group, and the graph plays
    /// for the timeline's duration.</summary>
    [Guid("64d8a8e0-80a2-11d2-8cf3-00a0c9441e20")]
    public class RenderEngine : IRenderEngine, IRenderEngine2
    {
        public AMTimeline Timeline;
        public FilterGraph Graph;
        private readonly List<DsPin> groupPins = new List<DsPin>();
        /// <summary>
        /// Both settings are ignored because no real graph is built, whereas DES uses them to
        /// choose how the graph reconnects and which resizer filter scales the video.
        /// </summary>
        public int SetDynamicReconnectLevel(ConnectFDynamic level) { return 0; }
        public int SetResizerGUID(Guid resizer) { return 0; }
        public int ScrapIt() { Graph = null; groupPins.Clear(); return 0; }
        public int SetTimelineObject(IAMTimeline timeline) { Timeline = timeline as AMTimeline; return Timeline == null ? unchecked((int)0x80070057) : 0; }
        /// <summary>
        /// Each group gets one filter with a bare output pin of the group's major type, with no
        /// sources, effects or decoders behind it; DES instead builds the full graph that plays the
        /// timeline.
        /// </summary>
        public int ConnectFrontEnd()
        {
            if (Timeline == null) return unchecked((int)0x80040200);
            Graph = Graph ?? new FilterGraph();
            groupPins.Clear();
            for (int i = 0; i < Timeline.Groups.Count; i++)
            {
                var g = Timeline.Groups[i];
                var f = new DsFilter("Group " + i, Guid.Empty);
                Graph.AddFilter(f, f.Name);
                groupPins.Add(f.AddPin(PinDirection.Output, g.MediaType != null ? g.MediaType.majorType : Guid.Empty));
            }
            long d; Timeline.GetDuration(out d);
            Graph.Duration = d;
            Graph.Timeline = Timeline;
            return 0;
        }
        public int GetFilterGraph(out IGraphBuilder graph) { graph = Graph; return Graph == null ? 1 : 0; }
        public int GetGroupOutputPin(int group, out IPin pin)
        {
            pin = group >= 0 && group < groupPins.Count ? groupPins[group] : null;
            return pin == null ? unchecked((int)0x80070057) : 0;
        }
    }

    /// <summary>Reads the stream headers of a RIFF AVI ("vids"/"auds" streams) or WAVE file.</summary>
    [Guid("65bd0711-24d2-4ff7-9324-ed2e5d3abafa")]
    public class MediaDet : IMediaDet
    {
        private class Stream { public Guid Major, Sub; public double Length, Fps; public byte[] Format; }
        private readonly List<Stream> streams = new List<Stream>();
        private int current;

        /// <summary>
        /// Only RIFF files of form WAVE or AVI are read, and only from their headers; any other
        /// file fails, while the DES media detector opens whatever DirectShow can parse.
        /// </summary>
        public int put_Filename(string name)
        {
            streams.Clear(); current = 0;
            try
            {
                byte[] b = File.ReadAllBytes(name);
                if (b.Length < 12 || Tag(b, 0) != "RIFF") return unchecked((int)0x80040216);
                if (Tag(b, 8) == "WAVE") ReadWave(b);
                else if (Tag(b, 8) == "AVI ") ReadAvi(b, 12, b.Length, null);
                return streams.Count > 0 ? 0 : unchecked((int)0x80040216);
            }
            catch (IOException) { return unchecked((int)0x80070002); }
            catch (UnauthorizedAccessException) { return unchecked((int)0x80070005); }
        }

        private static string Tag(byte[] b, int at) { return Encoding.ASCII.GetString(b, at, 4); }

        private void ReadWave(byte[] b)
        {
            byte[] fmt = null;
            for (int p = 12; p + 8 <= b.Length;)
            {
                int size = BitConverter.ToInt32(b, p + 4);
                if (Tag(b, p) == "fmt ") { fmt = new byte[size]; Array.Copy(b, p + 8, fmt, 0, size); }
                else if (Tag(b, p) == "data" && fmt != null)
                {
                    int bytesPerSec = BitConverter.ToInt32(fmt, 8);
                    streams.Add(new Stream { Major = MediaType.Audio, Sub = MediaSubType.PCM, Format = fmt, Length = bytesPerSec > 0 ? (double)Math.Min(size, b.Length - p - 8) / bytesPerSec : 0 });
                }
                p += 8 + size + (size & 1);
            }
        }

        private void ReadAvi(byte[] b, int p, int end, Stream s)
        {
            while (p + 8 <= end)
            {
                string id = Tag(b, p);
                int size = BitConverter.ToInt32(b, p + 4);
                if (id == "LIST")
                {
                    string kind = Tag(b, p + 8);
                    if (kind == "hdrl") ReadAvi(b, p + 12, p + 8 + size, null);
                    else if (kind == "strl") { var ns = new Stream(); ReadAvi(b, p + 12, p + 8 + size, ns); if (ns.Major != Guid.Empty) streams.Add(ns); }
                }
                else if (id == "strh" && s != null)
                {
                    string type = Tag(b, p + 8);
                    int scale = BitConverter.ToInt32(b, p + 28), rate = BitConverter.ToInt32(b, p + 32), length = BitConverter.ToInt32(b, p + 40);
                    s.Major = type == "vids" ? MediaType.Video : type == "auds" ? MediaType.Audio : Guid.Empty;
                    if (rate > 0) { s.Length = (double)length * scale / rate; s.Fps = s.Major == MediaType.Video && scale > 0 ? (double)rate / scale : 0; }
                }
                else if (id == "strf" && s != null)
                {
                    s.Format = new byte[size]; Array.Copy(b, p + 8, s.Format, 0, size);
                    if (s.Major == MediaType.Video) { short bits = BitConverter.ToInt16(s.Format, 14); s.Sub = bits == 32 ? MediaSubType.RGB32 : bits == 24 ? MediaSubType.RGB24 : bits == 16 ? MediaSubType.RGB565 : MediaSubType.RGB8; }
                    else if (s.Major == MediaType.Audio) s.Sub = MediaSubType.PCM;
                }
                else if (id == "movi") return;
                p += 8 + size + (size & 1);
            }
        }

        public int get_OutputStreams(out int count) { count = streams.Count; return 0; }
        public int put_CurrentStream(int stream) { if (stream < 0 || stream >= streams.Count) return unchecked((int)0x80070057); current = stream; return 0; }
        public int get_StreamType(out Guid type) { type = current < streams.Count ? streams[current].Major : Guid.Empty; return current < streams.Count ? 0 : 1; }
        public int get_StreamLength(out double seconds) { seconds = current < streams.Count ? streams[current].Length : 0; return current < streams.Count ? 0 : 1; }
        public int get_FrameRate(out double fps) { fps = current < streams.Count ? streams[current].Fps : 0; return current < streams.Count ? 0 : 1; }

        /// <summary>Fills the media type; a video stream's format is a VideoInfoHeader around its
        /// BitmapInfoHeader, an audio stream's its WaveFormatEx.</summary>
        public int get_StreamMediaType(AMMediaType mt)
        {
            if (mt == null || current >= streams.Count) return unchecked((int)0x80004003);
            Stream s = streams[current];
            mt.majorType = s.Major; mt.subType = s.Sub;
            byte[] format = s.Format ?? new byte[0];
            if (s.Major == MediaType.Video)
            {
                int off = Marshal.OffsetOf(typeof(VideoInfoHeader), "BmiHeader").ToInt32();
                var vih = new byte[Marshal.SizeOf(typeof(VideoInfoHeader))];
                if (s.Fps > 0) BitConverter.GetBytes((long)(10000000 / s.Fps)).CopyTo(vih, off - 8);
                Array.Copy(format, 0, vih, off, Math.Min(format.Length, vih.Length - off));
                format = vih;
                mt.formatType = FormatType.VideoInfo;
            }
            else mt.formatType = FormatType.WaveEx;
            mt.formatSize = format.Length;
            mt.formatPtr = Marshal.AllocCoTaskMem(format.Length);
            Marshal.Copy(format, 0, mt.formatPtr, format.Length);
            return 0;
        }
    }

    /// <summary>Category ids of DES effects.</summary>
    public static class CatID
    {
        /// <summary>The audio mixer effect that applies the "Level" volume envelope.</summary>
        public static class AudMixers { public static readonly Guid GUID = new Guid("036a9790-c153-11d2-9ef7-006008039e37"); }
    }

    /// <summary>DES sources, effects and transitions, by their class ids.</summary>
    [Guid("0cfdd070-581a-11d2-9ee6-006008039e37")] public class ColorSource { }
    /// <summary>
    /// Like ColorSource, these classes keep only their class ids; DirectShowLib declares them as
    /// COM imports created through COM, while new here gives an empty managed object.
    /// </summary>
    [Guid("506d89ae-909a-44f7-9444-abd575896e35")] public class DxtAlphaSetter { }
    [Guid("c5b19592-145e-11d3-9f04-006008039e37")] public class DxtKey { }
    [Guid("bb44391d-6abd-422f-9e2e-385c9dff51fc")] public class DxtCompositor { }
    [Guid("de75d012-7a65-11d2-8cea-00a0c9441e20")] public class DxtJpeg { }
}
