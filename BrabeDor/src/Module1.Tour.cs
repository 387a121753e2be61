// The tour's pieces that nothing defines: appending a key to the tour, the recording's and the
// playback's step, and writing and reading a tour file. A key is a camera transform (76 bytes):
// its header, the key's type at 4 and its time at 8 (a float, seconds from the start), then the
// scene camera's 4x4 matrix at 12. A tour file is the 2060-byte header (InitTourHeader), then for
// each key its header and matrix, as ReadCameraTransform reads them.
using System;
using BrabeDor;
using libcore;
using libmaths;

internal unsafe partial class Module1
{
    /// <summary>Seconds from one key to the next: the form's tour timer records and plays 25 keys a second.</summary>
    internal const float TourFrameTime = 0.04f;

    /// <summary>The type of a camera transform key, the only kind a recording makes.</summary>
    internal const int CameraTransformKey = 0;

    private const uint CameraTransformSize = 76;
    private const uint TourHeaderSize = 2060;

    private static float GetKeyTime(CaTour.CaKey* key) => *(float*)((byte*)key + 8);

    /// <summary>vector&lt;CaKey*&gt;::push_back: the pointer goes into the slot after the last, the storage doubles when full.</summary>
    internal static void AppendKey(CaTour* tour, CaTour.CaKey* key)
    {
        StdTypes.KeyPointerVector* keys = (StdTypes.KeyPointerVector*)tour;
        if (*(int*)((byte*)keys + 16) == *(int*)((byte*)keys + 20)) {
            ReserveKeys(keys, GetKeyCount(keys) * 2);
        }
        uint slot = (uint)key;
        *(uint*)((byte*)keys + 16) = (uint)FillKeysAndGetEnd((StdTypes.KeyVectorBase*)keys, (CaTour.CaKey**)*(uint*)((byte*)keys + 16), 1, (CaTour.CaKey**)&slot);
    }

    /// <summary>The recording's step: a key of the scene camera's matrix at the timer's time, then the timer moves on.</summary>
    internal static void RecordTourFrame(CaTourRecording* recording)
    {
        CaTour.CaKey* key = (CaTour.CaKey*)core_malloc(CameraTransformSize, 1);
        *(int*)((byte*)key + 4) = CameraTransformKey;
        *(float*)((byte*)key + 8) = GetRecordingDuration(recording);
        Buffer.MemoryCopy(GetCameraMatrix(ViewCamera()), (byte*)key + 12, 64, 64);
        AppendKey(GetTour(recording), key);
        *(float*)((byte*)recording + 12) += TourFrameTime;
    }

    /// <summary>
    /// The playback's step: the camera takes the matrix of the last key at or before the timer's
    /// time, the frame is counted (at 8) and the timer moves on. Past the last key, or with no keys
    /// (a tour of none opened while playing), the playback ends (state 0) and the result is false.
    /// </summary>
    internal static bool PlayTourFrame(CaTourRecording* recording)
    {
        StdTypes.KeyPointerVector* keys = (StdTypes.KeyPointerVector*)GetTour(recording);
        uint count = GetKeyCount(keys), index = 0;
        float time = GetRecordingDuration(recording);
        if (IsTourEmpty(GetTour(recording)) || time > GetKeyTime((CaTour.CaKey*)*(uint*)GetKeyAt(keys, count - 1))) {
            *(int*)recording = 0;
            return false;
        }
        while (index + 1 < count && GetKeyTime((CaTour.CaKey*)*(uint*)GetKeyAt(keys, index + 1)) <= time) {
            index++;
        }
        SetCameraMatrix(ViewCamera(), (GeMatrix44*)(*(uint*)GetKeyAt(keys, index) + 12));
        *(int*)((byte*)recording + 8) += 1;
        *(float*)((byte*)recording + 12) += TourFrameTime;
        return true;
    }

    /// <summary>Ends a recording or a playback: the state returns to 0.</summary>
    internal static void StopTour(CaTourRecording* recording)
    {
        *(int*)recording = 0;
    }

    /// <summary>
    /// Writes the tour to the file named at 44 of the recording: the header, then each key's
    /// header and matrix (72 bytes from 4). False when the file cannot be written.
    /// </summary>
    internal static bool SaveTour(CaTourRecording* recording, BitmapName* galleryName, BitmapName* layoutName)
    {
        StdTypes.KeyPointerVector* keys = (StdTypes.KeyPointerVector*)GetTour(recording);
        GeFile* file = (GeFile*)core_malloc(16, 1);
        CaTour.CaTourHeader* header = (CaTour.CaTourHeader*)core_malloc(TourHeaderSize, 1);
        InitFile(file, (char*)GetTourRecordingBitmapName(recording), GeFileAccess.Write, false, GeFileCaching.Sequential);
        bool written = WriteFileData(file, InitTourHeader(header, GetKeyCount(keys), galleryName, layoutName), TourHeaderSize);
        for (uint i = 0; written && i < GetKeyCount(keys); i++) {
            written = WriteFileData(file, (byte*)*(uint*)GetKeyAt(keys, i) + 4, CameraTransformSize - 4);
        }
        CloseFile(file);
        delete(header);
        delete(file);
        return written;
    }

    /// <summary>
    /// Reads a tour file into the recording's tour and keeps its name at 44. A file whose header
    /// is not a tour's is refused (false) and the tour stays as it was; reading stops at a key the
    /// file ends in.
    /// </summary>
    internal static bool LoadTour(CaTourRecording* recording, char* fileName)
    {
        GeFile* file = (GeFile*)core_malloc(16, 1);
        CaTour.CaTourHeader* header = (CaTour.CaTourHeader*)core_malloc(TourHeaderSize, 1);
        InitFile(file, fileName, GeFileAccess.Read, false, GeFileCaching.Sequential);
        bool valid = ReadFileBytes(file, header, TourHeaderSize) && IsValidTourHeader(header);
        if (valid) {
            ClearTour(GetTour(recording));
            for (int i = 0; i < *(int*)((byte*)header + 8); i++) {
                CaTour.CaKey* key = (CaTour.CaKey*)core_malloc(CameraTransformSize, 1);
                if (!ReadCameraTransform((CaTour.CaCameraTransform*)key, file)) {
                    delete(key);
                    break;
                }
                AppendKey(GetTour(recording), key);
            }
            SetBitmapName(GetTourRecordingBitmapName(recording), fileName);
        }
        CloseFile(file);
        delete(header);
        delete(file);
        return valid;
    }
}
