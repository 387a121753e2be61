/*
 * Static helpers for the VideoEdit slave that take loosely typed object arguments, cast each to a
 * concrete DirectShow, WinForms, effect, transition or WMV type, and perform one call, property
 * assignment or read. Every helper depends on the caller passing the expected runtime type; a
 * mismatch throws InvalidCastException at the cast, and a null argument usually fails on the
 * member access that follows it. The helpers share no state and can be called in any order, except
 * where the windowless-renderer paint helpers must be paired around a device context.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Security.Permissions;
using System.Windows.Forms;
using DirectShowLib;
using VisioForge.MediaFramework;
using VisioForge.MediaFramework.Classes;
using VisioForge.MediaFramework.DS;
using VisioForge.MediaFramework.VisioForge;
using VisioForge.Types;
using VisioForge.VideoEdit.Resources;

namespace VisioForge.VideoEdit
{
    /// <summary>
    /// VideoEdit (slave mode)
    /// </summary>
    public sealed partial class VideoEditSlave : IDisposable
    {
        #region Delegates

        /// <summary>
        /// Parameterless delegate type; its counterpart below carries an integer progress value.
        /// </summary>
        private delegate void ProgressDelegate();

        private delegate void ProgressDelegateFF(int progress);

        #endregion

        #region Helpers

        /// <summary>
        /// Returns the HRESULT from SetNumberOfStreams unchanged, so a failure code is not thrown
        /// here and must be checked by the caller; the object must implement IVMRFilterConfig9.
        /// </summary>
        internal static int SetStreamCount(object filterConfig, int count)
        {
            return ((IVMRFilterConfig9)filterConfig).SetNumberOfStreams(count);
        }

        /// <summary>
        /// The text must be a string; the resulting code is computed entirely by
        /// DSHelper.MakeFOURCC.
        /// </summary>
        internal static int ToFourCC(object text)
        {
            return DSHelper.MakeFOURCC((string)text);
        }

        /// <summary>
        /// This setter and those that follow store the value on a VFTransition without any range
        /// check, so any limits are enforced only by VFTransition itself.
        /// </summary>
        internal static void SetBorderSoftness(object transition, int value)
        {
            ((VFTransition)transition).BorderSoftness = value;
        }

        internal static void SetOffsetX(object transition, int value)
        {
            ((VFTransition)transition).OffsetX = value;
        }

        internal static void SetOffsetY(object transition, int value)
        {
            ((VFTransition)transition).OffsetY = value;
        }

        internal static void SetScaleY(object transition, double value)
        {
            ((VFTransition)transition).ScaleY = value;
        }

        internal static void SetFadeInPercent(object transition, int value)
        {
            ((VFTransition)transition).FadeInPerc = value;
        }

        internal static void SetTransitionId(object transition, int value)
        {
            ((VFTransition)transition).ID = value;
        }

        internal static void SetReplicateX(object transition, int value)
        {
            ((VFTransition)transition).ReplicateX = value;
        }

        internal static void SetReplicateY(object transition, int value)
        {
            ((VFTransition)transition).ReplicateY = value;
        }

        internal static void SetScaleX(object transition, double value)
        {
            ((VFTransition)transition).ScaleX = value;
        }

        internal static void SetFadeColor(object transition, Color value)
        {
            ((VFTransition)transition).FadeColor = value;
        }

        internal static void SetBorderWidth(object transition, int value)
        {
            ((VFTransition)transition).BorderWidth = value;
        }

        internal static void SetBorderColor(object transition, Color value)
        {
            ((VFTransition)transition).BorderColor = value;
        }

        internal static void SetPipOffsetY(object transition, int value)
        {
            ((VFTransition)transition).PIPOffsetY = value;
        }

        internal static void SetPipSourceHeight(object transition, int value)
        {
            ((VFTransition)transition).PIPSrcHeight = value;
        }

        /// <summary>
        /// Works only on a List&lt;VFTransition&gt;; a list of any other element type fails the
        /// cast rather than being cleared.
        /// </summary>
        internal static void ClearTransitions(object transitions)
        {
            ((List<VFTransition>)transitions).Clear();
        }

        /// <summary>
        /// The position is forwarded as given, so its unit and valid range are whatever
        /// DSHelper.GetFrameFromFile expects.
        /// </summary>
        internal static object ReadFrameFromFile(object fileName, int position)
        {
            return DSHelper.GetFrameFromFile((string)fileName, position);
        }

        /// <summary>
        /// String.ToUpper throws ArgumentNullException when the culture argument is null, so the
        /// culture object must be a real CultureInfo.
        /// </summary>
        internal static object ToUpperCulture(object text, object culture)
        {
            return ((string)text).ToUpper((CultureInfo)culture);
        }

        internal static int GetTextLength(object text)
        {
            // A null text causes a NullReferenceException here rather than returning zero.
            return ((string)text).Length;
        }

        internal static object ExtractSubstring(object text, int startIndex, int length)
        {
            // Substring requires startIndex + length to be no greater than the text length,
            // otherwise it throws ArgumentOutOfRangeException; for example, "ABCDEF" with 2 and 3
            // yields "CDE".
            return ((string)text).Substring(startIndex, length);
        }

        internal static object ToSdByteString(object text)
        {
            // Casts the text to string and returns whatever GetSDByteStr produces from it, boxed
            // as object.
            return GetSDByteStr((string)text);
        }

        internal static object GetInvariantCulture()
        {
            return CultureInfo.InvariantCulture;
        }

        /// <summary>
        /// Convert.ToInt32 accepts only base 2, 8, 10 or 16 and throws ArgumentException for any
        /// other base; "1F" in base 16 gives 31, and a null text gives 0.
        /// </summary>
        internal static int ParseIntWithBase(object text, int fromBase)
        {
            return Convert.ToInt32((string)text, fromBase);
        }

        internal static byte GenerateSdByte(long seed, byte first, byte second, byte third)
        {
            // Pure pass-through to GetSDByte with the same four arguments.
            return GetSDByte(seed, first, second, third);
        }

        internal static bool IsDifferentString(object first, object second)
        {
            // String inequality compares contents, not references, so two separate strings with
            // equal characters count as the same, and two nulls also count as the same.
            return (string)first != (string)second;
        }

        internal static bool IsStringValid(object key)
        {
            // The result is exactly what VerifyKey returns for the given string.
            return VerifyKey((string)key);
        }

        internal static bool IsEffectsInterfaceAvailable(object effects)
        {
            // The object must be a DSVideoEffectsPro; its IntfAvailable flag is read directly.
            return ((DSVideoEffectsPro)effects).IntfAvailable;
        }

        /// <summary>
        /// Calls the interface's remove_effect with an int, so what gets removed depends on how the
        /// effects implementation defines it.
        /// </summary>
        internal static void DecreaseEffect(object effects, int value)
        {
            ((IVFEffects45)effects).remove_effect(value);
        }

        /// <summary>
        /// Operates on the managed List&lt;VFVideoEffect&gt;, not on the IVFEffects45 interface
        /// used by the neighbouring helpers; an index outside 0 to Count-1 throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        internal static void RemoveEffectAt(object effects, int index)
        {
            ((List<VFVideoEffect>)effects).RemoveAt(index);
        }

        /// <summary>
        /// Removes all effects through the IVFEffects45 interface rather than through a managed
        /// list.
        /// </summary>
        internal static void ClearEffects(object effects)
        {
            ((IVFEffects45)effects).clear_effects();
        }

        internal static object GetEffectsInterface(object effects)
        {
            // The IVFEffects45-based helpers in this file cast their argument to that interface,
            // so they need an interface object such as the one EffectsIntf holds, not the
            // DSVideoEffectsPro wrapper.
            return ((DSVideoEffectsPro)effects).EffectsIntf;
        }

        /// <summary>
        /// Replaces the interface's effect_settings with the supplied simple effect structure.
        /// </summary>
        internal static void AssignEffectSettings(object effects, VFVideoEffectSimple settings)
        {
            ((IVFEffects45)effects).effect_settings = settings;
        }

        internal static int GetEffectCount(object effects)
        {
            // Counts the managed List<VFVideoEffect>, which can differ from what the IVFEffects45
            // interface holds.
            return ((List<VFVideoEffect>)effects).Count;
        }

        internal static void AddEffect(object effects, VFVideoEffectSimple effect)
        {
            ((IVFEffects45)effects).add_effect(effect);
        }

        /// <summary>
        /// This and the following resource getters return their resource values typed as object, so
        /// callers must cast them back.
        /// </summary>
        internal static object GetDeinterlaceTriangleResource()
        {
            return Resources.Resources.E_Video_Effects_Deinterlace_Triangle;
        }

        internal static object GetDenoiseAdaptiveResource()
        {
            return Resources.Resources.E_Video_Effects_Denoise_Adaptive;
        }

        internal static object GetDenoiseCastResource()
        {
            return Resources.Resources.E_Video_Effects_Denoise_CAST;
        }

        internal static object GetDenoiseCastParametersResource()
        {
            return Resources.Resources.E_Video_Effects_Denoise_CAST_Parameters;
        }

        internal static object GetPictureLogoResource()
        {
            return Resources.Resources.E_Video_Effects_Picture_Logo;
        }

        internal static int ToInt32Handle(IntPtr handle)
        {
            // The explicit IntPtr-to-int conversion throws OverflowException in a 64-bit process
            // when the handle value is outside the Int32 range.
            return (int)handle;
        }

        internal static Color GetWhiteColor()
        {
            return Color.White;
        }

        internal static object GetTextLogoPlusRotateResource()
        {
            return Resources.Resources.E_Video_Effects_Text_Logo_Plus_Parameters_Rotate;
        }

        internal static object GetTextLogoPlusUpdateResource()
        {
            return Resources.Resources.E_Video_Effects_Text_Logo_Plus_Parameters_Update;
        }

        internal static object GetFilterRedResource()
        {
            return Resources.Resources.E_Video_Effects_Filter_Red;
        }

        internal static object GetShakeDownResource()
        {
            return Resources.Resources.E_Video_Effects_ShakeDown;
        }

        internal static object GetPaintGraphics(object e)
        {
            // Returns the Graphics of the paint event; that object belongs to the event and is
            // valid only during the handler.
            return ((PaintEventArgs)e).Graphics;
        }

        internal static object GetVideoRenderer(object screen)
        {
            // Returns the DSScreen's dsVideoRenderer field as is.
            return ((DSScreen)screen).dsVideoRenderer;
        }

        internal static int RepaintVideoWindow(object windowlessControl, IntPtr handle, IntPtr hdc)
        {
            // Returns the HRESULT from RepaintVideo unchanged; the hdc is typically obtained from
            // Graphics.GetHdc and must be released afterwards with ReleaseGraphicsHdc, because the
            // Graphics cannot be used while it holds the handle.
            return ((IVMRWindowlessControl9)windowlessControl).RepaintVideo(handle, hdc);
        }

        internal static void ReleaseGraphicsHdc(object graphics, IntPtr hdc)
        {
            ((Graphics)graphics).ReleaseHdc(hdc);
        }

        internal static int ApplyVideoPosition(object windowlessControl, object sourceRect, object destinationRect)
        {
            // Both rectangles must be DsRect instances, and the HRESULT is returned for the caller
            // to check.
            return ((IVMRWindowlessControl9)windowlessControl).SetVideoPosition((DsRect)sourceRect, (DsRect)destinationRect);
        }

        internal static int NotifyDisplayModeChanged(object windowlessControl)
        {
            // Returns the HRESULT from DisplayModeChanged without inspecting it.
            return ((IVMRWindowlessControl9)windowlessControl).DisplayModeChanged();
        }

        internal static void AddResizeHandler(object control, object handler)
        {
            ((Control)control).Resize += (EventHandler)handler;
        }

        internal static void AddMoveHandler(object control, object handler)
        {
            ((Control)control).Move += (EventHandler)handler;
        }

        internal static void RemovePaintHandler(object control, object handler)
        {
            ((Control)control).Paint -= (PaintEventHandler)handler;
        }

        internal static void RemoveResizeHandler(object control, object handler)
        {
            ((Control)control).Resize -= (EventHandler)handler;
        }

        internal static void RemoveMoveHandler(object control, object handler)
        {
            ((Control)control).Move -= (EventHandler)handler;
        }

        internal static VFWMVStreamMode GetWmvStreamMode(object format)
        {
            // Reads the Mode of a single WMVAudioCodecFormat.
            return ((WMVAudioCodecFormat)format).Mode;
        }

        internal static int GetWmvCodecFormatCount(object formats)
        {
            // Casting fails unless the list is exactly List<WMVAudioCodecFormat>.
            return ((List<WMVAudioCodecFormat>)formats).Count;
        }

        internal static int GetWmvCodecCount(object codecs)
        {
            // Counts a List<WMVAudioCodec>, which is a different type from the format list above.
            return ((List<WMVAudioCodec>)codecs).Count;
        }

        internal static void SaveWmvProfile(object profile, object fileName)
        {
            ((DSWMVCustomProfile)profile).SaveProfileToFile((string)fileName);
        }

        internal static object GetWmvProfileName(object profile)
        {
            // Reads from a DSWMV8Profile, not from the custom profile type used for saving.
            return ((DSWMV8Profile)profile).Name;
        }

        internal static object GetWmvProfileDescription(object profile)
        {
            // Returns the profile Description boxed as object.
            return ((DSWMV8Profile)profile).Description;
        }

        #endregion
    }
}
