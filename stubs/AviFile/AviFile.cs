// Stand-in for the AviFile video library (AviManager, VideoStream): writes an uncompressed AVI file (one
// 24-bit DIB video stream with an idx1 index) directly, without the Windows AVI functions. Frames come from
// the engine's bitmaps, read through the engine's own bitmap accessors.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace AviFile
{
    /// <summary>One AVI file being written. Close writes the index and the final sizes.</summary>
    public class AviManager
    {
        private readonly FileStream m_File;
        private VideoStream m_Stream;

        public AviManager(string fileName)
        {
            m_File = new FileStream(fileName, FileMode.Create, FileAccess.ReadWrite);
        }

        /// <summary>The file's video stream; the frame size is taken from the first frame.</summary>
        public VideoStream AddVideoStream(double frameRate)
        {
            if (m_Stream != null)
                throw new InvalidOperationException("An AVI file written here holds one video stream.");
            m_Stream = new VideoStream(new BinaryWriter(m_File), frameRate);
            return m_Stream;
        }

        public void Close()
        {
            m_Stream?.Finish();
            m_File.Dispose();
        }
    }

    public class VideoStream
    {
        private const int MoviFourCC = 220;     // file position of the 'movi' list type, after the headers
        private const int TotalFramesAt = 48;   // avih.dwTotalFrames
        private const int LengthAt = 140;       // strh.dwLength
        private const int AVIF_HASINDEX = 0x10, AVIIF_KEYFRAME = 0x10;

        private readonly BinaryWriter m_Out;
        private readonly double m_FrameRate;
        private readonly List<int> m_Offsets = new List<int>();
        private int m_Width, m_Height, m_RowBytes;
        private byte[] m_Frame;

        internal VideoStream(BinaryWriter output, double frameRate)
        {
            m_Out = output;
            m_FrameRate = frameRate;
        }

        /// <summary>
        /// Appends the bitmap as the next frame. Its rows are read top-down, B, G, R at the start of each
        /// pixel; they are stored bottom-up, each row padded to 4 bytes, as a DIB keeps them.
        /// </summary>
        public unsafe void AddFrame(libimage.GeBitmap* bitmap)
        {
            int width = Module1.GetBitmapWidth(bitmap);
            int height = Module1.GetBitmapHeight(bitmap);
            int bytesPerPixel = Module1.GetBytesPerPixel(bitmap);
            byte* pixels = Module1.GetBitmapData(bitmap);

            if (m_Frame == null)
                WriteHeaders(width, height);
            else if (width != m_Width || height != m_Height)
                throw new ArgumentException("Every frame of the stream must have the first frame's size.");

            for (int y = 0; y < height; y++)
            {
                byte* src = pixels + (long)y * width * bytesPerPixel;
                int dst = (height - 1 - y) * m_RowBytes;
                for (int x = 0; x < width; x++, src += bytesPerPixel)
                {
                    m_Frame[dst++] = src[0];
                    m_Frame[dst++] = src[1];
                    m_Frame[dst++] = src[2];
                }
            }
            m_Offsets.Add((int)(m_Out.BaseStream.Position - MoviFourCC));
            WriteFourCC("00db");
            m_Out.Write(m_Frame.Length);
            m_Out.Write(m_Frame);
        }

        private void WriteHeaders(int width, int height)
        {
            m_Width = width;
            m_Height = height;
            m_RowBytes = (width * 3 + 3) & ~3;
            m_Frame = new byte[m_RowBytes * height];
            int frameBytes = m_Frame.Length;

            WriteFourCC("RIFF"); m_Out.Write(0); WriteFourCC("AVI ");
            WriteFourCC("LIST"); m_Out.Write(192); WriteFourCC("hdrl");
            WriteFourCC("avih"); m_Out.Write(56);
            m_Out.Write((int)Math.Round(1000000.0 / m_FrameRate));
            m_Out.Write((int)Math.Ceiling(frameBytes * m_FrameRate));
            m_Out.Write(0);                      // padding granularity
            m_Out.Write(AVIF_HASINDEX);
            m_Out.Write(0);                      // total frames, set by Finish
            m_Out.Write(0);                      // initial frames
            m_Out.Write(1);                      // streams
            m_Out.Write(frameBytes);             // suggested buffer size
            m_Out.Write(width);
            m_Out.Write(height);
            m_Out.Write(new byte[16]);           // reserved
            WriteFourCC("LIST"); m_Out.Write(116); WriteFourCC("strl");
            WriteFourCC("strh"); m_Out.Write(56);
            WriteFourCC("vids"); WriteFourCC("DIB ");
            m_Out.Write(0);                      // flags
            m_Out.Write(0);                      // priority, language
            m_Out.Write(0);                      // initial frames
            m_Out.Write(1000);                   // scale: the rate is frames per 1000 s
            m_Out.Write((int)Math.Round(m_FrameRate * 1000));
            m_Out.Write(0);                      // start
            m_Out.Write(0);                      // length, set by Finish
            m_Out.Write(frameBytes);             // suggested buffer size
            m_Out.Write(-1);                     // quality: default
            m_Out.Write(0);                      // sample size
            m_Out.Write((short)0); m_Out.Write((short)0); m_Out.Write((short)width); m_Out.Write((short)height);
            WriteFourCC("strf"); m_Out.Write(40);
            m_Out.Write(40);                     // BITMAPINFOHEADER
            m_Out.Write(width);
            m_Out.Write(height);                 // positive: rows bottom-up
            m_Out.Write((short)1);
            m_Out.Write((short)24);
            m_Out.Write(0);                      // BI_RGB
            m_Out.Write(frameBytes);
            m_Out.Write(new byte[16]);           // resolution, palette
            WriteFourCC("LIST"); m_Out.Write(0); WriteFourCC("movi");
        }

        /// <summary>Writes the index and fills in the sizes and frame counts left open.</summary>
        internal void Finish()
        {
            if (m_Frame == null)
                return;
            long moviEnd = m_Out.BaseStream.Position;
            WriteFourCC("idx1");
            m_Out.Write(m_Offsets.Count * 16);
            foreach (int offset in m_Offsets)
            {
                WriteFourCC("00db");
                m_Out.Write(AVIIF_KEYFRAME);
                m_Out.Write(offset);
                m_Out.Write(m_Frame.Length);
            }
            long end = m_Out.BaseStream.Position;
            Patch(4, (int)(end - 8));
            Patch(TotalFramesAt, m_Offsets.Count);
            Patch(LengthAt, m_Offsets.Count);
            Patch(MoviFourCC - 4, (int)(moviEnd - MoviFourCC));
            m_Out.Flush();
        }

        private void Patch(long position, int value)
        {
            m_Out.Seek((int)position, SeekOrigin.Begin);
            m_Out.Write(value);
            m_Out.Seek(0, SeekOrigin.End);
        }

        private void WriteFourCC(string code) { m_Out.Write(Encoding.ASCII.GetBytes(code)); }
    }
}
