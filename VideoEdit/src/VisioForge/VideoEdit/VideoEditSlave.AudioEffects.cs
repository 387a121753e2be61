/*
 * Adds audio filters to, and sets fade volumes on, eight per-stream effect chains held in the
 * fields dsAudioEffects1 through dsAudioEffects8. A stream index from 0 to 7 selects one chain,
 * and -1 applies the same operation to all eight in order. Any other negative index makes either
 * method return without effect. Both methods first check a FeatureGate.StringTable call and do
 * nothing when it returns false. Audio_Effects_Add builds a VFDSPFilter, appends it to a chain and
 * then sets its time range. The fade method looks up a filter by its position in a chain, so the
 * filter must be added before its fades can be set.
 */
using System;
using System.Runtime.CompilerServices;
using VisioForge.MediaFramework.AudioEffects;
using VisioForge.MediaFramework.Classes;
using VisioForge.Types;

namespace VisioForge.VideoEdit
{
    public sealed partial class VideoEditSlave : IDisposable
    {
        /// <summary>
        /// Adds additional audio effect filter (DirectSound API is used).
        /// </summary>
        /// <param name="streamIndex">You can pass -1 to apply filter to all streams</param>
        /// <param name="filterType">Filter type</param>
        /// <param name="enabled">Filter enabled by default?</param>
        /// <param name="startTime">Start time (ms)</param>
        /// <param name="stopTime">Stop time (ms)</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Audio_Effects_Add(int streamIndex, VFAudioEffectType filterType, bool enabled, int startTime, int stopTime)
        {
            // The gate call here takes argument 0. A false result ends the call before any filter
            // is built or any chain is touched.
            if (!FeatureGate.StringTable.eWgirByVv(0))
            {
                return;
            }

            // Only -1 and values from 0 upward pass; for example, -2 returns here with nothing
            // added. Values above 7 also pass this check but match no case in the switch below, so
            // they add nothing either.
            if (streamIndex < 0 && streamIndex != -1)
            {
                return;
            }

            // On the single-stream path the filter is built once and handed to exactly one chain,
            // chosen by the switch.
            if (streamIndex != -1)
            {
                VFDSPFilter xfilter = new VFDSPFilter();
                // The effect type is shifted by one when it is converted, so an input enum value
                // of 0 becomes DCFilterType value 1, 1 becomes 2, and so on. Renumbering either
                // enum breaks this mapping.
                xfilter.FilterType = (DCFilterType)((int)filterType + 1);
                // EnabledDefault, StartTime and StopTime are stored on the filter object before it
                // is added. The same start and stop times are passed again to Filters_SetTime
                // after the add.
                xfilter.EnabledDefault = enabled;
                xfilter.StartTime = startTime;
                xfilter.StopTime = stopTime;

                // There is no default case, so a streamIndex of 8 or more falls through the switch
                // and reaches the return with no chain changed and no error reported.
                switch (streamIndex)
                {
                    case 0:
                        dsAudioEffects1.Filters_Add(xfilter);
                        // The count is read after Filters_Add, so the index passed is the last
                        // position in the chain at that moment. For example, if the count now
                        // reads 3, index 2 gets the time range. That position is what the fade
                        // method later expects as its id.
                        dsAudioEffects1.Filters_SetTime(dsAudioEffects1.Filters_Count() - 1, startTime, stopTime);
                        break;
                    // Cases 1 to 7 repeat case 0 for the later chains: stream index n maps to the
                    // field numbered n + 1, so index 1 uses dsAudioEffects2 and index 7 uses
                    // dsAudioEffects8.
                    case 1:
                        dsAudioEffects2.Filters_Add(xfilter);
                        dsAudioEffects2.Filters_SetTime(dsAudioEffects2.Filters_Count() - 1, startTime, stopTime);
                        break;
                    case 2:
                        dsAudioEffects3.Filters_Add(xfilter);
                        dsAudioEffects3.Filters_SetTime(dsAudioEffects3.Filters_Count() - 1, startTime, stopTime);
                        break;
                    case 3:
                        dsAudioEffects4.Filters_Add(xfilter);
                        dsAudioEffects4.Filters_SetTime(dsAudioEffects4.Filters_Count() - 1, startTime, stopTime);
                        break;
                    case 4:
                        dsAudioEffects5.Filters_Add(xfilter);
                        dsAudioEffects5.Filters_SetTime(dsAudioEffects5.Filters_Count() - 1, startTime, stopTime);
                        break;
                    case 5:
                        dsAudioEffects6.Filters_Add(xfilter);
                        dsAudioEffects6.Filters_SetTime(dsAudioEffects6.Filters_Count() - 1, startTime, stopTime);
                        break;
                    case 6:
                        dsAudioEffects7.Filters_Add(xfilter);
                        dsAudioEffects7.Filters_SetTime(dsAudioEffects7.Filters_Count() - 1, startTime, stopTime);
                        break;
                    case 7:
                        dsAudioEffects8.Filters_Add(xfilter);
                        dsAudioEffects8.Filters_SetTime(dsAudioEffects8.Filters_Count() - 1, startTime, stopTime);
                        break;
                }

                // This return keeps a single-stream call from also running the all-streams block
                // below.
                return;
            }

            // For -1, each of the eight chains receives its own new VFDSPFilter with identical
            // settings, rather than one shared object. The filters are added in chain order from 1
            // to 8.
            VFDSPFilter xfilter1 = new VFDSPFilter();
            xfilter1.FilterType = (DCFilterType)((int)filterType + 1);
            xfilter1.EnabledDefault = enabled;
            xfilter1.StartTime = startTime;
            xfilter1.StopTime = stopTime;
            dsAudioEffects1.Filters_Add(xfilter1);
            // The last-index pattern is repeated per chain because each chain keeps its own count.
            // If the chains already held different numbers of filters, the index passed here
            // differs from chain to chain.
            dsAudioEffects1.Filters_SetTime(dsAudioEffects1.Filters_Count() - 1, startTime, stopTime);

            VFDSPFilter xfilter2 = new VFDSPFilter();
            xfilter2.FilterType = (DCFilterType)((int)filterType + 1);
            xfilter2.EnabledDefault = enabled;
            xfilter2.StartTime = startTime;
            xfilter2.StopTime = stopTime;
            dsAudioEffects2.Filters_Add(xfilter2);
            dsAudioEffects2.Filters_SetTime(dsAudioEffects2.Filters_Count() - 1, startTime, stopTime);

            VFDSPFilter xfilter3 = new VFDSPFilter();
            xfilter3.FilterType = (DCFilterType)((int)filterType + 1);
            xfilter3.EnabledDefault = enabled;
            xfilter3.StartTime = startTime;
            xfilter3.StopTime = stopTime;
            dsAudioEffects3.Filters_Add(xfilter3);
            dsAudioEffects3.Filters_SetTime(dsAudioEffects3.Filters_Count() - 1, startTime, stopTime);

            VFDSPFilter xfilter4 = new VFDSPFilter();
            xfilter4.FilterType = (DCFilterType)((int)filterType + 1);
            xfilter4.EnabledDefault = enabled;
            xfilter4.StartTime = startTime;
            xfilter4.StopTime = stopTime;
            dsAudioEffects4.Filters_Add(xfilter4);
            dsAudioEffects4.Filters_SetTime(dsAudioEffects4.Filters_Count() - 1, startTime, stopTime);

            VFDSPFilter xfilter5 = new VFDSPFilter();
            xfilter5.FilterType = (DCFilterType)((int)filterType + 1);
            xfilter5.EnabledDefault = enabled;
            xfilter5.StartTime = startTime;
            xfilter5.StopTime = stopTime;
            dsAudioEffects5.Filters_Add(xfilter5);
            dsAudioEffects5.Filters_SetTime(dsAudioEffects5.Filters_Count() - 1, startTime, stopTime);

            VFDSPFilter xfilter6 = new VFDSPFilter();
            xfilter6.FilterType = (DCFilterType)((int)filterType + 1);
            xfilter6.EnabledDefault = enabled;
            xfilter6.StartTime = startTime;
            xfilter6.StopTime = stopTime;
            dsAudioEffects6.Filters_Add(xfilter6);
            dsAudioEffects6.Filters_SetTime(dsAudioEffects6.Filters_Count() - 1, startTime, stopTime);

            VFDSPFilter xfilter7 = new VFDSPFilter();
            xfilter7.FilterType = (DCFilterType)((int)filterType + 1);
            xfilter7.EnabledDefault = enabled;
            xfilter7.StartTime = startTime;
            xfilter7.StopTime = stopTime;
            dsAudioEffects7.Filters_Add(xfilter7);
            dsAudioEffects7.Filters_SetTime(dsAudioEffects7.Filters_Count() - 1, startTime, stopTime);

            VFDSPFilter xfilter8 = new VFDSPFilter();
            xfilter8.FilterType = (DCFilterType)((int)filterType + 1);
            xfilter8.EnabledDefault = enabled;
            xfilter8.StartTime = startTime;
            xfilter8.StopTime = stopTime;
            dsAudioEffects8.Filters_Add(xfilter8);
            // This is the last of the eight chains; the method returns after it without reporting
            // the indexes the new filters received.
            dsAudioEffects8.Filters_SetTime(dsAudioEffects8.Filters_Count() - 1, startTime, stopTime);
        }

        /// <summary>
        /// Sets fade IN/OUT property for specified filter.
        /// </summary>
        /// <param name="streamIndex">You can pass -1 to apply to all streams</param>
        /// <param name="id">Filter identifier (ID)</param>
        /// <param name="startVolume">Start effect value</param>
        /// <param name="stopVolume">End effect value</param>
        /// <param name="separate">Separate left and right channels</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Audio_Effects_Fades(int streamIndex, int id, int startVolume, int stopVolume, bool separate)
        {
            // The gate call here takes argument 4. When it returns false, the whole body is
            // skipped and the method returns silently.
            if (FeatureGate.StringTable.eWgirByVv(4))
            {
                // Any exception raised while reading or updating filters is caught by the empty
                // catch below and discarded, so callers get no signal that an update failed part
                // way. With -1, chains processed before the failure keep their new values while
                // later ones stay unchanged.
                try
                {
                    // The stream rule matches the add method: -1 means all chains and 0 to 7 means
                    // one chain. Other negative values return at once, and values of 8 or more
                    // match no case and change nothing.
                    if (streamIndex < 0 && streamIndex != -1)
                    {
                        return;
                    }

                    if (streamIndex != -1)
                    {
                        switch (streamIndex)
                        {
                            case 0:
                                // id is used as a position in the chain and is compared only with
                                // Filters_Count(). An id equal to or above the count leaves this
                                // chain unchanged without error.
                                if (id < this.dsAudioEffects1.Filters_Count())
                                {
                                    VFDSPFilter vfdspfilter = this.dsAudioEffects1.Filters_Get(id);
                                    // Three fade settings are written on the filter returned by
                                    // Filters_Get: whether left and right channels are handled
                                    // separately, and the start and stop volumes. The volumes are
                                    // stored as given, with no range check in this method.
                                    vfdspfilter.Fades_Separate = separate;
                                    vfdspfilter.Fades_StartVolume = startVolume;
                                    vfdspfilter.Fades_StopVolume = stopVolume;
                                }
                                break;
                            // Stream index 1 maps to dsAudioEffects2, and the remaining cases
                            // follow the same n + 1 numbering up to index 7 and dsAudioEffects8.
                            case 1:
                                if (id < this.dsAudioEffects2.Filters_Count())
                                {
                                    VFDSPFilter vfdspfilter2 = this.dsAudioEffects2.Filters_Get(id);
                                    vfdspfilter2.Fades_Separate = separate;
                                    vfdspfilter2.Fades_StartVolume = startVolume;
                                    vfdspfilter2.Fades_StopVolume = stopVolume;
                                }
                                break;
                            case 2:
                                if (id < this.dsAudioEffects3.Filters_Count())
                                {
                                    VFDSPFilter vfdspfilter3 = this.dsAudioEffects3.Filters_Get(id);
                                    vfdspfilter3.Fades_Separate = separate;
                                    vfdspfilter3.Fades_StartVolume = startVolume;
                                    vfdspfilter3.Fades_StopVolume = stopVolume;
                                }
                                break;
                            case 3:
                                if (id < this.dsAudioEffects4.Filters_Count())
                                {
                                    VFDSPFilter vfdspfilter4 = this.dsAudioEffects4.Filters_Get(id);
                                    vfdspfilter4.Fades_Separate = separate;
                                    vfdspfilter4.Fades_StartVolume = startVolume;
                                    vfdspfilter4.Fades_StopVolume = stopVolume;
                                }
                                break;
                            case 4:
                                if (id < this.dsAudioEffects5.Filters_Count())
                                {
                                    VFDSPFilter vfdspfilter5 = this.dsAudioEffects5.Filters_Get(id);
                                    vfdspfilter5.Fades_Separate = separate;
                                    vfdspfilter5.Fades_StartVolume = startVolume;
                                    vfdspfilter5.Fades_StopVolume = stopVolume;
                                }
                                break;
                            case 5:
                                if (id < this.dsAudioEffects6.Filters_Count())
                                {
                                    VFDSPFilter vfdspfilter6 = this.dsAudioEffects6.Filters_Get(id);
                                    vfdspfilter6.Fades_Separate = separate;
                                    vfdspfilter6.Fades_StartVolume = startVolume;
                                    vfdspfilter6.Fades_StopVolume = stopVolume;
                                }
                                break;
                            case 6:
                                if (id < this.dsAudioEffects7.Filters_Count())
                                {
                                    VFDSPFilter vfdspfilter7 = this.dsAudioEffects7.Filters_Get(id);
                                    vfdspfilter7.Fades_Separate = separate;
                                    vfdspfilter7.Fades_StartVolume = startVolume;
                                    vfdspfilter7.Fades_StopVolume = stopVolume;
                                }
                                break;
                            case 7:
                                if (id < this.dsAudioEffects8.Filters_Count())
                                {
                                    VFDSPFilter vfdspfilter8 = this.dsAudioEffects8.Filters_Get(id);
                                    vfdspfilter8.Fades_Separate = separate;
                                    vfdspfilter8.Fades_StartVolume = startVolume;
                                    vfdspfilter8.Fades_StopVolume = stopVolume;
                                }
                                break;
                        }
                    }
                    else
                    {
                        // For -1, every chain is checked on its own, so chains with too few
                        // filters are skipped while the rest are updated. If the chains were
                        // filled differently, the same id can address different filters in
                        // different chains.
                        if (id < this.dsAudioEffects1.Filters_Count())
                        {
                            VFDSPFilter vfdspfilter11 = this.dsAudioEffects1.Filters_Get(id);
                            vfdspfilter11.Fades_Separate = separate;
                            vfdspfilter11.Fades_StartVolume = startVolume;
                            vfdspfilter11.Fades_StopVolume = stopVolume;
                        }
                        if (id < this.dsAudioEffects2.Filters_Count())
                        {
                            VFDSPFilter vfdspfilter12 = this.dsAudioEffects2.Filters_Get(id);
                            vfdspfilter12.Fades_Separate = separate;
                            vfdspfilter12.Fades_StartVolume = startVolume;
                            vfdspfilter12.Fades_StopVolume = stopVolume;
                        }
                        if (id < this.dsAudioEffects3.Filters_Count())
                        {
                            VFDSPFilter vfdspfilter13 = this.dsAudioEffects3.Filters_Get(id);
                            vfdspfilter13.Fades_Separate = separate;
                            vfdspfilter13.Fades_StartVolume = startVolume;
                            vfdspfilter13.Fades_StopVolume = stopVolume;
                        }
                        if (id < this.dsAudioEffects4.Filters_Count())
                        {
                            VFDSPFilter vfdspfilter14 = this.dsAudioEffects4.Filters_Get(id);
                            vfdspfilter14.Fades_Separate = separate;
                            vfdspfilter14.Fades_StartVolume = startVolume;
                            vfdspfilter14.Fades_StopVolume = stopVolume;
                        }
                        if (id < this.dsAudioEffects5.Filters_Count())
                        {
                            VFDSPFilter vfdspfilter15 = this.dsAudioEffects5.Filters_Get(id);
                            vfdspfilter15.Fades_Separate = separate;
                            vfdspfilter15.Fades_StartVolume = startVolume;
                            vfdspfilter15.Fades_StopVolume = stopVolume;
                        }
                        if (id < this.dsAudioEffects6.Filters_Count())
                        {
                            VFDSPFilter vfdspfilter16 = this.dsAudioEffects6.Filters_Get(id);
                            vfdspfilter16.Fades_Separate = separate;
                            vfdspfilter16.Fades_StartVolume = startVolume;
                            vfdspfilter16.Fades_StopVolume = stopVolume;
                        }
                        if (id < this.dsAudioEffects7.Filters_Count())
                        {
                            VFDSPFilter vfdspfilter17 = this.dsAudioEffects7.Filters_Get(id);
                            vfdspfilter17.Fades_Separate = separate;
                            vfdspfilter17.Fades_StartVolume = startVolume;
                            vfdspfilter17.Fades_StopVolume = stopVolume;
                        }
                        // The eighth chain is checked last. After it the try block ends and the
                        // method returns without saying how many chains were actually updated.
                        if (id < this.dsAudioEffects8.Filters_Count())
                        {
                            VFDSPFilter vfdspfilter18 = this.dsAudioEffects8.Filters_Get(id);
                            vfdspfilter18.Fades_Separate = separate;
                            vfdspfilter18.Fades_StartVolume = startVolume;
                            vfdspfilter18.Fades_StopVolume = stopVolume;
                        }
                    }
                }
                catch
                {
                }
            }
        }
    }
}
