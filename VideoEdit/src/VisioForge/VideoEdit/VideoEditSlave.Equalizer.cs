/*
 * Routes enable, equalizer-setup and band-read requests to one or all of eight per-stream audio
 * effect chains, dsAudioEffects1 through dsAudioEffects8. streamIndex 0 to 7 picks one chain in
 * that order, and -1 picks all eight in turn. In every chain the effect is found by its position
 * id, and work is done only when id is below that chain's Filters_Count(), so a chain with fewer
 * effects is skipped rather than failing. All three methods wrap their work in an empty catch, so
 * no error ever reaches the caller. Only the enable call checks FAudioPresent first; the equalizer
 * calls go straight to the chains.
 */
using System;
using System.Runtime.CompilerServices;
using VisioForge.MediaFramework.AudioEffects;
using VisioForge.Types;

namespace VisioForge.VideoEdit
{
    public sealed partial class VideoEditSlave : IDisposable
    {
        /// <summary>
        /// Enables or disables audio effect by unique id
        /// </summary>
        /// <param name="streamIndex">Audio stream (0..7), or -1 for all streams</param>
        /// <param name="id">Unique effect id</param>
        /// <param name="enable">Enables or disables audio effect</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Audio_Effects_Enable(int streamIndex, int id, bool enable)
        {
            // Any exception from a chain is swallowed by the empty catch below, so the caller gets
            // no signal; with streamIndex -1, a throw in chain k leaves the chains before k
            // updated and those after it unchanged.
            try
            {
                // When FAudioPresent is false the call returns before any chain is touched, so
                // enabling or disabling an effect without audio does nothing.
                if (!FAudioPresent)
                {
                    return;
                }
                // -1 applies the same setting to all eight chains in order 1 to 8, each tested on
                // its own; e.g. for id 2 with chains holding 3, 1 and 4 effects, the first and
                // third change while the second is skipped.
                if (streamIndex == -1)
                {
                    if (id < this.dsAudioEffects1.Filters_Count())
                    {
                        this.dsAudioEffects1.Filters_Get(id).Enabled = enable;
                    }
                    if (id < this.dsAudioEffects2.Filters_Count())
                    {
                        this.dsAudioEffects2.Filters_Get(id).Enabled = enable;
                    }
                    if (id < this.dsAudioEffects3.Filters_Count())
                    {
                        this.dsAudioEffects3.Filters_Get(id).Enabled = enable;
                    }
                    if (id < this.dsAudioEffects4.Filters_Count())
                    {
                        this.dsAudioEffects4.Filters_Get(id).Enabled = enable;
                    }
                    if (id < this.dsAudioEffects5.Filters_Count())
                    {
                        this.dsAudioEffects5.Filters_Get(id).Enabled = enable;
                    }
                    if (id < this.dsAudioEffects6.Filters_Count())
                    {
                        this.dsAudioEffects6.Filters_Get(id).Enabled = enable;
                    }
                    if (id < this.dsAudioEffects7.Filters_Count())
                    {
                        this.dsAudioEffects7.Filters_Get(id).Enabled = enable;
                    }
                    // The return inside this last test ends the method just as falling out of the
                    // if would, since no chain follows dsAudioEffects8.
                    if (id < this.dsAudioEffects8.Filters_Count())
                    {
                        this.dsAudioEffects8.Filters_Get(id).Enabled = enable;
                        return;
                    }
                }
                else
                {
                    // Stream indexes map one-to-one onto chains, 0 to dsAudioEffects1 up to 7 to
                    // dsAudioEffects8; any other value matches no case, and the call silently does
                    // nothing.
                    switch (streamIndex)
                    {
                        case 0:
                            // An id at or above the chain's count takes the break and leaves the
                            // chain as it was; e.g. id 4 on a chain of 4 effects (positions 0 to
                            // 3) changes nothing.
                            if (id < this.dsAudioEffects1.Filters_Count())
                            {
                                this.dsAudioEffects1.Filters_Get(id).Enabled = enable;
                                // Returning after a hit and breaking after a miss both end the
                                // method, because nothing but the catch follows the switch.
                                return;
                            }
                            break;
                        case 1:
                            if (id < this.dsAudioEffects2.Filters_Count())
                            {
                                this.dsAudioEffects2.Filters_Get(id).Enabled = enable;
                                return;
                            }
                            break;
                        case 2:
                            if (id < this.dsAudioEffects3.Filters_Count())
                            {
                                this.dsAudioEffects3.Filters_Get(id).Enabled = enable;
                                return;
                            }
                            break;
                        case 3:
                            if (id < this.dsAudioEffects4.Filters_Count())
                            {
                                this.dsAudioEffects4.Filters_Get(id).Enabled = enable;
                                return;
                            }
                            break;
                        case 4:
                            if (id < this.dsAudioEffects5.Filters_Count())
                            {
                                this.dsAudioEffects5.Filters_Get(id).Enabled = enable;
                                return;
                            }
                            break;
                        case 5:
                            if (id < this.dsAudioEffects6.Filters_Count())
                            {
                                this.dsAudioEffects6.Filters_Get(id).Enabled = enable;
                                return;
                            }
                            break;
                        case 6:
                            if (id < this.dsAudioEffects7.Filters_Count())
                            {
                                this.dsAudioEffects7.Filters_Get(id).Enabled = enable;
                                return;
                            }
                            break;
                        case 7:
                            if (id < this.dsAudioEffects8.Filters_Count())
                            {
                                this.dsAudioEffects8.Filters_Get(id).Enabled = enable;
                                return;
                            }
                            break;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Set up equalizer in audio chain
        /// </summary>
        /// <param name="streamIndex">Audio stream (0..7), or -1 for all streams</param>
        /// <param name="id">Unique effect id</param>
        /// <param name="fftSize">FFT view size</param>
        /// <param name="separate">Separate processing flag</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Audio_Effects_Equalizer(int streamIndex, int id, VFFFTSize fftSize, bool separate)
        {
            // Only the FFT size and the separate flag are written here; unlike the enable call, no
            // FAudioPresent check is made, so the chains are reached directly whether or not audio
            // is present.
            try
            {
                if (streamIndex == -1)
                {
                    // Each chain is compared with its own Filters_Count(), so chains with fewer
                    // than id+1 effects are left alone while the others all receive the same FFT
                    // size and flag.
                    if (id < this.dsAudioEffects1.Filters_Count())
                    {
                        // Filters_Get is called once per property, and both writes go to the
                        // filter at position id; if the second write throws, the FFT size stays
                        // set while the separate flag keeps its old value.
                        this.dsAudioEffects1.Filters_Get(id).Equalizer_FFTSize = fftSize;
                        this.dsAudioEffects1.Filters_Get(id).Equalizer_Separate = separate;
                    }
                    if (id < this.dsAudioEffects2.Filters_Count())
                    {
                        this.dsAudioEffects2.Filters_Get(id).Equalizer_FFTSize = fftSize;
                        this.dsAudioEffects2.Filters_Get(id).Equalizer_Separate = separate;
                    }
                    if (id < this.dsAudioEffects3.Filters_Count())
                    {
                        this.dsAudioEffects3.Filters_Get(id).Equalizer_FFTSize = fftSize;
                        this.dsAudioEffects3.Filters_Get(id).Equalizer_Separate = separate;
                    }
                    if (id < this.dsAudioEffects4.Filters_Count())
                    {
                        this.dsAudioEffects4.Filters_Get(id).Equalizer_FFTSize = fftSize;
                        this.dsAudioEffects4.Filters_Get(id).Equalizer_Separate = separate;
                    }
                    if (id < this.dsAudioEffects5.Filters_Count())
                    {
                        this.dsAudioEffects5.Filters_Get(id).Equalizer_FFTSize = fftSize;
                        this.dsAudioEffects5.Filters_Get(id).Equalizer_Separate = separate;
                    }
                    if (id < this.dsAudioEffects6.Filters_Count())
                    {
                        this.dsAudioEffects6.Filters_Get(id).Equalizer_FFTSize = fftSize;
                        this.dsAudioEffects6.Filters_Get(id).Equalizer_Separate = separate;
                    }
                    if (id < this.dsAudioEffects7.Filters_Count())
                    {
                        this.dsAudioEffects7.Filters_Get(id).Equalizer_FFTSize = fftSize;
                        this.dsAudioEffects7.Filters_Get(id).Equalizer_Separate = separate;
                    }
                    if (id < this.dsAudioEffects8.Filters_Count())
                    {
                        this.dsAudioEffects8.Filters_Get(id).Equalizer_FFTSize = fftSize;
                        this.dsAudioEffects8.Filters_Get(id).Equalizer_Separate = separate;
                        // As in the enable call, this return comes after the last chain and skips
                        // no further work.
                        return;
                    }
                }
                else
                {
                    // Same one-to-one mapping from stream index to chain as in the enable call;
                    // indexes outside 0 to 7 leave every chain unchanged.
                    switch (streamIndex)
                    {
                        case 0:
                            // An id at or above this chain's count takes the break, and the FFT
                            // size and flag stay as they were.
                            if (id < this.dsAudioEffects1.Filters_Count())
                            {
                                this.dsAudioEffects1.Filters_Get(id).Equalizer_FFTSize = fftSize;
                                this.dsAudioEffects1.Filters_Get(id).Equalizer_Separate = separate;
                                return;
                            }
                            break;
                        case 1:
                            if (id < this.dsAudioEffects2.Filters_Count())
                            {
                                this.dsAudioEffects2.Filters_Get(id).Equalizer_FFTSize = fftSize;
                                this.dsAudioEffects2.Filters_Get(id).Equalizer_Separate = separate;
                                return;
                            }
                            break;
                        case 2:
                            if (id < this.dsAudioEffects3.Filters_Count())
                            {
                                this.dsAudioEffects3.Filters_Get(id).Equalizer_FFTSize = fftSize;
                                this.dsAudioEffects3.Filters_Get(id).Equalizer_Separate = separate;
                                return;
                            }
                            break;
                        case 3:
                            if (id < this.dsAudioEffects4.Filters_Count())
                            {
                                this.dsAudioEffects4.Filters_Get(id).Equalizer_FFTSize = fftSize;
                                this.dsAudioEffects4.Filters_Get(id).Equalizer_Separate = separate;
                                return;
                            }
                            break;
                        case 4:
                            if (id < this.dsAudioEffects5.Filters_Count())
                            {
                                this.dsAudioEffects5.Filters_Get(id).Equalizer_FFTSize = fftSize;
                                this.dsAudioEffects5.Filters_Get(id).Equalizer_Separate = separate;
                                return;
                            }
                            break;
                        case 5:
                            if (id < this.dsAudioEffects6.Filters_Count())
                            {
                                this.dsAudioEffects6.Filters_Get(id).Equalizer_FFTSize = fftSize;
                                this.dsAudioEffects6.Filters_Get(id).Equalizer_Separate = separate;
                                return;
                            }
                            break;
                        case 6:
                            if (id < this.dsAudioEffects7.Filters_Count())
                            {
                                this.dsAudioEffects7.Filters_Get(id).Equalizer_FFTSize = fftSize;
                                this.dsAudioEffects7.Filters_Get(id).Equalizer_Separate = separate;
                                return;
                            }
                            break;
                        case 7:
                            if (id < this.dsAudioEffects8.Filters_Count())
                            {
                                this.dsAudioEffects8.Filters_Get(id).Equalizer_FFTSize = fftSize;
                                this.dsAudioEffects8.Filters_Get(id).Equalizer_Separate = separate;
                                return;
                            }
                            break;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Gets equalizer filter band value 
        /// </summary>
        /// <param name="streamIndex">Audio stream (0..7), or -1 for all streams</param>
        /// <param name="id">Unique effect id</param>
        /// <param name="index">Filter band index</param>
        /// <returns>Band value</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int Audio_Effects_Equalizer_Band_Get(int streamIndex, int id, int index)
        {
            // result starts at 0, and that is what the caller gets when no chosen chain holds id,
            // when streamIndex is outside -1 to 7, or when the first read throws.
            int result = 0;
            int result2;
            try
            {
                // -1 reads every chain in turn, and each successful read overwrites result, so the
                // value from the highest-numbered chain that has the id is returned; e.g. with
                // chains 1 to 3 holding 5 effects and chains 4 to 8 holding 2, id 3 returns chain
                // 3's band.
                if (streamIndex == -1)
                {
                    // The earlier reads still run, and any of them can throw and end the loop
                    // before the later chains are read.
                    if (id < this.dsAudioEffects1.Filters_Count())
                    {
                        result = this.dsAudioEffects1.Filters_Get(id).GetEqualizer_Band(index);
                    }
                    if (id < this.dsAudioEffects2.Filters_Count())
                    {
                        result = this.dsAudioEffects2.Filters_Get(id).GetEqualizer_Band(index);
                    }
                    if (id < this.dsAudioEffects3.Filters_Count())
                    {
                        result = this.dsAudioEffects3.Filters_Get(id).GetEqualizer_Band(index);
                    }
                    if (id < this.dsAudioEffects4.Filters_Count())
                    {
                        result = this.dsAudioEffects4.Filters_Get(id).GetEqualizer_Band(index);
                    }
                    if (id < this.dsAudioEffects5.Filters_Count())
                    {
                        result = this.dsAudioEffects5.Filters_Get(id).GetEqualizer_Band(index);
                    }
                    if (id < this.dsAudioEffects6.Filters_Count())
                    {
                        result = this.dsAudioEffects6.Filters_Get(id).GetEqualizer_Band(index);
                    }
                    if (id < this.dsAudioEffects7.Filters_Count())
                    {
                        result = this.dsAudioEffects7.Filters_Get(id).GetEqualizer_Band(index);
                    }
                    if (id < this.dsAudioEffects8.Filters_Count())
                    {
                        result = this.dsAudioEffects8.Filters_Get(id).GetEqualizer_Band(index);
                    }
                }
                else
                {
                    // A single stream reads only its own chain; index is passed to
                    // GetEqualizer_Band as is, so its valid range is whatever that filter accepts,
                    // and a throw there ends in 0 through the catch.
                    switch (streamIndex)
                    {
                        case 0:
                            // An id at or above this chain's count leaves result at 0, which the
                            // caller cannot tell apart from a band whose value is 0.
                            if (id < this.dsAudioEffects1.Filters_Count())
                            {
                                result = this.dsAudioEffects1.Filters_Get(id).GetEqualizer_Band(index);
                            }
                            break;
                        case 1:
                            if (id < this.dsAudioEffects2.Filters_Count())
                            {
                                result = this.dsAudioEffects2.Filters_Get(id).GetEqualizer_Band(index);
                            }
                            break;
                        case 2:
                            if (id < this.dsAudioEffects3.Filters_Count())
                            {
                                result = this.dsAudioEffects3.Filters_Get(id).GetEqualizer_Band(index);
                            }
                            break;
                        case 3:
                            if (id < this.dsAudioEffects4.Filters_Count())
                            {
                                result = this.dsAudioEffects4.Filters_Get(id).GetEqualizer_Band(index);
                            }
                            break;
                        case 4:
                            if (id < this.dsAudioEffects5.Filters_Count())
                            {
                                result = this.dsAudioEffects5.Filters_Get(id).GetEqualizer_Band(index);
                            }
                            break;
                        case 5:
                            if (id < this.dsAudioEffects6.Filters_Count())
                            {
                                result = this.dsAudioEffects6.Filters_Get(id).GetEqualizer_Band(index);
                            }
                            break;
                        case 6:
                            if (id < this.dsAudioEffects7.Filters_Count())
                            {
                                result = this.dsAudioEffects7.Filters_Get(id).GetEqualizer_Band(index);
                            }
                            break;
                        case 7:
                            if (id < this.dsAudioEffects8.Filters_Count())
                            {
                                result = this.dsAudioEffects8.Filters_Get(id).GetEqualizer_Band(index);
                            }
                            break;
                    }
                }
            }
            catch
            {
            }
            // If a read throws partway through the -1 loop, result keeps the value from the last
            // chain read successfully rather than 0, and that value is returned.
            result2 = result;
            return result2;
        }
    }
}
