/*
 * Exposes DirectShow helpers on the editor: it reads and sets filter merits through FMeritManager,
 * converts the stored duration to milliseconds, and checks dsFilters for a few named muxer and
 * encoder filters. It also scans the system for video transform filters and adds each one not
 * found in FTrustedFilters to FProblemFilters. That list is shared state:
 * DirectShow_Filters_ProblemFilters_Fill clears and rebuilds it, and
 * DirectShow_Filters_ProblemFilters returns it, so the fill method has to run first. The
 * file-input methods only set default or reordered arguments and pass them on to the main input
 * routines.
 */
using DirectShowLib;
using System;
using System.Runtime.InteropServices.ComTypes;
using VisioForge.MediaFramework.DS;
using VisioForge.MediaFramework.Helpers;
using VisioForge.Types;

namespace VisioForge.VideoEdit
{
    public sealed partial class VideoEditSlave
    {
        #region Filters - Merits

        /// <summary>
        /// Return filter merit
        /// </summary>
        public uint DirectShow_Filter_Merit_Get(string name)
        {
            // Any exception from the merit lookup returns 0, so to the caller a failed lookup
            // looks the same as a registered merit of zero.
            try
            {
                return FMeritManager.GetFilterMerit(name, "");
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Set filter merit by name
        /// </summary>       
        public bool DirectShow_Filter_Merit_Set(string name, uint merit)
        {
            // Any exception while writing the merit returns false, the same result as a set that
            // did not succeed.
            try
            {
                return FMeritManager.SetFilterMerit(name, "", merit);
            }
            catch
            {
                return false;
            }
        }

        #endregion

        /// <summary>
        /// Return duration in ms
        /// </summary>
        /// <returns>Duration in ms</returns>
        public int Duration()
        {
            // Dividing by 10000 turns DirectShow reference time (units of 100 nanoseconds) into
            // milliseconds, and the cast to int drops the fraction: for example, 50,012,345
            // becomes 5001.2345 and then 5001 ms.
            return (int)(FDuration / 10000d);
        }

        #region Filters - Problem

        /// <summary>
        /// Return list of problem filters.
        /// </summary>
        public System.Collections.Generic.List<string> DirectShow_Filters_ProblemFilters()
        {
            try
            {
                // The field itself is returned, not a copy, so a caller that changes this list
                // changes FProblemFilters, and a later call to
                // DirectShow_Filters_ProblemFilters_Fill clears what the caller holds.
                return FProblemFilters;
            }
            catch
            {
                return new System.Collections.Generic.List<string>();
            }
        }

        /// <summary>
        /// Fill the list of the problem filters.
        /// </summary>
        public void DirectShow_Filters_ProblemFilters_Fill()
        {
            // EnumMatchingFilters takes media types as pairs of major type and subtype, so 82
            // GUIDs hold 41 pairs, and the counts passed later are Length / 2 = 41.
            Guid[] inputs = new Guid[82];
            Guid[] outputs = new Guid[82];
            // The zero pointer is passed as the fetched-count argument to IEnumMoniker.Next, which
            // is allowed when one item is requested at a time.
            IntPtr p = IntPtr.Zero;

            // Clearing first means repeated calls rebuild the list instead of adding the same
            // names again.
            FProblemFilters.Clear();

            IFilterMapper2 mapper = (IFilterMapper2)new FilterMapper2();
            IEnumMoniker enumerator = null;

            // Even indexes always hold the Video major type and the odd index after each one holds
            // a subtype, so pair k sits at indexes 2k and 2k+1.
            inputs[0] = MediaType.Video;
            inputs[1] = MediaSubType.CLPL;
            inputs[2] = MediaType.Video;
            inputs[3] = MediaSubType.YUYV;
            inputs[4] = MediaType.Video;
            inputs[5] = MediaSubType.IYUV;
            inputs[6] = MediaType.Video;
            inputs[7] = MediaSubType.YVU9;
            inputs[8] = MediaType.Video;
            inputs[9] = MediaSubType.Y411;
            inputs[10] = MediaType.Video;
            inputs[11] = MediaSubType.Y41P;
            inputs[12] = MediaType.Video;
            inputs[13] = MediaSubType.YUY2;
            inputs[14] = MediaType.Video;
            inputs[15] = MediaSubType.YVYU;
            inputs[16] = MediaType.Video;
            inputs[17] = MediaSubType.UYVY;
            inputs[18] = MediaType.Video;
            inputs[19] = MediaSubType.Y211;
            inputs[20] = MediaType.Video;
            inputs[21] = MediaSubType.CLJR;
            inputs[22] = MediaType.Video;
            inputs[23] = MediaSubType.IF09;
            inputs[24] = MediaType.Video;
            inputs[25] = MediaSubType.CPLA;
            inputs[26] = MediaType.Video;
            inputs[27] = MediaSubType.RGB1;
            inputs[28] = MediaType.Video;
            inputs[29] = MediaSubType.RGB4;
            inputs[30] = MediaType.Video;
            inputs[31] = MediaSubType.RGB8;
            inputs[32] = MediaType.Video;
            inputs[33] = MediaSubType.RGB565;
            inputs[34] = MediaType.Video;
            inputs[35] = MediaSubType.RGB555;
            inputs[36] = MediaType.Video;
            inputs[37] = MediaSubType.RGB24;
            inputs[38] = MediaType.Video;
            inputs[39] = MediaSubType.RGB32;
            inputs[40] = MediaType.Video;
            inputs[41] = MediaSubType.ARGB1555;
            inputs[42] = MediaType.Video;
            inputs[43] = MediaSubType.ARGB4444;
            inputs[44] = MediaType.Video;
            inputs[45] = MediaSubType.ARGB32;
            inputs[46] = MediaType.Video;
            inputs[47] = MediaSubType.YV12;
            inputs[48] = MediaType.Video;
            inputs[49] = MediaSubType.NV12;
            inputs[50] = MediaType.Video;
            inputs[51] = MediaSubType.AnalogVideo_NTSC_M;
            inputs[52] = MediaType.Video;
            inputs[53] = MediaSubType.AnalogVideo_PAL_B;
            inputs[54] = MediaType.Video;
            inputs[55] = MediaSubType.AnalogVideo_PAL_D;
            inputs[56] = MediaType.Video;
            inputs[57] = MediaSubType.AnalogVideo_PAL_G;
            inputs[58] = MediaType.Video;
            inputs[59] = MediaSubType.AnalogVideo_PAL_H;
            inputs[60] = MediaType.Video;
            inputs[61] = MediaSubType.AnalogVideo_PAL_I;
            inputs[62] = MediaType.Video;
            inputs[63] = MediaSubType.AnalogVideo_PAL_M;
            inputs[64] = MediaType.Video;
            inputs[65] = MediaSubType.AnalogVideo_PAL_N;
            inputs[66] = MediaType.Video;
            inputs[67] = MediaSubType.AnalogVideo_PAL_N_COMBO;
            inputs[68] = MediaType.Video;
            inputs[69] = MediaSubType.AnalogVideo_SECAM_B;
            inputs[70] = MediaType.Video;
            inputs[71] = MediaSubType.AnalogVideo_SECAM_D;
            inputs[72] = MediaType.Video;
            inputs[73] = MediaSubType.AnalogVideo_SECAM_G;
            inputs[74] = MediaType.Video;
            inputs[75] = MediaSubType.AnalogVideo_SECAM_H;
            inputs[76] = MediaType.Video;
            inputs[77] = MediaSubType.AnalogVideo_SECAM_K;
            inputs[78] = MediaType.Video;
            inputs[79] = MediaSubType.AnalogVideo_SECAM_K1;
            inputs[80] = MediaType.Video;
            inputs[81] = MediaSubType.AnalogVideo_SECAM_L;

            // The outputs repeat the same 41 pairs as the inputs, so a filter matches only if it
            // has an input pin and an output pin that both handle one of these video formats,
            // which makes it a video-to-video transform.
            outputs[0] = MediaType.Video;
            outputs[1] = MediaSubType.CLPL;
            outputs[2] = MediaType.Video;
            outputs[3] = MediaSubType.YUYV;
            outputs[4] = MediaType.Video;
            outputs[5] = MediaSubType.IYUV;
            outputs[6] = MediaType.Video;
            outputs[7] = MediaSubType.YVU9;
            outputs[8] = MediaType.Video;
            outputs[9] = MediaSubType.Y411;
            outputs[10] = MediaType.Video;
            outputs[11] = MediaSubType.Y41P;
            outputs[12] = MediaType.Video;
            outputs[13] = MediaSubType.YUY2;
            outputs[14] = MediaType.Video;
            outputs[15] = MediaSubType.YVYU;
            outputs[16] = MediaType.Video;
            outputs[17] = MediaSubType.UYVY;
            outputs[18] = MediaType.Video;
            outputs[19] = MediaSubType.Y211;
            outputs[20] = MediaType.Video;
            outputs[21] = MediaSubType.CLJR;
            outputs[22] = MediaType.Video;
            outputs[23] = MediaSubType.IF09;
            outputs[24] = MediaType.Video;
            outputs[25] = MediaSubType.CPLA;
            outputs[26] = MediaType.Video;
            outputs[27] = MediaSubType.RGB1;
            outputs[28] = MediaType.Video;
            outputs[29] = MediaSubType.RGB4;
            outputs[30] = MediaType.Video;
            outputs[31] = MediaSubType.RGB8;
            outputs[32] = MediaType.Video;
            outputs[33] = MediaSubType.RGB565;
            outputs[34] = MediaType.Video;
            outputs[35] = MediaSubType.RGB555;
            outputs[36] = MediaType.Video;
            outputs[37] = MediaSubType.RGB24;
            outputs[38] = MediaType.Video;
            outputs[39] = MediaSubType.RGB32;
            outputs[40] = MediaType.Video;
            outputs[41] = MediaSubType.ARGB1555;
            outputs[42] = MediaType.Video;
            outputs[43] = MediaSubType.ARGB4444;
            outputs[44] = MediaType.Video;
            outputs[45] = MediaSubType.ARGB32;
            outputs[46] = MediaType.Video;
            outputs[47] = MediaSubType.YV12;
            outputs[48] = MediaType.Video;
            outputs[49] = MediaSubType.NV12;
            outputs[50] = MediaType.Video;
            outputs[51] = MediaSubType.AnalogVideo_NTSC_M;
            outputs[52] = MediaType.Video;
            outputs[53] = MediaSubType.AnalogVideo_PAL_B;
            outputs[54] = MediaType.Video;
            outputs[55] = MediaSubType.AnalogVideo_PAL_D;
            outputs[56] = MediaType.Video;
            outputs[57] = MediaSubType.AnalogVideo_PAL_G;
            outputs[58] = MediaType.Video;
            outputs[59] = MediaSubType.AnalogVideo_PAL_H;
            outputs[60] = MediaType.Video;
            outputs[61] = MediaSubType.AnalogVideo_PAL_I;
            outputs[62] = MediaType.Video;
            outputs[63] = MediaSubType.AnalogVideo_PAL_M;
            outputs[64] = MediaType.Video;
            outputs[65] = MediaSubType.AnalogVideo_PAL_N;
            outputs[66] = MediaType.Video;
            outputs[67] = MediaSubType.AnalogVideo_PAL_N_COMBO;
            outputs[68] = MediaType.Video;
            outputs[69] = MediaSubType.AnalogVideo_SECAM_B;
            outputs[70] = MediaType.Video;
            outputs[71] = MediaSubType.AnalogVideo_SECAM_D;
            outputs[72] = MediaType.Video;
            outputs[73] = MediaSubType.AnalogVideo_SECAM_G;
            outputs[74] = MediaType.Video;
            outputs[75] = MediaSubType.AnalogVideo_SECAM_H;
            outputs[76] = MediaType.Video;
            outputs[77] = MediaSubType.AnalogVideo_SECAM_K;
            outputs[78] = MediaType.Video;
            outputs[79] = MediaSubType.AnalogVideo_SECAM_K1;
            outputs[80] = MediaType.Video;
            outputs[81] = MediaSubType.AnalogVideo_SECAM_L;

            // The arguments are: no flags, exact matching off (so wildcard pin types registered by
            // a filter also match), a minimum merit of Merit.Normal, an input pin required with no
            // medium or category limit, no requirement that the input be rendered, and an output
            // pin required with no medium or category limit. The returned HRESULT is not checked;
            // only the enumerator is tested.
            mapper.EnumMatchingFilters(
                out enumerator,
                0,
                false,
                Merit.Normal,
                true,
                inputs.Length / 2,
                inputs,
                null,
                null,
                false,
                true,
                outputs.Length / 2,
                outputs,
                null,
                null);

            // When no enumerator comes back, the scan is skipped and FProblemFilters stays empty.
            if (enumerator != null)
            {
                // Next fills a caller-supplied array, so one slot is enough when filters are
                // fetched one at a time.
                IMoniker[] mon = new IMoniker[1];

                // Next returns 0 (S_OK) only when it fetched the one requested moniker; S_FALSE or
                // an error ends the loop.
                while (enumerator.Next(1, mon, p) == 0)
                {
                    if (mon != null && mon[0] != null)
                    {
                        // Binding the moniker to storage as an IPropertyBag reads the filter's
                        // registered properties without creating the filter itself.
                        Guid iid = typeof(IPropertyBag).GUID;
                        object obj;
                        mon[0].BindToStorage(null, null, ref iid, out obj);

                        IPropertyBag bag = obj as IPropertyBag;

                        if (bag != null)
                        {
                            string name;

                            object objPropName;
                            // FriendlyName is the display name of the filter, and the trust check
                            // is done against this name.
                            bag.Read("FriendlyName", out objPropName, null);

                            name = objPropName.ToString();

                            // Names that are not in FTrustedFilters are added. If two registered
                            // filters share a friendly name, the name is added once for each of
                            // them.
                            if (FTrustedFilters.IndexOf(name) == -1)
                            {
                                FProblemFilters.Add(name);
                            }

                            // The property bag is released inside this branch because only a bag
                            // that was obtained needs to be released.
                            DSHelper.ReleaseCOM(bag);
                        }

                        // After the release, a new one-slot array is created so that the next call
                        // to Next writes into a fresh buffer.
                        DSHelper.ReleaseCOM(mon);
                        mon = new IMoniker[1];
                    }
                }
            }

            // The mapper is released once the whole enumeration has finished.
            DSHelper.ReleaseCOM(mapper);
        }
        #endregion

        #region Filters - Checks

        /// <summary>
        /// Check for the Matroska muxer
        /// </summary>
        /// <returns>True if filter is available</returns>
        public bool Filter_Exists_Matroska_Muxer()
        {
            // The result depends only on whether DSHelper.FilterExists finds this fixed name in
            // dsFilters.
            return DSHelper.FilterExists(dsFilters, "Matroska Muxer");
        }

        /// <summary>
        /// Check for the OGG muxer
        /// </summary>
        /// <returns>True if filter is available</returns>
        public bool Filter_Exists_OGG_Muxer()
        {
            // Same lookup as the Matroska check, using the OGG muxer name.
            return DSHelper.FilterExists(dsFilters, "OGG Muxer");
        }

        /// <summary>
        /// Check for the Vorbis encoder
        /// </summary>
        /// <returns>True if filter is available</returns>
        public bool Filter_Exists_Vorbis_Encoder()
        {
            // Same lookup, using the name "Vorbis".
            return DSHelper.FilterExists(dsFilters, "Vorbis");
        }

        #endregion       

        #region File Helpers

        /// <summary>
        /// Adds audio file (FULL INTERFACE)
        /// </summary>
        /// <param name="filename">audio file name</param>
        /// <param name="connectedVideoFile">connected video file name. Set empty to disconnected</param>
        public void Input_AddAudioFile(string filename, string connectedVideoFile)
        {
            // Passes -1 for the begin, end and timeline insert times. Following the argument order
            // that the eight-argument overload uses below, it then passes source stream 0, rate 1
            // and target stream 0.
            Input_AddAudioFileExtMain(filename, -1, -1, -1, connectedVideoFile, 0, 1, 0);
        }

        /// <summary>
        /// Adds audio file (FULL INTERFACE)
        /// </summary>
        /// <param name="filename">Audio file name.</param>
        /// <param name="fileBeginTime">File chunk start at time (ms).</param>
        /// <param name="fileEndTime">File chunk finish at time (ms).</param>
        /// <param name="timelineInsertTime">Timeline insert start time (ms).</param>
        /// <param name="connectedVideoFile">Connected video file name. Set empty to disconnect.</param>
        /// <param name="sourceStreamIndex">Source file audio stream index.</param>
        /// <param name="targetStreamIndex">Target audio stream index.</param>
        /// <param name="rate">Playback rate.</param>
        public void Input_AddAudioFile(string filename, int fileBeginTime, int fileEndTime, int timelineInsertTime, string connectedVideoFile, int sourceStreamIndex, int targetStreamIndex, double rate)
        {
            // The main routine takes rate before targetStreamIndex, so these two are swapped here
            // and the public parameter order differs from the order forwarded.
            Input_AddAudioFileExtMain(filename, fileBeginTime, fileEndTime, timelineInsertTime, connectedVideoFile, sourceStreamIndex, rate, targetStreamIndex);
        }

        /// <summary>
        /// Add image file
        /// </summary>
        /// <param name="filename">Image file name.</param>
        /// <param name="duration">Duration (ms).</param>
        /// <param name="timelineInsertTime">Time position of the image on timeline (ms).</param>
        /// <param name="stretchMode">Stretch mode.</param>
        public void Input_AddImageFile(string filename, int duration, int timelineInsertTime, VFVideoEditStretchMode stretchMode)
        {
            // This overload always passes 1 as the last argument to Input_AddImageFileMain; the
            // other values are forwarded unchanged.
            Input_AddImageFileMain(filename, duration, timelineInsertTime, stretchMode, 1);
        }
        #endregion
    }
}
