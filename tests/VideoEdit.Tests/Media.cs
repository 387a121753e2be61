/*
 * Writes minimal RIFF media files for the tests: uncompressed 24-bit AVI video with one solid
 * colour, and silent 16-bit stereo PCM WAVE audio. Chunk writes one tagged chunk. List builds the
 * body of a LIST chunk, and Bytes collects raw header fields into an array. Pump keeps the
 * WinForms message loop running while a test waits.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

// Mono's WinForms/libgdiplus/pango are not thread-safe: run test classes one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace VideoEdit.Tests
{
    /// <summary>Input files made for a run: uncompressed RIFF AVI and PCM WAVE.</summary>
    internal static class Media
    {
        /// <summary>
        /// A GUID in the name makes each directory unique, even when many are created in the same
        /// run.
        /// </summary>
        public static string Dir()
        {
            string d = Path.Combine(Path.GetTempPath(), "videoedit-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(d);
            return d;
        }

        /// <summary>
        /// The size field excludes the pad byte. Odd-sized data gets one zero byte so the next
        /// chunk starts on an even offset.
        /// </summary>
        private static void Chunk(BinaryWriter w, string id, byte[] data)
        {
            w.Write(Encoding.ASCII.GetBytes(id)); w.Write(data.Length); w.Write(data);
            if ((data.Length & 1) != 0) w.Write((byte)0);
        }

        /// <summary>
        /// Returns the four-letter form type followed by the body, without a LIST header. Callers
        /// wrap it with Chunk(w, "LIST", ...).
        /// </summary>
        private static byte[] List(string kind, Action<BinaryWriter> body)
        {
            var ms = new MemoryStream(); var w = new BinaryWriter(ms);
            w.Write(Encoding.ASCII.GetBytes(kind)); body(w);
            return ms.ToArray();
        }

        private static byte[] Bytes(Action<BinaryWriter> body) { var ms = new MemoryStream(); body(new BinaryWriter(ms)); return ms.ToArray(); }

        /// <summary>A 24-bit video of frames filled with one colour each, at fps.</summary>
        public static string Avi(string dir, string name, int width, int height, int fps, int frames, Color color)
        {
            // Rows are padded to a multiple of 4 bytes. At 32x24, a row is 96 bytes and the frame
            // is 2304; at 160x64, a row is 480 bytes and the frame is 30720.
            int size = ((width * 3 + 3) / 4) * 4 * height;
            var frame = new byte[size];
            // Pixels are written in blue, green, red order. The i + 2 guard stops a partial
            // triplet at the buffer's end.
            for (int i = 0; i + 2 < size; i += 3) { frame[i] = color.B; frame[i + 1] = color.G; frame[i + 2] = color.R; }
            byte[] hdrl = List("hdrl", w =>
            {
                // The first field is microseconds per frame: at 10 fps that is 100000. Frame
                // count, stream count of 1, buffer size and dimensions follow.
                Chunk(w, "avih", Bytes(a => { a.Write(1000000 / fps); a.Write(0); a.Write(0); a.Write(0x10); a.Write(frames); a.Write(0); a.Write(1); a.Write(size); a.Write(width); a.Write(height); a.Write(new byte[16]); }));
                Chunk(w, "LIST", List("strl", s =>
                {
                    // Scale 1 and rate fps give the stream rate. The length is the frame count.
                    Chunk(s, "strh", Bytes(a => { a.Write(Encoding.ASCII.GetBytes("vids")); a.Write(0); a.Write(0); a.Write(0); a.Write(0); a.Write(1); a.Write(fps); a.Write(0); a.Write(frames); a.Write(size); a.Write(-1); a.Write(0); a.Write(new byte[8]); }));
                    // A 40-byte bitmap header with 1 plane, 24 bits and no compression. The
                    // positive height means rows are stored bottom-up.
                    Chunk(s, "strf", Bytes(a => { a.Write(40); a.Write(width); a.Write(height); a.Write((short)1); a.Write((short)24); a.Write(0); a.Write(size); a.Write(new byte[16]); }));
                }));
            });
            // Every frame is the same buffer, stored as an uncompressed video chunk.
            byte[] movi = List("movi", w => { for (int i = 0; i < frames; i++) Chunk(w, "00db", frame); });
            string path = Path.Combine(dir, name);
            using (var w = new BinaryWriter(File.Create(path)))
            {
                // The RIFF size counts the "AVI " tag plus each LIST chunk with its 8-byte header.
                w.Write(Encoding.ASCII.GetBytes("RIFF")); w.Write(4 + 8 + hdrl.Length + 8 + movi.Length); w.Write(Encoding.ASCII.GetBytes("AVI "));
                Chunk(w, "LIST", hdrl); Chunk(w, "LIST", movi);
            }
            return path;
        }

        /// <summary>A 16-bit stereo PCM WAVE of silence.</summary>
        public static string Wav(string dir, string name, int sampleRate, double seconds)
        {
            string path = Path.Combine(dir, name);
            // 4 bytes per sample frame (2 channels × 2 bytes). At 8000 Hz, 1 s gives 32000 bytes
            // and 0.5 s gives 16000.
            int data = (int)(sampleRate * seconds) * 4;
            using (var w = new BinaryWriter(File.Create(path)))
            {
                w.Write(Encoding.ASCII.GetBytes("RIFF")); w.Write(4 + 8 + 16 + 8 + data); w.Write(Encoding.ASCII.GetBytes("WAVE"));
                // Format 1 (PCM), 2 channels, byte rate of sampleRate × 4, block align 4, and 16
                // bits per sample.
                Chunk(w, "fmt ", Bytes(a => { a.Write((short)1); a.Write((short)2); a.Write(sampleRate); a.Write(sampleRate * 4); a.Write((short)4); a.Write((short)16); }));
                Chunk(w, "data", new byte[data]);
            }
            return path;
        }

        /// <summary>Pumps messages until the condition holds or the time is up.</summary>
        public static bool Pump(Func<bool> done, int ms)
        {
            var end = DateTime.UtcNow.AddMilliseconds(ms);
            // DoEvents lets queued UI messages and the editor's events run between checks every 10
            // ms. The final done() call means a condition met right at the deadline still counts.
            while (!done() && DateTime.UtcNow < end) { Application.DoEvents(); System.Threading.Thread.Sleep(10); }
            return done();
        }
    }
}
