// Stand-in for the helper classes of VisioForge.MediaFramework and VisioForge.MediaInfo of the video
// SDK that VideoEditSlave is built on (outside code not available here): the graph event window,
// DirectShow helpers, graph tools, image helpers, shared resources (the trial mark), filter merits
// and the file playability check.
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
using VisioForge.MediaFramework.Classes;
using VisioForge.Types;

namespace VisioForge.MediaFramework.Classes
{
    /// <summary>The window that receives the graph's event notifications and the progress calls.</summary>
    public class VFEventWorker : Control
    {
        /// <summary>The message the graph posts when it has events (WM_APP + 129).</summary>
        private const int WM_GRAPHNOTIFY = 32897;
        public IMediaEventEx MediaEventEx { get; set; }
        public event EventHandler OnComplete;
        public event EventHandler OnProgress;
        public event EventHandler<ProgressEventArgs> OnProgressFF;
        public event EventHandler<MediaFramework.MessageEventArgs> OnVideoWindowNotify;

        public void ProgressDelegateMethod() { var h = OnProgress; if (h != null) h(this, EventArgs.Empty); }
        public void ProgressDelegateMethodFF(int progress) { var h = OnProgressFF; if (h != null) h(this, new ProgressEventArgs(progress)); }
        public void Clear() { MediaEventEx = null; }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_GRAPHNOTIFY && MediaEventEx != null)
            {
                EventCode code; IntPtr p1, p2;
                while (MediaEventEx != null && MediaEventEx.GetEvent(out code, out p1, out p2, 0) == 0)
                {
                    MediaEventEx.FreeEventParams(code, p1, p2);
                    if (code == EventCode.Complete || code == EventCode.UserAbort || code == EventCode.ErrorAbort)
                    {
                        var h = OnComplete;
                        if (h != null) h(this, EventArgs.Empty);
                    }
                }
                return;
            }
            // Messages the video window must hear from its owner: move, display and palette changes.
            if (m.Msg == 0x0003 || m.Msg == 0x007E || m.Msg == 0x0015 || m.Msg == 0x0311 || m.Msg == 0x030F || m.Msg == 0x001B)
            {
                var h = OnVideoWindowNotify;
                if (h != null) h(this, new MediaFramework.MessageEventArgs { Message = m });
            }
            base.WndProc(ref m);
        }
    }

    public static class HelperFunctions
    {
        /// <summary>The activation flag of a feature, from the same table as the code's own flags.</summary>
        public static bool IsActivationString(int key) { return FeatureGate.StringTable.eWgirByVv(key); }
    }

    /// <summary>The shared trial mark and the Windows Media profiles the host provides (none here).</summary>
    public static class SharedResources
    {
        private static IntPtr mark;
        /// <summary>The trial mark: a 32-bit image (width, height, then BGRA rows top-down) in unmanaged memory.</summary>
        public static IntPtr TVMatrix()
        {
            if (mark != IntPtr.Zero) return mark;
            using (var bmp = new Bitmap(96, 24, PixelFormat.Format32bppArgb))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.FillRectangle(Brushes.White, 0, 0, 96, 24);
                    g.DrawRectangle(Pens.Red, 1, 1, 93, 21);
                    g.DrawString("TRIAL", SystemFonts.DefaultFont, Brushes.Red, 4, 4);
                }
                var data = bmp.LockBits(new Rectangle(0, 0, 96, 24), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
                IntPtr p = Marshal.AllocHGlobal(8 + 96 * 24 * 4);
                Marshal.WriteInt32(p, 96); Marshal.WriteInt32(p, 4, 24);
                var row = new byte[96 * 4];
                for (int y = 0; y < 24; y++)
                {
                    Marshal.Copy(data.Scan0 + y * data.Stride, row, 0, row.Length);
                    Marshal.Copy(row, 0, p + 8 + y * row.Length, row.Length);
                }
                bmp.UnlockBits(data);
                mark = p;
            }
            return mark;
        }
        public static void LoadWMInternalProfiles(ref List<string> names, ref List<string> data) { }
        public static void WMV8Profiles(out List<string> names, out List<string> descriptions) { names = new List<string>(); descriptions = new List<string>(); }
    }

    public static class ImageHelper
    {
        /// <summary>Copies a bottom-up frame buffer into the bitmap.</summary>
        public static void ByteArrayToBitmap(byte[] buffer, int width, int height, PixelFormat pf, ref Bitmap bitmap)
        {
            var data = bitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, pf);
            int stride = buffer.Length / height;
            for (int y = 0; y < height; y++) Marshal.Copy(buffer, (height - 1 - y) * stride, data.Scan0 + y * data.Stride, Math.Min(stride, Math.Abs(data.Stride)));
            bitmap.UnlockBits(data);
        }
        /// <summary>Copies the bitmap back into a bottom-up frame buffer.</summary>
        public static void BitmapToIntPtr(ref Bitmap bitmap, int width, int height, PixelFormat pf, IntPtr buffer, int bufferLen)
        {
            var data = bitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadOnly, pf);
            int stride = bufferLen / height;
            var row = new byte[stride];
            for (int y = 0; y < height; y++)
            {
                Marshal.Copy(data.Scan0 + y * data.Stride, row, 0, Math.Min(stride, Math.Abs(data.Stride)));
                Marshal.Copy(row, 0, buffer + (height - 1 - y) * stride, stride);
            }
            bitmap.UnlockBits(data);
        }
    }

    public static class VideoInformation
    {
        public static Bitmap GetFrameFromFile(string fileName, long time) { return DS.DSHelper.GetFrameFromFile(fileName, time); }
    }
}

namespace VisioForge.MediaFramework.DS
{
    /// <summary>An MPEG-2 video format block.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public class MPEG2VideoInfo
    {
        public VideoInfoHeader2 HDR;
        public int dwStartTimeCode, cbSequenceHeader, dwProfile, dwLevel, dwFlags, dwSequenceHeader;
    }

    public static class DSHelper
    {
        public static void ReleaseCOM(object o) { if (o != null && Marshal.IsComObject(o)) Marshal.ReleaseComObject(o); }
        /// <summary>
        /// Only the stub's DsPin carries a major type here, so any other IPin gives false.
        /// DirectShow pins report their types through EnumMediaTypes or ConnectionMediaType, and
        /// this stub reads neither.
        /// </summary>
        public static bool ContainMediaType(IPin pin, Guid majorType) { var p = pin as DsPin; return p != null && p.MajorType == majorType; }
        public static bool PinHaveThisType(IPin pin, Guid majorType) { return ContainMediaType(pin, majorType); }
        public static int MakeFOURCC(string text) { return BitConverter.ToInt32(Encoding.ASCII.GetBytes(text.PadRight(4).Substring(0, 4)), 0); }
        public static void CopyMemory(IntPtr destination, IntPtr source, int length)
        {
            var b = new byte[length];
            Marshal.Copy(source, b, 0, length);
            Marshal.Copy(b, 0, destination, length);
        }
        /// <summary>Bytes of an uncompressed image: rows padded to 4 bytes.</summary>
        public static int GetBitmapSize(BitmapInfoHeader header) { return ((header.Width * header.BitCount + 31) / 32) * 4 * Math.Abs(header.Height); }
        public static bool FilterExists(DsDevice[] devices, string name)
        {
            if (devices != null) foreach (DsDevice d in devices) if (d.FriendlyName == name) return true;
            return false;
        }
        public static int GetPin(IBaseFilter filter, PinDirection direction, int number, out IPin pin)
        {
            pin = null;
            var f = filter as DsFilter;
            if (f != null) foreach (DsPin p in f.Pins) if (p.Direction == direction && --number == 0) { pin = p; return 0; }
            return unchecked((int)0x80040216);
        }
        /// <summary>Size from the file when the stream headers gave none: images through GDI+.</summary>
        public static void ReadMediaInfoDeep(string file, out int width, out int height)
        {
            width = height = 0;
            try { using (var img = Image.FromFile(file)) { width = img.Width; height = img.Height; } }
            catch (Exception) { }
        }
        /// <summary>Frame at a time (100 ns units) of an uncompressed RIFF AVI, or null.</summary>
        public static Bitmap GetFrameFromFile(string fileName, long time)
        {
            byte[] b = File.ReadAllBytes(fileName);
            int w = 0, h = 0, bits = 0; double fps = 0; var frames = new List<int>();
            for (int p = 12; p + 8 <= b.Length;)
            {
                string id = Encoding.ASCII.GetString(b, p, 4); int size = BitConverter.ToInt32(b, p + 4);
                if (id == "LIST") { p += 12; continue; }
                if (id == "avih") { fps = 1000000.0 / BitConverter.ToInt32(b, p + 8); w = BitConverter.ToInt32(b, p + 40); h = BitConverter.ToInt32(b, p + 44); }
                else if (id == "strf" && bits == 0) bits = BitConverter.ToInt16(b, p + 22);
                else if (id == "00db" || id == "00dc") frames.Add(p);
                p += 8 + size + (size & 1);
            }
            int n = (int)(time / 10000000.0 * fps);
            if (frames.Count == 0 || (bits != 24 && bits != 32) || n >= frames.Count) return null;
            var pf = bits == 24 ? PixelFormat.Format24bppRgb : PixelFormat.Format32bppRgb;
            var frame = new byte[BitConverter.ToInt32(b, frames[n] + 4)];
            Array.Copy(b, frames[n] + 8, frame, 0, frame.Length);
            var bmp = new Bitmap(w, h, pf);
            ImageHelper.ByteArrayToBitmap(frame, w, h, pf, ref bmp);
            return bmp;
        }
        /// <summary>Draws the mark from SharedResources.TVMatrix into a bottom-up 24-bit frame at (x, y).</summary>
        public static void DrawUncImage(IntPtr image, int x, int y, IntPtr buffer, int width, int height)
        {
            int mw = Marshal.ReadInt32(image), mh = Marshal.ReadInt32(image, 4), stride = ((width * 3 + 3) / 4) * 4;
            for (int j = 0; j < mh && y + j < height; j++)
                for (int i = 0; i < mw && x + i < width; i++)
                {
                    IntPtr src = image + 8 + (j * mw + i) * 4;
                    if (Marshal.ReadByte(src, 3) == 0) continue;
                    IntPtr dst = buffer + (height - 1 - (y + j)) * stride + (x + i) * 3;
                    for (int c = 0; c < 3; c++) Marshal.WriteByte(dst, c, Marshal.ReadByte(src, c));
                }
        }
        public static bool HaveFilterPropertyPage(string filterName, Guid category, VFPropertyPage page) { return false; }
        public static bool ShowFilterPropertyPage(IntPtr parent, string filterName, Guid category, VFPropertyPage page) { return false; }
        /// <summary>Names of the VMR-9 deinterlace technology flags.</summary>
        public static string VMR9DeinterlaceModeToStr(int technology)
        {
            string[] names = { "BOBLineReplicate", "BOBVerticalStretch", "MedianFiltering", "EdgeFiltering", "FieldAdaptive", "PixelAdaptive", "MotionVectorSteered" };
            int[] bits = { 0x1, 0x2, 0x4, 0x10, 0x20, 0x40, 0x80 };
            for (int i = 0; i < bits.Length; i++) if ((technology & bits[i]) != 0) return names[i];
            return "Unknown";
        }
    }

    public static class FilterGraphTools
    {
        /// <summary>Adds the registered filter of that category and name, or returns null.</summary>
        public static IBaseFilter AddFilterByName(IFilterGraph2 graph, Guid category, string name)
        {
            if (!DSHelper.FilterExists(DsDevice.GetDevicesOfCat(category), name)) return null;
            // The filter added is a DsFilter placeholder with one input and one output pin, both
            // of empty media type. It is not an instance of the registered device whose name was
            // matched.
            var f = new DsFilter(name, Guid.Empty);
            f.AddPin(PinDirection.Input, Guid.Empty); f.AddPin(PinDirection.Output, Guid.Empty);
            return graph.AddFilter(f, name) == 0 ? f : null;
        }
        public static IBaseFilter AddFilterFromClsid(IFilterGraph2 graph, Guid clsid, string name)
        {
            var f = clsid == typeof(VideoMixingRenderer9).GUID ? new VideoMixingRenderer9(name) : new DsFilter(name, clsid);
            if (f.Pins.Count == 0) f.AddPin(PinDirection.Input, Guid.Empty);
            return graph.AddFilter(f, name) == 0 ? f : null;
        }
        /// <summary>
        /// Only the stub's FilterGraph is emptied, by clearing its lists directly. Any other
        /// IFilterGraph2 is left as it is, whereas a DirectShow graph gives up its filters one at a
        /// time through RemoveFilter.
        /// </summary>
        public static void RemoveAllFilters(IFilterGraph2 graph) { var g = graph as FilterGraph; if (g != null) { g.Filters.Clear(); g.Connections.Clear(); } }
        /// <summary>Writes the filters and the connections of the graph as text.</summary>
        public static void SaveGraphAsText(IFilterGraph2 graph, string fileName)
        {
            var g = graph as FilterGraph;
            var sb = new StringBuilder();
            if (g != null)
            {
                foreach (var f in g.Filters) sb.AppendLine("filter: " + f.Name);
                foreach (var c in g.Connections) sb.AppendLine("connection: " + ((DsPin)c.Key).Owner.Name + " -> " + ((DsPin)c.Value).Owner.Name);
            }
            File.WriteAllText(fileName, sb.ToString());
        }
        /// <summary>
        /// This writes the same plain text as SaveGraphAsText, not the structured-storage graph
        /// file that DirectShow's graph tools load.
        /// </summary>
        public static void SaveGraphFile(IFilterGraph2 graph, string fileName) { SaveGraphAsText(graph, fileName); }
    }

    /// <summary>Filter merits as the host registers them (none registered here).</summary>
    public class VFMeritManager
    {
        private static readonly Dictionary<string, uint> merits = new Dictionary<string, uint>();
        public uint GetFilterMerit(string name, string clsid) { uint m; return merits.TryGetValue(name, out m) ? m : 0; }
        public bool SetFilterMerit(string name, string clsid, uint merit) { merits[name] = merit; return true; }
    }
}

namespace VisioForge.MediaInfo
{
    public static class MediaInfoNV
    {
        /// <summary>A file is playable when the media detector finds a stream in it.</summary>
        public static bool IsFilePlayable(string filename, out VFFilePlaybackError error, out string message)
        {
            if (!File.Exists(filename)) { error = VFFilePlaybackError.FileNotFound; message = "File not found"; return false; }
            int hr = new MediaDet().put_Filename(filename);
            error = hr == 0 ? VFFilePlaybackError.NoError : VFFilePlaybackError.UnknownFormat;
            message = hr == 0 ? string.Empty : "Unknown format";
            return hr == 0;
        }
    }
}

namespace VisioForge.MediaFramework.DMO { internal static class Namespace { } }
namespace VisioForge.MediaFramework.VideoEffects { internal static class Namespace { } }
namespace VisioForge.MediaFramework.VideoEffects.Template { internal static class Namespace { } }
namespace VisioForge.MediaFramework.VideoEffects.Parametric { internal static class Namespace { } }
namespace VisioForge.MediaFramework.Interfaces { internal static class Namespace { } }
namespace VisioForge.MediaFramework.ImageEffects { internal static class Namespace { } }
namespace VisioForge.MediaFramework.Helpers { internal static class Namespace { } }
namespace VisioForge.MediaFramework.Effects { internal static class Namespace { } }
namespace VisioForge.MediaFramework.Effects.AudioEffects { internal static class Namespace { } }
namespace DirectShowLib.SBE { internal static class Namespace { } }
