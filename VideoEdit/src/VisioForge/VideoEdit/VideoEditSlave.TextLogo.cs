using System;
using System.Drawing;
using System.Runtime;
using System.Runtime.CompilerServices;

using VisioForge.Types;
using VisioForge.MediaFramework.VisioForge;
using VisioForge.MediaFramework.Classes;
using VisioForge.MediaInfo;

namespace VisioForge.VideoEdit
{
	public sealed partial class VideoEditSlave: IDisposable
	{
		/// <summary>
		/// Sets the picture logo for effect.
		/// </summary>
		/// <param name="filename">The picture logo file name.</param>
		/// <param name="id">The effect ID.</param>
		/// <param name="startTime">The start time for effect.</param>
		/// <param name="stopTime">The stop time for effect.</param>
		/// <param name="enabled">if set to <c>true</c> [enabled].</param>
		/// <param name="x">The X coordinate of effect.</param>
		/// <param name="y">The Y coordinate of effect.</param>
		/// <param name="bitmap">The bitmap (<see cref="System.Drawing.Bitmap"/>).</param>
		/// <param name="transparencyLevel">The transparency level (0 - 255).</param>
		/// <param name="colorKey">The color key.</param>
		/// <param name="useColorKey">Set True to use color key.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Video_Effects_Picture_Logo_Ex(string filename, int id, int startTime, int stopTime, bool enabled, int x, int y, Bitmap bitmap, int transparencyLevel, Color colorKey, bool useColorKey)
		{
			// The gate call is made with a different argument in each method; when it returns true
			// this method exits without touching the list.
			if (FeatureGate.StringTable.eWgirByVv(372))
			{
				return;
			}
			try
			{
				// The list is searched by ID. Only the first entry with a matching ID is updated,
				// and a duplicate further on keeps its old settings.
				VFVideoEffect Item;
				VFVideoEffect tempVar = default(VFVideoEffect);
				VFVideoEffect NewEffect = tempVar;
				Item = NewEffect;
				var found = false;

				for (int i = 0, loopTo = FEffectList.Count - 1; i <= loopTo; i++)
				{
					Item = FEffectList[i];
					if (Item.smp.ID == id)
					{
						found = true;

						// An existing entry keeps every field not assigned here, including any
						// text logo settings it had before it became a picture logo.
						Item.smp.Enabled = enabled;
						Item.smp.StartTime = startTime;
						Item.smp.StopTime = stopTime;
						// vfetGraphicalLogo marks the entry as a picture logo; both text logo methods set vfetTextLogo.
						Item.smp.Type = TVfEffectType.vfetGraphicalLogo;

						// The unchecked cast wraps negative coordinates, so an x of -1 is stored
						// as 4294967295.
						Item.smp.GraphicalLogo.X = (uint)x;
						Item.smp.GraphicalLogo.Y = (uint)y;

						if (bitmap != null)
						{
							// GetHbitmap creates a new GDI bitmap on every call, so each update
							// stores a fresh handle. A null bitmap stores 0.
							Item.smp.GraphicalLogo.HBmp = (int)bitmap.GetHbitmap();
						}
						else
						{
							Item.smp.GraphicalLogo.HBmp = 0;
						}

						Item.smp.GraphicalLogo.Filename = filename;
						Item.smp.GraphicalLogo.TranspLevel = transparencyLevel;
						// ToArgb packs the color into one signed int, so Color.Red becomes -65536.
						Item.smp.GraphicalLogo.ColorKey = colorKey.ToArgb();
						Item.smp.GraphicalLogo.UseColorKey = useColorKey;
						// The stretch mode is fixed for every picture logo and has no parameter.
						Item.smp.GraphicalLogo.StretchMode = 3;

						// Settings go to the running filter only while a job is active and its
						// interface is available. Otherwise only the list entry changes.
						if (Status != VFVideoEditStatus.Free && dsVideoEffects != null && dsVideoEffects.IntfAvailable)
						{
							dsVideoEffects.EffectsIntf.effect_settings = Item.smp;
						}

						break;
					}
				}

				if (!found)
				{
					// DefaultEffect runs first so the assignments below override its defaults.
					// Fields not assigned here keep the default values.
					var effect = new VFVideoEffect();
					DefaultEffect(ref effect);

					effect.smp.ID = id;
					effect.smp.Enabled = enabled;
					effect.smp.StartTime = startTime;
					effect.smp.StopTime = stopTime;
					effect.smp.Type = TVfEffectType.vfetGraphicalLogo;
					effect.smp.GraphicalLogo.X = (uint)x;
					effect.smp.GraphicalLogo.Y = (uint)y;

					if (bitmap != null)
					{
						effect.smp.GraphicalLogo.HBmp = (int)bitmap.GetHbitmap();
					}
					else
					{
						effect.smp.GraphicalLogo.HBmp = 0;
					}

					effect.smp.GraphicalLogo.Filename = filename;
					effect.smp.GraphicalLogo.TranspLevel = transparencyLevel;
					effect.smp.GraphicalLogo.ColorKey = colorKey.ToArgb();
					effect.smp.GraphicalLogo.UseColorKey = useColorKey;
					effect.smp.GraphicalLogo.StretchMode = 3;

					// The entry is added to the list before it is pushed, so the list holds it
					// even if the push throws.
					FEffectList.Add(effect);

					if (Status != VFVideoEditStatus.Free && dsVideoEffects != null)
					{
						if (dsVideoEffects.IntfAvailable)
						{
							this.dsVideoEffects.EffectsIntf.effect_settings = effect.smp;
						}
					}
				}
			}
			catch (Exception ex)
			{
				// All exceptions are swallowed, and they are reported through OnErrorSS only in
				// debug mode.
				if (Debug_Mode)
				{
					OnErrorSS(Resources.Resources.E_Video_Effects_Picture_Logo_Ex + ex.Message);
				}
			}
		}

		/// <summary>
		/// Sets the text logo for effect.
		/// </summary>
		/// <param name="id">The effect ID.</param>
		/// <param name="startTime">The start time for effect.</param>
		/// <param name="stopTime">The stop time for effect.</param>
		/// <param name="enabled">if set to <c>true</c> [enabled].</param>
		/// <param name="text">The text.</param>
		/// <param name="x">The X coordinate.</param>
		/// <param name="y">The Y coordinate.</param>
		/// <param name="transparentBg">if set to <c>true</c> [transparent bg].</param>
		/// <param name="fontName">Name of font.</param>
		/// <param name="fontSize">Size of font.</param>
		/// <param name="fontBold">if set to <c>true</c> [font bold].</param>
		/// <param name="fontItalic">if set to <c>true</c> [font italic].</param>
		/// <param name="fontUnderline">if set to <c>true</c> [font underline].</param>
		/// <param name="fontStrikeOut">if set to <c>true</c> [font strike out].</param>
		/// <param name="fontColor">Color of the font.</param>
		/// <param name="backgroundColor">Color of the background.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Video_Effects_Text_Logo(int id, int startTime, int stopTime, bool enabled, string text, int x, int y, bool transparentBg, string fontName, int fontSize, bool fontBold, bool fontItalic, bool fontUnderline, bool fontStrikeOut, Color fontColor, Color backgroundColor)
		{
			// The gate call returns early when true, as in the picture logo method.
			if (FeatureGate.StringTable.eWgirByVv(376))
			{
				return;
			}
			try
			{
				VFVideoEffect Item;
				VFVideoEffect tempVar = default(VFVideoEffect);
				VFVideoEffect NewEffect = tempVar;
				Item = NewEffect;
				var found = false;

				for (int i = 0, loopTo = FEffectList.Count - 1; i <= loopTo; i++)
				{
					Item = FEffectList[i];
					if (Item.smp.ID == id)
					{
						found = true;
						Item.smp.Enabled = enabled;
						Item.smp.StartTime = startTime;
						Item.smp.StopTime = stopTime;
						Item.smp.Type = TVfEffectType.vfetTextLogo;

						// Text logo coordinates are stored as signed ints and are not wrapped like
						// the picture logo's uint fields.
						Item.smp.TextLogo.Text = text;
						Item.smp.TextLogo.X = x;
						Item.smp.TextLogo.Y = y;
						Item.smp.TextLogo.TransparentBg = transparentBg;
						Item.smp.TextLogo.FontName = fontName;
						Item.smp.TextLogo.FontSize = fontSize;
						Item.smp.TextLogo.FontBold = fontBold;
						Item.smp.TextLogo.FontItalic = fontItalic;
						Item.smp.TextLogo.FontUnderline = fontUnderline;
						Item.smp.TextLogo.FontStrikeout = fontStrikeOut;
						Item.smp.TextLogo.FontColor = fontColor.ToArgb();
						Item.smp.TextLogo.BGColor = backgroundColor.ToArgb();

						if (Status != VFVideoEditStatus.Free && dsVideoEffects != null && dsVideoEffects.IntfAvailable)
						{
							// This cast throws InvalidCastException if the filter interface is not
							// IVFEffects45. The catch below swallows it, and the list entry has
							// already been changed.
							var intf = (IVFEffects45)dsVideoEffects.EffectsIntf;
							intf.effect_settings = Item.smp;
						}

						break;
					}
				}

				if (!found)
				{
					var effect = new VFVideoEffect();
					DefaultEffect(ref effect);

					effect.smp.ID = id;
					effect.smp.Enabled = enabled;
					effect.smp.StartTime = startTime;
					effect.smp.StopTime = stopTime;
					effect.smp.Type = TVfEffectType.vfetTextLogo;

					effect.smp.TextLogo.Text = text;
					effect.smp.TextLogo.X = x;
					effect.smp.TextLogo.Y = y;
					effect.smp.TextLogo.TransparentBg = transparentBg;
					effect.smp.TextLogo.FontName = fontName;
					effect.smp.TextLogo.FontSize = fontSize;
					effect.smp.TextLogo.FontBold = fontBold;
					effect.smp.TextLogo.FontItalic = fontItalic;
					effect.smp.TextLogo.FontUnderline = fontUnderline;
					effect.smp.TextLogo.FontStrikeout = fontStrikeOut;
					effect.smp.TextLogo.FontColor = fontColor.ToArgb();
					effect.smp.TextLogo.BGColor = backgroundColor.ToArgb();

					FEffectList.Add(effect);

					if (Status != VFVideoEditStatus.Free && dsVideoEffects != null && dsVideoEffects.IntfAvailable)
					{
						this.dsVideoEffects.EffectsIntf.effect_settings = effect.smp;
					}
				}
			}
			catch (Exception ex)
			{
				if (this.Debug_Mode)
				{
					OnErrorSS(Resources.Resources.E_Video_Effects_Text_Logo + ex.Message);
				}
			}
		}

		/// <summary>
		/// Sets the text logo for effect.
		/// </summary>
		/// <param name="id">The effect ID.</param>
		/// <param name="startTime">The start time for effect.</param>
		/// <param name="stopTime">The stop time for effect.</param>
		/// <param name="enabled">if set to <c>true</c> [enabled].</param>
		/// <param name="text">The text.</param>
		/// <param name="x">The X coordinate.</param>
		/// <param name="y">The Y coordinate.</param>
		/// <param name="fontName">Name of font.</param>
		/// <param name="fontSize">Size of font.</param>
		/// <param name="bold">if set to <c>true</c> [bold].</param>
		/// <param name="italic">if set to <c>true</c> [italic].</param>
		/// <param name="underline">if set to <c>true</c> [underline].</param>
		/// <param name="strikeOut">if set to <c>true</c> [strike out].</param>
		/// <param name="fontColor">Color of the font.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Video_Effects_Text_Logo(int id, int startTime, int stopTime, bool enabled, string text, int x, int y, string fontName, int fontSize, bool bold, bool italic, bool underline, bool strikeOut, Color fontColor)
		{
			// In this overload and the parameter methods below, the body runs only when the gate
			// call returns true.
			if (FeatureGate.StringTable.eWgirByVv(380))
			{
				try
				{
					VFVideoEffect Item;
					VFVideoEffect tempVar = default(VFVideoEffect);
					VFVideoEffect NewEffect = tempVar;
					Item = NewEffect;
					var found = false;

					for (int i = 0, loopTo = FEffectList.Count - 1; i <= loopTo; i++)
					{
						Item = FEffectList[i];
						if (Item.smp.ID == id)
						{
							found = true;
							Item.smp.Enabled = enabled;
							Item.smp.StartTime = startTime;
							Item.smp.StopTime = stopTime;
							Item.smp.Type = TVfEffectType.vfetTextLogo;

							Item.smp.TextLogo.Text = text;
							Item.smp.TextLogo.X = x;
							Item.smp.TextLogo.Y = y;
							// This overload has no background parameters. It always sets a
							// transparent background, a black background color (ToArgb gives
							// -16777216) and Transp 0.
							Item.smp.TextLogo.TransparentBg = true;
							Item.smp.TextLogo.FontName = fontName;
							Item.smp.TextLogo.FontSize = fontSize;
							Item.smp.TextLogo.FontBold = bold;
							Item.smp.TextLogo.FontItalic = italic;
							Item.smp.TextLogo.FontUnderline = underline;
							Item.smp.TextLogo.FontStrikeout = strikeOut;
							Item.smp.TextLogo.FontColor = fontColor.ToArgb();
							Item.smp.TextLogo.BGColor = Color.Black.ToArgb();
							Item.smp.TextLogo.Transp = 0;

							if (Status != VFVideoEditStatus.Free && dsVideoEffects != null && dsVideoEffects.IntfAvailable)
							{
								this.dsVideoEffects.EffectsIntf.effect_settings = Item.smp;
							}

							break;
						}
					}

					// An unknown ID is appended as a new text logo, just as in the other overload.
					if (!found)
					{
						var effect = new VFVideoEffect();
						DefaultEffect(ref effect);

						effect.smp.ID = id;
						effect.smp.Enabled = enabled;
						effect.smp.StartTime = startTime;
						effect.smp.StopTime = stopTime;
						effect.smp.Type = TVfEffectType.vfetTextLogo;

						effect.smp.TextLogo.Text = text;
						effect.smp.TextLogo.X = x;
						effect.smp.TextLogo.Y = y;
						effect.smp.TextLogo.TransparentBg = true;
						effect.smp.TextLogo.FontName = fontName;
						effect.smp.TextLogo.FontSize = fontSize;
						effect.smp.TextLogo.FontBold = bold;
						effect.smp.TextLogo.FontItalic = italic;
						effect.smp.TextLogo.FontUnderline = underline;
						effect.smp.TextLogo.FontStrikeout = strikeOut;
						effect.smp.TextLogo.FontColor = fontColor.ToArgb();
						effect.smp.TextLogo.BGColor = Color.Black.ToArgb();
						effect.smp.TextLogo.Transp = 0;

						FEffectList.Add(effect);

						if (Status != VFVideoEditStatus.Free && dsVideoEffects != null && dsVideoEffects.IntfAvailable)
						{
							this.dsVideoEffects.EffectsIntf.effect_settings = effect.smp;
						}
					}
				}
				catch (Exception ex)
				{
					if (this.Debug_Mode)
					{
						OnErrorSS(Resources.Resources.E_Video_Effects_Text_Logo_Plus + ex.Message);
					}
				}
			}
		}

		/// <summary>
		/// Sets effects for the text logo.
		/// </summary>
		/// <param name="id">The effect ID.</param>
		/// <param name="mode">The text effect mode.</param>
		/// <param name="innerColor">The inner color.</param>
		/// <param name="outerColor">The outer color.</param>
		/// <param name="innerSize">Size of the inner outline.</param>
		/// <param name="outerSize">Size of the outer outline.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Video_Effects_Text_Logo_Parameters_Effect(int id, VFTextEffectMode mode, Color innerColor, Color outerColor, int innerSize, int outerSize)
		{
			// These settings apply only to an entry that already exists. An unknown ID is ignored
			// without error, so one of the text logo methods must create the entry first.
			if (FeatureGate.StringTable.eWgirByVv(384))
			{
				try
				{
					for (int i = 0, loopTo = FEffectList.Count - 1; i <= loopTo; i++)
					{
						var effect = FEffectList[i];
						if (effect.smp.ID == id)
						{
							// The enum is stored as its underlying int value.
							effect.smp.TextLogo.BorderMode = (int)mode;
							effect.smp.TextLogo.InnerBorderColor = innerColor.ToArgb();
							effect.smp.TextLogo.OuterBorderColor = outerColor.ToArgb();
							effect.smp.TextLogo.InnerBorderSize = innerSize;
							effect.smp.TextLogo.OuterBorderSize = outerSize;

							// The whole settings block for this entry is pushed, not just the
							// outline fields.
							if (Status != VFVideoEditStatus.Free && dsVideoEffects != null && dsVideoEffects.IntfAvailable)
							{
								var intf = (IVFEffects45)dsVideoEffects.EffectsIntf;
								intf.effect_settings = effect.smp;
							}

							break;
						}
					}
				}
				catch (Exception ex)
				{
					if (Debug_Mode)
					{
						OnErrorSS(Resources.Resources.E_Video_Effects_Text_Logo_Plus_Parameters_Effect + ex.Message);
					}
				}
			}
		}

		/// <summary>
		/// Sets parameters for gradient in text logo.
		/// </summary>
		/// <param name="id">The effect ID.</param>
		/// <param name="gradientEnabled">if set to <c>true</c> [gradient enabled].</param>
		/// <param name="mode">The text gradient mode.</param>
		/// <param name="color1">The color #1.</param>
		/// <param name="color2">The color #2.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Video_Effects_Text_Logo_Parameters_Gradient(int id, bool gradientEnabled, VFTextGradientMode mode, Color color1, Color color2)
		{
			// An unknown ID is ignored without error, so the text logo must be created first.
			if (FeatureGate.StringTable.eWgirByVv(388))
			{
				try
				{
					for (int i = 0, loopTo = FEffectList.Count - 1; i <= loopTo; i++)
					{
						var effect = FEffectList[i];
						if (effect.smp.ID == id)
						{
							// The mode and both colors are stored even when the gradient is
							// disabled, so they are still there when it is turned on again.
							effect.smp.TextLogo.Gradient = gradientEnabled;
							effect.smp.TextLogo.GradientMode = (int)mode;
							effect.smp.TextLogo.GradientColor1 = color1.ToArgb();
							effect.smp.TextLogo.GradientColor2 = color2.ToArgb();

							if (Status != VFVideoEditStatus.Free && dsVideoEffects != null && dsVideoEffects.IntfAvailable)
							{
								dsVideoEffects.EffectsIntf.effect_settings = effect.smp;
							}

							break;
						}
					}
				}
				catch (Exception ex)
				{
					if (Debug_Mode)
					{
						OnErrorSS(Resources.Resources.E_Video_Effects_Text_Logo_Plus_Parameters_Gradient + ex.Message);
					}
				}
			}
		}

		/// <summary>
		/// Sets parameters for background rectangle in text logo.
		/// </summary>
		/// <param name="id">The effect ID.</param>
		/// <param name="rectEnabled">if set to <c>true</c> [rectangle enabled].</param>
		/// <param name="rectWidth">Width of the rectangle.</param>
		/// <param name="rectHeight">Height of the rectangle.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Video_Effects_Text_Logo_Parameters_Rect(int id, bool rectEnabled, int rectWidth, int rectHeight)
		{
			// An unknown ID is ignored without error, so the text logo must be created first.
			if (FeatureGate.StringTable.eWgirByVv(392))
			{
				try
				{
					for (int i = 0, loopTo = FEffectList.Count - 1; i <= loopTo; i++)
					{
						var effect = FEffectList[i];
						if (effect.smp.ID == id)
						{
							// A disabled box is stored as a width and height of 0. The given sizes
							// are discarded, so enabling the box again needs them passed in again.
							if (rectEnabled)
							{
								effect.smp.TextLogo.RectWidth = rectWidth;
								effect.smp.TextLogo.RectHeight = rectHeight;
							}
							else
							{
								effect.smp.TextLogo.RectWidth = 0;
								effect.smp.TextLogo.RectHeight = 0;
							}

							if (Status != VFVideoEditStatus.Free && dsVideoEffects != null && dsVideoEffects.IntfAvailable)
							{
								dsVideoEffects.EffectsIntf.effect_settings = effect.smp;
							}

							break;
						}
					}
				}
				catch (Exception ex)
				{
					if (Debug_Mode)
					{
						OnErrorSS(Resources.Resources.E_Video_Effects_Text_Logo_Plus_Parameters_Rect + ex.Message);
					}
				}
			}
		}
	}
}
