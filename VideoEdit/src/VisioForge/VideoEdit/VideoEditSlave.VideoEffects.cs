/*
 * Keeps a list of video effects keyed by integer ID, copies changes into a live effects filter
 * while editing is in progress, and holds three key-string checks that return status codes. Each
 * effect setter searches FEffectList for the ID. On a hit, it overwrites that entry's fields and,
 * while processing, sends them as effect_settings. On a miss, it resets a new effect with
 * DefaultEffect, fills it in, appends it and, while processing, passes it to add_effect. The
 * public methods catch every exception and report it through OnErrorSS only when Debug_Mode is
 * set; otherwise the exception is swallowed.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.CompilerServices;
using VisioForge.Types;

namespace VisioForge.VideoEdit
{
	public sealed partial class VideoEditSlave : IDisposable
	{
		/// <summary>
		/// Returns 0 when s passes VerifyKey and three two-character fields of the cleaned string
		/// match bytes from GetSDByte. It returns 3 when the first eight characters can't be parsed
		/// or a field differs, and 1 when VerifyKey fails or anything else throws.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Localizable(false)]
		private static int ChkStr(string s)
		{
			int result;
			try
			{
				result = 1;
				if (!VideoEditSlave.VerifyKey(s))
				{
					return result;
				}

				// Removes every occurrence of the table string and upper-cases the rest with the
				// invariant culture, so the later text comparisons don't depend on letter case or
				// the current culture.
				string text2 = s.Replace(FeatureGate.StringTable.ehvtq2H0N(16486), string.Empty).ToUpper(CultureInfo.InvariantCulture);
				// From here on, a failed check returns 3 rather than 1.
				result = 3;
				long num;
				try
				{
					// Parses the table string plus the first eight characters as base 16. If the
					// cleaned string is shorter than eight characters, Substring throws here and
					// this inner catch returns 3, not 1.
					num = Convert.ToInt32(FeatureGate.StringTable.ehvtq2H0N(16492) + text2.Substring(0, 8), 16);
				}
				catch
				{
					return result;
				}

				// Each Substring below needs enough characters, 20 for the last one. A shorter
				// string throws, and the outer catch gives 1 instead of 3.
				string text = text2.Substring(8, 2);
				// The byte from GetSDByte is formatted with the table format and upper-cased, and
				// it must equal the two characters exactly.
				byte b = VideoEditSlave.GetSDByte(num, 12, 6, 143);
				if (text != b.ToString(FeatureGate.StringTable.ehvtq2H0N(16500)).ToUpper(CultureInfo.InvariantCulture))
				{
					return result;
				}

				// Characters 10 to 15 are not compared. The remaining fields are characters 16-17
				// and 18-19.
				text = text2.Substring(16, 2);
				b = VideoEditSlave.GetSDByte(num, 126, 22, 1);
				if (text != b.ToString(FeatureGate.StringTable.ehvtq2H0N(16508)).ToUpper(CultureInfo.InvariantCulture))
				{
					return result;
				}

				text = text2.Substring(18, 2);
				b = VideoEditSlave.GetSDByte(num, 125, 98, 14);
				if (text != b.ToString(FeatureGate.StringTable.ehvtq2H0N(16516)).ToUpper(CultureInfo.InvariantCulture))
				{
					return result;
				}

				result = 0;
			}
			catch
			{
				// Any other exception, including one thrown by VerifyKey, ends as 1.
				result = 1;
			}

			return result;
		}

		/// <summary>
		/// Follows the same steps and return codes as ChkStr, but with its own table strings and
		/// GetSDByte constants for the three fields.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Localizable(false)]
		private static int ChkStrEx(string s)
		{
			int result;
			try
			{
				result = 1;
				if (!VideoEditSlave.VerifyKey(s))
				{
					return result;
				}

				string text2 = s.Replace(FeatureGate.StringTable.ehvtq2H0N(16524), string.Empty).ToUpper(CultureInfo.InvariantCulture);
				result = 3;
				long num;
				try
				{
					num = Convert.ToInt32(FeatureGate.StringTable.ehvtq2H0N(16530) + text2.Substring(0, 8), 16);
				}
				catch
				{
					return result;
				}

				string text = text2.Substring(8, 2);
				byte b = VideoEditSlave.GetSDByte(num, 134, 22, 114);
				if (text != b.ToString(FeatureGate.StringTable.ehvtq2H0N(16538)).ToUpper(CultureInfo.InvariantCulture))
				{
					return result;
				}

				text = text2.Substring(16, 2);
				b = VideoEditSlave.GetSDByte(num, 141, 39, 10);
				if (text != b.ToString(FeatureGate.StringTable.ehvtq2H0N(16546)).ToUpper(CultureInfo.InvariantCulture))
				{
					return result;
				}

				text = text2.Substring(18, 2);
				b = VideoEditSlave.GetSDByte(num, 21, 18, 10);
				if (text != b.ToString(FeatureGate.StringTable.ehvtq2H0N(16554)).ToUpper(CultureInfo.InvariantCulture))
				{
					return result;
				}

				result = 0;
			}
			catch
			{
				result = 1;
			}

			return result;
		}

		/// <summary>
		/// Follows the same steps and return codes as ChkStr, but with its own table strings and
		/// GetSDByte constants for the three fields.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Localizable(false)]
		private static int ChkStrExx(string s)
		{
			int result;
			try
			{
				result = 1;
				if (!VideoEditSlave.VerifyKey(s))
				{
					return result;
				}

				string text2 = s.Replace(FeatureGate.StringTable.ehvtq2H0N(16562), string.Empty).ToUpper(CultureInfo.InvariantCulture);
				result = 3;
				long num;
				try
				{
					num = Convert.ToInt32(FeatureGate.StringTable.ehvtq2H0N(16568) + text2.Substring(0, 8), 16);
				}
				catch
				{
					return result;
				}

				string text = text2.Substring(8, 2);
				byte b = VideoEditSlave.GetSDByte(num, 4, 21, 124);
				if (text != b.ToString(FeatureGate.StringTable.ehvtq2H0N(16576)).ToUpper(CultureInfo.InvariantCulture))
				{
					return result;
				}

				text = text2.Substring(16, 2);
				b = VideoEditSlave.GetSDByte(num, 41, 1, 110);
				if (text != b.ToString(FeatureGate.StringTable.ehvtq2H0N(16584)).ToUpper(CultureInfo.InvariantCulture))
				{
					return result;
				}

				text = text2.Substring(18, 2);
				b = VideoEditSlave.GetSDByte(num, 12, 81, 10);
				if (text != b.ToString(FeatureGate.StringTable.ehvtq2H0N(16592)).ToUpper(CultureInfo.InvariantCulture))
				{
					return result;
				}

				result = 0;
			}
			catch
			{
				result = 1;
			}

			return result;
		}

		/// <summary>
		/// Removes the effect with this ID. Only the first list entry with a matching ID is
		/// removed, and an unknown ID leaves the list unchanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Video_Effects_Remove(int id)
		{
			// Returns at once, touching neither the filter nor the list, when eWgirByVv(332) is
			// false.
			if (!FeatureGate.StringTable.eWgirByVv(332))
			{
				return;
			}

			try
			{
				// The filter is only told while processing. The local list is still updated in any
				// state, so the list and the filter can differ until the list is pushed again.
				if (this.Status == VFVideoEditStatus.Processing && this.dsVideoEffects != null && this.dsVideoEffects.IntfAvailable)
				{
					this.dsVideoEffects.EffectsIntf.remove(id);
				}

				for (int i = 0; i < this.FEffectList.Count; i++)
				{
					if (this.FEffectList[i].smp.ID == id)
					{
						this.FEffectList.RemoveAt(i);
						break;
					}
				}
			}
			catch (Exception ex)
			{
				// Errors are reported only in debug mode. Otherwise the exception is swallowed and
				// the caller gets no sign of failure.
				if (this.Debug_Mode)
				{
					this.OnErrorSS(Resources.Resources.E_Video_Effects_Remove + ex.Message);
				}
			}
		}

		/// <summary>
		/// Clears the filter's effects whenever EffectsIntf exists, whatever the Status, then
		/// empties the local list. Remove and the setters only talk to the filter while processing.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Video_Effects_Clear()
		{
			try
			{
				if (this.dsVideoEffects != null && this.dsVideoEffects.EffectsIntf != null)
				{
					this.dsVideoEffects.EffectsIntf.clear();
				}

				// Runs after the filter call, so if clear() throws, the local list keeps its
				// entries.
				this.FEffectList.Clear();
			}
			catch (Exception ex)
			{
				if (this.Debug_Mode)
				{
					this.OnErrorSS(Resources.Resources.E_Video_Effects_Clear + ex.Message);
				}
			}
		}

		/// <summary>
		/// Resets the shared and text-logo fields so a new effect starts from known values. Type is
		/// not set here, so each caller sets it after this call. When eWgirByVv(336) is false, the
		/// effect is left as constructed.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void DefaultEffect(ref VisioForge.MediaFramework.VisioForge.VFVideoEffect eff)
		{
			if (!FeatureGate.StringTable.eWgirByVv(336))
			{
				return;
			}

			eff.smp.ID = 0;
			eff.smp.Enabled = false;
			eff.smp.StartTime = 0L;
			eff.smp.StopTime = 0L;
			eff.smp.AmountI = 0;
			eff.smp.MinI = 0;
			eff.smp.MaxI = 0;
			eff.smp.AmountD = 0.0;
			eff.smp.ScaleD = 0.0;
			eff.smp.TurbulenceI = 0;
			eff.smp.SizeI = 0;
			eff.smp.SeamI = 0;
			eff.smp.FactorI = 0;
			eff.smp.InferenceI = 0;
			eff.smp.StyleI = 0;
			eff.smp.TextLogo.X = 0;
			eff.smp.TextLogo.Y = 0;
			eff.smp.TextLogo.TransparentBg = true;
			// The non-zero defaults are font size 32, Transp 255, both border sizes 1 and
			// TransparentBg true; every other field set here is zero or false.
			eff.smp.TextLogo.FontSize = 32;
			eff.smp.TextLogo.FontItalic = false;
			eff.smp.TextLogo.FontBold = false;
			eff.smp.TextLogo.FontUnderline = false;
			eff.smp.TextLogo.FontStrikeout = false;
			eff.smp.TextLogo.FontColor = 0;
			eff.smp.TextLogo.BGColor = 0;
			eff.smp.TextLogo.RightToLeft = false;
			eff.smp.TextLogo.Vertical = false;
			eff.smp.TextLogo.Align = 0;
			eff.smp.TextLogo.DrawQuality = 0;
			eff.smp.TextLogo.Antialiasing = 0;
			eff.smp.TextLogo.RectWidth = 0;
			eff.smp.TextLogo.RectHeight = 0;
			eff.smp.TextLogo.RotationMode = 0;
			eff.smp.TextLogo.FlipMode = 0;
			eff.smp.TextLogo.Transp = 255;
			eff.smp.TextLogo.Gradient = false;
			eff.smp.TextLogo.GradientMode = 0;
			eff.smp.TextLogo.GradientColor1 = 0;
			eff.smp.TextLogo.GradientColor2 = 0;
			eff.smp.TextLogo.BorderMode = 0;
			eff.smp.TextLogo.InnerBorderColor = 0;
			eff.smp.TextLogo.InnerBorderSize = 1;
			eff.smp.TextLogo.OuterBorderColor = 0;
			eff.smp.TextLogo.OuterBorderSize = 1;
			eff.smp.TextLogo.BGShape = false;
			eff.smp.TextLogo.BGShapeType = 0;
			eff.smp.TextLogo.BGShapeX = 0;
			eff.smp.TextLogo.BGShapeY = 0;
			eff.smp.TextLogo.BGShapeWidth = 0;
			eff.smp.TextLogo.BGShapeHeight = 0;
			eff.smp.TextLogo.BGShapeColor = 0;
			// Text and FontName come from the string table.
			eff.smp.TextLogo.Text = FeatureGate.StringTable.ehvtq2H0N(16600);
			eff.smp.TextLogo.FontName = FeatureGate.StringTable.ehvtq2H0N(16620);
		}

		/// <summary>
		/// Adds or updates a blend-deinterlace effect under id. A second call with the same id
		/// updates the one entry instead of adding another, and it sets that entry's Type to blend
		/// deinterlace even if the entry held a different effect.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Video_Effects_Deinterlace_Blend(int id, int startTime, int stopTime, bool enabled, byte threshold1, byte threshold2, double constants1, double constants2)
		{
			// Returns without any change when eWgirByVv(340) is true.
			if (FeatureGate.StringTable.eWgirByVv(340))
			{
				return;
			}

			try
			{
				bool found = false;
				for (int i = 0; i < this.FEffectList.Count; i++)
				{
					VisioForge.MediaFramework.VisioForge.VFVideoEffect effect = this.FEffectList[i];
					if (effect.smp.ID != id)
					{
						continue;
					}

					found = true;
					effect.smp.Enabled = enabled;
					// startTime and stopTime are ints widened into the effect's long time fields.
					effect.smp.StartTime = startTime;
					effect.smp.StopTime = stopTime;
					effect.smp.Type = TVfEffectType.vfetDeinterlaceBlend;
					effect.smp.DeintBlend.BlendThresh1 = threshold1;
					effect.smp.DeintBlend.BlendThresh2 = threshold2;
					effect.smp.DeintBlend.BlendConstants1 = constants1;
					effect.smp.DeintBlend.BlendConstants2 = constants2;
					if (this.Status == VFVideoEditStatus.Processing && this.dsVideoEffects != null && this.dsVideoEffects.IntfAvailable)
					{
						// An existing effect goes to the filter through effect_settings. A new one
						// goes through "add_effect", because the filter does not have it yet.
						this.dsVideoEffects.EffectsIntf.effect_settings = effect.smp;
					}

					break;
				}

				// An existing entry was updated, so no new entry is created.
				if (found)
				{
					return;
				}

				VisioForge.MediaFramework.VisioForge.VFVideoEffect newEffect = new VisioForge.MediaFramework.VisioForge.VFVideoEffect();
				VideoEditSlave.DefaultEffect(ref newEffect);
				newEffect.smp.ID = id;
				newEffect.smp.Enabled = enabled;
				newEffect.smp.StartTime = startTime;
				newEffect.smp.StopTime = stopTime;
				newEffect.smp.Type = TVfEffectType.vfetDeinterlaceBlend;
				newEffect.smp.DeintBlend.BlendThresh1 = threshold1;
				newEffect.smp.DeintBlend.BlendThresh2 = threshold2;
				newEffect.smp.DeintBlend.BlendConstants1 = constants1;
				newEffect.smp.DeintBlend.BlendConstants2 = constants2;
				// The entry is appended before add_effect is called. If add_effect throws, the
				// list holds the effect but the filter does not.
				this.FEffectList.Add(newEffect);

				if (this.Status == VFVideoEditStatus.Processing && this.dsVideoEffects != null && this.dsVideoEffects.IntfAvailable)
				{
					this.dsVideoEffects.EffectsIntf.add_effect(newEffect.smp);
				}
			}
			catch (Exception ex)
			{
				if (this.Debug_Mode)
				{
					this.OnErrorSS(Resources.Resources.E_Video_Effects_Deinterlace_Blend + ex.Message);
				}
			}
		}

		/// <summary>
		/// Adds or updates a CAVT deinterlace effect under id, using the same search, update and
		/// add steps as the blend setter, with a single threshold byte.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Video_Effects_Deinterlace_CAVT(int id, int startTime, int stopTime, bool enabled, byte threshold)
		{
			// Returns without any change when eWgirByVv(344) is true.
			if (FeatureGate.StringTable.eWgirByVv(344))
			{
				return;
			}

			try
			{
				bool found = false;
				for (int i = 0; i < this.FEffectList.Count; i++)
				{
					VisioForge.MediaFramework.VisioForge.VFVideoEffect effect = this.FEffectList[i];
					if (effect.smp.ID != id)
					{
						continue;
					}

					found = true;
					effect.smp.Enabled = enabled;
					effect.smp.StartTime = startTime;
					effect.smp.StopTime = stopTime;
					effect.smp.Type = TVfEffectType.vfetDeinterlaceCAVT;
					effect.smp.DeintCAVTThreshold = threshold;
					if (this.Status == VFVideoEditStatus.Processing && this.dsVideoEffects != null && this.dsVideoEffects.IntfAvailable)
					{
						this.dsVideoEffects.EffectsIntf.effect_settings = effect.smp;
					}

					break;
				}

				if (found)
				{
					return;
				}

				VisioForge.MediaFramework.VisioForge.VFVideoEffect newEffect = new VisioForge.MediaFramework.VisioForge.VFVideoEffect();
				VideoEditSlave.DefaultEffect(ref newEffect);
				newEffect.smp.ID = id;
				newEffect.smp.Enabled = enabled;
				newEffect.smp.StartTime = startTime;
				newEffect.smp.StopTime = stopTime;
				newEffect.smp.Type = TVfEffectType.vfetDeinterlaceCAVT;
				newEffect.smp.DeintCAVTThreshold = threshold;
				// As in the blend setter, the list gets the entry before the filter does.
				this.FEffectList.Add(newEffect);

				if (this.Status == VFVideoEditStatus.Processing && this.dsVideoEffects != null && this.dsVideoEffects.IntfAvailable)
				{
					this.dsVideoEffects.EffectsIntf.add_effect(newEffect.smp);
				}
			}
			catch (Exception ex)
			{
				if (this.Debug_Mode)
				{
					this.OnErrorSS(Resources.Resources.E_Video_Effects_Deinterlace_CAVT + ex.Message);
				}
			}
		}

		/// <summary>
		/// Adds or updates a mosquito-denoise effect under id. It has no parameters beyond the
		/// enabled flag and time range, so only the shared fields and Type are set.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Video_Effects_Denoise_Mosquito(int id, int startTime, int stopTime, bool enabled)
		{
			// Continues only when eWgirByVv(348) is true.
			if (!FeatureGate.StringTable.eWgirByVv(348))
			{
				return;
			}

			try
			{
				bool found = false;
				for (int i = 0; i < this.FEffectList.Count; i++)
				{
					VisioForge.MediaFramework.VisioForge.VFVideoEffect effect = this.FEffectList[i];
					if (effect.smp.ID != id)
					{
						continue;
					}

					found = true;
					effect.smp.Enabled = enabled;
					effect.smp.StartTime = startTime;
					effect.smp.StopTime = stopTime;
					effect.smp.Type = TVfEffectType.vfetDenoiseMosquito;
					if (this.Status == VFVideoEditStatus.Processing && this.dsVideoEffects != null && this.dsVideoEffects.IntfAvailable)
					{
						this.dsVideoEffects.EffectsIntf.effect_settings = effect.smp;
					}

					break;
				}

				if (found)
				{
					return;
				}

				VisioForge.MediaFramework.VisioForge.VFVideoEffect newEffect = new VisioForge.MediaFramework.VisioForge.VFVideoEffect();
				VideoEditSlave.DefaultEffect(ref newEffect);
				newEffect.smp.ID = id;
				newEffect.smp.Enabled = enabled;
				newEffect.smp.StartTime = startTime;
				newEffect.smp.StopTime = stopTime;
				newEffect.smp.Type = TVfEffectType.vfetDenoiseMosquito;
				this.FEffectList.Add(newEffect);

				if (this.Status == VFVideoEditStatus.Processing && this.dsVideoEffects != null && this.dsVideoEffects.IntfAvailable)
				{
					this.dsVideoEffects.EffectsIntf.add_effect(newEffect.smp);
				}
			}
			catch (Exception ex)
			{
				// As in the other setters, a failure is reported only in debug mode.
				if (this.Debug_Mode)
				{
					this.OnErrorSS(Resources.Resources.E_Video_Effects_Denoise_Mosquito + ex.Message);
				}
			}
		}
	}
}
