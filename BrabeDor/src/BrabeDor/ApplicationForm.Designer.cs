using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace BrabeDor
{
	public partial class ApplicationForm : Office2007RibbonForm
	{
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				try
				{
					ReleaseResources( );
				}
				finally
				{
					base.Dispose( true );
				}
			}
			else
			{
				base.Dispose( false );
			}
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent( )
		{
			this.components = new System.ComponentModel.Container( );
			this.m_ToolTip = new System.Windows.Forms.ToolTip( this.components );
			this.m_ViewingWindow = new FlickerFreeFormControls.FlickerFreePanel( );
			this.m_RibbonControl = new DevComponents.DotNetBar.RibbonControl( );
			this.ribbonPanelHome = new DevComponents.DotNetBar.RibbonPanel( );
			this.ribbonPanelReview = new DevComponents.DotNetBar.RibbonPanel( );
			this.ribbonPanelView = new DevComponents.DotNetBar.RibbonPanel( );
			this.ribbonPanelProperties = new DevComponents.DotNetBar.RibbonPanel( );
			this.m_StartButton = new DevComponents.DotNetBar.Office2007StartButton( );
			this.itemContainer1 = new DevComponents.DotNetBar.ItemContainer( );
			this.itemContainer2 = new DevComponents.DotNetBar.ItemContainer( );
			this.itemContainer3 = new DevComponents.DotNetBar.ItemContainer( );
			this.m_LRUFilesContainer = new DevComponents.DotNetBar.GalleryContainer( );
			this.m_RecentGalleriesLabel = new DevComponents.DotNetBar.LabelItem( );
			this.itemContainer4 = new DevComponents.DotNetBar.ItemContainer( );
			this.m_MenuFileOptions = new DevComponents.DotNetBar.ButtonItem( );
			this.m_MenuFileExit = new DevComponents.DotNetBar.ButtonItem( );
			this.m_MenuAbout = new DevComponents.DotNetBar.ButtonItem( );
			this.ribbonTabItemHome = new DevComponents.DotNetBar.RibbonTabItem( );
			this.ribbonTabItemReview = new DevComponents.DotNetBar.RibbonTabItem( );
			this.ribbonTabItemView = new DevComponents.DotNetBar.RibbonTabItem( );
			this.ribbonTabItemProperties = new DevComponents.DotNetBar.RibbonTabItem( );
			this.m_PropertiesTabItemGroup1 = new DevComponents.DotNetBar.RibbonTabItemGroup( );
			this.qatCustomizeItem1 = new DevComponents.DotNetBar.QatCustomizeItem( );
			this.buttonStyle = new DevComponents.DotNetBar.ButtonItem( );
			this.buttonOffice2010Blue = new DevComponents.DotNetBar.ButtonItem( );
			this.buttonOffice2010Black = new DevComponents.DotNetBar.ButtonItem( );
			this.buttonOffice2010Silver = new DevComponents.DotNetBar.ButtonItem( );
			this.buttonWindows7Blue = new DevComponents.DotNetBar.ButtonItem( );
			this.buttonOffice2007Blue = new DevComponents.DotNetBar.ButtonItem( );
			this.buttonOffice2007Black = new DevComponents.DotNetBar.ButtonItem( );
			this.buttonOffice2007Silver = new DevComponents.DotNetBar.ButtonItem( );
			this.buttonVistaGlass = new DevComponents.DotNetBar.ButtonItem( );
			this.buttonItem1 = new DevComponents.DotNetBar.ButtonItem( );
			this.buttonItem2 = new DevComponents.DotNetBar.ButtonItem( );
			this.buttonItem3 = new DevComponents.DotNetBar.ButtonItem( );
			this.ChangeTheme = new DevComponents.DotNetBar.Command( );
			this.m_StyleManager = new DevComponents.DotNetBar.StyleManager( );
			this.m_SuperTooltip = new DevComponents.DotNetBar.SuperTooltip( );
			this.m_NavigationPane = new DevComponents.DotNetBar.NavigationPane( );
			this.navigationPanePanel1 = new DevComponents.DotNetBar.NavigationPanePanel( );
			this.navigationPanePanel2 = new DevComponents.DotNetBar.NavigationPanePanel( );
			this.navigationPanePanel3 = new DevComponents.DotNetBar.NavigationPanePanel( );
			this.navigationPanePanel4 = new DevComponents.DotNetBar.NavigationPanePanel( );
			this.navigationPanePanel5 = new DevComponents.DotNetBar.NavigationPanePanel( );
			this.m_LocationsButton = new DevComponents.DotNetBar.ButtonItem( );
			this.m_FurnishingsButton = new DevComponents.DotNetBar.ButtonItem( );
			this.m_LightsButton = new DevComponents.DotNetBar.ButtonItem( );
			this.m_ArtworkButton = new DevComponents.DotNetBar.ButtonItem( );
			this.m_SurfacesButton = new DevComponents.DotNetBar.ButtonItem( );
			this.m_AddNewLocation = new DevComponents.DotNetBar.ButtonItem( );
			this.m_GalleriesViewSmallIconsButton = new DevComponents.DotNetBar.ButtonItem( );
			this.m_GalleriesViewLargeIconsButton = new DevComponents.DotNetBar.ButtonItem( );
			this.m_AddNewFurniture = new DevComponents.DotNetBar.ButtonItem( );
			this.m_FurnitureViewSmallIconsButton = new DevComponents.DotNetBar.ButtonItem( );
			this.m_FurnitureViewLargeIconsButton = new DevComponents.DotNetBar.ButtonItem( );
			this.m_AddNewLight = new DevComponents.DotNetBar.ButtonItem( );
			this.m_LightsViewSmallIconsButton = new DevComponents.DotNetBar.ButtonItem( );
			this.m_LightsViewLargeIconsButton = new DevComponents.DotNetBar.ButtonItem( );
			this.m_ChangeArtworkFolder = new DevComponents.DotNetBar.ButtonItem( );
			this.m_ArtworkViewSmallIconsButton = new DevComponents.DotNetBar.ButtonItem( );
			this.m_ArtworkViewLargeIconsButton = new DevComponents.DotNetBar.ButtonItem( );
			this.m_AddNewPattern = new DevComponents.DotNetBar.ButtonItem( );
			this.m_AddNewTexture = new DevComponents.DotNetBar.ButtonItem( );
			this.m_AddNewDetail = new DevComponents.DotNetBar.ButtonItem( );
			this.m_AddNewShape = new DevComponents.DotNetBar.ButtonItem( );
			this.m_ShapeFromColourChannel = new DevComponents.DotNetBar.ButtonItem( );
			this.m_ShapeFromAlphaChannel = new DevComponents.DotNetBar.ButtonItem( );
			this.m_SurfacesViewSmallIconsButton = new DevComponents.DotNetBar.ButtonItem( );
			this.m_SurfacesViewLargeIconsButton = new DevComponents.DotNetBar.ButtonItem( );
			this.m_LocationsListView = new System.Windows.Forms.ListView( );
			this.m_FurnishingsListView = new System.Windows.Forms.ListView( );
			this.m_LightsListView = new System.Windows.Forms.ListView( );
			this.m_ArtworkListView = new System.Windows.Forms.ListView( );
			this.m_SurfacesListView = new System.Windows.Forms.ListView( );
			this.m_LocationNameColumn = new System.Windows.Forms.ColumnHeader( );
			this.m_FurnishingNameColumn = new System.Windows.Forms.ColumnHeader( );
			this.m_LightNameColumn = new System.Windows.Forms.ColumnHeader( );
			this.m_ArtworkNameColumn = new System.Windows.Forms.ColumnHeader( );
			this.m_LocationsImageList = new System.Windows.Forms.ImageList( this.components );
			this.m_LocationsImageListSmall = new System.Windows.Forms.ImageList( this.components );
			this.m_FurnishingsImageList = new System.Windows.Forms.ImageList( this.components );
			this.m_FurnishingsImageListSmall = new System.Windows.Forms.ImageList( this.components );
			this.m_LightsImageList = new System.Windows.Forms.ImageList( this.components );
			this.m_LightsImageListSmall = new System.Windows.Forms.ImageList( this.components );
			this.m_ArtworkImageList = new System.Windows.Forms.ImageList( this.components );
			this.m_ArtworkImageListSmall = new System.Windows.Forms.ImageList( this.components );
			this.m_SurfacesImageList = new System.Windows.Forms.ImageList( this.components );
			this.m_SurfacesImageListSmall = new System.Windows.Forms.ImageList( this.components );
			this.m_StatusBar = new DevComponents.DotNetBar.Bar( );
			this.m_StatusText = new DevComponents.DotNetBar.LabelItem( );
			this.m_ArtworkWorker = new System.ComponentModel.BackgroundWorker( );
			this.m_SurfacesWorker = new System.ComponentModel.BackgroundWorker( );
			this.m_VersionWorker = new System.ComponentModel.BackgroundWorker( );
			this.m_LocationContextMenuStrip = new System.Windows.Forms.ContextMenuStrip( this.components );
			this.m_AddNewLocationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem( );
			this.m_RenameLocationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem( );
			this.m_DeleteLocationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem( );
			this.m_ToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator( );
			this.m_PackageLocationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem( );
			this.m_SetLocationLightingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem( );
			this.m_ToolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator( );
			this.m_SetLocationThumbnailToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem( );
			this.m_SetLocationPositionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem( );
			this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator( );
			this.m_ViewSmallIconsToolStripMenuItemLocation = new System.Windows.Forms.ToolStripMenuItem( );
			this.m_ViewLargeIconsToolStripMenuItemLocation = new System.Windows.Forms.ToolStripMenuItem( );
			this.m_FurnitureContextMenuStrip = new System.Windows.Forms.ContextMenuStrip( this.components );
			this.m_AddNewFurnitureToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem( );
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator( );
			this.m_RenameFurnitureToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem( );
			this.m_DeleteFurnitureToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem( );
			this.m_PackageFurnitureToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem( );
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator( );
			this.m_SetFurnitureThumbnailToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem( );
			this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator( );
			this.m_ViewSmallIconsToolStripMenuItemFurniture = new System.Windows.Forms.ToolStripMenuItem( );
			this.m_ViewLargeIconsToolStripMenuItemFurniture = new System.Windows.Forms.ToolStripMenuItem( );
			this.m_LightContextMenuStrip = new System.Windows.Forms.ContextMenuStrip( this.components );
			this.m_AddNewLightToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem( );
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator( );
			this.m_RenameLightToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem( );
			this.m_DeleteLightToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem( );
			this.m_PackageLightToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem( );
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator( );
			this.m_SetLightThumbnailToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem( );
			this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator( );
			this.m_ViewSmallIconsToolStripMenuItemLight = new System.Windows.Forms.ToolStripMenuItem( );
			this.m_ViewLargeIconsToolStripMenuItemLight = new System.Windows.Forms.ToolStripMenuItem( );
			this.m_SurfacesContextMenuStrip = new System.Windows.Forms.ContextMenuStrip( this.components );
			this.m_AddNewPatternToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem( );
			this.m_AddNewTextureToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem( );
			this.m_AddNewDetailToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem( );
			this.m_AddNewShapeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem( );
			this.m_ShapeFromColourChannelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem( );
			this.m_ShapeFromAlphaChannelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem( );
			this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator( );
			this.m_DeleteSurfaceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem( );
			this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator( );
			this.m_ViewSmallIconsToolStripMenuItemSurface = new System.Windows.Forms.ToolStripMenuItem( );
			this.m_ViewLargeIconsToolStripMenuItemSurface = new System.Windows.Forms.ToolStripMenuItem( );
			this.m_ArtworkContextMenuStrip = new System.Windows.Forms.ContextMenuStrip( this.components );
			this.m_ChangeArtworkFolderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem( );
			this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator( );
			this.m_ViewSmallIconsToolStripMenuItemArtwork = new System.Windows.Forms.ToolStripMenuItem( );
			this.m_ViewLargeIconsToolStripMenuItemArtwork = new System.Windows.Forms.ToolStripMenuItem( );
			( (System.ComponentModel.ISupportInitialize)( this.m_StatusBar ) ).BeginInit( );
			this.m_RibbonControl.SuspendLayout( );
			this.m_NavigationPane.SuspendLayout( );
			this.m_LocationContextMenuStrip.SuspendLayout( );
			this.m_FurnitureContextMenuStrip.SuspendLayout( );
			this.m_LightContextMenuStrip.SuspendLayout( );
			this.m_SurfacesContextMenuStrip.SuspendLayout( );
			this.m_ArtworkContextMenuStrip.SuspendLayout( );
			this.SuspendLayout( );
			// 
			// m_RibbonControl
			// 
			this.m_RibbonControl.Controls.Add( this.ribbonPanelHome );
			this.m_RibbonControl.Controls.Add( this.ribbonPanelReview );
			this.m_RibbonControl.Controls.Add( this.ribbonPanelView );
			this.m_RibbonControl.Controls.Add( this.ribbonPanelProperties );
			this.m_RibbonControl.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_RibbonControl.Items.AddRange( new DevComponents.DotNetBar.BaseItem[] {
				this.m_StartButton, this.ribbonTabItemHome, this.ribbonTabItemReview, this.ribbonTabItemView,
				this.ribbonTabItemProperties, this.buttonStyle } );
			this.m_RibbonControl.Location = new System.Drawing.Point( 0, 0 );
			this.m_RibbonControl.Name = "m_RibbonControl";
			this.m_RibbonControl.QuickToolbarItems.AddRange( new DevComponents.DotNetBar.BaseItem[] { this.qatCustomizeItem1 } );
			this.m_RibbonControl.Size = new System.Drawing.Size( 1024, 156 );
			this.m_RibbonControl.TabGroups.Add( this.m_PropertiesTabItemGroup1 );
			this.m_RibbonControl.TabIndex = 0;
			this.m_RibbonControl.SizeChanged += new System.EventHandler( this.UpdateScreenLayout );
			// 
			// ribbon panels: CreateRibbonBar and SetupPropertiesTab fill them with ribbon bars
			// 
			this.ribbonPanelHome.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ribbonPanelHome.Name = "ribbonPanelHome";
			this.ribbonPanelReview.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ribbonPanelReview.Name = "ribbonPanelReview";
			this.ribbonPanelReview.Visible = false;
			this.ribbonPanelView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ribbonPanelView.Name = "ribbonPanelView";
			this.ribbonPanelView.Visible = false;
			this.ribbonPanelProperties.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ribbonPanelProperties.Name = "ribbonPanelProperties";
			this.ribbonPanelProperties.Visible = false;
			// 
			// ribbon tabs
			// 
			this.ribbonTabItemHome.Checked = true;
			this.ribbonTabItemHome.Name = "ribbonTabItemHome";
			this.ribbonTabItemHome.Panel = this.ribbonPanelHome;
			this.ribbonTabItemHome.Text = "Home";
			this.ribbonTabItemReview.Name = "ribbonTabItemReview";
			this.ribbonTabItemReview.Panel = this.ribbonPanelReview;
			this.ribbonTabItemReview.Text = "Review";
			this.ribbonTabItemView.Name = "ribbonTabItemView";
			this.ribbonTabItemView.Panel = this.ribbonPanelView;
			this.ribbonTabItemView.Text = "View";
			this.ribbonTabItemProperties.Group = this.m_PropertiesTabItemGroup1;
			this.ribbonTabItemProperties.Name = "ribbonTabItemProperties";
			this.ribbonTabItemProperties.Panel = this.ribbonPanelProperties;
			this.ribbonTabItemProperties.Text = "Properties";
			this.m_PropertiesTabItemGroup1.GroupTitle = "Properties";
			this.qatCustomizeItem1.Name = "qatCustomizeItem1";
			// 
			// m_StartButton: the application menu; CreateRibbonBar adds the file commands to itemContainer3
			// 
			this.m_StartButton.AutoExpandOnClick = true;
			this.m_StartButton.Name = "m_StartButton";
			this.m_StartButton.SubItems.AddRange( new DevComponents.DotNetBar.BaseItem[] { this.itemContainer1 } );
			this.m_StartButton.Text = "&File";
			this.itemContainer1.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
			this.itemContainer1.Name = "itemContainer1";
			this.itemContainer1.SubItems.AddRange( new DevComponents.DotNetBar.BaseItem[] { this.itemContainer2, this.itemContainer4 } );
			this.itemContainer2.Name = "itemContainer2";
			this.itemContainer2.SubItems.AddRange( new DevComponents.DotNetBar.BaseItem[] { this.itemContainer3, this.m_LRUFilesContainer } );
			this.itemContainer3.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
			this.itemContainer3.Name = "itemContainer3";
			this.m_LRUFilesContainer.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
			this.m_LRUFilesContainer.Name = "m_LRUFilesContainer";
			this.m_LRUFilesContainer.SubItems.AddRange( new DevComponents.DotNetBar.BaseItem[] { this.m_RecentGalleriesLabel } );
			this.m_RecentGalleriesLabel.Name = "m_RecentGalleriesLabel";
			this.itemContainer4.Name = "itemContainer4";
			this.itemContainer4.SubItems.AddRange( new DevComponents.DotNetBar.BaseItem[] { this.m_MenuFileOptions, this.m_MenuAbout, this.m_MenuFileExit } );
			this.m_MenuFileOptions.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.m_MenuFileOptions.Name = "m_MenuFileOptions";
			this.m_MenuFileOptions.Text = "Options";
			this.m_MenuAbout.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.m_MenuAbout.Name = "m_MenuAbout";
			this.m_MenuFileExit.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.m_MenuFileExit.Name = "m_MenuFileExit";
			// 
			// buttonStyle: the colour themes, run through the ChangeTheme command with the eStyle name
			// 
			this.buttonStyle.AutoExpandOnClick = true;
			this.buttonStyle.Name = "buttonStyle";
			this.buttonStyle.SubItems.AddRange( new DevComponents.DotNetBar.BaseItem[] {
				this.buttonOffice2010Blue, this.buttonOffice2010Black, this.buttonOffice2010Silver, this.buttonWindows7Blue,
				this.buttonOffice2007Blue, this.buttonOffice2007Black, this.buttonOffice2007Silver, this.buttonVistaGlass } );
			this.buttonOffice2010Blue.Command = this.ChangeTheme;
			this.buttonOffice2010Blue.CommandParameter = "Office2010Blue";
			this.buttonOffice2010Blue.Name = "buttonOffice2010Blue";
			this.buttonOffice2010Black.Command = this.ChangeTheme;
			this.buttonOffice2010Black.CommandParameter = "Office2010Black";
			this.buttonOffice2010Black.Name = "buttonOffice2010Black";
			this.buttonOffice2010Silver.Command = this.ChangeTheme;
			this.buttonOffice2010Silver.CommandParameter = "Office2010Silver";
			this.buttonOffice2010Silver.Name = "buttonOffice2010Silver";
			this.buttonWindows7Blue.Command = this.ChangeTheme;
			this.buttonWindows7Blue.CommandParameter = "Windows7Blue";
			this.buttonWindows7Blue.Name = "buttonWindows7Blue";
			this.buttonOffice2007Blue.Command = this.ChangeTheme;
			this.buttonOffice2007Blue.CommandParameter = "Office2007Blue";
			this.buttonOffice2007Blue.Name = "buttonOffice2007Blue";
			this.buttonOffice2007Black.Command = this.ChangeTheme;
			this.buttonOffice2007Black.CommandParameter = "Office2007Black";
			this.buttonOffice2007Black.Name = "buttonOffice2007Black";
			this.buttonOffice2007Silver.Command = this.ChangeTheme;
			this.buttonOffice2007Silver.CommandParameter = "Office2007Silver";
			this.buttonOffice2007Silver.Name = "buttonOffice2007Silver";
			this.buttonVistaGlass.Command = this.ChangeTheme;
			this.buttonVistaGlass.CommandParameter = "Office2007VistaGlass";
			this.buttonVistaGlass.Name = "buttonVistaGlass";
			this.ChangeTheme.Executed += new System.EventHandler( this.ChangeTheme_Executed );
			this.buttonItem1.Name = "buttonItem1";
			this.buttonItem2.Name = "buttonItem2";
			this.buttonItem3.Name = "buttonItem3";
			// 
			// m_ViewingWindow
			// 
			this.m_ViewingWindow.AllowDrop = true;
			this.m_ViewingWindow.BackColor = System.Drawing.Color.Black;
			this.m_ViewingWindow.Location = new System.Drawing.Point( 250, 156 );
			this.m_ViewingWindow.Name = "m_ViewingWindow";
			this.m_ViewingWindow.Size = new System.Drawing.Size( 774, 588 );
			this.m_ViewingWindow.TabIndex = 2;
			this.m_ViewingWindow.Paint += new System.Windows.Forms.PaintEventHandler( this.DoViewingWindowPaint );
			this.m_ViewingWindow.DragOver += new System.Windows.Forms.DragEventHandler( this.DoViewingWindowDragOver );
			this.m_ViewingWindow.DragDrop += new System.Windows.Forms.DragEventHandler( this.DoViewingWindowDragDrop );
			this.m_ViewingWindow.KeyDown += new System.Windows.Forms.KeyEventHandler( this.DoIgnoreNavigationKeys );
			this.m_ViewingWindow.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler( this.DoPreviewKeyDown );
			// 
			// m_NavigationPane: one panel and one button per list. The lists' tool buttons (add new, icon
			// sizes, artwork folder, surface shapes) repeat their context menus' commands and are not placed
			// on the pane: a navigation button with sub-items would open them instead of its list.
			// 
			this.m_NavigationPane.Controls.Add( this.navigationPanePanel1 );
			this.m_NavigationPane.Controls.Add( this.navigationPanePanel2 );
			this.m_NavigationPane.Controls.Add( this.navigationPanePanel3 );
			this.m_NavigationPane.Controls.Add( this.navigationPanePanel4 );
			this.m_NavigationPane.Controls.Add( this.navigationPanePanel5 );
			this.m_NavigationPane.Items.AddRange( new DevComponents.DotNetBar.BaseItem[] {
				this.m_LocationsButton, this.m_FurnishingsButton, this.m_LightsButton, this.m_SurfacesButton, this.m_ArtworkButton } );
			this.m_NavigationPane.Location = new System.Drawing.Point( 0, 156 );
			this.m_NavigationPane.Name = "m_NavigationPane";
			this.m_NavigationPane.Size = new System.Drawing.Size( 250, 588 );
			this.m_NavigationPane.TabIndex = 1;
			this.m_NavigationPane.Visible = false;
			this.m_NavigationPane.ExpandedChanged += new DevComponents.DotNetBar.ExpandedChangeEventHandler( this.UpdateScreenLayoutNavigation );
			this.navigationPanePanel1.Controls.Add( this.m_LocationsListView );
			this.navigationPanePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.navigationPanePanel1.Name = "navigationPanePanel1";
			this.navigationPanePanel1.ParentItem = this.m_LocationsButton;
			this.navigationPanePanel2.Controls.Add( this.m_FurnishingsListView );
			this.navigationPanePanel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.navigationPanePanel2.Name = "navigationPanePanel2";
			this.navigationPanePanel2.ParentItem = this.m_FurnishingsButton;
			this.navigationPanePanel3.Controls.Add( this.m_LightsListView );
			this.navigationPanePanel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.navigationPanePanel3.Name = "navigationPanePanel3";
			this.navigationPanePanel3.ParentItem = this.m_LightsButton;
			this.navigationPanePanel4.Controls.Add( this.m_ArtworkListView );
			this.navigationPanePanel4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.navigationPanePanel4.Name = "navigationPanePanel4";
			this.navigationPanePanel4.ParentItem = this.m_ArtworkButton;
			this.navigationPanePanel5.Controls.Add( this.m_SurfacesListView );
			this.navigationPanePanel5.Dock = System.Windows.Forms.DockStyle.Fill;
			this.navigationPanePanel5.Name = "navigationPanePanel5";
			this.navigationPanePanel5.ParentItem = this.m_SurfacesButton;
			this.m_LocationsButton.Checked = true;
			this.m_LocationsButton.Name = "m_LocationsButton";
			this.m_LocationsButton.OptionGroup = "navBar";
			this.m_FurnishingsButton.Name = "m_FurnishingsButton";
			this.m_FurnishingsButton.OptionGroup = "navBar";
			this.m_LightsButton.Name = "m_LightsButton";
			this.m_LightsButton.OptionGroup = "navBar";
			this.m_SurfacesButton.Name = "m_SurfacesButton";
			this.m_SurfacesButton.OptionGroup = "navBar";
			this.m_ArtworkButton.Name = "m_ArtworkButton";
			this.m_ArtworkButton.OptionGroup = "navBar";
			this.m_AddNewLocation.Name = "m_AddNewLocation";
			this.m_AddNewFurniture.Name = "m_AddNewFurniture";
			this.m_AddNewLight.Name = "m_AddNewLight";
			this.m_ChangeArtworkFolder.Name = "m_ChangeArtworkFolder";
			this.m_ChangeArtworkFolder.Click += new System.EventHandler( this.DoChangeArtworkFolder );
			this.m_AddNewPattern.Name = "m_AddNewPattern";
			this.m_AddNewPattern.Click += new System.EventHandler( this.DoAddNewPattern );
			this.m_AddNewTexture.Name = "m_AddNewTexture";
			this.m_AddNewTexture.Click += new System.EventHandler( this.DoAddNewTexture );
			this.m_AddNewDetail.Name = "m_AddNewDetail";
			this.m_AddNewDetail.Click += new System.EventHandler( this.DoAddNewDetail );
			this.m_AddNewShape.Name = "m_AddNewShape";
			this.m_AddNewShape.Click += new System.EventHandler( this.DoAddNewShape );
			this.m_ShapeFromColourChannel.Name = "m_ShapeFromColourChannel";
			this.m_ShapeFromColourChannel.Click += new System.EventHandler( this.DoAddNewSurfaceShapeColour );
			this.m_ShapeFromAlphaChannel.Name = "m_ShapeFromAlphaChannel";
			this.m_ShapeFromAlphaChannel.Click += new System.EventHandler( this.DoAddNewSurfaceShapeAlpha );
			this.m_GalleriesViewSmallIconsButton.Name = "m_GalleriesViewSmallIconsButton";
			this.m_GalleriesViewSmallIconsButton.Click += new System.EventHandler( this.DoGalleriesSmallIcons );
			this.m_GalleriesViewLargeIconsButton.Name = "m_GalleriesViewLargeIconsButton";
			this.m_GalleriesViewLargeIconsButton.Click += new System.EventHandler( this.DoGalleriesLargeIcons );
			this.m_FurnitureViewSmallIconsButton.Name = "m_FurnitureViewSmallIconsButton";
			this.m_FurnitureViewSmallIconsButton.Click += new System.EventHandler( this.DoFurnitureSmallIcons );
			this.m_FurnitureViewLargeIconsButton.Name = "m_FurnitureViewLargeIconsButton";
			this.m_FurnitureViewLargeIconsButton.Click += new System.EventHandler( this.DoFurnitureLargeIcons );
			this.m_LightsViewSmallIconsButton.Name = "m_LightsViewSmallIconsButton";
			this.m_LightsViewSmallIconsButton.Click += new System.EventHandler( this.DoLightsSmallIcons );
			this.m_LightsViewLargeIconsButton.Name = "m_LightsViewLargeIconsButton";
			this.m_LightsViewLargeIconsButton.Click += new System.EventHandler( this.DoLightsLargeIcons );
			this.m_SurfacesViewSmallIconsButton.Name = "m_SurfacesViewSmallIconsButton";
			this.m_SurfacesViewSmallIconsButton.Click += new System.EventHandler( this.DoSurfacesSmallIcons );
			this.m_SurfacesViewLargeIconsButton.Name = "m_SurfacesViewLargeIconsButton";
			this.m_SurfacesViewLargeIconsButton.Click += new System.EventHandler( this.DoSurfacesLargeIcons );
			this.m_ArtworkViewSmallIconsButton.Name = "m_ArtworkViewSmallIconsButton";
			this.m_ArtworkViewSmallIconsButton.Click += new System.EventHandler( this.DoArtworkSmallIcons );
			this.m_ArtworkViewLargeIconsButton.Name = "m_ArtworkViewLargeIconsButton";
			this.m_ArtworkViewLargeIconsButton.Click += new System.EventHandler( this.DoArtworkLargeIcons );
			// 
			// the image lists: large thumbnails and small icons for each list
			// 
			InitImageList( this.m_LocationsImageList, 64 );
			InitImageList( this.m_LocationsImageListSmall, 16 );
			InitImageList( this.m_FurnishingsImageList, 64 );
			InitImageList( this.m_FurnishingsImageListSmall, 16 );
			InitImageList( this.m_LightsImageList, 64 );
			InitImageList( this.m_LightsImageListSmall, 16 );
			InitImageList( this.m_ArtworkImageList, 64 );
			InitImageList( this.m_ArtworkImageListSmall, 16 );
			InitImageList( this.m_SurfacesImageList, 64 );
			InitImageList( this.m_SurfacesImageListSmall, 16 );
			// 
			// the five lists
			// 
			this.m_LocationNameColumn.Name = "m_LocationNameColumn";
			this.m_FurnishingNameColumn.Name = "m_FurnishingNameColumn";
			this.m_LightNameColumn.Name = "m_LightNameColumn";
			this.m_ArtworkNameColumn.Name = "m_ArtworkNameColumn";
			InitListView( this.m_LocationsListView, "m_LocationsListView", this.m_LocationNameColumn, this.m_LocationsImageList,
						  this.m_LocationsImageListSmall, this.m_LocationContextMenuStrip );
			this.m_LocationsListView.LabelEdit = true;
			this.m_LocationsListView.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler( this.DoLocationsLabelEdit );
			this.m_LocationsListView.DoubleClick += new System.EventHandler( this.DoLocationsDoubleClick );
			this.m_LocationsListView.DragOver += new System.Windows.Forms.DragEventHandler( this.DoLocationsDragOver );
			InitListView( this.m_FurnishingsListView, "m_FurnishingsListView", this.m_FurnishingNameColumn, this.m_FurnishingsImageList,
						  this.m_FurnishingsImageListSmall, this.m_FurnitureContextMenuStrip );
			this.m_FurnishingsListView.LabelEdit = true;
			this.m_FurnishingsListView.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler( this.DoFurnitureLabelEdit );
			this.m_FurnishingsListView.DragOver += new System.Windows.Forms.DragEventHandler( this.DoFurnitureDragOver );
			this.m_FurnishingsListView.ItemDrag += new System.Windows.Forms.ItemDragEventHandler( this.DoGeneralItemDrag );
			InitListView( this.m_LightsListView, "m_LightsListView", this.m_LightNameColumn, this.m_LightsImageList,
						  this.m_LightsImageListSmall, this.m_LightContextMenuStrip );
			this.m_LightsListView.LabelEdit = true;
			this.m_LightsListView.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler( this.DoLightsLabelEdit );
			this.m_LightsListView.DragOver += new System.Windows.Forms.DragEventHandler( this.DoLightsDragOver );
			this.m_LightsListView.ItemDrag += new System.Windows.Forms.ItemDragEventHandler( this.DoGeneralItemDrag );
			InitListView( this.m_ArtworkListView, "m_ArtworkListView", this.m_ArtworkNameColumn, this.m_ArtworkImageList,
						  this.m_ArtworkImageListSmall, this.m_ArtworkContextMenuStrip );
			this.m_ArtworkListView.ItemDrag += new System.Windows.Forms.ItemDragEventHandler( this.DoGeneralItemDrag );
			InitListView( this.m_SurfacesListView, "m_SurfacesListView", null, this.m_SurfacesImageList,
						  this.m_SurfacesImageListSmall, this.m_SurfacesContextMenuStrip );
			this.m_SurfacesListView.ItemDrag += new System.Windows.Forms.ItemDragEventHandler( this.DoGeneralItemDrag );
			// AddSurfaces and SetupContextMenus index these groups: 0 Pattern, 1 FlatColour, 2 Texture, 3 Detail, 4 Shape.
			this.m_SurfacesListView.Groups.AddRange( new System.Windows.Forms.ListViewGroup[] {
				new System.Windows.Forms.ListViewGroup( "Pattern", "Pattern" ), new System.Windows.Forms.ListViewGroup( "FlatColour", "FlatColour" ),
				new System.Windows.Forms.ListViewGroup( "Texture", "Texture" ), new System.Windows.Forms.ListViewGroup( "Detail", "Detail" ),
				new System.Windows.Forms.ListViewGroup( "Shape", "Shape" ) } );
			// 
			// m_LocationContextMenuStrip
			// 
			this.m_LocationContextMenuStrip.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
				this.m_AddNewLocationToolStripMenuItem, this.m_RenameLocationToolStripMenuItem, this.m_DeleteLocationToolStripMenuItem,
				this.m_ToolStripSeparator1, this.m_PackageLocationToolStripMenuItem, this.m_SetLocationLightingToolStripMenuItem,
				this.m_ToolStripSeparator2, this.m_SetLocationThumbnailToolStripMenuItem, this.m_SetLocationPositionToolStripMenuItem,
				this.toolStripSeparator7, this.m_ViewSmallIconsToolStripMenuItemLocation, this.m_ViewLargeIconsToolStripMenuItemLocation } );
			this.m_LocationContextMenuStrip.Name = "m_LocationContextMenuStrip";
			this.m_AddNewLocationToolStripMenuItem.Name = "m_AddNewLocationToolStripMenuItem";
			this.m_RenameLocationToolStripMenuItem.Name = "m_RenameLocationToolStripMenuItem";
			this.m_RenameLocationToolStripMenuItem.Click += new System.EventHandler( this.DoRenameLocation );
			this.m_DeleteLocationToolStripMenuItem.Name = "m_DeleteLocationToolStripMenuItem";
			this.m_DeleteLocationToolStripMenuItem.Click += new System.EventHandler( this.DoDeleteLocation );
			this.m_ToolStripSeparator1.Name = "m_ToolStripSeparator1";
			this.m_PackageLocationToolStripMenuItem.Name = "m_PackageLocationToolStripMenuItem";
			this.m_PackageLocationToolStripMenuItem.Click += new System.EventHandler( this.DoPackageLocation );
			this.m_SetLocationLightingToolStripMenuItem.Name = "m_SetLocationLightingToolStripMenuItem";
			this.m_SetLocationLightingToolStripMenuItem.Click += new System.EventHandler( this.DoLocationLighting );
			this.m_ToolStripSeparator2.Name = "m_ToolStripSeparator2";
			this.m_SetLocationThumbnailToolStripMenuItem.Name = "m_SetLocationThumbnailToolStripMenuItem";
			this.m_SetLocationThumbnailToolStripMenuItem.Click += new System.EventHandler( this.DoSetLocationThumbnail );
			this.m_SetLocationPositionToolStripMenuItem.Name = "m_SetLocationPositionToolStripMenuItem";
			this.m_SetLocationPositionToolStripMenuItem.Click += new System.EventHandler( this.DoSetLocationPosition );
			this.toolStripSeparator7.Name = "toolStripSeparator7";
			this.m_ViewSmallIconsToolStripMenuItemLocation.Name = "m_ViewSmallIconsToolStripMenuItemLocation";
			this.m_ViewSmallIconsToolStripMenuItemLocation.Click += new System.EventHandler( this.DoGalleriesSmallIcons );
			this.m_ViewLargeIconsToolStripMenuItemLocation.Name = "m_ViewLargeIconsToolStripMenuItemLocation";
			this.m_ViewLargeIconsToolStripMenuItemLocation.Click += new System.EventHandler( this.DoGalleriesLargeIcons );
			// 
			// m_FurnitureContextMenuStrip
			// 
			this.m_FurnitureContextMenuStrip.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
				this.m_AddNewFurnitureToolStripMenuItem, this.toolStripSeparator1, this.m_RenameFurnitureToolStripMenuItem,
				this.m_DeleteFurnitureToolStripMenuItem, this.m_PackageFurnitureToolStripMenuItem, this.toolStripSeparator4,
				this.m_SetFurnitureThumbnailToolStripMenuItem, this.toolStripSeparator6, this.m_ViewSmallIconsToolStripMenuItemFurniture,
				this.m_ViewLargeIconsToolStripMenuItemFurniture } );
			this.m_FurnitureContextMenuStrip.Name = "m_FurnitureContextMenuStrip";
			this.m_AddNewFurnitureToolStripMenuItem.Name = "m_AddNewFurnitureToolStripMenuItem";
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.m_RenameFurnitureToolStripMenuItem.Name = "m_RenameFurnitureToolStripMenuItem";
			this.m_RenameFurnitureToolStripMenuItem.Click += new System.EventHandler( this.DoRenameFurniture );
			this.m_DeleteFurnitureToolStripMenuItem.Name = "m_DeleteFurnitureToolStripMenuItem";
			this.m_DeleteFurnitureToolStripMenuItem.Click += new System.EventHandler( this.DoDeleteFurniture );
			this.m_PackageFurnitureToolStripMenuItem.Name = "m_PackageFurnitureToolStripMenuItem";
			this.m_PackageFurnitureToolStripMenuItem.Click += new System.EventHandler( this.DoPackageFurniture );
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.m_SetFurnitureThumbnailToolStripMenuItem.Name = "m_SetFurnitureThumbnailToolStripMenuItem";
			this.m_SetFurnitureThumbnailToolStripMenuItem.Click += new System.EventHandler( this.DoSetFurnitureThumbnail );
			this.m_SetFurnitureThumbnailToolStripMenuItem.Text = "Set Thumbnail";
			this.toolStripSeparator6.Name = "toolStripSeparator6";
			this.m_ViewSmallIconsToolStripMenuItemFurniture.Name = "m_ViewSmallIconsToolStripMenuItemFurniture";
			this.m_ViewSmallIconsToolStripMenuItemFurniture.Click += new System.EventHandler( this.DoFurnitureSmallIcons );
			this.m_ViewLargeIconsToolStripMenuItemFurniture.Name = "m_ViewLargeIconsToolStripMenuItemFurniture";
			this.m_ViewLargeIconsToolStripMenuItemFurniture.Click += new System.EventHandler( this.DoFurnitureLargeIcons );
			// 
			// m_LightContextMenuStrip
			// 
			this.m_LightContextMenuStrip.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
				this.m_AddNewLightToolStripMenuItem, this.toolStripSeparator2, this.m_RenameLightToolStripMenuItem,
				this.m_DeleteLightToolStripMenuItem, this.m_PackageLightToolStripMenuItem, this.toolStripSeparator3,
				this.m_SetLightThumbnailToolStripMenuItem, this.toolStripSeparator5, this.m_ViewSmallIconsToolStripMenuItemLight,
				this.m_ViewLargeIconsToolStripMenuItemLight } );
			this.m_LightContextMenuStrip.Name = "m_LightContextMenuStrip";
			this.m_AddNewLightToolStripMenuItem.Name = "m_AddNewLightToolStripMenuItem";
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.m_RenameLightToolStripMenuItem.Name = "m_RenameLightToolStripMenuItem";
			this.m_RenameLightToolStripMenuItem.Click += new System.EventHandler( this.DoRenameLight );
			this.m_DeleteLightToolStripMenuItem.Name = "m_DeleteLightToolStripMenuItem";
			this.m_DeleteLightToolStripMenuItem.Click += new System.EventHandler( this.DoDeleteLight );
			this.m_PackageLightToolStripMenuItem.Name = "m_PackageLightToolStripMenuItem";
			this.m_PackageLightToolStripMenuItem.Click += new System.EventHandler( this.DoPackageLight );
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.m_SetLightThumbnailToolStripMenuItem.Name = "m_SetLightThumbnailToolStripMenuItem";
			this.m_SetLightThumbnailToolStripMenuItem.Click += new System.EventHandler( this.DoSetLightThumbnail );
			this.m_SetLightThumbnailToolStripMenuItem.Text = "Set Thumbnail";
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			this.m_ViewSmallIconsToolStripMenuItemLight.Name = "m_ViewSmallIconsToolStripMenuItemLight";
			this.m_ViewSmallIconsToolStripMenuItemLight.Click += new System.EventHandler( this.DoLightsSmallIcons );
			this.m_ViewLargeIconsToolStripMenuItemLight.Name = "m_ViewLargeIconsToolStripMenuItemLight";
			this.m_ViewLargeIconsToolStripMenuItemLight.Click += new System.EventHandler( this.DoLightsLargeIcons );
			// 
			// m_SurfacesContextMenuStrip
			// 
			this.m_SurfacesContextMenuStrip.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
				this.m_AddNewPatternToolStripMenuItem, this.m_AddNewTextureToolStripMenuItem, this.m_AddNewDetailToolStripMenuItem,
				this.m_AddNewShapeToolStripMenuItem, this.m_ShapeFromColourChannelToolStripMenuItem, this.m_ShapeFromAlphaChannelToolStripMenuItem,
				this.toolStripSeparator10, this.m_DeleteSurfaceToolStripMenuItem, this.toolStripSeparator9,
				this.m_ViewSmallIconsToolStripMenuItemSurface, this.m_ViewLargeIconsToolStripMenuItemSurface } );
			this.m_SurfacesContextMenuStrip.Name = "m_SurfacesContextMenuStrip";
			this.m_AddNewPatternToolStripMenuItem.Name = "m_AddNewPatternToolStripMenuItem";
			this.m_AddNewPatternToolStripMenuItem.Click += new System.EventHandler( this.DoAddNewPattern );
			this.m_AddNewTextureToolStripMenuItem.Name = "m_AddNewTextureToolStripMenuItem";
			this.m_AddNewTextureToolStripMenuItem.Click += new System.EventHandler( this.DoAddNewTexture );
			this.m_AddNewDetailToolStripMenuItem.Name = "m_AddNewDetailToolStripMenuItem";
			this.m_AddNewDetailToolStripMenuItem.Click += new System.EventHandler( this.DoAddNewDetail );
			this.m_AddNewShapeToolStripMenuItem.Name = "m_AddNewShapeToolStripMenuItem";
			this.m_AddNewShapeToolStripMenuItem.Click += new System.EventHandler( this.DoAddNewShape );
			this.m_ShapeFromColourChannelToolStripMenuItem.Name = "m_ShapeFromColourChannelToolStripMenuItem";
			this.m_ShapeFromColourChannelToolStripMenuItem.Click += new System.EventHandler( this.DoAddNewSurfaceShapeColour );
			this.m_ShapeFromAlphaChannelToolStripMenuItem.Name = "m_ShapeFromAlphaChannelToolStripMenuItem";
			this.m_ShapeFromAlphaChannelToolStripMenuItem.Click += new System.EventHandler( this.DoAddNewSurfaceShapeAlpha );
			this.toolStripSeparator10.Name = "toolStripSeparator10";
			this.m_DeleteSurfaceToolStripMenuItem.Name = "m_DeleteSurfaceToolStripMenuItem";
			this.m_DeleteSurfaceToolStripMenuItem.Click += new System.EventHandler( this.DoDeleteSurface );
			this.toolStripSeparator9.Name = "toolStripSeparator9";
			this.m_ViewSmallIconsToolStripMenuItemSurface.Name = "m_ViewSmallIconsToolStripMenuItemSurface";
			this.m_ViewSmallIconsToolStripMenuItemSurface.Click += new System.EventHandler( this.DoSurfacesSmallIcons );
			this.m_ViewLargeIconsToolStripMenuItemSurface.Name = "m_ViewLargeIconsToolStripMenuItemSurface";
			this.m_ViewLargeIconsToolStripMenuItemSurface.Click += new System.EventHandler( this.DoSurfacesLargeIcons );
			// 
			// m_ArtworkContextMenuStrip
			// 
			this.m_ArtworkContextMenuStrip.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
				this.m_ChangeArtworkFolderToolStripMenuItem, this.toolStripSeparator8, this.m_ViewSmallIconsToolStripMenuItemArtwork,
				this.m_ViewLargeIconsToolStripMenuItemArtwork } );
			this.m_ArtworkContextMenuStrip.Name = "m_ArtworkContextMenuStrip";
			this.m_ChangeArtworkFolderToolStripMenuItem.Name = "m_ChangeArtworkFolderToolStripMenuItem";
			this.m_ChangeArtworkFolderToolStripMenuItem.Click += new System.EventHandler( this.DoChangeArtworkFolder );
			this.toolStripSeparator8.Name = "toolStripSeparator8";
			this.m_ViewSmallIconsToolStripMenuItemArtwork.Name = "m_ViewSmallIconsToolStripMenuItemArtwork";
			this.m_ViewSmallIconsToolStripMenuItemArtwork.Click += new System.EventHandler( this.DoArtworkSmallIcons );
			this.m_ViewLargeIconsToolStripMenuItemArtwork.Name = "m_ViewLargeIconsToolStripMenuItemArtwork";
			this.m_ViewLargeIconsToolStripMenuItemArtwork.Click += new System.EventHandler( this.DoArtworkLargeIcons );
			// 
			// m_StatusBar
			// 
			this.m_StatusBar.AntiAlias = true;
			this.m_StatusBar.BarType = DevComponents.DotNetBar.eBarType.StatusBar;
			this.m_StatusBar.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.m_StatusBar.Items.AddRange( new DevComponents.DotNetBar.BaseItem[] { this.m_StatusText } );
			this.m_StatusBar.Location = new System.Drawing.Point( 0, 744 );
			this.m_StatusBar.Name = "m_StatusBar";
			this.m_StatusBar.Size = new System.Drawing.Size( 1024, 24 );
			this.m_StatusBar.Stretch = true;
			this.m_StatusBar.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.m_StatusBar.TabIndex = 3;
			this.m_StatusText.Name = "m_StatusText";
			// 
			// the workers: artwork thumbnails, surfaces and the version check
			// 
			this.m_ArtworkWorker.WorkerSupportsCancellation = true;
			this.m_ArtworkWorker.DoWork += new System.ComponentModel.DoWorkEventHandler( this.DoArtworkWorkerDoWork );
			this.m_ArtworkWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler( this.DoArtworkWorkerCompleted );
			this.m_SurfacesWorker.WorkerSupportsCancellation = true;
			this.m_SurfacesWorker.DoWork += new System.ComponentModel.DoWorkEventHandler( this.DoSurfacesWorkerDoWork );
			this.m_SurfacesWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler( this.DoSurfacesWorkerCompleted );
			this.m_VersionWorker.DoWork += new System.ComponentModel.DoWorkEventHandler( this.DoVersionWorkerDoWork );
			// 
			// ApplicationForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size( 1024, 768 );
			this.Controls.Add( this.m_ViewingWindow );
			this.Controls.Add( this.m_NavigationPane );
			this.Controls.Add( this.m_StatusBar );
			this.Controls.Add( this.m_RibbonControl );
			this.Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
			this.KeyPreview = true;
			this.Name = "ApplicationForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "BrabeDor";
			this.Load += new System.EventHandler( this.Form_Load );
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler( this.DoFormClosing );
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler( this.DoFormClosed );
			this.ResizeBegin += new System.EventHandler( this.Form_SizeBegin );
			this.ResizeEnd += new System.EventHandler( this.Form_SizeEnd );
			this.Resize += new System.EventHandler( this.Form_Resize );
			this.SizeChanged += new System.EventHandler( this.Form_SizeChanged );
			this.KeyDown += new System.Windows.Forms.KeyEventHandler( this.DoKeyDown );
			( (System.ComponentModel.ISupportInitialize)( this.m_StatusBar ) ).EndInit( );
			this.m_RibbonControl.ResumeLayout( false );
			this.m_NavigationPane.ResumeLayout( false );
			this.m_LocationContextMenuStrip.ResumeLayout( false );
			this.m_FurnitureContextMenuStrip.ResumeLayout( false );
			this.m_LightContextMenuStrip.ResumeLayout( false );
			this.m_SurfacesContextMenuStrip.ResumeLayout( false );
			this.m_ArtworkContextMenuStrip.ResumeLayout( false );
			this.ResumeLayout( false );
		}

		#endregion

		private static void InitImageList( System.Windows.Forms.ImageList list, int size )
		{
			list.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			list.ImageSize = new System.Drawing.Size( size, size );
			list.TransparentColor = System.Drawing.Color.Transparent;
		}

		/// <summary>
		/// The settings the five lists share: large icons, drag and drop, and the list's own context menu.
		/// </summary>
		private void InitListView( System.Windows.Forms.ListView list, string name, System.Windows.Forms.ColumnHeader column,
								   System.Windows.Forms.ImageList large, System.Windows.Forms.ImageList small, ContextMenuStrip menu )
		{
			list.AllowDrop = true;
			if ( column != null )
			{
				list.Columns.Add( column );
			}
			list.ContextMenuStrip = menu;
			list.Dock = System.Windows.Forms.DockStyle.Fill;
			list.HideSelection = false;
			list.LargeImageList = large;
			list.MultiSelect = false;
			list.Name = name;
			list.SmallImageList = small;
			list.View = System.Windows.Forms.View.LargeIcon;
			list.GiveFeedback += new System.Windows.Forms.GiveFeedbackEventHandler( this.DoGeneralGiveFeedback );
		}
	}
}
