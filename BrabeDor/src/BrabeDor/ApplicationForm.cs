/*
 * Holds the state of the main ribbon window: ribbon, navigation pane, list views, image lists,
 * context menus and background workers, plus working state for dragging, renaming, queued artwork
 * and surfaces, version detection, video output and native gallery structures reached through
 * unsafe pointers. The static Get hands out whatever form m_pInstance refers to, and
 * ReleaseResources clears that reference before disposing the component container, so Get returns
 * null from then on. Because ApplicationForm is partial, every field here is shared with the other
 * parts of the class.
 */
using System.ComponentModel;


using System.Collections;
using System.Security.Cryptography;
using System.Drawing.Drawing2D;
using System.Resources;
using System.Windows.Forms;
using System.Drawing;
using System;
using System.Collections.Generic;

using System.Security.Permissions;
using DevComponents.DotNetBar;
using DevComponents.AdvTree;
using DevComponents.Editors;

using FlickerFreeFormControls;

namespace BrabeDor
{
	/// <summary>
	/// Main application form.
	/// </summary>
	public partial class ApplicationForm : Office2007RibbonForm
	{
		#region Private Data

		/// <summary>
		/// Container for the form's components; ReleaseResources disposes it, and disposing a
		/// Container disposes each component added to it, so those components end their life at
		/// that call rather than when the form is collected.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private ToolTip								m_ToolTip;
		private FlickerFreePanel					m_ViewingWindow;
		private ViewerForm							m_ViewerForm;

        private List<Bitmap>                        m_ImageManagerArtworkIcons;
        private List<string>                        m_ImageManagerArtworkFileNames;		// Names of file currently being managed by the image display manager.

        private bool								m_Resizing;
		private bool								m_Closing;

		private bool								m_CanWriteToDataRoot;
		/// <summary>
		/// Declared as an int rather than a bool, so it can hold a count instead of a single on/off
		/// state.
		/// </summary>
		private int									m_SettingControls;
		private PropertiesType						m_LastPropertiesType;
		private Cursor								m_DragDropCursor;

		private String								m_NewLocationName;
		private String								m_NewArtworkName;

		/// <summary>
		/// An untyped ArrayList stores every element as object, so each element must be cast back
		/// to its real type when read, and a wrong cast only fails at run time.
		/// </summary>
		private ArrayList							m_DelegateList;

        /// <summary>
        /// Non-generic queues hand items back first in, first out, typed as object. A plain Queue
        /// is not synchronized, so any use from more than one thread, such as the background
        /// workers declared below, must take its own lock or go through Queue.Synchronized.
        /// </summary>
        private Queue								m_ArtworkQueue;
        private Queue								m_SurfacesQueue;

        private bool								m_LatestDetected;
        /// <summary>
        /// System.Version compares component by component and not as text, so 1.10 counts as later
        /// than 1.9; a component that was never set reads as -1 and sorts below 0.
        /// </summary>
        private Version								m_LatestVersion;
        private String								m_LatestVersionURL;

        /// <summary>
        /// Raw pointer to a native structure: declaring it needs the unsafe modifier and an
        /// assembly built with unsafe code allowed. The garbage collector neither tracks nor frees
        /// the memory it points to, so whatever allocated that memory also decides when it ends,
        /// and the pointer must not be used after that.
        /// </summary>
        unsafe private CaGalleryArtworkPropertiesV3*			m_pLastPicture;
        private AviFile.AviManager						m_AviManager;
        private AviFile.VideoStream						m_AviStream;
        private String									m_VideoPath;
        private int										m_VideoFrameNumber;
        private int										m_VideoFiles;
        /// <summary>
        /// Same pointer rules as m_pLastPicture apply: the memory behind it lives outside the
        /// managed heap and the garbage collector does not free it.
        /// </summary>
        unsafe private CaGalleryLRUList*				m_pLRUList;

        /// <summary>
        /// When a bool array is allocated, each element starts as false, so every entry reads as
        /// not valid until something sets it.
        /// </summary>
        private bool[]                              m_LicenceValid;
        private int                                 m_NumFrameModels;
        private int                                 m_NumFrameTextures;
        private int                                 m_NumMountTextures;

        #region Controls

        private DevComponents.DotNetBar.RibbonControl		    m_RibbonControl;
        private DevComponents.DotNetBar.RibbonPanel				ribbonPanelHome;
        private DevComponents.DotNetBar.RibbonPanel				ribbonPanelReview;
        private DevComponents.DotNetBar.RibbonPanel				ribbonPanelView;
        private DevComponents.DotNetBar.RibbonPanel				ribbonPanelProperties;
        private DevComponents.DotNetBar.Office2007StartButton   m_StartButton;
        private DevComponents.DotNetBar.ItemContainer itemContainer1;
        private DevComponents.DotNetBar.ItemContainer itemContainer2;
        private DevComponents.DotNetBar.ItemContainer itemContainer3;
        private DevComponents.DotNetBar.GalleryContainer m_LRUFilesContainer;
        private DevComponents.DotNetBar.LabelItem   m_RecentGalleriesLabel;
        private DevComponents.DotNetBar.ItemContainer itemContainer4;
        private DevComponents.DotNetBar.ButtonItem  m_MenuFileOptions;
        private DevComponents.DotNetBar.ButtonItem  m_MenuFileExit;
		private DevComponents.DotNetBar.RibbonTabItem ribbonTabItemHome;
		private DevComponents.DotNetBar.RibbonTabItem ribbonTabItemView;
		private DevComponents.DotNetBar.RibbonTabItem ribbonTabItemReview;
		private DevComponents.DotNetBar.RibbonTabItem ribbonTabItemProperties;
		private DevComponents.DotNetBar.QatCustomizeItem qatCustomizeItem1;
		private DevComponents.DotNetBar.StyleManager m_StyleManager;
		private DevComponents.DotNetBar.NavigationPane m_NavigationPane;
		private DevComponents.DotNetBar.NavigationPanePanel navigationPanePanel1;
		private DevComponents.DotNetBar.ButtonItem m_LocationsButton;
		private DevComponents.DotNetBar.NavigationPanePanel navigationPanePanel4;
		private DevComponents.DotNetBar.ButtonItem m_ArtworkButton;
		private DevComponents.DotNetBar.NavigationPanePanel navigationPanePanel3;
		private DevComponents.DotNetBar.ButtonItem m_LightsButton;
		private DevComponents.DotNetBar.NavigationPanePanel navigationPanePanel2;
		private DevComponents.DotNetBar.ButtonItem m_FurnishingsButton;
		private DevComponents.DotNetBar.Bar m_StatusBar;
		private DevComponents.DotNetBar.LabelItem m_StatusText;
		private DevComponents.DotNetBar.Command ChangeTheme;
		private DevComponents.DotNetBar.ButtonItem buttonStyle;
		private DevComponents.DotNetBar.ButtonItem buttonOffice2010Blue;
		private DevComponents.DotNetBar.ButtonItem buttonOffice2010Black;
		private DevComponents.DotNetBar.ButtonItem buttonOffice2010Silver;
		private DevComponents.DotNetBar.ButtonItem buttonOffice2007Blue;
		private DevComponents.DotNetBar.ButtonItem buttonOffice2007Black;
		private DevComponents.DotNetBar.ButtonItem buttonOffice2007Silver;
		private DevComponents.DotNetBar.ButtonItem buttonWindows7Blue;
		private DevComponents.DotNetBar.ButtonItem buttonVistaGlass;
		private System.Windows.Forms.ListView m_ArtworkListView;
		private System.Windows.Forms.ListView m_LocationsListView;
		private System.Windows.Forms.ListView m_FurnishingsListView;
		private System.Windows.Forms.ListView m_LightsListView;
		private DevComponents.DotNetBar.SuperTooltip m_SuperTooltip;
		private System.Windows.Forms.ColumnHeader m_ArtworkNameColumn;
		private System.Windows.Forms.ColumnHeader m_FurnishingNameColumn;
		private System.Windows.Forms.ColumnHeader m_LocationNameColumn;
		private System.Windows.Forms.ColumnHeader m_LightNameColumn;
		private System.Windows.Forms.ImageList m_LocationsImageList;
		private System.Windows.Forms.ImageList m_FurnishingsImageList;
		private System.Windows.Forms.ImageList m_LightsImageList;
		private System.Windows.Forms.ImageList m_ArtworkImageList;
		private System.Windows.Forms.ImageList m_SurfacesImageList;
		private System.Windows.Forms.ImageList m_LocationsImageListSmall;
		private System.Windows.Forms.ImageList m_FurnishingsImageListSmall;
		private System.Windows.Forms.ImageList m_LightsImageListSmall;
		private System.Windows.Forms.ImageList m_SurfacesImageListSmall;
		private DevComponents.DotNetBar.ButtonItem m_MenuAbout;
		private DevComponents.DotNetBar.NavigationPanePanel navigationPanePanel5;
		private DevComponents.DotNetBar.ButtonItem m_SurfacesButton;
		private System.Windows.Forms.ListView m_SurfacesListView;
		private DevComponents.DotNetBar.ButtonItem m_ArtworkViewSmallIconsButton;
		private DevComponents.DotNetBar.ButtonItem m_ArtworkViewLargeIconsButton;
		private DevComponents.DotNetBar.ButtonItem m_ChangeArtworkFolder;
		private DevComponents.DotNetBar.ButtonItem m_GalleriesViewSmallIconsButton;
		private DevComponents.DotNetBar.ButtonItem m_GalleriesViewLargeIconsButton;
		private DevComponents.DotNetBar.ButtonItem m_LightsViewSmallIconsButton;
		private DevComponents.DotNetBar.ButtonItem m_LightsViewLargeIconsButton;
		private DevComponents.DotNetBar.ButtonItem m_FurnitureViewSmallIconsButton;
		private DevComponents.DotNetBar.ButtonItem m_FurnitureViewLargeIconsButton;
		private DevComponents.DotNetBar.ButtonItem m_AddNewLocation;
		private DevComponents.DotNetBar.ButtonItem m_AddNewLight;
		private DevComponents.DotNetBar.ButtonItem m_AddNewFurniture;
		/// <summary>
		/// A BackgroundWorker runs its DoWork handler on a thread-pool thread, so that handler must
		/// not touch the controls on this form directly. ProgressChanged and RunWorkerCompleted are
		/// raised through the synchronization context current when RunWorkerAsync was called, which
		/// is the UI thread when the call comes from the form.
		/// </summary>
		private System.ComponentModel.BackgroundWorker m_ArtworkWorker;
		private System.ComponentModel.BackgroundWorker m_SurfacesWorker;
		private System.ComponentModel.BackgroundWorker m_VersionWorker;
		private ContextMenuStrip m_LocationContextMenuStrip;
		private ToolStripMenuItem m_AddNewLocationToolStripMenuItem;
		private ToolStripMenuItem m_RenameLocationToolStripMenuItem;
		private ToolStripMenuItem m_DeleteLocationToolStripMenuItem;
		private ToolStripSeparator m_ToolStripSeparator1;
		private ContextMenuStrip m_FurnitureContextMenuStrip;
		private ToolStripMenuItem m_AddNewFurnitureToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripMenuItem m_RenameFurnitureToolStripMenuItem;
		private ToolStripMenuItem m_DeleteFurnitureToolStripMenuItem;
		private ContextMenuStrip m_LightContextMenuStrip;
		private ToolStripMenuItem m_AddNewLightToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator2;
		private ToolStripMenuItem m_RenameLightToolStripMenuItem;
		private ToolStripMenuItem m_DeleteLightToolStripMenuItem;
		private ToolStripSeparator m_ToolStripSeparator2;
		private ToolStripMenuItem m_SetLocationThumbnailToolStripMenuItem;
		private ToolStripMenuItem m_SetLocationPositionToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator4;
		private ToolStripMenuItem m_SetFurnitureThumbnailToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator3;
		private ToolStripMenuItem m_SetLightThumbnailToolStripMenuItem;
		private ToolStripMenuItem m_PackageLocationToolStripMenuItem;
		private ToolStripMenuItem m_SetLocationLightingToolStripMenuItem;
		private ToolStripMenuItem m_PackageLightToolStripMenuItem;
		private ToolStripMenuItem m_PackageFurnitureToolStripMenuItem;
		private ButtonItem m_AddNewPattern;
		private ButtonItem m_AddNewTexture;
		private RibbonTabItemGroup m_PropertiesTabItemGroup1;
		private System.Windows.Forms.ImageList m_ArtworkImageListSmall;
        private ButtonItem m_SurfacesViewSmallIconsButton;
        private ButtonItem m_SurfacesViewLargeIconsButton;
        private System.Windows.Forms.ToolStripMenuItem m_ViewSmallIconsToolStripMenuItemLight;
        private System.Windows.Forms.ToolStripMenuItem m_ViewLargeIconsToolStripMenuItemLight;
        private ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem m_ViewSmallIconsToolStripMenuItemLocation;
        private System.Windows.Forms.ToolStripMenuItem m_ViewLargeIconsToolStripMenuItemLocation;
        private ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem m_ViewSmallIconsToolStripMenuItemFurniture;
        private System.Windows.Forms.ToolStripMenuItem m_ViewLargeIconsToolStripMenuItemFurniture;
        private ToolStripSeparator toolStripSeparator6;
        private ButtonItem m_AddNewDetail;
        private ButtonItem m_AddNewShape;
        private ButtonItem m_ShapeFromColourChannel;
        private ButtonItem m_ShapeFromAlphaChannel;
		private ContextMenuStrip m_SurfacesContextMenuStrip;
        private ContextMenuStrip m_ArtworkContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_ViewSmallIconsToolStripMenuItemSurface;
        private System.Windows.Forms.ToolStripMenuItem m_ViewLargeIconsToolStripMenuItemSurface;
        private System.Windows.Forms.ToolStripMenuItem m_ViewSmallIconsToolStripMenuItemArtwork;
        private System.Windows.Forms.ToolStripMenuItem m_ViewLargeIconsToolStripMenuItemArtwork;
		private ToolStripSeparator toolStripSeparator9;
		private ToolStripSeparator toolStripSeparator8;
		private ButtonItem buttonItem1;
		private ButtonItem buttonItem2;
		private ButtonItem buttonItem3;
		private ToolStripMenuItem m_ChangeArtworkFolderToolStripMenuItem;
		private ToolStripMenuItem m_DeleteSurfaceToolStripMenuItem;
		private ToolStripMenuItem m_AddNewPatternToolStripMenuItem;
		private ToolStripMenuItem m_AddNewTextureToolStripMenuItem;
		private ToolStripMenuItem m_AddNewDetailToolStripMenuItem;
		private ToolStripMenuItem m_AddNewShapeToolStripMenuItem;
		private ToolStripMenuItem m_ShapeFromColourChannelToolStripMenuItem;
		private ToolStripMenuItem m_ShapeFromAlphaChannelToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator10;

        #endregion	// Controls

        /// <summary>
        /// ResourceManager looks resources up by name, and GetString or GetObject return null for a
        /// name it cannot find, so a misspelt key gives null rather than an exception.
        /// </summary>
        private	global::System.Resources.ResourceManager	m_RibbonResources;

        #endregion	// Private Data

		#region Methods

        /// <summary>
        /// Static, so it can be called without a form reference. It returns whatever m_pInstance
        /// holds at that moment, and ReleaseResources sets that field to null, so a caller running
        /// after release gets null and must check for it before use.
        /// </summary>
        static public ApplicationForm Get()
        {
            return m_pInstance;
        }

		/// <summary>
		/// Clears the static reference before disposing, so any caller of Get made after this point
		/// gets null and never reaches a form whose components are being or have been disposed.
		/// </summary>
		void ReleaseResources()
		{
			m_pInstance = null;

			// The check skips disposal when the container was never created, so calling this on
			// such a form does not throw.
			if( components != null )
			{
				components.Dispose();
			}
		}
		#endregion		// Methods
	}
}
