/*
 * Keeps a per-id list of video effect settings for deinterlacing, two denoise filters and an image
 * logo, and passes each change to the live effects filter while one is running. Every method takes
 * the same path: a linear scan of FEffectList for the first entry whose ID matches, an update of
 * that entry's settings inside the loop, or else a new entry seeded by DefaultEffect and appended.
 * The state they share is FEffectList, Status, dsVideoEffects and Debug_Mode. Calls made before
 * processing only fill the list. Calls made while processing, with the interface available, also
 * reach the filter.
 */
using System;
using VisioForge.MediaFramework.Classes;
using VisioForge.MediaFramework.VisioForge;
using VisioForge.Types;

namespace VisioForge.VideoEdit
{
    public sealed partial class VideoEditSlave : IDisposable
    {
        /// <summary>
        /// Adds a triangle deinterlace effect under this id, or rewrites the first entry that
        /// already uses it. The filter is updated only while processing and its interface is
        /// available. Otherwise only the effect list changes.
        /// </summary>
        public void Video_Effects_Deinterlace_Triangle(int id, int startTime, int stopTime, bool enabled, byte weight)
        {
            var effect = new VFVideoEffect();

            try
            {
                bool Result = false;
                int I = 0;

                while (I < this.FEffectList.Count)
                {
                    effect = this.FEffectList[I];
                    // The match is on ID alone, cast to int, so an entry of any effect type with
                    // this id is taken over and its Type rewritten to triangle deinterlace. If
                    // several entries share the id, only the first is touched.
                    if ((int)effect.smp.ID != id)
                    {
                        I += 1;
                    }
                    else
                    {
                        Result = true;
                        effect.smp.Enabled = enabled;
                        effect.smp.StartTime = startTime;
                        effect.smp.StopTime = stopTime;
                        effect.smp.Type = TVfEffectType.vfetDeinterlaceTriangle;
                        effect.smp.DeintTriangleWeight = weight;

                        // An existing entry goes to the filter through effect_settings, while a
                        // new one goes through add_effect. Swapping these would add a duplicate or
                        // update an entry the filter doesn't have.
                        if ((this.Status == VFVideoEditStatus.Processing) && (this.dsVideoEffects != null))
                        {
                            // With Processing set and the filter object present but IntfAvailable
                            // false, the change stays in the list only and no error is raised.
                            if (this.dsVideoEffects.IntfAvailable)
                                this.dsVideoEffects.EffectsIntf.effect_settings = effect.smp;
                        }
                        // Stopping at the first match is why later entries with the same id are
                        // never changed.
                        break;
                    }
                }

                if (!Result)
                {
                    effect = new VFVideoEffect();
                    // DefaultEffect runs before the assignments below, so they override whatever
                    // it supplies. Any field not assigned here keeps the value DefaultEffect gave
                    // it.
                    DefaultEffect(ref effect);
                    effect.smp.ID = id;
                    effect.smp.Enabled = enabled;
                    effect.smp.StartTime = startTime;
                    effect.smp.StopTime = stopTime;
                    effect.smp.Type = TVfEffectType.vfetDeinterlaceTriangle;
                    effect.smp.DeintTriangleWeight = weight;

                    // The list keeps the effect even when the filter isn't reached. This covers a
                    // status other than Processing, a missing filter, or an interface that isn't
                    // available.
                    this.FEffectList.Add(effect);

                    if ((this.Status == VFVideoEditStatus.Processing) && (this.dsVideoEffects != null))
                    {
                        if (this.dsVideoEffects.IntfAvailable)
                            this.dsVideoEffects.EffectsIntf.add_effect(effect.smp);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from the scan, the list or the filter call is swallowed. It
                // reaches OnErrorSS only in debug mode; otherwise the caller gets no sign of
                // failure. Changes made before the throw stay in place.
                if (this.Debug_Mode)
                    this.OnErrorSS("VideoEdit.Video_Effects_Deinterlace_Triangle.Add: " + ex.Message);
            }
        }


        /// <summary>
        /// Adds or updates the adaptive denoise effect under id, storing threshold and blurMode as
        /// given, each a byte from 0 to 255 with no further check. The search, update and filter
        /// push follow the same steps as Video_Effects_Deinterlace_Triangle, with the match test
        /// written the other way round.
        /// </summary>
        public void Video_Effects_Denoise_Adaptive(int id, int startTime, int stopTime, bool enabled, byte threshold,
            byte blurMode)
        {
            VFVideoEffect effect = new VFVideoEffect();

            try
            {
                bool Result = false;
                int I = 0;

                while (I < this.FEffectList.Count)
                {
                    effect = this.FEffectList[I];
                    if ((int)effect.smp.ID == id)
                    {
                        Result = true;
                        effect.smp.Enabled = enabled;
                        effect.smp.StartTime = startTime;
                        effect.smp.StopTime = stopTime;
                        // Setting Type converts any entry with this id, whatever its earlier
                        // effect, to adaptive denoise. Fields belonging to the earlier effect type
                        // are not cleared, only left unassigned.
                        effect.smp.Type = TVfEffectType.vfetDenoiseAdaptive;
                        effect.smp.DenoiseAdaptiveThreshold = threshold;
                        effect.smp.DenoiseAdaptiveBlurMode = blurMode;

                        if ((Status == VFVideoEditStatus.Processing) && (this.dsVideoEffects != null))
                        {
                            if (this.dsVideoEffects.IntfAvailable)
                                dsVideoEffects.EffectsIntf.effect_settings = effect.smp;
                        }
                        break;
                    }
                    else
                    {
                        I += 1;
                    }
                }

                // Reached when the list is empty or no entry carries this id.
                if (!Result)
                {
                    effect = new VFVideoEffect();
                    DefaultEffect(ref effect);
                    effect.smp.ID = id;
                    effect.smp.Enabled = enabled;
                    effect.smp.StartTime = startTime;
                    effect.smp.StopTime = stopTime;
                    effect.smp.Type = TVfEffectType.vfetDenoiseAdaptive;
                    effect.smp.DenoiseAdaptiveThreshold = threshold;
                    effect.smp.DenoiseAdaptiveBlurMode = blurMode;

                    this.FEffectList.Add(effect);

                    if ((Status == VFVideoEditStatus.Processing) && (this.dsVideoEffects != null))
                    {
                        if (this.dsVideoEffects.IntfAvailable)
                            dsVideoEffects.EffectsIntf.add_effect(effect.smp);
                    }
                }
            }
            catch (Exception ex)
            {
                if (this.Debug_Mode)
                    this.OnErrorSS("VideoEdit.Video_Effects_Denoise_Adaptive.Add: " + ex.Message);
            }
        }

        /// <summary>
        /// Adds or updates a CAST denoise effect with a fixed parameter set: temporal difference
        /// 16, motion pixels 0, strong edge 8, 4 by 4 blocks, edge weight 128, non-edge weight 16,
        /// Gaussian thresholds 12 for Y and 6 for UV, history weight 192. Because the update branch
        /// writes the same fixed values, calling this for an id resets any values set earlier
        /// through Video_Effects_Denoise_CAST_Parameters.
        /// </summary>
        public void Video_Effects_Denoise_CAST(int id, int startTime, int stopTime, bool enabled)
        {
            VFVideoEffect effect = new VFVideoEffect();

            try
            {
                bool Result = false;
                int I = 0;

                while (I < this.FEffectList.Count)
                {
                    effect = this.FEffectList[I];
                    if ((int)effect.smp.ID == id)
                    {
                        Result = true;
                        effect.smp.Enabled = enabled;
                        effect.smp.StartTime = startTime;
                        effect.smp.StopTime = stopTime;
                        effect.smp.Type = TVfEffectType.vfetDenoiseCAST;
                        // These ten values are repeated in the new-entry branch below. A change to
                        // one set must be made to the other, or a first call and a later call for
                        // the same id would configure the effect differently.
                        effect.smp.DenoiseCAST.TemporalDifferenceThreshold = 16;
                        effect.smp.DenoiseCAST.NumberOfMotionPixelsThreshold = 0;
                        effect.smp.DenoiseCAST.StrongEdgeThreshold = 8;
                        effect.smp.DenoiseCAST.BlockWidth = 4;
                        effect.smp.DenoiseCAST.BlockHeight = 4;
                        effect.smp.DenoiseCAST.EdgePixelWeight = 128;
                        effect.smp.DenoiseCAST.NonEdgePixelWeight = 16;
                        effect.smp.DenoiseCAST.GaussianThresholdY = 12;
                        effect.smp.DenoiseCAST.GaussianThresholdUV = 6;
                        effect.smp.DenoiseCAST.HistoryWeight = 192;

                        if ((Status == VFVideoEditStatus.Processing) && (this.dsVideoEffects != null))
                        {
                            if (this.dsVideoEffects.IntfAvailable)
                                this.dsVideoEffects.EffectsIntf.effect_settings = effect.smp;
                        }
                        break;
                    }
                    else
                    {
                        I += 1;
                    }
                }

                if (!Result)
                {
                    effect = new VFVideoEffect();
                    DefaultEffect(ref effect);
                    effect.smp.ID = id;
                    effect.smp.Enabled = enabled;
                    effect.smp.StartTime = startTime;
                    effect.smp.StopTime = stopTime;
                    effect.smp.Type = TVfEffectType.vfetDenoiseCAST;
                    effect.smp.DenoiseCAST.TemporalDifferenceThreshold = 16;
                    effect.smp.DenoiseCAST.NumberOfMotionPixelsThreshold = 0;
                    effect.smp.DenoiseCAST.StrongEdgeThreshold = 8;
                    effect.smp.DenoiseCAST.BlockWidth = 4;
                    effect.smp.DenoiseCAST.BlockHeight = 4;
                    effect.smp.DenoiseCAST.EdgePixelWeight = 128;
                    effect.smp.DenoiseCAST.NonEdgePixelWeight = 16;
                    effect.smp.DenoiseCAST.GaussianThresholdY = 12;
                    effect.smp.DenoiseCAST.GaussianThresholdUV = 6;
                    effect.smp.DenoiseCAST.HistoryWeight = 192;

                    // The entry is appended before add_effect is called, so if that call throws,
                    // the list still holds the entry.
                    this.FEffectList.Add(effect);

                    if ((Status == VFVideoEditStatus.Processing) && (this.dsVideoEffects != null))
                    {
                        if (this.dsVideoEffects.IntfAvailable)
                            dsVideoEffects.EffectsIntf.add_effect(effect.smp);
                    }
                }
            }
            catch (Exception ex)
            {
                if (this.Debug_Mode)
                    this.OnErrorSS("VideoEdit.Video_Effects_Denoise_CAST.Add: " + ex.Message);
            }
        }

        /// <summary>
        /// Adds or updates a CAST denoise effect with caller-chosen values, each a byte taken as
        /// given without range checks. Unlike Video_Effects_Denoise_CAST it takes no start or stop
        /// time: an existing entry keeps its times, and a new one has whatever DefaultEffect left
        /// in them. Calling Video_Effects_Denoise_CAST afterwards for the same id restores the
        /// fixed values.
        /// </summary>
        public void Video_Effects_Denoise_CAST_Parameters(int id, bool enabled, byte temporalDifferenceThreshold,
            byte numberOfMotionPixelsThreshold, byte strongEdgeThreshold, byte blockWidth, byte blockHeight,
            byte edgePixelWeight, byte nonEdgePixelWeight, byte gaussianThresholdY, byte gaussianThresholdUv,
            byte historyWeight)
        {
            VFVideoEffect effect = new VFVideoEffect();

            try
            {
                bool Result = false;
                int I = 0;

                while (I < this.FEffectList.Count)
                {
                    effect = this.FEffectList[I];
                    if ((int)effect.smp.ID == id)
                    {
                        Result = true;
                        // StartTime and StopTime are left alone, so this call can retune an effect
                        // without moving its time window.
                        effect.smp.Enabled = enabled;
                        effect.smp.Type = TVfEffectType.vfetDenoiseCAST;
                        effect.smp.DenoiseCAST.TemporalDifferenceThreshold = temporalDifferenceThreshold;
                        effect.smp.DenoiseCAST.NumberOfMotionPixelsThreshold = numberOfMotionPixelsThreshold;
                        effect.smp.DenoiseCAST.StrongEdgeThreshold = strongEdgeThreshold;
                        effect.smp.DenoiseCAST.BlockWidth = blockWidth;
                        effect.smp.DenoiseCAST.BlockHeight = blockHeight;
                        effect.smp.DenoiseCAST.EdgePixelWeight = edgePixelWeight;
                        effect.smp.DenoiseCAST.NonEdgePixelWeight = nonEdgePixelWeight;
                        effect.smp.DenoiseCAST.GaussianThresholdY = gaussianThresholdY;
                        effect.smp.DenoiseCAST.GaussianThresholdUV = gaussianThresholdUv;
                        effect.smp.DenoiseCAST.HistoryWeight = historyWeight;

                        // While processing, the filter receives the whole smp block, times
                        // included, not just the changed CAST values.
                        if ((Status == VFVideoEditStatus.Processing) && (this.dsVideoEffects != null))
                        {
                            if (this.dsVideoEffects.IntfAvailable)
                                this.dsVideoEffects.EffectsIntf.effect_settings = effect.smp;
                        }
                        break;
                    }
                    else
                    {
                        I += 1;
                    }
                }

                // A new entry made here takes its time window only from DefaultEffect, as no start
                // or stop time is assigned below.
                if (!Result)
                {
                    effect = new VFVideoEffect();
                    DefaultEffect(ref effect);
                    effect.smp.ID = id;
                    effect.smp.Enabled = enabled;
                    effect.smp.Type = TVfEffectType.vfetDenoiseCAST;
                    effect.smp.DenoiseCAST.TemporalDifferenceThreshold = temporalDifferenceThreshold;
                    effect.smp.DenoiseCAST.NumberOfMotionPixelsThreshold = numberOfMotionPixelsThreshold;
                    effect.smp.DenoiseCAST.StrongEdgeThreshold = strongEdgeThreshold;
                    effect.smp.DenoiseCAST.BlockWidth = blockWidth;
                    effect.smp.DenoiseCAST.BlockHeight = blockHeight;
                    effect.smp.DenoiseCAST.EdgePixelWeight = edgePixelWeight;
                    effect.smp.DenoiseCAST.NonEdgePixelWeight = nonEdgePixelWeight;
                    effect.smp.DenoiseCAST.GaussianThresholdY = gaussianThresholdY;
                    effect.smp.DenoiseCAST.GaussianThresholdUV = gaussianThresholdUv;
                    effect.smp.DenoiseCAST.HistoryWeight = historyWeight;

                    this.FEffectList.Add(effect);

                    if ((Status == VFVideoEditStatus.Processing) && (this.dsVideoEffects != null))
                    {
                        if (this.dsVideoEffects.IntfAvailable)
                            this.dsVideoEffects.EffectsIntf.add_effect(effect.smp);
                    }
                }

            }
            catch (Exception ex)
            {
                if (this.Debug_Mode)
                    this.OnErrorSS("VideoEdit.Video_Effects_Denoise_CAST.Add: " + ex.Message);
            }
        }

        /// <summary>
        /// Adds or updates an image logo effect drawn from filename at x, y. Because x and y are
        /// unsigned, negative positions can't be passed. Stretch mode, bitmap handle, transparency
        /// and color key are reset to fixed values on every call, so earlier settings of these
        /// fields for this id do not survive.
        /// </summary>
        public void Video_Effects_Picture_Logo(int id, int startTime, int stopTime, bool enabled, string filename, uint x,
            uint y)
        {
            var effect = new VFVideoEffect();

            try
            {
                bool Result = false;
                int I = 0;

                while (I < this.FEffectList.Count)
                {
                    effect = this.FEffectList[I];
                    // The inverted test puts the increment first. The found branch ends in break,
                    // so the loop still stops on the first match, as in the other methods.
                    if ((int)effect.smp.ID != id)
                    {
                        I += 1;
                    }
                    else
                    {
                        Result = true;
                        effect.smp.Enabled = enabled;
                        effect.smp.StartTime = startTime;
                        effect.smp.StopTime = stopTime;
                        effect.smp.Type = TVfEffectType.vfetGraphicalLogo;
                        effect.smp.GraphicalLogo.X = x;
                        effect.smp.GraphicalLogo.Y = y;
                        // filename is stored as given. Nothing here checks that it is non-null or
                        // that the file exists.
                        effect.smp.GraphicalLogo.Filename = filename;
                        effect.smp.GraphicalLogo.StretchMode = TVfLogoStretchingMode.vflsmStretchImage;
                        // HBmp, TranspLevel and ColorKey are zeroed and UseColorKey cleared, so no
                        // handle or color key from a previous call for this id carries over.
                        effect.smp.GraphicalLogo.HBmp = 0;
                        effect.smp.GraphicalLogo.TranspLevel = 0;
                        effect.smp.GraphicalLogo.ColorKey = 0;
                        effect.smp.GraphicalLogo.UseColorKey = false;

                        if ((this.Status == VFVideoEditStatus.Processing) && (this.dsVideoEffects != null))
                        {
                            if (this.dsVideoEffects.IntfAvailable)
                                this.dsVideoEffects.EffectsIntf.effect_settings = effect.smp;
                        }
                        break;
                    }
                }

                if (!Result)
                {
                    effect = new VFVideoEffect();
                    DefaultEffect(ref effect);
                    effect.smp.ID = id;
                    effect.smp.Enabled = enabled;
                    effect.smp.StartTime = startTime;
                    effect.smp.StopTime = stopTime;
                    effect.smp.Type = TVfEffectType.vfetGraphicalLogo;
                    effect.smp.GraphicalLogo.X = x;
                    effect.smp.GraphicalLogo.Y = y;
                    effect.smp.GraphicalLogo.Filename = filename;
                    effect.smp.GraphicalLogo.StretchMode = TVfLogoStretchingMode.vflsmStretchImage;
                    effect.smp.GraphicalLogo.HBmp = 0;
                    effect.smp.GraphicalLogo.TranspLevel = 0;
                    effect.smp.GraphicalLogo.ColorKey = 0;
                    effect.smp.GraphicalLogo.UseColorKey = false;
                    // The list gets the logo before add_effect runs, so it holds the logo whether
                    // or not the filter is reached.
                    this.FEffectList.Add(effect);

                    if ((this.Status == VFVideoEditStatus.Processing) && (this.dsVideoEffects != null))
                    {
                        if (this.dsVideoEffects.IntfAvailable)
                            this.dsVideoEffects.EffectsIntf.add_effect(effect.smp);
                    }
                }
            }
            catch (Exception ex)
            {
                // As in the other methods, errors here are dropped silently unless Debug_Mode is
                // on.
                if (this.Debug_Mode)
                    this.OnErrorSS("VideoEdit.Video_Effects_Picture_Logo.Add: " + ex.Message);
            }
        }
    }
}
