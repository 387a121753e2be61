/*
 * Keeps a per-id list of video effects (green filter, marble, shake-down, text-logo date mode)
 * and, while processing with the effects interface available, pushes each change to that interface
 * as well. When the EVR renderer is selected, host-window paint, move and resize events and system
 * display-setting changes are forwarded to the main screen's windowless renderer control. It also
 * lists the custom WMV profile's audio and video codecs and formats that match the current custom
 * modes, and builds and saves that profile. The Add*Handlers and RemoveHandlers methods must be
 * paired so that subscriptions to host and system events are undone.
 */
using System;
using System.Collections.Generic;

using DirectShowLib;
using DirectShowLib.SBE;
using VisioForge.MediaFramework;
using VisioForge.MediaFramework.Classes;
using VisioForge.Types;
using VisioForge.VideoEdit;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using VisioForge.MediaFramework.VisioForge;

namespace VisioForge.VideoEdit
{
    public sealed partial class VideoEditSlave : IDisposable
    {
        /// <summary>
        /// Creates or updates the green filter effect with the given id. secondMode selects the
        /// vfetFilterGreen4 type instead of vfetFilterGreen, and min/max go into MinI/MaxI.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Video_Effects_Filter_Green(int id, int startTime, int stopTime, bool enabled, int min, int max, bool secondMode)
        {
            VFVideoEffect tmp, fx;

            try
            {
                bool find = false;

                // Linear search by id: the first entry with a matching id is rewritten in place
                // and the loop stops, so an id is only updated, never added twice by this method.
                for (int i = 0; i < FEffectList.Count; i++)
                {
                    tmp = FEffectList[i];
                    if (tmp.smp.ID == id)
                    {
                        find = true;
                        tmp.smp.ID = id;
                        tmp.smp.StartTime = startTime;

                        if (secondMode)
                        {
                            tmp.smp.Type = TVfEffectType.vfetFilterGreen4;
                        }
                        else
                        {
                            tmp.smp.Type = TVfEffectType.vfetFilterGreen;
                        }

                        tmp.smp.StopTime = stopTime;
                        tmp.smp.Enabled = enabled;
                        tmp.smp.MinI = min;
                        tmp.smp.MaxI = max;

                        // During processing, an existing effect is re-sent through
                        // effect_settings, while a new one further down goes through add_effect.
                        // Outside processing, or when the interface is missing, only the list
                        // entry changes.
                        if (Status == VFVideoEditStatus.Processing && dsVideoEffects != null && dsVideoEffects.IntfAvailable)
                        {
                            dsVideoEffects.EffectsIntf.effect_settings = tmp.smp;
                        }
                        break;
                    }
                }

                if (!find)
                {
                    fx = new VFVideoEffect();
                    // DefaultEffect fills the remaining fields first, so the assignments after it
                    // override only the values this effect uses.
                    DefaultEffect(ref fx);
                    fx.smp.ID = id;

                    if (secondMode)
                    {
                        fx.smp.Type = TVfEffectType.vfetFilterGreen4;
                    }
                    else
                    {
                        fx.smp.Type = TVfEffectType.vfetFilterGreen;
                    }
                    fx.smp.StartTime = startTime;
                    fx.smp.StopTime = stopTime;
                    fx.smp.Enabled = enabled;
                    fx.smp.MinI = min;
                    fx.smp.MaxI = max;

                    FEffectList.Add(fx);

                    if (Status == VFVideoEditStatus.Processing && dsVideoEffects != null && dsVideoEffects.IntfAvailable)
                    {
                        dsVideoEffects.EffectsIntf.add_effect(fx.smp);
                    }
                }
            } 
            catch (Exception e)
            {
                if (Debug_Mode)
                {
                    OnErrorSS(VisioForge.VideoEdit.Resources.Resources.E_Video_Effects_Filter_Green + e.Message);
                }
            }
        }

        /// <summary>
        /// Same add-or-update pattern as the green filter, with type vfetMarble and the settings
        /// stored in ScaleD and TurbulenceI.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Video_Effects_Marble(int id, int startTime, int stopTime, bool enabled, double scale, int turbulence)
        {
            VFVideoEffect tmp, fx;

            try
            {
                bool find = false;

                for (int i = 0; i < FEffectList.Count; i++)
                {
                    tmp = FEffectList[i];
                    if (tmp.smp.ID == id)
                    {
                        find = true;
                        tmp.smp.ID = id;
                        tmp.smp.StartTime = startTime;
                        tmp.smp.Type = TVfEffectType.vfetMarble;
                        tmp.smp.StopTime = stopTime;
                        tmp.smp.Enabled = enabled;
                        tmp.smp.ScaleD = scale;
                        tmp.smp.TurbulenceI = turbulence;

                        if (Status == VFVideoEditStatus.Processing && dsVideoEffects != null && dsVideoEffects.IntfAvailable)
                        {
                            dsVideoEffects.EffectsIntf.effect_settings = tmp.smp;
                        }
                        break;
                    }
                }

                if (!find)
                {
                    fx = new VFVideoEffect();
                    DefaultEffect(ref fx);
                    fx.smp.ID = id;
                    fx.smp.Type = TVfEffectType.vfetMarble;
                    fx.smp.StartTime = startTime;
                    fx.smp.StopTime = stopTime;
                    fx.smp.Enabled = enabled;
                    fx.smp.ScaleD = scale;
                    fx.smp.TurbulenceI = turbulence;
                    FEffectList.Add(fx);

                    if (Status == VFVideoEditStatus.Processing && dsVideoEffects != null && dsVideoEffects.IntfAvailable)
                    {
                        dsVideoEffects.EffectsIntf.add_effect(fx.smp);
                    }
                }
            }
            catch (Exception e)
            {
                if (Debug_Mode)
                {
                    OnErrorSS(VisioForge.VideoEdit.Resources.Resources.E_Video_Effects_Marble + e.Message);
                }
            }
        }

        /// <summary>
        /// Same add-or-update pattern, with type vfetShakeDown and the single setting stored in
        /// FactorI.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Video_Effects_ShakeDown(int id, int startTime, int stopTime, bool enabled, int factor)
        {
            VFVideoEffect tmp, fx;

            try
            {
                bool find = false;

                for (int i = 0; i < FEffectList.Count; i++)
                {
                    tmp = FEffectList[i];
                    if (tmp.smp.ID == id)
                    {
                        find = true;
                        tmp.smp.ID = id;
                        tmp.smp.StartTime = startTime;
                        tmp.smp.StopTime = stopTime;
                        tmp.smp.Enabled = enabled;
                        tmp.smp.Type = TVfEffectType.vfetShakeDown;
                        tmp.smp.FactorI = factor;

                        if (Status == VFVideoEditStatus.Processing && dsVideoEffects != null && dsVideoEffects.IntfAvailable)
                        {
                            dsVideoEffects.EffectsIntf.effect_settings = tmp.smp;
                        }
                        break;
                    }
                }

                if (!find)
                {
                    fx = new VFVideoEffect();
                    DefaultEffect(ref fx);
                    fx.smp.ID = id;
                    fx.smp.StartTime = startTime;
                    fx.smp.StopTime = stopTime;
                    fx.smp.Enabled = enabled;
                    fx.smp.Type = TVfEffectType.vfetShakeDown;
                    fx.smp.FactorI = factor;

                    FEffectList.Add(fx);

                    if (Status == VFVideoEditStatus.Processing && dsVideoEffects != null && dsVideoEffects.IntfAvailable)
                    {
                        dsVideoEffects.EffectsIntf.add_effect(fx.smp);
                    }
                }
            }
            catch (Exception e)
            {
                if (Debug_Mode)
                {
                    OnErrorSS("Video_Effects_ShakeDown(): " + e.Message);
                }
            }
        }

        /// <summary>
        /// Changes the date mode and date mask on an existing effect only. If no entry has this id,
        /// nothing is added and nothing happens.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Video_Effects_Text_Logo_Parameters_DateTimeMode(int id, bool enabled, string mask)
        {
            VFVideoEffect fx;

            try
            {
                for (int i = 0; i < FEffectList.Count; i++)
                {
                    fx = FEffectList[i];
                    if (fx.smp.ID == id)
                    {
                        fx.smp.TextLogo.DateMode = enabled;
                        fx.smp.TextLogo.DateMask = mask;

                        if (Status == VFVideoEditStatus.Processing && dsVideoEffects != null && dsVideoEffects.IntfAvailable == true)
                        {
                            dsVideoEffects.EffectsIntf.effect_settings = fx.smp;
                        }
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                if (Debug_Mode)
                {
                    OnErrorSS("Video_Effects_Text_Logo_Parameters_DateTimeMode(bool): " + e.Message);
                }
            }
        }

        /// <summary>
        /// Repaints the video into the host's device context on Paint, but only for the EVR
        /// renderer once dsMainScreen exists.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PaintHandler(object sender, PaintEventArgs e)
        {
            if (Video_Renderer != VFVideoRenderer.EVR || dsMainScreen == null)
            {
                return;
            }

            // The HDC obtained here must be released on the same Graphics object; the empty catch
            // below lets execution always reach ReleaseHdc, even if the repaint call throws.
            IntPtr dc = e.Graphics.GetHdc();

            try
            {
                // The as cast yields null when the renderer filter does not expose the windowless
                // control, in which case nothing is drawn.
                IVMRWindowlessControl9 m_windowlessCtrl9 = dsMainScreen.BaseInterface as IVMRWindowlessControl9;
                if (m_windowlessCtrl9 != null)
                {
                    m_windowlessCtrl9.RepaintVideo(FHost.Handle, dc);
                }
            }
            catch 
            {
            }
            
            e.Graphics.ReleaseHdc(dc);
        }
        
        /// <summary>
        /// Shared by the Move and Resize events. It resizes the video destination to the host's
        /// whole client rectangle, so the picture follows the window; failures are ignored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ResizeMoveHandler(object sender, EventArgs e)
        {
            try
            {
                if (Video_Renderer == VFVideoRenderer.EVR)
                {
                    if (dsMainScreen != null)
                    {
                        IVMRWindowlessControl9 m_windowlessCtrl9 = dsMainScreen.BaseInterface as IVMRWindowlessControl9;
                        if (m_windowlessCtrl9 != null)
                        {
                            m_windowlessCtrl9.SetVideoPosition(null, DsRect.FromRectangle(FHost.ClientRectangle));
                        }
                    }
                }
            }
            catch 
            {
            }
        }
        
        /// <summary>
        /// Tells the windowless control that the display mode changed, under the same EVR and
        /// dsMainScreen conditions as painting; failures are ignored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DisplayChangedHandler(object sender, EventArgs e)
        {
            try
            {
                if (Video_Renderer == VFVideoRenderer.EVR)
                {
                    if (dsMainScreen != null)
                    {
                        IVMRWindowlessControl9 m_windowlessCtrl9 = dsMainScreen.BaseInterface as IVMRWindowlessControl9;
                        if (m_windowlessCtrl9 != null)
                        {
                            m_windowlessCtrl9.DisplayModeChanged();
                        }
                    }
                }
            }
            catch 
            {
            }
        }

        /// <summary>
        /// Hooks host painting and geometry events when a host exists, plus the system-wide display
        /// change event, which is subscribed even without a host.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddVideoHandlers()
        {
            if (FHost != null)
            {
                FHost.Paint += new PaintEventHandler(this.PaintHandler);
                FHost.Move += new EventHandler(this.ResizeMoveHandler);
                FHost.Resize += new EventHandler(this.ResizeMoveHandler);
            }

            // SystemEvents.DisplaySettingsChanged is a static event, so it keeps this instance
            // referenced until RemoveHandlers unsubscribes it.
            Microsoft.Win32.SystemEvents.DisplaySettingsChanged += new EventHandler(this.DisplayChangedHandler);
        }

        /// <summary>
        /// Subscribes only to display setting changes; AddVideoHandlers subscribes the same handler
        /// too.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddMainHandlers()
        {
            Microsoft.Win32.SystemEvents.DisplaySettingsChanged += new EventHandler(this.DisplayChangedHandler);
        }

        /// <summary>
        /// Unsubscribing with a new delegate instance works because delegates compare equal by
        /// target and method; removing a handler that was never added is a no-op.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RemoveHandlers()
        {
            if (FHost != null)
            {
                FHost.Paint -= new PaintEventHandler(this.PaintHandler);
                FHost.Move -= new EventHandler(this.ResizeMoveHandler);
                FHost.Resize -= new EventHandler(this.ResizeMoveHandler);
            }

            Microsoft.Win32.SystemEvents.DisplaySettingsChanged -= new EventHandler(this.DisplayChangedHandler);
        }

        /// <summary>
        /// Returns the audio codec names that have at least one format in the current
        /// WMV_Custom_Audio_Mode. For example, a codec with three formats, one of them in that
        /// mode, has a count of 1 and is listed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<string> WMV_Custom_Audio_Codecs()
        {
            List<string> results = new List<string>();

            try
            {
                // Codecs are enumerated lazily on the first call; later calls reuse the enumerated
                // lists.
                if (FWMVProfile.CodecsEnumerated == false)
                {
                    FWMVProfile.EnumCodecs();
                }

                for (int i = 0; i < FWMVProfile.AudioCodecs.Count; i++)
                {
                    if (WMV_Custom_Audio_Formats_GetCount(FWMVProfile.AudioCodecs[i].Name) > 0)
                    {
                        results.Add(FWMVProfile.AudioCodecs[i].Name);
                    }
                }

            }
            catch 
            { 
            }

            return results;
        }

        /// <summary>
        /// Counts the formats of the first codec with this exact name whose Mode equals
        /// WMV_Custom_Audio_Mode. It returns 0 for an unknown name or on any exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int WMV_Custom_Audio_Formats_GetCount(string codecName)
        {
            try
            {
                int total = 0;

                for (int i = 0; i < FWMVProfile.AudioCodecs.Count; i++)
                {
                    if (FWMVProfile.AudioCodecs[i].Name == codecName)
                    {
                        for (int j = 0; j < FWMVProfile.AudioCodecs[i].Formats.Count; j++)
                        {
                            if (FWMVProfile.AudioCodecs[i].Formats[j].Mode == this.WMV_Custom_Audio_Mode)
                            {
                                total++;
                            }
                        }
                        break;
                    }
                }

                return total;
            }
            catch 
            {
            }

            return 0;
        }

        /// <summary>
        /// Lists the format names of the named codec in the current audio mode. It does not call
        /// EnumCodecs, so it sees whatever AudioCodecs holds at the time, and on an exception it
        /// returns the names gathered so far.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<string> WMV_Custom_Audio_Formats(string codecName)
        {
            List<string> results = new List<string>();

            try
            {
                for (int i = 0; i < FWMVProfile.AudioCodecs.Count; i++)
                {
                    if (FWMVProfile.AudioCodecs[i].Name == codecName)
                    {
                        for (int j = 0; j < FWMVProfile.AudioCodecs[i].Formats.Count; j++)
                        {
                            if (FWMVProfile.AudioCodecs[i].Formats[j].Mode == this.WMV_Custom_Audio_Mode)
                            {
                                results.Add(FWMVProfile.AudioCodecs[i].Formats[j].Name);
                            }
                        }
                        break;
                    }
                }
                return results;
            }
            catch 
            {
            }

            return results;
        }

        /// <summary>
        /// BuildProfile runs before SaveToFile so that the saved file reflects the current
        /// settings. Neither call is wrapped, so exceptions reach the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WMV_Custom_Profile_Save_To_File(string filename)
        {
            FWMVProfile.BuildProfile();
            FWMVProfile.SaveToFile(filename);
        }

        /// <summary>
        /// Lists the video codec names with at least one format in WMV_Custom_Video_Mode,
        /// enumerating codecs on first use like the audio list does.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<string> WMV_Custom_Video_Codecs()
        {
            List<string> results = new List<string>();

            try
            {
                if (FWMVProfile.CodecsEnumerated == false)
                {
                    FWMVProfile.EnumCodecs();
                }

                for (int i = 0; i < FWMVProfile.VideoCodecs.Count; i++)
                {
                    for (int j = 0; j < FWMVProfile.VideoCodecs[i].Formats.Count; j++)
                    {
                        if (FWMVProfile.VideoCodecs[i].Formats[j].Mode == this.WMV_Custom_Video_Mode)
                        {
                            results.Add(FWMVProfile.VideoCodecs[i].Name);
                            // The break stops at the first matching format, so each codec name is
                            // added at most once.
                            break;
                        }
                    }
                }
                return results;
            }
            catch 
            {
            }

            return results;
        }

        /// <summary>
        /// Returns the stored list itself rather than a copy, so changes a caller makes to it
        /// affect this instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<string> WMV_Internal_Profiles()
        {
            return FWMVInternalProfiles;
        }
    }
}
