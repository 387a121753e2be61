// Stand-in for the data classes of VisioForge.MediaFramework (input streams, transitions, fades,
// video effects, timeline tracks) of the video SDK that VideoEditSlave is built on (outside code
// not available here): plain fields as the callers read and write them.
using System;
using System.Drawing;
using DirectShowLib.DES;
using VisioForge.Types;

namespace VisioForge.MediaFramework.Classes
{
    public class VFStream
    {
        public string Filename, ConnectedVideoFile;
        public long FileBeginTime, FileEndTime, TimelineInsertTime;
        public VFVideoEditStreamType StreamType;
        public VFVideoEditStretchMode Stretch;
        public double Rate;
        public int StreamNumber, TargetAudioStream, Width, Height;
        public Color Color;
    }

    public class VFTransition
    {
        public int ID, BorderWidth, BorderSoftness, OffsetX, OffsetY, ReplicateX, ReplicateY;
        public double ScaleX, ScaleY;
        public int PIPOffsetX, PIPOffsetY, PIPWidth, PIPHeight, PIPSrcOffsetX, PIPSrcOffsetY, PIPSrcWidth, PIPSrcHeight;
        public int FadeInPerc, FadeOutPerc;
        public long StartTime, StopTime;
        public Color BorderColor, FadeColor;
        public bool Reverse;
    }

    public class VFAudioFade
    {
        public int Track, StartValue, StopValue;
        public long StartTime, StopTime;
    }

    public class VFDESTrack
    {
        public IAMTimelineObj Track;
        public long StartTime, StopTime;
    }

}

namespace VisioForge.MediaFramework.VisioForge
{
    public class VFVideoEffect
    {
        public VFVideoEffectSimple smp;
    }
}
