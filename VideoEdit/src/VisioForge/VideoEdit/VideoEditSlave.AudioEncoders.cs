/*
 * Three private methods each attach one audio encoder filter (LAME, Ogg Vorbis or ACM) to the
 * DirectShow graph in dsFilterGraph, writing to Output_Filename. Each follows the same order:
 * clear and dispose any encoder still held in its field, build a new one from the matching Audio_*
 * properties, subscribe errorHandler, Init it against the graph, connect the current
 * dsAudioOutputPin1 as its input, release and null that pin, then build. If Init fails, OnErrorSS
 * reports the encoder's init error and the method returns with dsAudioOutputPin1 still held. Only
 * the LAME method, when dump is false, stores a fresh output pin back into dsAudioOutputPin1 for a
 * later stage.
 */
namespace VisioForge.VideoEdit
{
    #region using
    using DirectShowLib;
    using System;
    using VisioForge.MediaFramework;
    using VisioForge.MediaFramework.Classes;
    using VisioForge.MediaFramework.DS;
    using VisioForge.Types;
    #endregion

    public sealed partial class VideoEditSlave :
        IDisposable
    {
        #region Methods
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AddLAMEOutput(bool dump)
        {
            // An encoder left from an earlier call is cleared and disposed first, so calling this
            // again replaces the LAME filter instead of keeping two.
            if (this.dsLameEnc != null)
            {
                ClearLameEncoder(this.dsLameEnc);
                DisposeSimpleFilter(this.dsLameEnc);
                this.dsLameEnc = null;
            }

            DSLameEncoder encoder = new DSLameEncoder();
            SetLameFileName(encoder, this.Output_Filename);
            SetLameCbrBitrate(encoder, this.Audio_LAME_CBR_Bitrate);
            SetLameChannelsMode(encoder, this.Audio_LAME_Channels_Mode);
            SetLameCopyright(encoder, this.Audio_LAME_Copyright);
            encoder.CrcProtected = this.Audio_LAME_CRC_Protected;
            encoder.DisableShortBlocks = this.Audio_LAME_Disable_Short_Blocks;
            SetLameXingVbrTagEnabled(encoder, this.Audio_LAME_Enable_Xing_VBR_Tag);
            encoder.EncodingQuality = this.Audio_LAME_Encoding_Quality;
            encoder.ForceMono = this.Audio_LAME_Force_Mono;
            SetLameKeepAllFrequencies(encoder, this.Audio_LAME_Keep_All_Frequencies);
            encoder.ModeFixed = this.Audio_LAME_Mode_Fixed;
            SetLameOriginal(encoder, this.Audio_LAME_Original);
            encoder.SampleRate = this.Audio_LAME_Sample_Rate;
            SetLameStrictVbrMinBitrateEnforced(encoder, this.Audio_LAME_Strictly_Enforce_VBR_Min_Bitrate);
            SetLameStrictIsoCompliance(encoder, this.Audio_LAME_Strict_ISO_Compliance);
            encoder.VBRMaxBitrate = this.Audio_LAME_VBR_Max_Bitrate;
            SetLameVbrMinBitrate(encoder, this.Audio_LAME_VBR_Min_Bitrate);
            encoder.VBRMode = this.Audio_LAME_VBR_Mode;
            SetLameVbrQuality(encoder, this.Audio_LAME_VBR_Quality);
            SetLameVoiceEncodingMode(encoder, this.Audio_LAME_Voice_Encoding_Mode);
            // The caller's dump flag reaches the encoder here and also decides below whether an
            // output pin is taken after Build.
            SetLameAddDump(encoder, dump);
            this.dsLameEnc = encoder;

            // Subscribing before Init means errors the encoder raises during Init or connection
            // already reach errorHandler.
            this.dsLameEnc.OnError += this.errorHandler;

            // On this early return the new encoder stays in dsLameEnc and the upstream pin is
            // neither connected nor released.
            if (!InitLameEncoder(this.dsLameEnc, this.dsFilterGraph))
            {
                this.OnErrorSS((string)GetLameInitError());
                return;
            }

            // dsAudioOutputPin1 is the hand-off between stages: it is connected here, then
            // released and nulled so no released pin is left in the field.
            LameEncoderConnectIn(this.dsLameEnc, this.dsFilterGraph, this.dsAudioOutputPin1);
            ReleaseComObject(this.dsAudioOutputPin1);
            this.dsAudioOutputPin1 = null;

            this.dsLameEnc.Build(this.dsFilterGraph);

            // With dump true the method ends after Build, leaving dsAudioOutputPin1 null.
            if (dump)
            {
                return;
            }

            // The encoder's output pin becomes the new dsAudioOutputPin1, so a later step can
            // connect to it.
            this.dsLameEnc.GetOut(out this.dsAudioOutputPin1);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AddOGGVorbisOutput()
        {
            if (this.dsOggVorbis != null)
            {
                ClearOggVorbisEncoder(this.dsOggVorbis);
                DisposeSimpleFilter(this.dsOggVorbis);
                this.dsOggVorbis = null;
            }

            // Bitrates go through the object initializer, while mode and quality are set through
            // helpers after construction.
            DSOGGVorbisEncoder encoder = new DSOGGVorbisEncoder
            {
                FileName = this.Output_Filename,
                AvgBitRate = this.Audio_OggVorbis_AvgBitRate,
                MaxBitRate = this.Audio_OggVorbis_MaxBitRate,
                MinBitRate = this.Audio_OggVorbis_MinBitRate
            };
            SetOggVorbisMode(encoder, this.Audio_OggVorbis_Mode);
            SetOggVorbisQuality(encoder, this.Audio_OggVorbis_Quality);
            this.dsOggVorbis = encoder;

            this.dsOggVorbis.OnError += this.errorHandler;

            // On failure the encoder stays in dsOggVorbis and dsAudioOutputPin1 is not released.
            if (!this.dsOggVorbis.Init(this.dsFilterGraph))
            {
                this.OnErrorSS((string)GetOggVorbisInitError());
                return;
            }

            this.dsOggVorbis.ConnectIn(this.dsFilterGraph, this.dsAudioOutputPin1);
            DSHelper.ReleaseCOM(this.dsAudioOutputPin1);
            this.dsAudioOutputPin1 = null;

            // No output pin is taken after building, so dsAudioOutputPin1 stays null once this
            // method succeeds.
            BuildOggVorbisEncoder(this.dsOggVorbis, this.dsFilterGraph);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AddPCMOutput()
        {
            if (this.acmEncoder != null)
            {
                ClearAcmEncoder(this.acmEncoder);
                DisposeSimpleFilter(this.acmEncoder);
                this.acmEncoder = null;
            }

            DSACMEncoder encoder = new DSACMEncoder();
            encoder.BPS = this.Audio_Codec_BPS;
            SetAcmChannels(encoder, this.Audio_Codec_Channels);
            encoder.SampleRate = this.Audio_Codec_SampleRate;
            encoder.EncoderName = this.Audio_Codec_Name;
            encoder.FileName = this.Output_Filename;
            // This flag is always true here, while the LAME method takes its dump flag from the
            // caller.
            SetAcmAddFileWriter(encoder, true);
            this.acmEncoder = encoder;

            this.acmEncoder.OnError += this.errorHandler;

            // As with the other encoders, a failed Init leaves the upstream pin unreleased in
            // dsAudioOutputPin1.
            if (!this.acmEncoder.Init(this.dsFilterGraph))
            {
                this.OnErrorSS((string)GetAcmInitError());
                return;
            }

            this.acmEncoder.ConnectIn(this.dsFilterGraph, this.dsAudioOutputPin1);
            ReleaseComObject(this.dsAudioOutputPin1);
            this.dsAudioOutputPin1 = null;

            // Like the Ogg method, this takes no output pin, so dsAudioOutputPin1 remains null
            // after a successful build.
            BuildAcmEncoder(this.acmEncoder, this.dsFilterGraph);
        }
        #endregion
    }
}
