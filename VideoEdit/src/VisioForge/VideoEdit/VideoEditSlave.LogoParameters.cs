/*
 * These methods change the settings of video effects held in FEffectList. Each effect is found by
 * the ID in its smp record, and the new values are written into that record. The record is then
 * pushed to the live effects filter, but only while the edit is in Processing and the filter
 * interface is available. The text logo methods change only an entry that already exists and do
 * nothing if the ID is absent. Video_Effect_Ex and the blue and red filter methods add a new
 * entry, built from DefaultEffect, when no entry matches. Any exception is caught and reported
 * through OnErrorSS only in Debug_Mode; otherwise it is lost.
 */
namespace VisioForge.VideoEdit
{
    using System;
    using System.Drawing;
    using System.Runtime.CompilerServices;

    using VisioForge.MediaFramework;
    using VisioForge.MediaFramework.Classes;
    using VisioForge.MediaFramework.VisioForge;
    using VisioForge.Types;

    using VisioForge.VideoEdit.Resources;

    public sealed partial class VideoEditSlave : IDisposable
    {
        #region Public Methods and Operators

        /// <summary>
        /// Sets how a text logo is rotated and flipped, storing both enums as ints. If no effect
        /// has this ID, nothing is written and no error is raised.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Video_Effects_Text_Logo_Parameters_Rotate(
            int id, VFTextRotationMode rotationMode, VFTextFlipMode flipMode)
        {
            VFVideoEffect tmp;

            try
            {
                // Linear search by ID. The break stops at the first match, so any later entry with
                // the same ID keeps its old values.
                for (int i = 0; i < this.FEffectList.Count; i++)
                {
                    tmp = this.FEffectList[i];
                    if (tmp.smp.ID == id)
                    {
                        tmp.smp.TextLogo.RotationMode = (int)rotationMode;
                        tmp.smp.TextLogo.FlipMode = (int)flipMode;

                        // The live filter gets the new settings only when status is Processing and
                        // both the filter and its interface are available; otherwise only the list
                        // entry is written.
                        if (this.Status == VFVideoEditStatus.Processing && this.dsVideoEffects != null)
                        {
                            if (this.dsVideoEffects.IntfAvailable)
                            {
                                // The whole smp record is assigned, not just the two rotation
                                // fields, so the filter gets every current setting of this effect
                                // in one call.
                                this.dsVideoEffects.EffectsIntf.effect_settings = tmp.smp;
                            }
                        }

                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                // With Debug_Mode off, the exception is discarded and the caller gets no sign that
                // the update failed.
                if (this.Debug_Mode)
                {
                    OnErrorSS(Resources.Resources.E_Video_Effects_Text_Logo_Plus_Parameters_Rotate + ex.Message);
                }
            }
        }

        /// <summary>
        /// Sets the background shape behind a text logo. The position and size are stored exactly
        /// as passed, with no check for negative or zero width and height.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Video_Effects_Text_Logo_Parameters_Shape(
            int id, 
            bool shapeEnabled,
            VFTextShapeType type,
            int x,
            int y,
            int width,
            int height,
            Color color)
        {
            VFVideoEffect tmp;

            try
            {
                for (int i = 0; i < FEffectList.Count; i++)
                {
                    tmp = FEffectList[i];
                    if (tmp.smp.ID == id)
                    {
                        tmp.smp.TextLogo.BGShape = shapeEnabled;
                        tmp.smp.TextLogo.BGShapeType = (int)type;

                        tmp.smp.TextLogo.BGShapeX = x;
                        tmp.smp.TextLogo.BGShapeY = y;
                        tmp.smp.TextLogo.BGShapeWidth = width;
                        tmp.smp.TextLogo.BGShapeHeight = height;

                        // ToArgb packs alpha, red, green and blue into one int. For example,
                        // opaque red (A=255, R=255, G=0, B=0) becomes 0xFFFF0000, which is -65536
                        // as a signed int.
                        tmp.smp.TextLogo.BGShapeColor = color.ToArgb();

                        if (this.Status == VFVideoEditStatus.Processing && (this.dsVideoEffects != null))
                        {
                            if (this.dsVideoEffects.IntfAvailable)
                            {
                                this.dsVideoEffects.EffectsIntf.effect_settings = tmp.smp;
                            }
                        }

                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                if (this.Debug_Mode)
                {
                    OnErrorSS(Resources.Resources.E_Video_Effects_Text_Logo_Plus_Parameters_Shape + ex.Message);
                }
            }
        }

        /// <summary>
        /// Sets text layout and rendering options for a text logo: background, direction,
        /// alignment, antialiasing and draw quality. Enum values are stored as their int values.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Video_Effects_Text_Logo_Parameters_Text(
            int id, 
            bool backgroundTransparent,
            Color backgroundColor,
            bool vertical,
            bool rightToLeft,
            VFTextAlign align,
            VFTextAntialiasingMode antialiasing,
            VFTextDrawMode drawMode)
        {
            VFVideoEffect tmp;

            try
            {
                for (int i = 0; i < this.FEffectList.Count; i++)
                {
                    tmp = this.FEffectList[i];
                    if (tmp.smp.ID == id)
                    {
                        tmp.smp.TextLogo.TransparentBg = backgroundTransparent;
                        // The background color is stored even when backgroundTransparent is true,
                        // so it is kept if transparency is switched off later.
                        tmp.smp.TextLogo.BGColor = backgroundColor.ToArgb();

                        tmp.smp.TextLogo.Vertical = vertical;
                        tmp.smp.TextLogo.RightToLeft = rightToLeft;

                        tmp.smp.TextLogo.Align = (int)align;
                        tmp.smp.TextLogo.Antialiasing = (int)antialiasing;
                        tmp.smp.TextLogo.DrawQuality = (int)drawMode;

                        if (this.Status == VFVideoEditStatus.Processing && this.dsVideoEffects != null)
                        {
                            if (this.dsVideoEffects.IntfAvailable)
                            {
                                this.dsVideoEffects.EffectsIntf.effect_settings = tmp.smp;
                            }
                        }

                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                if (this.Debug_Mode)
                {
                    // This handler builds its message with GetExceptionMessage, while most of the
                    // other methods here append ex.Message.
                    OnErrorSS(Resources.Resources.E_Video_Effects_Text_Logo_Plus_Parameters_Text + GetExceptionMessage(ex));
                }
            }
        }

        /// <summary>
        /// Stores the transparency value in Transp as given. No range check or clamping is done
        /// here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Video_Effects_Text_Logo_Parameters_Transparency(int id, int transparency)
        {
            VFVideoEffect tmp;

            try
            {
                for (int i = 0; i < this.FEffectList.Count; i++)
                {
                    tmp = this.FEffectList[i];
                    if (tmp.smp.ID == id)
                    {
                        tmp.smp.TextLogo.Transp = transparency;

                        // Unlike the methods above, all three conditions are joined with &&.
                        // Short-circuiting means IntfAvailable is read only after dsVideoEffects
                        // is known to be non-null.
                        if (this.Status == VFVideoEditStatus.Processing && (this.dsVideoEffects != null)
                            && this.dsVideoEffects.IntfAvailable)
                        {
                            this.dsVideoEffects.EffectsIntf.effect_settings = tmp.smp;
                        }

                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                if (this.Debug_Mode)
                {
                    this.OnErrorSS(Resources.Resources.E_Video_Effects_Text_Logo_Plus_Parameters_Transparency + ex.Message);
                }
            }
        }

        /// <summary>
        /// Changes only the Enabled flag of an existing effect. Its text logo fields stay as they
        /// are.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Video_Effects_Text_Logo_Parameters_Update(int id, bool enabled)
        {
            VFVideoEffect tmp;

            try
            {
                for (int i = 0; i < FEffectList.Count; i++)
                {
                    tmp = this.FEffectList[i];
                    if (tmp.smp.ID == id)
                    {
                        tmp.smp.Enabled = enabled;

                        if (this.Status == VFVideoEditStatus.Processing && (this.dsVideoEffects != null)
                            && this.dsVideoEffects.IntfAvailable)
                        {
                            // Pushing the full record means that turning an effect off or on also
                            // sends its other stored settings again.
                            this.dsVideoEffects.EffectsIntf.effect_settings = tmp.smp;
                        }

                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                if (this.Debug_Mode)
                {
                    this.OnErrorSS(Resources.Resources.E_Video_Effects_Text_Logo_Plus_Parameters_Update + ex.Message);
                }
            }
        }

        /// <summary>
        /// Adds or updates a general effect. If the ID exists, its type, amount, times and Enabled
        /// flag are overwritten. If not, a new entry is appended and, while processing, sent to the
        /// filter with add_effect.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Video_Effect_Ex(int id, int startTime, int stopTime, bool enabled, VFVideoEffectType effect, double amount)
        {
            VFVideoEffect tmp, tmp2;

            try
            {
                // found stays false both when the list is empty and when no entry has this ID.
                // Either case leads to the add branch below.
                bool found = false;
                for (int i = 0; i < FEffectList.Count; i++)
                {
                    tmp = this.FEffectList[i];
                    if (tmp.smp.ID == id)
                    {
                        found = true;

                        // The ID is written back with the value it already had, so the entry still
                        // matches on later lookups.
                        tmp.smp.ID = id;
                        tmp.smp.Type = (int)effect;
                        // The int cast drops the fraction, toward zero. For example, 2.7 gives
                        // AmountI 2 while AmountD keeps 2.7, and -2.7 gives -2.
                        tmp.smp.AmountI = (int)amount;
                        tmp.smp.AmountD = amount;
                        tmp.smp.StartTime = startTime;
                        tmp.smp.StopTime = stopTime;
                        tmp.smp.Enabled = enabled;

                        if (this.Status == VFVideoEditStatus.Processing && this.dsVideoEffects != null && this.dsVideoEffects.IntfAvailable)
                        {
                            this.dsVideoEffects.EffectsIntf.effect_settings = tmp.smp;
                        }

                        break;
                    }
                }

                // Reached only when the loop ended without a match, so the same ID is never added
                // twice through this method.
                if (!found)
                {
                    tmp2 = new VFVideoEffect();
                    // DefaultEffect runs before any field is set, so the explicit assignments
                    // below take precedence over whatever it writes.
                    DefaultEffect(ref tmp2);
                    tmp2.smp.ID = id;
                    tmp2.smp.Type = (int)effect;
                    tmp2.smp.AmountI = (int)amount;
                    tmp2.smp.AmountD = amount;
                    tmp2.smp.StartTime = startTime;
                    tmp2.smp.StopTime = stopTime;
                    tmp2.smp.Enabled = enabled;

                    // The entry is appended before the live push. If add_effect then throws, the
                    // entry stays in the list and the exception goes to the catch block.
                    this.FEffectList.Add(tmp2);

                    // New effects go to the live filter through IVFEffects45.add_effect, while
                    // existing ones are replaced through effect_settings. The cast throws if
                    // EffectsIntf does not implement that interface.
                    if (this.Status == VFVideoEditStatus.Processing && (this.dsVideoEffects != null) && this.dsVideoEffects.IntfAvailable)
                    {
                        ((IVFEffects45)this.dsVideoEffects.EffectsIntf).add_effect(tmp2.smp);
                    }
                }
            }
            catch (Exception ex)
            {
                if (this.Debug_Mode)
                {
                    this.OnErrorSS(Resources.Resources.E_Video_Effect_Ex + GetExceptionMessage(ex));
                }
            }
        }

        /// <summary>
        /// Adds or updates a blue-filter effect with MinI and MaxI bounds. Nothing checks that min
        /// is not greater than max.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Video_Effects_Filter_Blue(
            int id, int startTime, int stopTime, bool enabled, int min, int max, bool secondMode)
        {
            VFVideoEffect tmp, tmp2;

            try
            {
                bool found = false;
                for (int i = 0; i < this.FEffectList.Count; i++)
                {
                    tmp = this.FEffectList[i];
                    if (tmp.smp.ID == id)
                    {
                        found = true;

                        tmp.smp.ID = id;
                        tmp.smp.MinI = min;
                        tmp.smp.MaxI = max;
                        tmp.smp.StartTime = startTime;
                        tmp.smp.StopTime = stopTime;
                        tmp.smp.Enabled = enabled;

                        // secondMode chooses between two effect types, vfetFilterBlue2 and
                        // vfetFilterBlue. Calling again with a different secondMode switches an
                        // existing entry to the other type.
                        if (secondMode)
                        {
                            tmp.smp.Type = TVfEffectType.vfetFilterBlue2;
                        }
                        else
                        {
                            tmp.smp.Type = TVfEffectType.vfetFilterBlue;
                        }

                        if (this.Status == VFVideoEditStatus.Processing && (this.dsVideoEffects != null)
                            && this.dsVideoEffects.IntfAvailable)
                        {
                            this.dsVideoEffects.EffectsIntf.effect_settings = tmp.smp;
                        }

                        break;
                    }
                }

                // The new entry gets the same fields and the same secondMode choice as the update
                // path above, so both paths give the same record for the same arguments.
                if (!found)
                {
                    tmp2 = new VFVideoEffect();
                    DefaultEffect(ref tmp2);
                    tmp2.smp.ID = id;
                    tmp2.smp.MinI = min;
                    tmp2.smp.MaxI = max;
                    tmp2.smp.StartTime = startTime;
                    tmp2.smp.StopTime = stopTime;
                    tmp2.smp.Enabled = enabled;

                    if (secondMode)
                    {
                        tmp2.smp.Type = TVfEffectType.vfetFilterBlue2;
                    }
                    else
                    {
                        tmp2.smp.Type = TVfEffectType.vfetFilterBlue;
                    }

                    this.FEffectList.Add(tmp2);

                    // Only newly created effects are sent through add_effect. The update branch
                    // above uses effect_settings.
                    if (this.Status == VFVideoEditStatus.Processing && this.dsVideoEffects != null)
                    {
                        if (this.dsVideoEffects.IntfAvailable)
                        {
                            ((IVFEffects45)this.dsVideoEffects.EffectsIntf).add_effect(tmp2.smp);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (this.Debug_Mode)
                {
                    OnErrorSS(Resources.Resources.E_Video_Effects_Filter_Blue + ex.Message);
                }
            }
        }

        /// <summary>
        /// Adds or updates a red-filter effect; it follows the same steps as
        /// Video_Effects_Filter_Blue. Here MinI and MaxI are set after Type, but nothing reads the
        /// record until it is pushed, so the order has no effect.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Video_Effects_Filter_Red(
            int id, int startTime, int stopTime, bool enabled, int min, int max, bool secondMode)
        {
            VFVideoEffect tmp, tmp2;

            try
            {
                bool found = false;
                for (int i = 0; i < this.FEffectList.Count; i++)
                {
                    tmp = this.FEffectList[i];
                    if (tmp.smp.ID == id)
                    {
                        found = true;

                        tmp.smp.ID = id;
                        tmp.smp.StartTime = startTime;
                        tmp.smp.StopTime = stopTime;
                        tmp.smp.Enabled = enabled;
                        // secondMode picks vfetFilterRed2; otherwise vfetFilterRed is used.
                        if (secondMode)
                        {
                            tmp.smp.Type = TVfEffectType.vfetFilterRed2;
                        }
                        else
                        {
                            tmp.smp.Type = TVfEffectType.vfetFilterRed;
                        }

                        tmp.smp.MinI = min;
                        tmp.smp.MaxI = max;

                        if (this.Status == VFVideoEditStatus.Processing && (this.dsVideoEffects != null)
                            && this.dsVideoEffects.IntfAvailable)
                        {
                            this.dsVideoEffects.EffectsIntf.effect_settings = tmp.smp;
                        }

                        break;
                    }
                }

                if (!found)
                {
                    tmp2 = new VFVideoEffect();
                    DefaultEffect(ref tmp2);
                    tmp2.smp.ID = id;
                    tmp2.smp.StartTime = startTime;
                    tmp2.smp.StopTime = stopTime;
                    tmp2.smp.Enabled = enabled;
                    if (secondMode)
                    {
                        tmp2.smp.Type = TVfEffectType.vfetFilterRed2;
                    }
                    else
                    {
                        tmp2.smp.Type = TVfEffectType.vfetFilterRed;
                    }

                    tmp2.smp.MinI = min;
                    tmp2.smp.MaxI = max;

                    this.FEffectList.Add(tmp2);

                    // The new record is sent to the live filter only while processing. Otherwise
                    // it waits in FEffectList.
                    if (this.Status == VFVideoEditStatus.Processing && (this.dsVideoEffects != null) && this.dsVideoEffects.IntfAvailable)
                    {
                        ((IVFEffects45)this.dsVideoEffects.EffectsIntf).add_effect(tmp2.smp);
                    }
                }
            }
            catch (Exception ex)
            {
                // As elsewhere in this class, the error is reported only in Debug_Mode.
                if (this.Debug_Mode)
                {
                    this.OnErrorSS(Resources.Resources.E_Video_Effects_Filter_Red + ex.Message);
                }
            }
        }

        #endregion
    }
}
