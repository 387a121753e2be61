/*
 * Builds the encoder end of a DirectShow editing graph for AVI, custom, DV, FFmpeg and WebM
 * output. Each *_Video method tears down any encoder left in its field and creates a fresh one. It
 * copies the class's output settings into the encoder, initializes it in dsFilterGraph, connects
 * dsVideoOutputPin to it, and on the paths that do so releases and nulls that pin. When
 * FAudioPresent is false the encoder is built right in that video step. Otherwise the matching
 * *_Audio method must run afterwards, because it reads the encoder field set by the video step to
 * attach dsAudioOutputPin1. Init failures are reported through OnErrorSS.
 */
namespace VisioForge.VideoEdit
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.ExceptionServices;
    using System.Runtime.Versioning;
    using System.Windows.Forms;
    using VisioForge.MediaFramework.Classes;
    using VisioForge.MediaFramework.DMO;
    using VisioForge.MediaFramework.DS;
    using VisioForge.MediaFramework.VideoEffects;

    public sealed partial class VideoEditSlave : IDisposable
    {
        /// <summary>
        /// Configures a new AVI encoder from the class settings and connects it to the current
        /// video pin. Audio settings are copied only when FAudioPresent is set, and the LAME block
        /// only when Audio_LAME_UseInAVI is also set. Values that are skipped are not assigned here
        /// at all.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddAVIOutput_Video()
        {
            // The previous encoder is cleared and disposed before the field is overwritten, so the
            // old instance is torn down rather than simply dropped.
            if (this.dsAVIEnc != null)
            {
                this.dsAVIEnc.Clear();
                this.dsAVIEnc.Dispose();
                this.dsAVIEnc = null;
            }

            this.dsAVIEnc = new DSAVIEncoder();
            SetAviEncoderFilename(this.dsAVIEnc, this.Output_Filename);
            SetAviVideoUseCompression(this.dsAVIEnc, this.Video_Use_Compression);
            this.dsAVIEnc.OnError += this.errorHandler;

            // The codec is assigned only when the encoder reports compression on, which it was
            // given from Video_Use_Compression just above. With compression off, Video_Codec is
            // not applied.
            if (GetAviVideoUseCompression(this.dsAVIEnc))
            {
                this.dsAVIEnc.VideoCodec = this.Video_Codec;
            }

            this.dsAVIEnc.VideoUseCompressionDecodeUncompressedToRGB = this.Video_Use_Compression_DecodeUncompressedToRGB;
            this.dsAVIEnc.AudioEnabled = this.FAudioPresent;

            if (this.FAudioPresent)
            {
                SetAviAudioBps(this.dsAVIEnc, this.Audio_Codec_BPS);
                this.dsAVIEnc.AudioChannels = this.Audio_Codec_Channels;
                SetAviAudioSampleRate(this.dsAVIEnc, this.Audio_Codec_SampleRate);
                this.dsAVIEnc.AudioCodec = this.Audio_Codec_Name;
                this.dsAVIEnc.AudioUseCompression = this.Audio_Use_Compression;
                this.dsAVIEnc.AudioUseLame = this.Audio_LAME_UseInAVI;

                // There is one flag per audio pin, and a stream is enabled exactly when its pin
                // field is non-null. For example, with pins 1 and 2 set and pins 3 to 8 null, only
                // streams 1 and 2 are enabled.
                SetAviAudioStreamEnabled1(this.dsAVIEnc, this.dsAudioOutputPin1 != null);
                SetAviAudioStreamEnabled2(this.dsAVIEnc, this.dsAudioOutputPin2 != null);
                SetAviAudioStreamEnabled3(this.dsAVIEnc, this.dsAudioOutputPin3 != null);
                this.dsAVIEnc.AudioStreamEnabled4 = this.dsAudioOutputPin4 != null;
                this.dsAVIEnc.AudioStreamEnabled5 = this.dsAudioOutputPin5 != null;
                SetAviAudioStreamEnabled6(this.dsAVIEnc, this.dsAudioOutputPin6 != null);
                SetAviAudioStreamEnabled7(this.dsAVIEnc, this.dsAudioOutputPin7 != null);
                this.dsAVIEnc.AudioStreamEnabled8 = this.dsAudioOutputPin8 != null;

                if (this.Audio_LAME_UseInAVI)
                {
                    this.dsAVIEnc.AudioLameCbrBitrate = this.Audio_LAME_CBR_Bitrate;
                    SetAviAudioLameChannelsMode(this.dsAVIEnc, this.Audio_LAME_Channels_Mode);
                    this.dsAVIEnc.AudioLameCopyright = this.Audio_LAME_Copyright;
                    this.dsAVIEnc.AudioLameCrcProtected = this.Audio_LAME_CRC_Protected;
                    this.dsAVIEnc.AudioLameDisableShortBlocks = this.Audio_LAME_Disable_Short_Blocks;
                    this.dsAVIEnc.AudioLameEnableXingVbrTag = this.Audio_LAME_Enable_Xing_VBR_Tag;
                    SetAviAudioLameEncodingQuality(this.dsAVIEnc, this.Audio_LAME_Encoding_Quality);
                    SetAviAudioLameForceMono(this.dsAVIEnc, this.Audio_LAME_Force_Mono);
                    this.dsAVIEnc.AudioLameKeepAllFrequencies = this.Audio_LAME_Keep_All_Frequencies;
                    this.dsAVIEnc.AudioLameModeFixed = this.Audio_LAME_Mode_Fixed;
                    SetAviAudioLameOriginal(this.dsAVIEnc, this.Audio_LAME_Original);
                    this.dsAVIEnc.AudioLameSampleRate = this.Audio_LAME_Sample_Rate;
                    this.dsAVIEnc.AudioLameStrictlyEnforceVbrMinBitrate = this.Audio_LAME_Strictly_Enforce_VBR_Min_Bitrate;
                    this.dsAVIEnc.AudioLameStrictIsoCompliance = this.Audio_LAME_Strict_ISO_Compliance;
                    this.dsAVIEnc.AudioLameVbrMaxBitrate = this.Audio_LAME_VBR_Max_Bitrate;
                    this.dsAVIEnc.AudioLameVbrMinBitrate = this.Audio_LAME_VBR_Min_Bitrate;
                    this.dsAVIEnc.AudioLameVbrMode = this.Audio_LAME_VBR_Mode;
                    SetAviAudioLameVbrQuality(this.dsAVIEnc, this.Audio_LAME_VBR_Quality);
                    SetAviAudioLameVoiceEncodingMode(this.dsAVIEnc, this.Audio_LAME_Voice_Encoding_Mode);
                }
            }

            // When Init succeeds, the video pin is connected and then released and nulled, marking
            // it as consumed so no later stage connects it again. When Init fails, only an error
            // is raised and dsVideoOutputPin keeps its reference.
            if (this.dsAVIEnc.Init(this.dsFilterGraph))
            {
                InitAviEncoderInterface(this.dsAVIEnc);
                this.dsAVIEnc.ConnectVideoIn(this.dsFilterGraph, this.dsVideoOutputPin);
                ReleaseComObject(this.dsVideoOutputPin);
                this.dsVideoOutputPin = null;
            }
            else
            {
                this.OnErrorSS((string)GetAviInitErrorMessage());
            }

            // Without audio nothing else will feed the encoder, so it is built here. With audio,
            // the build is left to the later audio step.
            if (!this.FAudioPresent)
            {
                BuildAviEncoder(this.dsAVIEnc, this.dsFilterGraph);
            }
        }

        /// <summary>
        /// Second half of custom output: connects the first audio pin to the encoder created by
        /// AddCustomVideoOutput_Video, releases and nulls that pin, then builds. It must run after
        /// the video step, since it uses dsCustomEncoder directly. Only dsAudioOutputPin1 is used.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddCustomVideoOutput_Audio()
        {
            this.dsCustomEncoder.ConnectAudioIn(this.dsFilterGraph, this.dsAudioOutputPin1);
            ReleaseComObject(this.dsAudioOutputPin1);
            this.dsAudioOutputPin1 = null;
            // This Build takes dsCaptureBuilder, whereas the DV and WebM builds in this class take
            // dsFilterGraph.
            this.dsCustomEncoder.Build(this.dsCaptureBuilder);
        }

        /// <summary>
        /// Creates the custom encoder from the Custom_Output_* settings (codec names,
        /// filter-category flags, mux filter and optional special file writer) and connects video
        /// to it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddCustomVideoOutput_Video()
        {
            if (this.dsCustomEncoder != null)
            {
                this.dsCustomEncoder.Clear();
                this.dsCustomEncoder.Dispose();
                this.dsCustomEncoder = null;
            }

            this.dsCustomEncoder = new DSCustomEncoder();
            this.dsCustomEncoder.AudioEnabled = this.FAudioPresent;
            this.dsCustomEncoder.AudioBPS = this.Audio_Codec_BPS;
            this.dsCustomEncoder.AudioChannels = this.Audio_Codec_Channels;
            SetCustomAudioSampleRate(this.dsCustomEncoder, this.Audio_Codec_SampleRate);
            SetCustomAudioCodec(this.dsCustomEncoder, this.Custom_Output_Audio_Codec);
            this.dsCustomEncoder.VideoCodec = this.Custom_Output_Video_Codec;
            this.dsCustomEncoder.MuxFilterName = this.Custom_Output_Mux_Filter_Name;
            this.dsCustomEncoder.SpecialFileWriterFilterName = this.Custom_Output_Special_FileWriter_Filter_Name;
            this.dsCustomEncoder.AudioDS = this.Custom_Output_Audio_Codec_Use_Filters_Category;
            // Audio and video compression are both set to true here, independent of
            // Audio_Use_Compression and Video_Use_Compression.
            SetCustomAudioUseCompression(this.dsCustomEncoder, true);
            this.dsCustomEncoder.VideoUseCompression = true;
            this.dsCustomEncoder.MuxFilterIsEncoder = this.Custom_Output_Mux_Filter_Is_Encoder;
            SetCustomSpecialFileWriterNeeded(this.dsCustomEncoder, this.Custom_Output_Special_FileWriter_Needed);
            SetCustomEncoderFilename(this.dsCustomEncoder, this.Output_Filename);
            this.dsCustomEncoder.VideoDS = this.Custom_Output_Video_Codec_Use_Filters_Category;
            this.dsCustomEncoder.OnError += this.errorHandler;
            // Of the encoders set up in this class, only this one has OnFilterAdded wired to
            // filterHandler.
            this.dsCustomEncoder.OnFilterAdded += this.filterHandler;

            if (this.dsCustomEncoder.Init(this.dsFilterGraph))
            {
                this.dsCustomEncoder.ConnectVideoIn(this.dsFilterGraph, this.dsVideoOutputPin);
                DSHelper.ReleaseCOM(this.dsVideoOutputPin);
                this.dsVideoOutputPin = null;

                // This follows the AVI pattern: the encoder is built immediately only when there
                // is no audio. Otherwise AddCustomVideoOutput_Audio builds it.
                if (!this.FAudioPresent) this.dsCustomEncoder.Build(this.dsCaptureBuilder);
            }
            else
            {
                this.OnErrorSS(Resources.Resources.Unable_to_init_Custom_Output_Encoder);
            }
        }

        /// <summary>
        /// Connects dsAudioOutputPin1 to the DV encoder from AddDVOutput_Video and builds the
        /// graph. dsAudioOutputPin1 stays assigned after this call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddDVOutput_Audio()
        {
            this.dsDVEnc.ConnectAudioIn(this.dsFilterGraph, this.dsAudioOutputPin1);
            this.dsDVEnc.Build(this.dsFilterGraph);
        }

        /// <summary>
        /// Builds a DV encoder whose audio channels and sample rate come from the DV_Capture_*
        /// settings, not the Audio_Codec_* ones used by the AVI and custom paths.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddDVOutput_Video()
        {
            if (this.dsDVEnc != null)
            {
                this.dsDVEnc.Clear();
                this.dsDVEnc.Dispose();
                this.dsDVEnc = null;
            }

            this.dsDVEnc = new DSDVEncoder();
            this.dsDVEnc.Filename = this.Output_Filename;
            SetDvEncoderType2(this.dsDVEnc, this.DV_Capture_Type2);
            this.dsDVEnc.VideoFormat = this.DV_Capture_Video_Format;
            SetDvEncoderAudioEnabled(this.dsDVEnc, this.FAudioPresent);
            this.dsDVEnc.OnError += this.errorHandler;

            if (this.FAudioPresent)
            {
                this.dsDVEnc.AudioChannels = this.DV_Capture_Audio_Channels;
                SetDvEncoderAudioSampleRate(this.dsDVEnc, this.DV_Capture_Audio_SampleRate);
            }

            if (this.dsDVEnc.Init(this.dsFilterGraph))
            {
                // The connect helper returns an int, and any nonzero value is treated as failure.
                // The pin is released and nulled only on 0, so after a failed connect
                // dsVideoOutputPin still holds its reference.
                if (DvEncoderConnectVideoIn(this.dsDVEnc, this.dsFilterGraph, this.dsVideoOutputPin) != 0)
                {
                    this.OnErrorSS((string)GetDvEncoderConnectError());
                }
                else
                {
                    DSHelper.ReleaseCOM(this.dsVideoOutputPin);
                    this.dsVideoOutputPin = null;
                }
            }
            else
            {
                this.OnErrorSS(Resources.Resources.Unable_to_init_DV_encoder);
            }

            if (!this.FAudioPresent)
            {
                this.dsDVEnc.Build(this.dsFilterGraph);
            }
        }

        /// <summary>
        /// FFmpeg audio goes into encoder input 2, while video uses input 1. Neither FFmpeg step
        /// calls Build; the video step ends with UpdateFfmpegEncoder instead.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AddFFMPEG_Audio()
        {
            this.dsFFMPEG.ConnectInX(this.dsFilterGraph, 2, this.dsAudioOutputPin1);
            DSHelper.ReleaseCOM(this.dsAudioOutputPin1);
            this.dsAudioOutputPin1 = null;
        }

        /// <summary>
        /// Creates the FFmpeg encoder and copies into it the FFMPEG_* settings: format, bitrate
        /// limits, frame size, aspect ratio, interlace, TV system and buffer size. It then connects
        /// video to input 1.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AddFFMPEG_Video()
        {
            if (this.dsFFMPEG != null)
            {
                this.dsFFMPEG.Clear();
                this.dsFFMPEG.Dispose();
                this.dsFFMPEG = null;
            }

            this.dsFFMPEG = new DSFFMPEGEncoder();
            this.dsFFMPEG.Filename = Output_Filename;
            this.dsFFMPEG.OutputFormat = this.FFMPEG_OutputFormat;
            this.dsFFMPEG.AudioAvailable = this.FAudioPresent;
            SetFfmpegVideoBitrate(this.dsFFMPEG, this.FFMPEG_VideoBitrate);
            this.dsFFMPEG.VideoMaxRate = this.FFMPEG_VideoMaxBitrate;
            SetFfmpegVideoMinRate(this.dsFFMPEG, this.FFMPEG_VideoMinBitrate);
            SetFfmpegVideoWidth(this.dsFFMPEG, this.FFMPEG_VideoWidth);
            this.dsFFMPEG.VideoHeight = this.FFMPEG_VideoHeight;
            SetFfmpegAudioBitrate(this.dsFFMPEG, this.FFMPEG_AudioBitrate);
            SetFfmpegAudioChannels(this.dsFFMPEG, this.FFMPEG_AudioChannels);
            this.dsFFMPEG.AudioSampleRate = this.FFMPEG_AudioSampleRate;
            SetFfmpegAspectRatioHeight(this.dsFFMPEG, this.FFMPEG_AspectRatioH);
            SetFfmpegAspectRatioWidth(this.dsFFMPEG, this.FFMPEG_AspectRatioW);
            this.dsFFMPEG.Interlace = this.FFMPEG_Interlace;
            SetFfmpegTvSystem(this.dsFFMPEG, this.FFMPEG_TVSystem);
            this.dsFFMPEG.VideoBufferSize = this.FFMPEG_VideoBufferSize;

            if (this.dsFFMPEG.Init(this.dsFilterGraph))
            {
                InitFfmpegInterface(this.dsFFMPEG);
                this.dsFFMPEG.ConnectInX(this.dsFilterGraph, 1, this.dsVideoOutputPin);
                ReleaseComObject(this.dsVideoOutputPin);
                this.dsVideoOutputPin = null;

                // This runs only when Init succeeded, and only after the video input is connected
                // and the pin has been released.
                UpdateFfmpegEncoder(this.dsFFMPEG);
            }
            else
            {
                this.OnErrorSS((string)GetFfmpegFilterError());
            }
        }

        /// <summary>
        /// Connects dsAudioOutputPin1 to the WebM encoder from AddWebMOutput_Video and builds the
        /// graph. It must follow that method, and like the DV audio step it leaves the pin field
        /// assigned.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AddWebMOutput_Audio()
        {
            this.dsWebMEnc.ConnectAudioIn(this.dsFilterGraph, this.dsAudioOutputPin1);
            this.dsWebMEnc.Build(this.dsFilterGraph);
        }

        /// <summary>
        /// WebM output places a DSVideoEffectsPro filter between the source video pin and the
        /// encoder, with SetVideoEffectsEnabled given five false flags.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AddWebMOutput_Video()
        {
            if (this.dsWebMEnc != null)
            {
                this.dsWebMEnc.Clear();
                this.dsWebMEnc.Dispose();
                this.dsWebMEnc = null;
            }

            this.dsWebMEnc = new DSWebMEncoder();
            SetWebMFilename(this.dsWebMEnc, this.Output_Filename);
            this.dsWebMEnc.AudioEnabled = this.FAudioPresent;
            this.dsWebMEnc.VideoBitrate = this.WebM_Video_Bitrate;
            SetWebMVideoMode(this.dsWebMEnc, this.WebM_Video_Mode);
            this.dsWebMEnc.VideoEndUsage = this.WebM_Video_EndUsage;
            this.dsWebMEnc.VideoThreadCount = this.WebM_Video_ThreadCount;

            // The audio mode, the quality and the average, minimum and maximum bitrates are set
            // only when audio is present.
            if (this.FAudioPresent)
            {
                this.dsWebMEnc.AudioMode = this.WebM_Audio_Mode;
                this.dsWebMEnc.AudioQuality = this.WebM_Audio_Quality;
                SetWebMAudioAvgBitRate(this.dsWebMEnc, this.WebM_Audio_AvgBitRate);
                SetWebMAudioMinBitRate(this.dsWebMEnc, this.WebM_Audio_MinBitRate);
                SetWebMAudioMaxBitRate(this.dsWebMEnc, this.WebM_Audio_MaxBitRate);
            }

            if (this.dsWebMEnc.Init(this.dsFilterGraph))
            {
                // The effects filter is kept in dsVideoEffects2 and subscribed to errorHandler
                // before its Init is called. This happens only when the WebM encoder itself
                // initialized.
                this.dsVideoEffects2 = new DSVideoEffectsPro();
                this.dsVideoEffects2.OnError += this.errorHandler;

                if (this.dsVideoEffects2.Init(this.dsFilterGraph))
                {
                    this.dsVideoEffects2.InitIntf();

                    SetVideoEffectsEnabled(this.dsVideoEffects2, false, false, false, false, false);
                    this.dsVideoEffects2.ConnectIn(this.dsFilterGraph, this.dsVideoOutputPin);
                    ReleaseComObject(this.dsVideoOutputPin);
                    this.dsVideoOutputPin = null;

                    // GetOut overwrites dsVideoOutputPin with the effects filter's output, so the
                    // encoder below connects to that pin. If the effects Init fails, this block is
                    // skipped and the encoder connects straight to the original pin.
                    this.dsVideoEffects2.GetOut(out this.dsVideoOutputPin);
                }

                // The encoder interface is initialized after the effects filter is in place and
                // just before the encoder's video input is connected.
                this.dsWebMEnc.InitIntf();

                WebMEncoderConnectVideoIn(this.dsWebMEnc, this.dsFilterGraph, this.dsVideoOutputPin);
                DSHelper.ReleaseCOM(this.dsVideoOutputPin);
                this.dsVideoOutputPin = null;
            }

            // As in the other outputs, a video-only graph is built here. When audio is present,
            // AddWebMOutput_Audio does the build.
            if (!this.FAudioPresent)
            {
                this.dsWebMEnc.Build(this.dsFilterGraph);
            }
        }
    }
}
