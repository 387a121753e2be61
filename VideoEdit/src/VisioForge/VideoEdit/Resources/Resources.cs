/*
 * Holds the library's texts as static readonly string fields in two classes, messages in Resources
 * and eight numbered filter names in StringResources. A name mirrors its text, with single
 * underscores for spaces and a run of underscores for ': '; E_ names drop the E_ in their text and
 * keep their underscores. Being static readonly rather than const, the fields are not compile-time
 * constants, so they cannot serve as case labels or attribute arguments, and a text change needs
 * no rebuild of code that reads them.
 */
namespace VisioForge.VideoEdit.Resources
{
    /// <summary>
    /// Message texts of the library, each named by its identifier. Texts that are followed by a
    /// detail (a message, a file name or an id) end with a separator.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// Ends with ': ' so a detail follows directly: appending "bad index" gives
        /// "AddVideoEffects: bad index".
        /// </summary>
        internal static readonly string AddVideoEffects = "AddVideoEffects: ";
        /// <summary>
        /// No trailing separator, so anything appended runs straight on: appending "x" gives
        /// "Custom resizer usedx".
        /// </summary>
        internal static readonly string Custom_resizer_used = "Custom resizer used";
        /// <summary>
        /// Down to E_Video_Effects_Text_Logo_Plus_Parameters_Update each text is the name minus E_
        /// plus ': '; renaming a field leaves its text unchanged, so the two must be edited
        /// separately.
        /// </summary>
        internal static readonly string E_Video_Effect_Ex = "Video_Effect_Ex: ";
        internal static readonly string E_Video_Effects_Clear = "Video_Effects_Clear: ";
        /// <summary>
        /// The three deinterlace texts differ only in their last word: Blend, CAVT or Triangle.
        /// </summary>
        internal static readonly string E_Video_Effects_Deinterlace_Blend = "Video_Effects_Deinterlace_Blend: ";
        internal static readonly string E_Video_Effects_Deinterlace_CAVT = "Video_Effects_Deinterlace_CAVT: ";
        internal static readonly string E_Video_Effects_Deinterlace_Triangle = "Video_Effects_Deinterlace_Triangle: ";
        /// <summary>
        /// A search for "Denoise_CAST: " finds only this text, since the parameters text has
        /// _Parameters before its colon.
        /// </summary>
        internal static readonly string E_Video_Effects_Denoise_Adaptive = "Video_Effects_Denoise_Adaptive: ";
        internal static readonly string E_Video_Effects_Denoise_CAST = "Video_Effects_Denoise_CAST: ";
        internal static readonly string E_Video_Effects_Denoise_CAST_Parameters = "Video_Effects_Denoise_CAST_Parameters: ";
        internal static readonly string E_Video_Effects_Denoise_Mosquito = "Video_Effects_Denoise_Mosquito: ";
        /// <summary>
        /// Blue, Green and Red follow the alphabetical order of the whole class, not RGB order.
        /// </summary>
        internal static readonly string E_Video_Effects_Filter_Blue = "Video_Effects_Filter_Blue: ";
        internal static readonly string E_Video_Effects_Filter_Green = "Video_Effects_Filter_Green: ";
        internal static readonly string E_Video_Effects_Filter_Red = "Video_Effects_Filter_Red: ";
        internal static readonly string E_Video_Effects_Marble = "Video_Effects_Marble: ";
        internal static readonly string E_Video_Effects_Picture_Logo = "Video_Effects_Picture_Logo: ";
        internal static readonly string E_Video_Effects_Picture_Logo_Ex = "Video_Effects_Picture_Logo_Ex: ";
        internal static readonly string E_Video_Effects_Remove = "Video_Effects_Remove: ";
        internal static readonly string E_Video_Effects_ShakeDown = "Video_Effects_ShakeDown: ";
        internal static readonly string E_Video_Effects_Text_Logo = "Video_Effects_Text_Logo: ";
        internal static readonly string E_Video_Effects_Text_Logo_Plus = "Video_Effects_Text_Logo_Plus: ";
        /// <summary>
        /// Eight parameter texts, Effect through Update, each still ending ': ' so the detail can
        /// follow.
        /// </summary>
        internal static readonly string E_Video_Effects_Text_Logo_Plus_Parameters_Effect = "Video_Effects_Text_Logo_Plus_Parameters_Effect: ";
        internal static readonly string E_Video_Effects_Text_Logo_Plus_Parameters_Gradient = "Video_Effects_Text_Logo_Plus_Parameters_Gradient: ";
        internal static readonly string E_Video_Effects_Text_Logo_Plus_Parameters_Rect = "Video_Effects_Text_Logo_Plus_Parameters_Rect: ";
        internal static readonly string E_Video_Effects_Text_Logo_Plus_Parameters_Rotate = "Video_Effects_Text_Logo_Plus_Parameters_Rotate: ";
        internal static readonly string E_Video_Effects_Text_Logo_Plus_Parameters_Shape = "Video_Effects_Text_Logo_Plus_Parameters_Shape: ";
        internal static readonly string E_Video_Effects_Text_Logo_Plus_Parameters_Text = "Video_Effects_Text_Logo_Plus_Parameters_Text: ";
        internal static readonly string E_Video_Effects_Text_Logo_Plus_Parameters_Transparency = "Video_Effects_Text_Logo_Plus_Parameters_Transparency: ";
        internal static readonly string E_Video_Effects_Text_Logo_Plus_Parameters_Update = "Video_Effects_Text_Logo_Plus_Parameters_Update: ";
        /// <summary>
        /// Appending a message x gives "Exception: x".
        /// </summary>
        internal static readonly string ExceptionText = "Exception: ";
        /// <summary>
        /// No separator: the text is complete as written.
        /// </summary>
        internal static readonly string Input_files_not_found = "Input files not found";
        internal static readonly string OnVideoFrameBitmap = "OnVideoFrameBitmap: ";
        /// <summary>
        /// The four underscores in the name stand for the ': ' in the text, where other names use
        /// two.
        /// </summary>
        internal static readonly string Problem_with_adding_transitions____Timeline_object_is_null = "Problem with adding transitions: Timeline object is null";
        /// <summary>
        /// The fields are in ordinal order, where capitals sort before lower case, so
        /// Unable_to_ScrapIt precedes Unable_to_add.
        /// </summary>
        internal static readonly string Unable_to_ScrapIt = "Unable to ScrapIt";
        /// <summary>
        /// From here most texts are whole sentences with no trailing separator,
        /// Unable_to_add_input_file being the exception.
        /// </summary>
        internal static readonly string Unable_to_add_FFMPEG_encoder_filter = "Unable to add FFMPEG encoder filter";
        internal static readonly string Unable_to_add_Video_Effects_Pro_filter = "Unable to add Video Effects Pro filter";
        /// <summary>
        /// Ends with a plain space, not ': ': appending clip.avi gives "Unable to add input file
        /// clip.avi".
        /// </summary>
        internal static readonly string Unable_to_add_input_file = "Unable to add input file ";
        internal static readonly string Unable_to_add_source_object = "Unable to add source object";
        internal static readonly string Unable_to_connect_Color_Space_Converter_to_DES_video_output_pin = "Unable to connect Color Space Converter to DES video output pin";
        internal static readonly string Unable_to_connect_DV_video_encoder = "Unable to connect DV video encoder";
        internal static readonly string Unable_to_connect_WMV_Encoder_to_audio_source = "Unable to connect WMV Encoder to audio source";
        internal static readonly string Unable_to_connect_WMV_Encoder_to_video_source = "Unable to connect WMV Encoder to video source";
        internal static readonly string Unable_to_connect_audio_sample_grabber = "Unable to connect audio sample grabber";
        internal static readonly string Unable_to_connect_video_effects_filter = "Unable to connect video effects filter";
        internal static readonly string Unable_to_connect_video_filter = "Unable to connect video filter";
        internal static readonly string Unable_to_connect_video_in_to_WMV_encoder = "Unable to connect video in to WMV encoder";
        internal static readonly string Unable_to_connect_video_renderer = "Unable to connect video renderer";
        internal static readonly string Unable_to_create_WMV_encoder = "Unable to create WMV encoder";
        internal static readonly string Unable_to_create_output_file = "Unable to create output file";
        /// <summary>
        /// The double underscore marks ': ', and the single underscores inside
        /// TIMELINE_MAJOR_TYPE_SOURCE become spaces in the text.
        /// </summary>
        internal static readonly string Unable_to_create_timeline_source__TIMELINE_MAJOR_TYPE_SOURCE = "Unable to create timeline source: TIMELINE MAJOR TYPE SOURCE";
        internal static readonly string Unable_to_create_video_filter = "Unable to create video filter";
        /// <summary>
        /// Same pattern as the timeline source text: a double underscore for ': ', then the type
        /// words joined by spaces.
        /// </summary>
        internal static readonly string Unable_to_create_video_track__TIMELINE_MAJOR_TYPE_TRACK = "Unable to create video track: TIMELINE MAJOR TYPE TRACK";
        internal static readonly string Unable_to_get_IAMTimelineComp_interface = "Unable to get IAMTimelineComp interface";
        internal static readonly string Unable_to_get_IAMTimelineSrc_interface = "Unable to get IAMTimelineSrc interface";
        internal static readonly string Unable_to_get_IFilterGraph2_from_IGraphBuilder_interface = "Unable to get IFilterGraph2 from IGraphBuilder interface";
        internal static readonly string Unable_to_get_IRenderEngine2_interface = "Unable to get IRenderEngine2 interface";
        /// <summary>
        /// Eight separate fields for groups 1 to 8 with no indexed lookup; choosing by group number
        /// means picking among them, and a ninth group needs a new field.
        /// </summary>
        internal static readonly string Unable_to_get_audio_group_1_output_pin = "Unable to get audio group 1 output pin";
        internal static readonly string Unable_to_get_audio_group_2_output_pin = "Unable to get audio group 2 output pin";
        internal static readonly string Unable_to_get_audio_group_3_output_pin = "Unable to get audio group 3 output pin";
        internal static readonly string Unable_to_get_audio_group_4_output_pin = "Unable to get audio group 4 output pin";
        internal static readonly string Unable_to_get_audio_group_5_output_pin = "Unable to get audio group 5 output pin";
        internal static readonly string Unable_to_get_audio_group_6_output_pin = "Unable to get audio group 6 output pin";
        internal static readonly string Unable_to_get_audio_group_7_output_pin = "Unable to get audio group 7 output pin";
        internal static readonly string Unable_to_get_audio_group_8_output_pin = "Unable to get audio group 8 output pin";
        internal static readonly string Unable_to_get_filter_graph = "Unable to get filter graph";
        /// <summary>
        /// First, last and plain video-track texts share the ": IAMTimelineTrack" ending that the
        /// double underscore encodes.
        /// </summary>
        internal static readonly string Unable_to_get_first_video_track__IAMTimelineTrack = "Unable to get first video track: IAMTimelineTrack";
        internal static readonly string Unable_to_get_group_count = "Unable to get group count";
        internal static readonly string Unable_to_get_last_video_track__IAMTimelineTrack = "Unable to get last video track: IAMTimelineTrack";
        internal static readonly string Unable_to_get_timeline_group_count = "Unable to get timeline group count";
        internal static readonly string Unable_to_get_video_filter_input_pin = "Unable to get video filter input pin";
        internal static readonly string Unable_to_get_video_filter_output_pin = "Unable to get video filter output pin";
        internal static readonly string Unable_to_get_video_group_output_pin = "Unable to get video group output pin";
        internal static readonly string Unable_to_get_video_track__IAMTimelineTrack = "Unable to get video track: IAMTimelineTrack";
        /// <summary>
        /// One init text per encoder kind, none ending in a separator.
        /// </summary>
        internal static readonly string Unable_to_init_ACM_Encoder = "Unable to init ACM Encoder";
        internal static readonly string Unable_to_init_AVI_output = "Unable to init AVI output";
        internal static readonly string Unable_to_init_Custom_Output_Encoder = "Unable to init Custom Output Encoder";
        internal static readonly string Unable_to_init_DV_encoder = "Unable to init DV encoder";
        internal static readonly string Unable_to_init_LAME_encoder = "Unable to init LAME encoder";
        internal static readonly string Unable_to_init_OGG_Vorbis_encoder = "Unable to init OGG Vorbis encoder";
        internal static readonly string Unable_to_init_Windows_Media_encoder = "Unable to init Windows Media encoder";
        internal static readonly string Unable_to_initiate_dsSource = "Unable to initiate dsSource";
        internal static readonly string Unable_to_insert_video_track = "Unable to insert video track";
        internal static readonly string Unable_to_query_IMediaControl_interface = "Unable to query IMediaControl interface";
        internal static readonly string Unable_to_query_IMediaEventEx_interface = "Unable to query IMediaEventEx interface";
        internal static readonly string Unable_to_set_custom_resizer_filter_CLSID = "Unable to set custom resizer filter CLSID";
        internal static readonly string Unable_to_set_default_FSP = "Unable to set default FSP";
        internal static readonly string Unable_to_set_dynamic_reconnection_settings = "Unable to set dynamic reconnection settings";
        internal static readonly string Unable_to_set_filter_graph = "Unable to set filter graph";
        internal static readonly string Unable_to_set_media_name = "Unable to set media name";
        internal static readonly string Unable_to_set_stretch_mode = "Unable to set stretch mode";
        internal static readonly string Unable_to_set_timeline_object = "Unable to set timeline object";
        internal static readonly string Video_stream_not_found = "Video stream not found";
        /// <summary>
        /// Lower-case names sort after every capitalised one, which is why this and the next field
        /// come last; this text also starts lower case.
        /// </summary>
        internal static readonly string timeline_group_is_null = "timeline group is null";
        /// <summary>
        /// Ends with "id " so a number follows: appending 3 gives "Unable to add transition, id 3";
        /// the text starts with a capital although the name does not.
        /// </summary>
        internal static readonly string unable_to_add_transition_id = "Unable to add transition, id ";
    }

    /// <summary>Names given to the audio output and audio effect filters of the eight audio streams.</summary>
    internal static class StringResources
    {
        /// <summary>
        /// The number in each text matches the field's suffix, 1 to 8.
        /// </summary>
        internal static readonly string SampleGrabberAudio1 = "Audio output 1";
        internal static readonly string SampleGrabberAudio2 = "Audio output 2";
        internal static readonly string SampleGrabberAudio3 = "Audio output 3";
        internal static readonly string SampleGrabberAudio4 = "Audio output 4";
        internal static readonly string SampleGrabberAudio5 = "Audio output 5";
        internal static readonly string SampleGrabberAudio6 = "Audio output 6";
        internal static readonly string SampleGrabberAudio7 = "Audio output 7";
        internal static readonly string SampleGrabberAudio8 = "Audio output 8";
        /// <summary>
        /// Same 1 to 8 numbering as the outputs above; as separate fields rather than an array they
        /// cannot be looped over by index without a hand-built list.
        /// </summary>
        internal static readonly string SampleGrabberAudioEffects1 = "Audio effects 1";
        internal static readonly string SampleGrabberAudioEffects2 = "Audio effects 2";
        internal static readonly string SampleGrabberAudioEffects3 = "Audio effects 3";
        internal static readonly string SampleGrabberAudioEffects4 = "Audio effects 4";
        internal static readonly string SampleGrabberAudioEffects5 = "Audio effects 5";
        internal static readonly string SampleGrabberAudioEffects6 = "Audio effects 6";
        internal static readonly string SampleGrabberAudioEffects7 = "Audio effects 7";
        internal static readonly string SampleGrabberAudioEffects8 = "Audio effects 8";
    }
}
