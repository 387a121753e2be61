/*
 * Gathers helpers for the partial class that edits video. One forwards DirectShow filters whose
 * names are on a watch list to the filter-added event. One reads the pixel size of an image file.
 * One builds a sorted list of transition names. The last creates the main display screen on first
 * use, then copies the current flip, size, zoom, renderer and deinterlace settings onto it on
 * every call.
 */
namespace VisioForge.VideoEdit
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using DirectShowLib;
    using VisioForge.MediaFramework.Classes;
    using VisioForge.Types;
    using VisioForge.Types.OutputFormat;
    using Graphics = System.Drawing.Graphics;

    public sealed partial class VideoEditSlave : IDisposable
    {
        /// <summary>
        /// Reports a newly added graph filter to subscribers, but only when event watching is on
        /// and the filter's name is found in FEventWatcher. Every exception is swallowed, including
        /// any thrown by the event handlers, so a failure here never interrupts graph building.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FilterEventCall(IBaseFilter baseFilter, string name, Guid clsid)
        {
            object filterObject;
            try
            {
                // Each guard returns quietly: watching disabled, a null filter, or an empty or
                // null name all mean no event is raised.
                if (!FUseEventWatcher)
                {
                    return;
                }

                if (baseFilter == null)
                {
                    return;
                }

                if (string.IsNullOrEmpty(name))
                {
                    return;
                }

                // A name is reported only when IndexOf on FEventWatcher finds it (result zero or
                // more); a result of -1 means it is not watched and nothing is raised.
                if (FEventWatcher.IndexOf(name) >= 0)
                {
                    filterObject = baseFilter;
                    // The event arguments carry the caller's name and CLSID together with the
                    // filter itself, passed as a plain object.
                    InvokeOnFilterAdded(new FilterEventArgs(name, filterObject, clsid));
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Gets an image's pixel size by loading the whole file into a GDI+ Bitmap. On any failure
        /// (missing file, unreadable or unsupported format) the exception is swallowed and both out
        /// values stay 0, so callers must treat 0×0 as "unknown".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ReadImageSettings(string filename, out int width, out int height)
        {
            Bitmap bitmap = null;
            // The out values are set before the try so they are defined even when the Bitmap
            // constructor throws.
            width = 0;
            height = 0;
            try
            {
                bitmap = new Bitmap(filename);
                width = bitmap.Width;
                height = bitmap.Height;
            }
            catch
            {
            }
            finally
            {
                // Disposing in finally frees the GDI+ image and the file it holds open, whether or
                // not reading the size succeeded; bitmap is null only when construction failed.
                if (bitmap != null)
                {
                    bitmap.Dispose();
                }
            }
        }
        /// <summary>
        /// Appends every known transition name to the caller's list and then sorts it. The list is
        /// not cleared first, so entries already present are kept and sorted in with the new ones;
        /// a null list throws when the first Add runs. Localizable(false) marks the literals as not
        /// meant for translation.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Localizable(false)]
        private static void FillTransitionNames(ref List<string> list)
        {
            list.Add("CrossFade");
            list.Add("Swipe");
            list.Add("SlideIn");
            list.Add("Shutter");
            list.Add("SlideOver");
            list.Add("Blit");
            list.Add("Clock");
            list.Add("Iris");
            list.Add("Barn");
            list.Add("Alpha");
            list.Add("Ripple");
            list.Add("Turn");
            list.Add("Film");
            list.Add("Stretch");
            list.Add("Page");
            list.Add("MultipleBarnDoors");
            list.Add("SplitScreenOpen");
            list.Add("Twirl");
            list.Add("Tornado");
            list.Add("FilmRoll");
            list.Add("Fold");
            list.Add("Origami");
            list.Add("OpenDoor");
            list.Add("SlideAndLetterBoxSlideTransition");
            list.Add("WipeRadialClockTransition");
            list.Add("WipeBowTieTransition");
            list.Add("WipeBarnVeeTransition");
            list.Add("WipeHorizontalTransition");
            list.Add("WipeDiagonalTransition");
            list.Add("WipeVerticalTransition");
            list.Add("WipeIrisTransition");
            list.Add("WipeBowTieTransition");
            list.Add("CurtainTransition");
            // The remaining names come from FeatureGate.StringTable by numeric key instead of
            // being written out here; they are added in the same way as the literals above.
            list.Add(FeatureGate.StringTable.GetString(9008));
            list.Add(FeatureGate.StringTable.GetString(9060));
            list.Add(FeatureGate.StringTable.GetString(9106));
            list.Add(FeatureGate.StringTable.GetString(9158));
            list.Add(FeatureGate.StringTable.GetString(9212));
            list.Add(FeatureGate.StringTable.GetString(9262));
            list.Add(FeatureGate.StringTable.GetString(9316));
            list.Add(FeatureGate.StringTable.GetString(9372));
            list.Add(FeatureGate.StringTable.GetString(9386));
            list.Add(FeatureGate.StringTable.GetString(9444));
            list.Add(FeatureGate.StringTable.GetString(9470));
            list.Add(FeatureGate.StringTable.GetString(9522));
            list.Add(FeatureGate.StringTable.GetString(9546));
            list.Add(FeatureGate.StringTable.GetString(9610));
            list.Add(FeatureGate.StringTable.GetString(9638));
            list.Add(FeatureGate.StringTable.GetString(9702));
            list.Add(FeatureGate.StringTable.GetString(9732));
            list.Add(FeatureGate.StringTable.GetString(9772));
            list.Add(FeatureGate.StringTable.GetString(9798));
            list.Add(FeatureGate.StringTable.GetString(9840));
            list.Add(FeatureGate.StringTable.GetString(9846));
            list.Add(FeatureGate.StringTable.GetString(9892));
            list.Add(FeatureGate.StringTable.GetString(9912));
            list.Add(FeatureGate.StringTable.GetString(9956));
            list.Add(FeatureGate.StringTable.GetString(9982));
            list.Add(FeatureGate.StringTable.GetString(10020));
            list.Add(FeatureGate.StringTable.GetString(10038));
            list.Add(FeatureGate.StringTable.GetString(10072));
            list.Add(FeatureGate.StringTable.GetString(10104));
            list.Add(FeatureGate.StringTable.GetString(10160));
            list.Add(FeatureGate.StringTable.GetString(10190));
            list.Add(FeatureGate.StringTable.GetString(10246));
            list.Add(FeatureGate.StringTable.GetString(10286));
            list.Add(FeatureGate.StringTable.GetString(10326));
            list.Add(FeatureGate.StringTable.GetString(10370));
            list.Add(FeatureGate.StringTable.GetString(10406));
            list.Add(FeatureGate.StringTable.GetString(10416));
            list.Add(FeatureGate.StringTable.GetString(10472));
            list.Add(FeatureGate.StringTable.GetString(10490));
            list.Add(FeatureGate.StringTable.GetString(10548));
            list.Add(FeatureGate.StringTable.GetString(10576));
            list.Add(FeatureGate.StringTable.GetString(10640));
            list.Add(FeatureGate.StringTable.GetString(10674));
            list.Add(FeatureGate.StringTable.GetString(10736));
            list.Add(FeatureGate.StringTable.GetString(10772));
            list.Add(FeatureGate.StringTable.GetString(10828));
            list.Add(FeatureGate.StringTable.GetString(10860));
            list.Add(FeatureGate.StringTable.GetString(10918));
            list.Add(FeatureGate.StringTable.GetString(10950));
            list.Add(FeatureGate.StringTable.GetString(11014));
            list.Add(FeatureGate.StringTable.GetString(11052));
            list.Add(FeatureGate.StringTable.GetString(11114));
            list.Add(FeatureGate.StringTable.GetString(11150));
            list.Add(FeatureGate.StringTable.GetString(11214));
            list.Add(FeatureGate.StringTable.GetString(11250));
            list.Add(FeatureGate.StringTable.GetString(11316));
            list.Add(FeatureGate.StringTable.GetString(11344));
            list.Add(FeatureGate.StringTable.GetString(11416));
            list.Add(FeatureGate.StringTable.GetString(11448));
            list.Add(FeatureGate.StringTable.GetString(11518));
            list.Add(FeatureGate.StringTable.GetString(11536));
            list.Add(FeatureGate.StringTable.GetString(11612));
            list.Add(FeatureGate.StringTable.GetString(11648));
            list.Add(FeatureGate.StringTable.GetString(11736));
            list.Add(FeatureGate.StringTable.GetString(11752));
            list.Add(FeatureGate.StringTable.GetString(11834));
            list.Add(FeatureGate.StringTable.GetString(11870));
            list.Add(FeatureGate.StringTable.GetString(11952));
            list.Add(FeatureGate.StringTable.GetString(11984));
            list.Add(FeatureGate.StringTable.GetString(12068));
            list.Add(FeatureGate.StringTable.GetString(12102));
            list.Add(FeatureGate.StringTable.GetString(12190));
            list.Add(FeatureGate.StringTable.GetString(12220));
            list.Add(FeatureGate.StringTable.GetString(12306));
            list.Add(FeatureGate.StringTable.GetString(12368));
            list.Add(FeatureGate.StringTable.GetString(12454));
            list.Add(FeatureGate.StringTable.GetString(12512));
            list.Add(FeatureGate.StringTable.GetString(12594));
            list.Add(FeatureGate.StringTable.GetString(12622));
            list.Add(FeatureGate.StringTable.GetString(12704));
            list.Add(FeatureGate.StringTable.GetString(12732));
            list.Add(FeatureGate.StringTable.GetString(12786));
            list.Add(FeatureGate.StringTable.GetString(12814));
            list.Add(FeatureGate.StringTable.GetString(12874));
            list.Add(FeatureGate.StringTable.GetString(12888));
            list.Add(FeatureGate.StringTable.GetString(12944));
            list.Add(FeatureGate.StringTable.GetString(12962));
            list.Add(FeatureGate.StringTable.GetString(13020));
            list.Add(FeatureGate.StringTable.GetString(13060));
            list.Add(FeatureGate.StringTable.GetString(13126));
            list.Add(FeatureGate.StringTable.GetString(13164));
            list.Add(FeatureGate.StringTable.GetString(13230));
            list.Add(FeatureGate.StringTable.GetString(13268));
            list.Add(FeatureGate.StringTable.GetString(13302));
            list.Add(FeatureGate.StringTable.GetString(13340));
            list.Add(FeatureGate.StringTable.GetString(13376));
            list.Add(FeatureGate.StringTable.GetString(13424));
            list.Add(FeatureGate.StringTable.GetString(13482));
            list.Add(FeatureGate.StringTable.GetString(13528));
            list.Add(FeatureGate.StringTable.GetString(13588));
            list.Add(FeatureGate.StringTable.GetString(13618));
            list.Add(FeatureGate.StringTable.GetString(13644));
            list.Add(FeatureGate.StringTable.GetString(13662));
            // Sort runs after all additions, so the order in which names are added here has no
            // effect on the result. It uses the default string comparer, which is
            // culture-sensitive.
            list.Sort();
        }
        /// <summary>
        /// Brings the main DirectShow screen in line with the current display properties. It is
        /// meant to be called again whenever those properties may have changed. The screen object
        /// is created only once, and each later call reapplies every setting to that same instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ScreenParametersFill()
        {
            // First call only: creates the screen and hooks its errors to the shared handler.
            if (dsMainScreen == null)
            {
                dsMainScreen = new DSScreen();
                dsMainScreen.OnError += errorHandler;
            }
            // The screen-created callback fires on every call, not only after construction. It
            // runs before this call's settings are applied, so handlers see the previous
            // configuration.
            if (videoScreenCreatedHandler != null)
            {
                videoScreenCreatedHandler(this, new EventArgs());
            }
            // ForceRect is cleared each time, so the size always comes from the host values set
            // below.
            dsMainScreen.ForceRect = false;
            dsMainScreen.FlipHorizontal = Screen_Flip_Horizontal;
            SetScreenFlipVertical(dsMainScreen, Screen_Flip_Vertical);
            // With a host, the screen tracks the host's current size and draws into its window
            // handle. Without one it gets a 0×0 size and a zero handle.
            if (FHost != null)
            {
                dsMainScreen.Height = FHost.Height;
                dsMainScreen.Width = FHost.Width;
                dsMainScreen.ScreenHandle = FHost.Handle;
            }
            else
            {
                dsMainScreen.Height = 0;
                dsMainScreen.Width = 0;
                dsMainScreen.ScreenHandle = IntPtr.Zero;
            }
            dsMainScreen.Stretch = Screen_Stretch;
            // Zoom ratio and the X/Y shift are copied from the cached fields on each call, so a
            // zoom set before the screen existed is still applied.
            SetScreenZoomRatio(dsMainScreen, FScreenZoomRatio);
            SetScreenZoomShiftX(dsMainScreen, FScreenZoomShiftX);
            SetScreenZoomShiftY(dsMainScreen, FScreenZoomShiftY);
            // The renderer is chosen before the deinterlace mode and its use-default flag are set,
            // so those two settings are applied to the selected renderer.
            SetScreenRenderer(dsMainScreen, Video_Renderer);
            dsMainScreen.DeinterlaceMode = Video_Renderer_Deinterlace_Mode;
            SetScreenDeinterlaceUseDefault(dsMainScreen, Video_Renderer_Deinterlace_UseDefault);
            // Removing and then re-adding errorHandler leaves exactly one subscription. Without
            // the removal, each repeated call would add another copy and errors would be reported
            // several times. When the screen was just created above, the pair simply replaces the
            // subscription added there.
            dsMainScreen.OnError -= errorHandler;
            dsMainScreen.OnError += errorHandler;
            // Video handlers are attached last, after the screen is fully configured.
            AddVideoHandlers();
        }
    }
}
