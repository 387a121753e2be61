/*
 * Builds the main form's ribbon, quick-access toolbar and file menu, and keeps them in step with
 * undo state, licence flags and tour playback. Form_Load builds the ribbon while m_SettingControls
 * is raised, then lays out the navigation pane and viewing window under the ribbon. Resize events
 * defer that layout until a drag ends. Public setters such as Title, StatusText and
 * SetupUndoInterface may be called from worker threads and re-invoke themselves on the UI thread.
 * AddTourMovieFrame appends frames to an open AVI stream and starts a new section when a size
 * limit is reached. DoFormClosing writes list view icon-size flags into the native preferences
 * block before asking whether to save.
 */
using System;
using System.Security.Cryptography;


using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Linq;
using CustomFormControls;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Microsoft.Win32;

namespace BrabeDor
{
    public partial class ApplicationForm : Office2007RibbonForm
    {
        /// <summary>
        /// True while either background worker is still running; DoFormClosing asks both to cancel
        /// when the form really closes.
        /// </summary>
        public bool IsBusy { get { return (m_ArtworkWorker.IsBusy || m_SurfacesWorker.IsBusy); } }
        /// <summary>
        /// Returns the detached viewer form when one exists, otherwise the embedded viewing window
        /// that CalculateSubwindows positions.
        /// </summary>
        public Control ViewWindow() { return m_ViewerForm != null ? m_ViewerForm : m_ViewingWindow; }

        public void Title(string title)
        {

            // From a non-UI thread the method wraps itself in a delegate, keeps it in
            // m_DelegateList while the blocking Invoke runs, then removes it; the re-entrant call
            // takes the else branch on the UI thread.
            if (InvokeRequired)
            {
                var d = new TitleDelegate(Title);
                m_DelegateList.Add(d);
                Invoke(d, new object[] { title });
                m_DelegateList.Remove(d);
            }
            else
            {
                Text = title;
            }

            // Runs after both branches, so a call from a worker thread reaches this line twice:
            // once inside the invoked call and once on the calling thread. Slot 3 is set in
            // CreateRibbonBar.
            Module1.ApplyLicenseCheck(LicenceValid(3));

        }



        public void StatusText(string text)
        {

            if (InvokeRequired)
            {
                var d = new StatusTextDelegate(StatusText);
                m_DelegateList.Add(d);
                Invoke(d, new object[] { text });
                m_DelegateList.Remove(d);
            }
            else
            {
                m_StatusText.Text = text;
                // Update forces an immediate repaint, so the new text shows even while the UI
                // thread stays busy afterwards.
                Update();
            }
        }

        public void UpdateAllRibbonBarControls()
        {

            if (InvokeRequired)
            {
                var d = new UpdateAllRibbonBarControlsDelegate(UpdateAllRibbonBarControls);
                m_DelegateList.Add(d);
                Invoke(d);
                m_DelegateList.Remove(d);
            }
            else
            {
                // Visits every id from 3000 to 3150 inclusive, which is 151 calls and covers every
                // id CreateRibbonBar assigns (3001 to 3110).
                for (uint i = 3000; i <= 3150; ++i)
                    UpdateRibbonBarControl(i);
            }
        }

        /// <summary>
        /// Restores the tour buttons that CreateRibbonBar made on the Review tab. Unlike the other
        /// public setters it does no InvokeRequired check, so it must be called on the UI thread.
        /// </summary>
        public void TourStopped()
        {

            ButtonItem button = null;

            button = (ButtonItem)Module1.FindRibbonItemByName(String.Concat(m_ControlPrefix, 3007), ribbonPanelReview);
            if (button != null)
            {
                // Puts back the same "play" image and IAB-073 text that AddButton gave id 3007,
                // undoing whatever state the tour put it in.
                button.Image = (Image)m_RibbonResources.GetObject("play");
                button.Text = Module1.GetLocalizedText("IAB-073");
            }
            button = (ButtonItem)Module1.FindRibbonItemByName(String.Concat(m_ControlPrefix, 3006), ribbonPanelReview);
            if (button != null)
            {
                button.Enabled = true;
            }

            // Text and image changes can alter button widths, so the ribbon layout is
            // recalculated.
            Module1.RecalcRibbonLayout(m_RibbonControl);

        }



        public void SetupUndoInterface()
        {

            if (InvokeRequired)
            {
                var d = new SetupUndoInterfaceDelegate(SetupUndoInterface);
                m_DelegateList.Add(d);
                Invoke(d);
                m_DelegateList.Remove(d);
            }
            else
            {
                BaseItem item = null;
                unsafe
                {


                    item = null;
                    // Quick toolbar items are found by the name prefix plus id, matching the names
                    // AddImageButton gave them when they were added to QuickToolbarItems.
                    item = Module1.FindSubItemByName(String.Concat(m_ControlPrefix, 3074), m_RibbonControl.QuickToolbarItems);
                    if (item != null)
                        item.Enabled = Module1.CanUndo(Module1.GetUndoRedo());
                    item = Module1.FindSubItemByName(String.Concat(m_ControlPrefix, 3057), m_RibbonControl.QuickToolbarItems);
                    if (item != null)
                    {
                        item.Enabled = Module1.CanUndo(Module1.GetUndoRedo());
                        // The tooltips come from the undo/redo object, so they describe the step
                        // that undo or redo would act on.
                        item.Tooltip = Module1.GetUndoDescription(Module1.GetUndoRedo());


                    }
                    item = Module1.FindSubItemByName(String.Concat(m_ControlPrefix, 3058), m_RibbonControl.QuickToolbarItems);
                    if (item != null)
                    {
                        item.Enabled = Module1.CanRedo(Module1.GetUndoRedo());
                        item.Tooltip = Module1.GetRedoDescription(Module1.GetUndoRedo());


                    }
                    // Id 3074 was already set from CanUndo above. This later assignment wins, so
                    // the save button ends up following IsUndoStackDirty.
                    item = Module1.FindSubItemByName(String.Concat(m_ControlPrefix, 3074), m_RibbonControl.QuickToolbarItems);
                    if (item != null)
                        item.Enabled = Module1.IsUndoStackDirty(Module1.GetUndoRedo());
                    SetupPropertiesInterface();
                }
            }
        }

        public string NewLocationName() { return m_NewLocationName; }
        public string NewArtworkName() { return m_NewArtworkName; }

        unsafe public CaGalleryArtworkPropertiesV3* LastPicture() { return m_pLastPicture; }

        /// <summary>
        /// Does nothing unless an AVI stream is open. The Lock is held around the pixel-format
        /// conversion and AddFrame, so both work on the stream under it.
        /// </summary>
        unsafe public void AddTourMovieFrame(libimage.GeBitmap* pBitmap)
        {
            Lock aviLock = null;
            if (m_AviStream != null)
            {
                aviLock = new Lock(m_AviStream);

                // Converts the bitmap to 24-bit non-interleaved pixels with interpolation before
                // the stream receives it.
                Module1.SetUpGeBitmapForMovieMaking(pBitmap, libimage.GeBitmap.GeConversionQuality.GE_CONVQUALITY_INTERPOLATE, libimage.GeBitmap.GePixelFormat.GE_PIXELFORMAT_24BITS_NON_INTERLEAVED, 24, 0x00FF0000, 0x0000FF00, 0x000000FF, 0);
                m_AviStream.AddFrame(pBitmap);

                // The lock is released before the section roll-over, so CloseVideoSection and
                // OpenVideoSection run without it held.
                if (aviLock != null) { aviLock.Dispose(); }
                // 1048576000 is 1000 × 1048576, so the limit is the number of raw 3-byte-per-pixel
                // frames in about 1000 MiB. For 640×480 frames: 640×480×3 = 921600, and 1048576000
                // / 921600 = 1137 after integer division.
                var framesPerMegabyte = 1048576000 / (Module1.GetBitmapWidth(pBitmap) * Module1.GetBitmapHeight(pBitmap) * 3);
                // Post-increment compares the old count, so in the 640×480 case the section rolls
                // over on the call that finds the counter already at 1137.
                if (m_VideoFrameNumber++ >= framesPerMegabyte)
                {
                    CloseVideoSection();
                    OpenVideoSection();
                }
            }
        }
        /// <summary>
        /// Slots seen here: 0 is set at load, 1 on each layout pass, 2 and 4 from the licence-check
        /// result during ribbon creation, and 3 from licence validity. U1 marshals the bool as a
        /// single byte.
        /// </summary>
        public void LicenceValid(int index, [MarshalAs(UnmanagedType.U1)] bool valid) { m_LicenceValid[index] = valid; }
        [return: MarshalAs(UnmanagedType.U1)]
        public bool LicenceValid(int index) { return m_LicenceValid[index]; }

        unsafe public void AddLRUFile(libcore.BitmapName* fileName)
        {
            // Adds the name to the native most-recently-used list, then rebuilds the menu entries
            // from it.
            Module1.AddFileToLRUList(m_pLRUList, fileName);
            UpdateLRUFiles();
        }



        /// <summary>
        /// Skipped while a detached viewer form exists or while controls are being built
        /// (m_SettingControls above zero). The usable area is the client area below the ribbon and
        /// above the status bar.
        /// </summary>
        private void CalculateSubwindows()
        {

            if ((m_ViewerForm == null) && (m_SettingControls == 0))
            {
                var rect = new Rectangle(ClientRectangle.X, ClientRectangle.Y, ClientRectangle.Width, ClientRectangle.Height);
                rect.Y += m_RibbonControl.Height;
                // Example: a 1000×800 client area with a 150-pixel ribbon and a 25-pixel status
                // bar gives a rectangle at Y 150 with height 625. A 250-wide navigation pane then
                // leaves the viewing window at X 250, width 750.
                rect.Height -= m_RibbonControl.Height;
                rect.Height -= m_StatusBar.Height;
                if ((rect.Width > 0) && (rect.Height > 0))
                {
                    m_NavigationPane.SetBounds(rect.Left, rect.Top, m_NavigationPane.Width, rect.Bottom - rect.Top);
                    m_ViewingWindow.SetBounds(rect.Left + m_NavigationPane.Width, rect.Top, rect.Right - rect.Left - m_NavigationPane.Width, rect.Bottom - rect.Top);
                    // During a drag-resize the expensive viewing-window refresh is skipped;
                    // Form_SizeEnd triggers a full pass once the drag ends.
                    if (!m_Resizing)
                    {
                        Module1.RefreshViewingWindow();

                    }
                }
                // Recorded on every pass that is not skipped, even when the rectangle is empty.
                LicenceValid(1, Module1.IsLicenseValid());
            }
        }


        unsafe void Form_Load(Object eventSender, EventArgs eventArgs)
        {
            // Raising the counter stops CalculateSubwindows from laying out half-built controls. A
            // counter rather than a flag lets nested setters raise and lower it safely.
            m_SettingControls++;

            LicenceValid(0, Module1.IsLicenseValid());

            // Reads a 32-bit integer from the native preferences block at a fixed byte offset and
            // uses it as the ribbon style.
            var styleIndex = *(Int32*)((Byte*)Module1.TheGalleryPreferences() + 31012);
            StyleManager.ChangeStyle((eStyle)styleIndex, Color.Empty);
            // The backstage tab is turned off for the three Office 2007 styles and the Vista glass
            // style, and on for every other style.
            if ((styleIndex == (int)eStyle.Office2007Blue) || (styleIndex == (int)eStyle.Office2007Black) || (styleIndex == (int)eStyle.Office2007Silver) || (styleIndex == (int)eStyle.Office2007VistaGlass))
            {
                m_StartButton.BackstageTabEnabled = false;
            }
            else
            {
                m_StartButton.BackstageTabEnabled = true;
            }
            CreateRibbonBar();
            SetupContextMenus();
            SetupUndoInterface();

            m_SettingControls--;

            // Layout runs only after the counter is back at zero; otherwise CalculateSubwindows
            // would return without doing anything.
            CalculateSubwindows();
            m_NavigationPane.Visible = true;

            Module1.UpdateLicenceState(LicenceValid(0));
            // The version worker starts last, after the ribbon, menus and licence state are in
            // place.
            m_VersionWorker.RunWorkerAsync();

        }



        unsafe void DoFormClosing(object sender, FormClosingEventArgs e)
        {



            // Each list view stores one byte in the preferences block: 1 when its LargeImageList
            // is the small image list, else 0. Bytes 31108 to 31112 cover locations, furnishings,
            // lights, surfaces and artwork in that order.
            Int32 myCheck = 0;
            myCheck = ((((m_LocationsListView.LargeImageList == m_LocationsImageListSmall)) ? 1 : 0));
            *((SByte*)Module1.TheGalleryPreferences() + 31108) = (SByte)myCheck;

            Int32 myCheck1 = 0;
            myCheck1 = ((((m_FurnishingsListView.LargeImageList == m_FurnishingsImageListSmall)) ? 1 : 0));
            *((SByte*)Module1.TheGalleryPreferences() + 31109) = (SByte)myCheck1;

            Int32 myCheck2 = 0;
            myCheck2 = ((((m_LightsListView.LargeImageList == m_LightsImageListSmall)) ? 1 : 0));
            *((SByte*)Module1.TheGalleryPreferences() + 31110) = (SByte)myCheck2;

            Int32 myCheck3 = 0;
            myCheck3 = ((((m_SurfacesListView.LargeImageList == m_SurfacesImageListSmall)) ? 1 : 0));
            *((SByte*)Module1.TheGalleryPreferences() + 31111) = (SByte)myCheck3;

            Int32 myCheck4 = 0;
            myCheck4 = ((((m_ArtworkListView.LargeImageList == m_ArtworkImageListSmall)) ? 1 : 0));
            *((SByte*)Module1.TheGalleryPreferences() + 31112) = (SByte)myCheck4;
            // The flags above are written before this prompt, so they are stored even if the close
            // is cancelled. A false result sets e.Cancel and the form stays open.
            if (!Module1.QuerySaveChanges(Module1.GetUndoRedo(), false, false))
                e.Cancel = true;
            else
            {
                // m_Closing is set before the workers are told to stop. CancelAsync only requests
                // cancellation and does not wait for the worker to finish.
                m_Closing = true;
                Module1.SaveLRUList(m_pLRUList);

                if (m_ArtworkWorker.IsBusy)
                    m_ArtworkWorker.CancelAsync();

                if (m_SurfacesWorker.IsBusy)
                    m_SurfacesWorker.CancelAsync();

                DoUpdateCheck();

            }

        }


        /// <summary>
        /// Fills the Home, Review and View tabs. For each tab it creates ribbon bars into the panel
        /// array and adds them with one AddRange. The counter i gives every bar a consecutive index
        /// across all tabs. Every control is named the prefix plus its id, tagged with the id, and
        /// wired to RibbonButtonClick.
        /// </summary>
        unsafe void CreateRibbonBar()
        {
            ItemContainer container = null;
            RibbonBar button = null;
            int i = 0;
            Control[] panel = null;
            ButtonItem buttonitem6 = null;
            ButtonItem buttonitem7 = null;


            buttonStyle.Text = Module1.GetLocalizedText("IAB-131");
            buttonOffice2010Blue.Text = Module1.GetLocalizedText("IAB-086");
            buttonOffice2010Black.Text = Module1.GetLocalizedText("IAB-087");
            buttonOffice2010Silver.Text = Module1.GetLocalizedText("IAB-088");
            buttonWindows7Blue.Text = Module1.GetLocalizedText("IAB-089");
            buttonOffice2007Blue.Text = Module1.GetLocalizedText("IAB-090");
            buttonOffice2007Black.Text = Module1.GetLocalizedText("IAB-091");
            buttonOffice2007Silver.Text = Module1.GetLocalizedText("IAB-092");
            buttonVistaGlass.Text = Module1.GetLocalizedText("IAB-093");

            LicenceValid(2, Module1.IsLicenseCheckPassed());
            panel = new Control[0];

            // Images come from file-based resources under a relative "Data Root" path. This must
            // be assigned before any helper below that passes an image name, since they read from
            // m_RibbonResources.
            m_RibbonResources = System.Resources.ResourceManager.CreateFileBasedResourceManager("BrabeDor.Custom.RibbonBar", System.IO.Path.Combine("Data Root", "System", "Resource Files"), null);



            i = 0;
            container = null;
            button = null;
            buttonitem6 = null;
            button = Module1.CreateRibbonBar(Module1.GetLocalizedText("IAB-146"), i++, false);
            container = Module1.CreateHorizontalItemContainer();
            button.Items.Add(container); ;
            // Each upgrade button is enabled only below its own threshold. For example, if
            // GetLicensedDaysIfActive returns 2, buttons 3001 and 3002 are disabled and only 3104
            // stays enabled.
            AddDropButton(container, 3001, "IAB-116", "IAB-117", "upgrade32", eShortcut.None).Enabled = (Module1.GetLicensedDaysIfActive() < 1);
            AddDropButton(container, 3002, "IAB-118", "IAB-119", "upgrade32", eShortcut.None).Enabled = (Module1.GetLicensedDaysIfActive() < 2);
            AddDropButton(container, 3104, "IAB-428", "IAB-429", "upgrade32", eShortcut.None).Enabled = (Module1.GetLicensedDaysIfActive() < 3);
            AddDropButton(container, 3107, "IAB-486", "IAB-490", "license32", eShortcut.None);
            Array.Resize(ref panel, 3);
            panel[0] = button;

            button = Module1.CreateRibbonBar(Module1.GetLocalizedText("IAB-321"), i++, false);
            container = Module1.CreateVerticalItemContainer();
            button.Items.Add(container); ;
            // A checkbox starts checked when the 32-bit integer at its preferences offset is
            // non-zero.
            AddCheckBox(container, 3102, "IAB-322", "IAB-323", (*(Int32*)((Byte*)Module1.TheGalleryPreferences() + 31020) != 0));
            AddCheckBox(container, 3103, "IAB-324", "IAB-325", (*(Int32*)((Byte*)Module1.TheGalleryPreferences() + 31024) != 0));
            panel[1] = button;

            button = Module1.CreateRibbonBar(Module1.GetLocalizedText("IAB-137"), i++, false);
            container = Module1.CreateVerticalItemContainer();
            button.Items.Add(container); ;
            buttonitem6 = AddDropButton(container, 3026, "IAB-214", "IAB-215", "furniture32", eShortcut.None);
            // Word wrap is turned off so the drop-button label stays on one line; its two
            // sub-buttons appear when it is clicked, because AddDropButton sets AutoExpandOnClick.
            buttonitem6.RibbonWordWrap = false;
            AddButton(buttonitem6, 3059, "IAB-210", "IAB-218", eShortcut.None);
            AddButton(buttonitem6, 3060, "IAB-211", "IAB-219", eShortcut.None);
            container = Module1.CreateVerticalItemContainer();
            button.Items.Add(container); ;
            buttonitem6 = AddDropButton(container, 3027, "IAB-212", "IAB-216", "light32", eShortcut.None);
            buttonitem6.RibbonWordWrap = false;
            AddButton(buttonitem6, 3061, "IAB-210", "IAB-220", eShortcut.None);
            AddButton(buttonitem6, 3062, "IAB-211", "IAB-221", eShortcut.None);
            container = Module1.CreateVerticalItemContainer();
            button.Items.Add(container); ;
            buttonitem6 = AddDropButton(container, 3028, "IAB-213", "IAB-217", "artwork32", eShortcut.None);
            buttonitem6.RibbonWordWrap = false;
            AddButton(buttonitem6, 3063, "IAB-210", "IAB-222", eShortcut.None);
            AddButton(buttonitem6, 3064, "IAB-211", "IAB-223", eShortcut.None);
            container = Module1.CreateVerticalItemContainer();
            button.Items.Add(container); ;
            AddDropButton(container, 3071, "IAB-206", "IAB-207", "cut", eShortcut.None).BeginGroup = true; ;
            panel[2] = button;

            // Array.Resize to the same length keeps the existing elements. The array is reused,
            // and each slot is overwritten before the next AddRange.
            ribbonPanelHome.Controls.AddRange(panel);
            Array.Resize(ref panel, 3);
            button = Module1.CreateRibbonBar(Module1.GetLocalizedText("IAB-141"), i++, false);
            container = Module1.CreateHorizontalItemContainer();
            button.Items.Add(container);;
            AddDropButton(container, 3008, "IAB-194", "IAB-195", "cd32", eShortcut.None);
            AddDropButton(container, 3009, "IAB-196", "IAB-197", "internet32", eShortcut.None);
            AddDropButton(container, 3110, "IAB-530", "IAB-531", "unity32", eShortcut.None);
            panel[0] = button;

            button = Module1.CreateRibbonBar(Module1.GetLocalizedText("IAB-140"), i++, false);
            container = Module1.CreateVerticalItemContainer();
            button.Items.Add(container);;
            AddButton(container, 3003, "IAB-081", "IAB-191", "folder16", eShortcut.None);
            // These are the play (3007) and record (3006) buttons that TourStopped later resets.
            AddButton(container, 3007, "IAB-073", "IAB-192", "play", eShortcut.None);
            AddButton(container, 3006, "IAB-069", "IAB-193", "record", eShortcut.None);
            container = Module1.CreateHorizontalItemContainer();
            button.Items.Add(container);;
            // Enabled only when the edition level is 1 or higher.
            AddDropButton(container, 3101, "IAB-307", "IAB-308", "movie32", eShortcut.None).Enabled = (Module1.GetEditionLevel() >= 1);
            panel[1] = button;

            button = Module1.CreateRibbonBar(Module1.GetLocalizedText("IAB-139"), i++, false);
            container = Module1.CreateHorizontalItemContainer();
            button.Items.Add(container);;
            AddDropButton(container, 3013, "IAB-448", "IAB-449", "flood_lighting32", eShortcut.None);
            AddDropButton(container, 3014, "IAB-144", "IAB-154", "preview_lighting32", eShortcut.None);
            AddDropButton(container, 3015, "IAB-153", "IAB-155", "finalize_lighting32", eShortcut.None);
            AddDropButton(container, 3034, "IAB-156", "IAB-157", "light_color32", eShortcut.None);
            panel[2] = button;
            ribbonPanelReview.Controls.AddRange(panel);

            LicenceValid(3, Module1.IsLicenseValid());
            Array.Resize(ref panel, 3);
            button = Module1.CreateRibbonBar(Module1.GetLocalizedText("IAB-144"), i++, false);
            container = Module1.CreateVerticalItemContainer();
            button.Items.Add(container);;
            AddButton(container, 3031, "IAB-145", "", "display32", eShortcut.None);
            panel[0] = button;

            button = Module1.CreateRibbonBar(Module1.GetLocalizedText("IAB-143"), i++, false);
            container = Module1.CreateVerticalItemContainer();
            button.Items.Add(container);;
            AddCheckBox(container, 3036, "IAB-096", "IAB-097", (*(Int32*)((Byte*)Module1.TheGalleryPreferences() + 30988) != 0));
            AddCheckBox(container, 3040, "IAB-104", "IAB-105", (*(Int32*)((Byte*)Module1.TheGalleryPreferences() + 29856) != 0));
            AddCheckBox(container, 3038, "IAB-098", "IAB-099", (*(Int32*)((Byte*)Module1.TheGalleryPreferences() + 29848) != 0));
            // Slots are filled out of creation order, and the order in the array decides the order
            // AddRange adds the bars.
            panel[2] = button;

            button = Module1.CreateRibbonBar(Module1.GetLocalizedText("IAB-150"), i++, false);
            container = Module1.CreateVerticalItemContainer();
            button.Items.Add(container); ;
            AddCheckBox(container, 3042, "IAB-108", "IAB-109", (*(Int32*)((Byte*)Module1.TheGalleryPreferences() + 31000) != 0));
            AddCheckBox(container, 3043, "IAB-110", "IAB-111", (*(Int32*)((Byte*)Module1.TheGalleryPreferences() + 30920) != 0));
            AddCheckBox(container, 3044, "IAB-112", "IAB-113", (*(Int32*)((Byte*)Module1.TheGalleryPreferences() + 31004) != 0));
            container = Module1.CreateVerticalItemContainer();
            button.Items.Add(container); ;
            // Below edition level 2 the 3108 checkbox is never created, so lookups by its name
            // find nothing.
            if (Module1.GetEditionLevel() >= 2)
                AddCheckBox(container, 3108, "IAB-507", "IAB-508", (*(Int32*)((Byte*)Module1.TheGalleryPreferences() + 31008) != 0));
            panel[1] = button;

            ribbonPanelView.Controls.AddRange(panel);

            // AddImageButton does not attach its result, so each button is added here.
            // SetupUndoInterface later looks for them in QuickToolbarItems.
            m_RibbonControl.QuickToolbarItems.Add(AddImageButton(3074, "IAB-082", "", "save16", eShortcut.CtrlS));
            m_RibbonControl.QuickToolbarItems.Add(AddImageButton(3057, "IAB-151", "", "arrow_undo16", eShortcut.CtrlZ));
            m_RibbonControl.QuickToolbarItems.Add(AddImageButton(3058, "IAB-152", "", "arrow_redo16", eShortcut.CtrlY));


            SetupPropertiesTab(PropertiesType.Gallery, false);



            SetupArtworkIcons();



            FillLocationsList(m_LocationsListView);
            Module1.FillLightsList(m_LightsListView, -1, m_LightsImageList, m_LightsImageListSmall);
            Module1.FillFurnishingsList(m_FurnishingsListView, m_FurnishingsImageList, m_FurnishingsImageListSmall);
            FillSurfacesList();



            // The artwork list is filled using the last name stored in the preferences.
            FillArtworkList(Module1.GetLastPreferenceName(Module1.TheGalleryPreferences()));


            AddButton(itemContainer3, 3072, "IAB-080", "IAB-158", "new32", eShortcut.None);
            buttonitem7 = AddButton(itemContainer3, 3073, "IAB-081", "IAB-159", "folder32", eShortcut.None);
            // The Ctrl+O sub-item reuses id 3073, so it carries the same Tag and name as its
            // parent Open button.
            AddButton(buttonitem7, 3073, "IAB-431", "IAB-434", null, eShortcut.CtrlO);
            AddButton(buttonitem7, 3105, "IAB-432", "IAB-435", null, eShortcut.None);
            AddButton(buttonitem7, 3106, "IAB-433", "IAB-436", null, eShortcut.None);
            AddButton(itemContainer3, 3074, "IAB-082", "IAB-160", "save32", eShortcut.CtrlS);
            AddButton(itemContainer3, 3075, "IAB-083", "IAB-161", "saveas32", eShortcut.CtrlA);
            AddButton(itemContainer3, 3099, "IAB-270", "IAB-271", "delete32", eShortcut.None).BeginGroup = true;




            // Exit and About are designer-created items, so their text, Tag ids (3077 and 3067)
            // and click handler are set here by hand.
            m_MenuFileExit.Text = Module1.GetLocalizedText("IAB-085");
            m_MenuFileExit.Tooltip = Module1.GetLocalizedText("IAB-163");
            m_MenuFileExit.Tag = 3077;
            m_MenuFileExit.Shortcuts.Add(eShortcut.CtrlX);
            m_MenuFileExit.Click += new EventHandler(RibbonButtonClick);
            LicenceValid(4, Module1.IsLicenseCheckPassed());
            m_MenuAbout.Text = Module1.GetLocalizedText("IAB-164");
            m_MenuAbout.Tooltip = Module1.GetLocalizedText("IAB-165");
            m_MenuAbout.Tag = 3067;
            m_MenuAbout.Click += new EventHandler(RibbonButtonClick);
            Module1.RecalcRibbonLayout(m_RibbonControl);
            // Review is selected first and Home second, so Home is the tab shown when loading
            // finishes.
            m_RibbonControl.SelectedRibbonTabItem = ribbonTabItemReview;
            m_RibbonControl.SelectedRibbonTabItem = ribbonTabItemHome;
            m_RibbonControl.AutoSize = false;
        }

        void Form_Resize(Object eventSender, EventArgs eventArgs)
        {

        }

        /// <summary>
        /// While the flag is set, Form_SizeChanged skips layout, so a drag does not re-lay out the
        /// panes on every size step.
        /// </summary>
        void Form_SizeBegin(Object eventSender, EventArgs eventArgs)
        {
            m_Resizing = true;
        }

        void Form_SizeEnd(Object eventSender, EventArgs eventArgs)
        {
            m_Resizing = false;
            // Clears the flag first, then calls Form_SizeChanged so one full layout and
            // viewing-window refresh happens at the final size.
            Form_SizeChanged(eventSender, eventArgs);
        }
        void Form_SizeChanged(Object eventSender, EventArgs eventArgs)
        {
            if (!m_Resizing)
                CalculateSubwindows();
        }
        /// <summary>
        /// Passes a null image name, so no resource lookup is made and the button has no image.
        /// </summary>
        private ButtonItem AddButton(ButtonItem control, uint id, string name, string tip, eShortcut key)
        {
            return AddButton(control, id, name, tip, null, key);
        }
        private ButtonItem AddButton(ItemContainer control, uint id, string name, string tip, eShortcut key)
        {
            ButtonItem a = AddButton(control, id, name, tip, null, key);
            return a;

        }
        /// <summary>
        /// Creates a text-and-image button, names it the prefix plus id, and tags it with the boxed
        /// id. Text and tooltip are localized from the given keys. A shortcut is added unless it is
        /// None. The button is appended to control.SubItems and returned, so callers can set
        /// Enabled or BeginGroup on it.
        /// </summary>
        private ButtonItem AddButton(BaseItem control, uint id, string name, string tip, string imageName, eShortcut key)
        {
            ButtonItem b = null;
            b = new ButtonItem();
            b.ButtonStyle = eButtonStyle.ImageAndText;
            b.Enabled = true;
            if (imageName != null)
                b.Image = (Image)m_RibbonResources.GetObject(imageName);
            b.Name = (m_ControlPrefix + id);
            b.Tag = id;
            b.Text = Module1.GetLocalizedText(name);
            b.Tooltip = Module1.GetLocalizedText(tip);
            if (key != eShortcut.None)
                b.Shortcuts.Add(key);
            b.Click += new EventHandler(RibbonButtonClick);
            control.SubItems.Add(b);

            return b;
        }
        /// <summary>
        /// Same setup as AddButton but with the default style, and the button is not added to any
        /// parent; the caller must place it.
        /// </summary>
        private ButtonItem AddImageButton(uint id, string name, string tip, string imageName, eShortcut key)
        {
            ButtonItem b = null;
            b = new ButtonItem();
            b.ButtonStyle = eButtonStyle.Default;
            b.Enabled = true;
            if (imageName != null)
                b.Image = (Image)m_RibbonResources.GetObject(imageName);
            b.Name = (m_ControlPrefix + id);
            b.Tag = id;
            b.Text = Module1.GetLocalizedText(name);
            b.Tooltip = Module1.GetLocalizedText(tip);
            if (key != eShortcut.None)
                b.Shortcuts.Add(key);
            b.Click += new EventHandler(RibbonButtonClick);

            return b;

        }
        /// <summary>
        /// Large drop button: image above the text, not split, and AutoExpandOnClick set so
        /// clicking it opens any sub-items added under it.
        /// </summary>
        private ButtonItem AddDropButton(ItemContainer control, uint id, string name, string tip, string imageName, eShortcut key)
        {
            ButtonItem b = null;
            b = new ButtonItem();
            b.ButtonStyle = eButtonStyle.Default;
            b.Enabled = true;
            if (imageName != null)
                b.Image = (Image)m_RibbonResources.GetObject(imageName);
            b.ImagePosition = eImagePosition.Top;
            b.SplitButton = false;
            b.Name = (m_ControlPrefix + id);
            b.Tag = id;
            b.Text = Module1.GetLocalizedText(name);
            b.Tooltip = Module1.GetLocalizedText(tip);
            b.AutoExpandOnClick = true;
            if (key != eShortcut.None)
                b.Shortcuts.Add(key);
            b.Click += new EventHandler(RibbonButtonClick);
            control.SubItems.Add(b);

            return b;
        }



    }

}
