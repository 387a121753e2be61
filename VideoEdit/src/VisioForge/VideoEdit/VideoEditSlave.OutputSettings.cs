/*
 * Holds part of VideoEditSlave: a motion-detection event with hand-written add and remove
 * accessors, a helper that raises the stop event, and a long run of public settings properties.
 * Each property getter returns one private field of the class, and each setter writes that field
 * directly, with no validation, conversion or change notification. The values here are therefore
 * only stored state for other members of the class to read. The event accessors and InvokeOnStop
 * work on delegate fields of the same class without taking a lock, relying instead on atomic field
 * swaps and local copies. Nothing in this file requires the setters or accessors to be called in
 * any particular order.
 */
namespace VisioForge.VideoEdit
{
	using System;
	using System.ComponentModel;
	using System.Runtime.CompilerServices;
	using System.Threading;

	using VisioForge.Types;

	public sealed partial class VideoEditSlave : IDisposable
	{
		/// <summary>
		/// Subscribers are kept in afMotionDetectionHandler as one multicast delegate. Because
		/// delegates are immutable, both accessors build a new delegate and publish it, rather than
		/// changing the existing one.
		/// </summary>
		public event EventHandler<AFMotionDetectionEventArgs> OnAForgeMotionDetection
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				// This is a snapshot of the current subscriber list. Each pass of the loop builds
				// a new delegate from this snapshot and then tries to publish it.
				EventHandler<AFMotionDetectionEventArgs> eventHandler = this.afMotionDetectionHandler;
				EventHandler<AFMotionDetectionEventArgs> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					// When the snapshot is null, Delegate.Combine returns value alone, so the
					// first subscriber needs no special case. Adding the same handler twice puts
					// it in the list twice, and it is then invoked twice.
					EventHandler<AFMotionDetectionEventArgs> value2 = (EventHandler<AFMotionDetectionEventArgs>)Delegate.Combine(eventHandler2, value);
					// CompareExchange stores value2 only if the field still holds eventHandler2,
					// and it returns whatever the field held. If another thread subscribed in
					// between, the returned list differs from the snapshot, so the loop runs again
					// with that newer list and neither handler is lost.
					eventHandler = Interlocked.CompareExchange<EventHandler<AFMotionDetectionEventArgs>>(ref this.afMotionDetectionHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				// Uses the same read, build and compare-exchange retry scheme as the add accessor,
				// but with Delegate.Remove.
				EventHandler<AFMotionDetectionEventArgs> eventHandler = this.afMotionDetectionHandler;
				EventHandler<AFMotionDetectionEventArgs> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					// Delegate.Remove takes out the last occurrence of value. If value is not
					// subscribed, or is null, the snapshot comes back unchanged and the swap
					// succeeds at once with no effect. Removing the only handler leaves the field
					// null.
					EventHandler<AFMotionDetectionEventArgs> value2 = (EventHandler<AFMotionDetectionEventArgs>)Delegate.Remove(eventHandler2, value);
					eventHandler = Interlocked.CompareExchange<EventHandler<AFMotionDetectionEventArgs>>(ref this.afMotionDetectionHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InvokeOnStop(EventArgs e)
		{
			// Reading stopHandler into a local first matters because another thread may remove the
			// last handler after the null check. Without the local, that would turn the call into
			// a null invocation; the local keeps the list exactly as it was read.
			EventHandler<EventArgs> onStop = this.stopHandler;
			// With no subscribers the field is null, so the stop notification is skipped without
			// error.
			if (onStop != null)
			{
				// Handlers run synchronously on the calling thread, in subscription order. An
				// exception thrown by one handler skips the remaining handlers and propagates to
				// whoever called InvokeOnStop.
				onStop(this, e);
			}
		}

		/// <summary>
		/// Like every property below, this is a direct wrapper over one field. The setter accepts
		/// any int, including zero or negative values, and the getter returns it unchanged.
		/// </summary>
		public int Audio_Codec_BPS
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.audioCodecBps;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.audioCodecBps = value;
			}
		}

		/// <summary>
		/// The value is stored as given. Nothing here checks it against Audio_Codec_SampleRate or
		/// Audio_Codec_BPS, so inconsistent combinations are accepted.
		/// </summary>
		public int Audio_Codec_Channels
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.audioCodecChannels;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.audioCodecChannels = value;
			}
		}

		/// <summary>
		/// Localizable(false), from System.ComponentModel, tells designers and localization tools
		/// that this string is not to be translated. Null and empty strings are stored as they are.
		/// </summary>
		[Localizable(false)]
		public string Audio_Codec_Name
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.audioCodecName;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.audioCodecName = value;
			}
		}

		public int Audio_Codec_SampleRate
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.audioCodecSampleRate;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.audioCodecSampleRate = value;
			}
		}

		/// <summary>
		/// This is only a flag held for later reads. Changing it has no immediate effect on any
		/// work in progress, because the setter does nothing but assign the field.
		/// </summary>
		public bool Audio_Effects_Enabled
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.audioEffectsEnabled;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.audioEffectsEnabled = value;
			}
		}

		/// <summary>
		/// Stored independently of Audio_LAME_VBR_Mode and the VBR bitrate properties. Which of
		/// these settings applies is not decided anywhere in this file.
		/// </summary>
		public int Audio_LAME_CBR_Bitrate
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.audioLameCbrBitrate;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.audioLameCbrBitrate = value;
			}
		}

		public VFLameChannelsMode Audio_LAME_Channels_Mode
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.audioLameChannelsMode;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.audioLameChannelsMode = value;
			}
		}

		public bool Audio_LAME_Copyright
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.audioLameCopyright;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.audioLameCopyright = value;
			}
		}

		public bool Audio_LAME_CRC_Protected
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.audioLameCrcProtected;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.audioLameCrcProtected = value;
			}
		}

		public bool Audio_LAME_Disable_Short_Blocks
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.audioLameDisableShortBlocks;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.audioLameDisableShortBlocks = value;
			}
		}

		public bool Audio_LAME_Enable_Xing_VBR_Tag
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.audioLameEnableXingVbrTag;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.audioLameEnableXingVbrTag = value;
			}
		}

		/// <summary>
		/// Any int is stored here. No clamping to a quality range happens in this accessor.
		/// </summary>
		public int Audio_LAME_Encoding_Quality
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.audioLameEncodingQuality;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.audioLameEncodingQuality = value;
			}
		}

		public bool Audio_LAME_Force_Mono
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.audioLameForceMono;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.audioLameForceMono = value;
			}
		}

		public bool Audio_LAME_Keep_All_Frequencies
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.audioLameKeepAllFrequencies;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.audioLameKeepAllFrequencies = value;
			}
		}

		public bool Audio_LAME_Mode_Fixed
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.audioLameModeFixed;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.audioLameModeFixed = value;
			}
		}

		public bool Audio_LAME_Original
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.audioLameOriginal;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.audioLameOriginal = value;
			}
		}

		public int Audio_LAME_Sample_Rate
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.audioLameSampleRate;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.audioLameSampleRate = value;
			}
		}

		public bool Audio_LAME_Strictly_Enforce_VBR_Min_Bitrate
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.audioLameStrictlyEnforceVbrMinBitrate;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.audioLameStrictlyEnforceVbrMinBitrate = value;
			}
		}

		public bool Audio_LAME_Strict_ISO_Compliance
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.audioLameStrictIsoCompliance;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.audioLameStrictIsoCompliance = value;
			}
		}

		public bool Audio_LAME_UseInAVI
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.audioLameUseInAvi;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.audioLameUseInAvi = value;
			}
		}

		/// <summary>
		/// Minimum and maximum are separate fields, and nothing here keeps
		/// Audio_LAME_VBR_Min_Bitrate at or below this value. For example, a minimum of 320 and a
		/// maximum of 128 would both be stored exactly as given.
		/// </summary>
		public int Audio_LAME_VBR_Max_Bitrate
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.audioLameVbrMaxBitrate;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.audioLameVbrMaxBitrate = value;
			}
		}

		public int Audio_LAME_VBR_Min_Bitrate
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.audioLameVbrMinBitrate;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.audioLameVbrMinBitrate = value;
			}
		}

		public bool Audio_LAME_VBR_Mode
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.audioLameVbrMode;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.audioLameVbrMode = value;
			}
		}

		public int Audio_LAME_VBR_Quality
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.audioLameVbrQuality;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.audioLameVbrQuality = value;
			}
		}

		public bool Audio_LAME_Voice_Encoding_Mode
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.audioLameVoiceEncodingMode;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.audioLameVoiceEncodingMode = value;
			}
		}

		/// <summary>
		/// The three bitrate properties and Audio_OggVorbis_Mode are independent fields. Setting
		/// one never adjusts another, so the caller is responsible for keeping them consistent.
		/// </summary>
		public int Audio_OggVorbis_AvgBitRate
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.audioOggVorbisAvgBitRate;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.audioOggVorbisAvgBitRate = value;
			}
		}

		public int Audio_OggVorbis_MaxBitRate
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.audioOggVorbisMaxBitRate;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.audioOggVorbisMaxBitRate = value;
			}
		}

		public int Audio_OggVorbis_MinBitRate
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.audioOggVorbisMinBitRate;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.audioOggVorbisMinBitRate = value;
			}
		}

		public VFVorbisMode Audio_OggVorbis_Mode
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.audioOggVorbisMode;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.audioOggVorbisMode = value;
			}
		}

		/// <summary>
		/// Unlike the other Ogg Vorbis settings, this is a double. Any value is stored, including
		/// negative numbers and NaN.
		/// </summary>
		public double Audio_OggVorbis_Quality
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.audioOggVorbisQuality;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.audioOggVorbisQuality = value;
			}
		}

		public bool Audio_Preview_Enabled
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.audioPreviewEnabled;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.audioPreviewEnabled = value;
			}
		}

		public bool Audio_Use_Compression
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.audioUseCompression;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.audioUseCompression = value;
			}
		}

		/// <summary>
		/// Held as a plain string. This setter does not look the name up or check that such a codec
		/// exists, so it accepts any text.
		/// </summary>
		[Localizable(false)]
		public string Custom_Output_Audio_Codec
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.customOutputAudioCodec;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.customOutputAudioCodec = value;
			}
		}

		/// <summary>
		/// This is a flag separate from Custom_Output_Audio_Codec. Setting the name leaves this
		/// flag unchanged, and the reverse is also true.
		/// </summary>
		public bool Custom_Output_Audio_Codec_Use_Filters_Category
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.customOutputAudioCodecUseFiltersCategory;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.customOutputAudioCodecUseFiltersCategory = value;
			}
		}

		public bool Custom_Output_Mux_Filter_Is_Encoder
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.customOutputMuxFilterIsEncoder;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.customOutputMuxFilterIsEncoder = value;
			}
		}

		[Localizable(false)]
		public string Custom_Output_Mux_Filter_Name
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.customOutputMuxFilterName;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.customOutputMuxFilterName = value;
			}
		}

		public string Custom_Output_Special_FileWriter_Filter_Name
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.customOutputSpecialFileWriterFilterName;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.customOutputSpecialFileWriterFilterName = value;
			}
		}

		/// <summary>
		/// Kept apart from Custom_Output_Special_FileWriter_Filter_Name. Setting the name does not
		/// turn this flag on, so each one has to be set on its own.
		/// </summary>
		public bool Custom_Output_Special_FileWriter_Needed
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.customOutputSpecialFileWriterNeeded;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.customOutputSpecialFileWriterNeeded = value;
			}
		}

		[Localizable(false)]
		public string Custom_Output_Video_Codec
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.customOutputVideoCodec;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.customOutputVideoCodec = value;
			}
		}

		public bool Custom_Output_Video_Codec_Use_Filters_Category
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.customOutputVideoCodecUseFiltersCategory;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.customOutputVideoCodecUseFiltersCategory = value;
			}
		}

		/// <summary>
		/// Stored as given. The setter does not create the directory, normalise the path or check
		/// that it exists.
		/// </summary>
		[Localizable(false)]
		public string Debug_Dir
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.debugDir;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.debugDir = value;
			}
		}

		/// <summary>
		/// Only a stored flag; toggling it runs no code here.
		/// </summary>
		public bool Debug_Mode
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.debugMode;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.debugMode = value;
			}
		}

		/// <summary>
		/// The DV capture values are plain ints with no validation, stored separately from the
		/// general Audio_Codec_Channels and Audio_Codec_SampleRate settings.
		/// </summary>
		public int DV_Capture_Audio_Channels
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.dvCaptureAudioChannels;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.dvCaptureAudioChannels = value;
			}
		}

		public int DV_Capture_Audio_SampleRate
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.dvCaptureAudioSampleRate;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.dvCaptureAudioSampleRate = value;
			}
		}

		public bool DV_Capture_Type2
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.dvCaptureType2;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.dvCaptureType2 = value;
			}
		}

		/// <summary>
		/// The enum value is stored without checking that it is a defined member of
		/// VFDVVideoFormat. A cast integer outside the enum is therefore kept as it is.
		/// </summary>
		public VFDVVideoFormat DV_Capture_Video_Format
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.dvCaptureVideoFormat;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.dvCaptureVideoFormat = value;
			}
		}

		/// <summary>
		/// The backing field is named videoEditMode rather than mode, so look for that name when
		/// tracing where this setting is read.
		/// </summary>
		public VFVideoEditMode Mode
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.videoEditMode;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.videoEditMode = value;
			}
		}

		/// <summary>
		/// The setter does not check the path, create folders or touch the file. It only replaces
		/// the stored string.
		/// </summary>
		[Localizable(false)]
		public string Output_Filename
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.outputFilename;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.outputFilename = value;
			}
		}

		/// <summary>
		/// Stored independently of Output_Filename. No file extension is derived from this format
		/// or compared with it here.
		/// </summary>
		public VFVideoEditOutputFormat Output_Format
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.outputFormat;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.outputFormat = value;
			}
		}

		public bool Screen_Aspect_Ratio_Override
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.screenAspectRatioOverride;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.screenAspectRatioOverride = value;
			}
		}

		/// <summary>
		/// The X and Y parts are separate ints, and nothing rejects zero. A ratio such as 16 by 0
		/// would be stored as given, and Screen_Aspect_Ratio_Override is likewise set on its own.
		/// </summary>
		public int Screen_Aspect_Ratio_X
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.screenAspectRatioX;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.screenAspectRatioX = value;
			}
		}

		public int Screen_Aspect_Ratio_Y
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.screenAspectRatioY;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.screenAspectRatioY = value;
			}
		}

		public bool Screen_Flip_Horizontal
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.screenFlipHorizontal;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.screenFlipHorizontal = value;
			}
		}

		/// <summary>
		/// The horizontal and vertical flips are independent flags, so both can be true at once.
		/// </summary>
		public bool Screen_Flip_Vertical
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.screenFlipVertical;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.screenFlipVertical = value;
			}
		}

		/// <summary>
		/// Only a stored flag. No layout or resize happens when it changes.
		/// </summary>
		public bool Screen_Stretch
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.screenStretch;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.screenStretch = value;
			}
		}
	}
}
