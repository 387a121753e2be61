using System.Runtime.InteropServices;

/// <summary>
/// The gallery preferences: one native block that the code reads both by field name and by raw byte
/// offset. The named fields sit where no raw offset reaches. Raw offsets in use: names of 1024 bytes at
/// 0, 2048, 3072 and 7168; the internet upload names at 11264, 12288, 13312 and 14336 and the upload
/// check at 15360; 29848 to 30915 (view checks, lighting quality at 29860 and 29864, the last name at
/// 29892); 30916 to 31027 (counters, flags, a rectangle at 30964, the UI style at 31012, ribbon checks);
/// small-icon flags at 31108 to 31112; the internet server type at 31116 and port at 31120.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 31124)]
public unsafe struct CaGalleryPreferences
{
    // Movie recording settings (MovieRecordingForm).
    [FieldOffset(16384)] public int MovieWidth;
    [FieldOffset(16388)] public int MovieHeight;
    [FieldOffset(16392)] public int MovieFPS;
    [FieldOffset(16396)] public int MovieAntiAlias;
    /// <summary>4: use key frames; 2: use the data rate.</summary>
    [FieldOffset(16400)] public int MovieFlags;
    [FieldOffset(16404)] public int MovieKeyFrames;
    /// <summary>Bytes per second.</summary>
    [FieldOffset(16408)] public int MovieDataRate;
    /// <summary>The compressor's four-character code as a wide string; room up to 17408.</summary>
    [FieldOffset(16412)] public libcore.CoreNameBuffer MovieCompressor;

    // WebGL distribution settings (WebGLDistributionForm).
    [FieldOffset(17408)] public fixed char WebGLURL[512];
    [FieldOffset(18432)] public fixed char WebGLUserName[512];
    [FieldOffset(19456)] public fixed char WebGLPassword[512];
    [FieldOffset(20480)] public int WebGLURLType;
    [FieldOffset(20484)] public int WebGLPort;
    [FieldOffset(20488)] public int WebGLUploadCheck;
}
