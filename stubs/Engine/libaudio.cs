// Stand-in for the native engine's audio library (libaudio): the types the Builder's native code points at.

namespace libaudio
{
    public struct GeAudioManager { }
    public struct GeAudioPropertiesLibrary { }
    public struct GeSoundSource { }
    public struct GeTrackList { }
}
