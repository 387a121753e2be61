// Stand-in for the native engine's image library (libimage): the bitmap type with the enums the Builder
// passes as values, and the colour, descriptor and mipmap types its native code points at.

namespace libimage
{
    public struct ColorRgba { }
    public struct ColorRgbaHdr { }
    public struct GeBitmap
    {
        public enum GeConversionQuality { GE_CONVQUALITY_INTERPOLATE }
        public enum GeFileFormat { }
        public enum GePixelFormat { GE_PIXELFORMAT_24BITS_NON_INTERLEAVED }
        public struct GePixelFormatDescriptor { }
        public struct GeRawDevelopment { }
    }
    public struct GeImageDescriptor { }
    public struct GeMipmap { }
}
