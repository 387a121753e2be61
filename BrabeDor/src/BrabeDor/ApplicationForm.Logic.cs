using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace BrabeDor
{
	public partial class ApplicationForm : Office2007RibbonForm
	{
		private static ApplicationForm m_pInstance;

		/// <summary>
		/// Ribbon items are named this prefix plus their id, which FindRibbonItemByName looks for.
		/// </summary>
		private const string m_ControlPrefix = "m_RibbonItem";

		/// <summary>
		/// The ribbon check boxes and the int in the preferences block each one shows.
		/// </summary>
		private static readonly Dictionary< uint, int > m_CheckBoxPreferences = new Dictionary< uint, int >
		{
			{ 3102, 31020 }, { 3103, 31024 }, { 3036, 30988 }, { 3040, 29856 }, { 3038, 29848 },
			{ 3042, 31000 }, { 3043, 30920 }, { 3044, 31004 }, { 3108, 31008 }
		};

		/// <summary>The light colour (red, green, blue) the light colour dialog last opened with or picked.</summary>
		private float[] m_LightColour = { 1, 1, 1 };

		private static readonly string[] m_ImageExtensions = { ".bmp", ".gif", ".jpg", ".jpeg", ".png", ".tif", ".tiff" };

		private static readonly string m_ImageFilter = "*" + string.Join( ";*", m_ImageExtensions ) + "|*" + string.Join( ";*", m_ImageExtensions );

		/// <summary>
		/// The scene classes of the objects the lists' items place (their Tags): furniture, lights and artwork.
		/// </summary>
		private static readonly string[] m_ObjectClasses = { "Furniture", "Light", "Artwork" };

		public unsafe ApplicationForm( )
		{
			m_pInstance = this;

			// Made before the controls: their first layout (CalculateSubwindows) already stores a licence slot
			m_LicenceValid = new bool[ 5 ];
			m_DelegateList = new ArrayList( );
			m_ArtworkQueue = new Queue( );
			m_SurfacesQueue = new Queue( );
			m_ImageManagerArtworkIcons = new List< Bitmap >( );
			m_ImageManagerArtworkFileNames = new List< string >( );
			m_DragDropCursor = Cursors.Hand;
			m_LastPropertiesType = PropertiesType.Gallery;

			InitializeComponent( );

			// The lists open in the icon size they were closed in (DoFormClosing stores it)
			byte* prefs = (byte*)Module1.TheGalleryPreferences( );
			if ( prefs[ 31108 ] != 0 ) DoGalleriesSmallIcons( this, EventArgs.Empty );
			if ( prefs[ 31109 ] != 0 ) DoFurnitureSmallIcons( this, EventArgs.Empty );
			if ( prefs[ 31110 ] != 0 ) DoLightsSmallIcons( this, EventArgs.Empty );
			if ( prefs[ 31111 ] != 0 ) DoSurfacesSmallIcons( this, EventArgs.Empty );
			if ( prefs[ 31112 ] != 0 ) DoArtworkSmallIcons( this, EventArgs.Empty );

			m_pLRUList = Module1.LoadLRUList( );
			UpdateLRUFiles( );
		}

		#region Ribbon

		/// <summary>
		/// Runs the command of a ribbon or menu item; the item's Tag holds the command id.
		/// </summary>
		private unsafe void RibbonButtonClick( object sender, EventArgs e )
		{
			switch ( Convert.ToUInt32( ( (BaseItem)sender ).Tag ) )
			{
				case 3008: new CDDistributionForm( ).ShowDialog( this ); break;
				case 3009: new InternetDistributionForm( ).ShowDialog( this ); break;
				case 3110: new WebGLDistributionForm( ).ShowDialog( this ); break;
				case 3101: new MovieRecordingForm( ).ShowDialog( this ); break;
				case 3003: DoOpenTour( ); break;
				case 3006: DoRecordTour( ); break;
				case 3007: DoPlayTour( ); break;
				case 3013: new FloodLightForm( ).ShowDialog( this ); break;
				case 3014: Module1.ReloadLightMaps( ); break;
				case 3015: new FinaliseLightingForm( ).ShowDialog( this ); break;
				case 3034: SetLightColour( ); break;
				case 3001:
				case 3002:
				case 3104:
				case 3107: new LicenseCodeForm( ).ShowDialog( this ); UpdateLicenceState( ); break;
				case 3059: PlaceSelectedItem( m_FurnishingsListView ); break;
				case 3061: PlaceSelectedItem( m_LightsListView ); break;
				case 3063: PlaceSelectedItem( m_ArtworkListView ); break;
				case 3060: PlaceObjectFromFile( "Furniture" ); break;
				case 3062: PlaceObjectFromFile( "Light" ); break;
				case 3064: PlaceObjectFromFile( "Artwork" ); break;
				case 3071: DeleteObject( ); break;
				case 3072:
					if ( Module1.QuerySaveChanges( Module1.GetUndoRedo( ), false, false ) )
					{
						NewGallery( );
					}
					break;
				case 3073: OpenGallery( null ); break;
				case 3105: OpenLocation( ); break;
				case 3106: OpenPackage( ); break;
				case 3074: Module1.SaveGalleryCommand( false ); break;
				case 3075: Module1.SaveGalleryCommand( true ); break;
				case 3099: DeleteGallery( ); break;
				case 3057: Module1.StepUndo( Module1.GetUndoRedo( ) ); break;
				case 3058: Module1.StepRedo( Module1.GetUndoRedo( ) ); break;
				case 3031:
					m_ViewerForm = new ViewerForm( );
					m_ViewerForm.ShowDialog( this );
					m_ViewerForm.Dispose( );
					m_ViewerForm = null;
					CalculateSubwindows( );
					break;
				case 3067:
					MessageBox.Show( this, Application.ProductName + " " + Application.ProductVersion, m_MenuAbout.Text );
					break;
				case 3077: Close( ); break;
			}
		}

		/// <summary>
		/// Light colour: the dialog opens with the selected light's colour and OK gives the light the
		/// pick; with no light selected it opens with the colour it last showed or picked and keeps the new pick.
		/// </summary>
		private unsafe void SetLightColour( )
		{
			GeApplicationEntity* light = Module1.GetSelectedObject( "Light" );
			if ( light != null )
			{
				ColorHdr* colour = (ColorHdr*)( (byte*)Module1.GetEntityProperties( light ) + 68 );
				m_LightColour = new[] { Module1.GetColourRed( colour ), Module1.GetColourGreen( colour ), Module1.GetColourBlue( colour ) };
			}
			using ( LightColourForm form = new LightColourForm( m_LightColour[ 0 ], m_LightColour[ 1 ], m_LightColour[ 2 ] ) )
			{
				if ( form.ShowDialog( this ) == DialogResult.OK )
				{
					m_LightColour = form.Colour( );
					if ( light != null )
					{
						Module1.SetLightColour( light, m_LightColour[ 0 ], m_LightColour[ 1 ], m_LightColour[ 2 ] );
					}
				}
			}
		}

		/// <summary>
		/// A ribbon check box stores its state in the preferences int it shows; the view is drawn again.
		/// </summary>
		private unsafe void RibbonCheckBoxChanged( object sender, CheckBoxChangeEventArgs e )
		{
			CheckBoxItem checkBox = (CheckBoxItem)sender;
			int offset;

			if ( m_SettingControls == 0 && m_CheckBoxPreferences.TryGetValue( Convert.ToUInt32( checkBox.Tag ), out offset ) )
			{
				*(int*)( (byte*)Module1.TheGalleryPreferences( ) + offset ) = checkBox.CheckState == CheckState.Checked ? 1 : 0;
				Module1.RefreshViewingWindow( );
			}
		}

		/// <summary>
		/// An edit in a Properties tab box is stored at once.
		/// </summary>
		private void RibbonTextBoxChanged( object sender, EventArgs e )
		{
			if ( m_SettingControls == 0 )
			{
				ReadRibbonBar( );
			}
		}

		private void RibbonComboBoxChanged( object sender, EventArgs e )
		{
			if ( m_SettingControls == 0 )
			{
				ReadRibbonBar( );
			}
		}

		private BaseItem FindRibbonItem( uint id )
		{
			foreach ( RibbonPanel panel in new[] { ribbonPanelHome, ribbonPanelReview, ribbonPanelView, ribbonPanelProperties } )
			{
				BaseItem item = Module1.FindRibbonItemByName( m_ControlPrefix + id, panel );
				if ( item != null )
				{
					return item;
				}
			}
			return null;
		}

		/// <summary>
		/// A detail box of the Properties tab: the gallery's (3045-3047) or the selected artwork's
		/// (3081-3083) title, author and introduction; null when it is not on the tab or no artwork is
		/// selected. artwork is the owner of the detail, null for the gallery.
		/// </summary>
		private unsafe TextBoxItem FindDetailBox( uint id, out GeApplicationEntity* artwork, out int field )
		{
			artwork = id >= 3081 ? Module1.GetSelectedObject( "Artwork" ) : null;
			field = (int)( id - ( id >= 3081 ? 3081 : 3045 ) );
			return id >= 3081 && artwork == null ? null : FindRibbonItem( id ) as TextBoxItem;
		}

		/// <summary>
		/// Shows the current value behind one ribbon control; ids with no control do nothing.
		/// </summary>
		private unsafe void UpdateRibbonBarControl( uint id )
		{
			CheckBoxItem checkBox = FindRibbonItem( id ) as CheckBoxItem;
			int offset;
			GeApplicationEntity* artwork;
			int field;
			TextBoxItem textBox = FindDetailBox( id, out artwork, out field );

			m_SettingControls++;
			if ( checkBox != null && m_CheckBoxPreferences.TryGetValue( id, out offset ) )
			{
				checkBox.CheckState = *(int*)( (byte*)Module1.TheGalleryPreferences( ) + offset ) != 0 ? CheckState.Checked : CheckState.Unchecked;
			}
			if ( textBox != null )
			{
				textBox.Text = Module1.GetDetail( artwork, field );
			}
			m_SettingControls--;
		}

		/// <summary>
		/// Takes the edits made on the ribbon: the check boxes into the preferences, the detail boxes
		/// into the gallery and the selected artwork.
		/// </summary>
		private unsafe void ReadRibbonBar( )
		{
			foreach ( uint id in m_CheckBoxPreferences.Keys )
			{
				CheckBoxItem checkBox = FindRibbonItem( id ) as CheckBoxItem;
				if ( checkBox != null )
				{
					RibbonCheckBoxChanged( checkBox, null );
				}
			}
			foreach ( uint id in new uint[] { 3045, 3046, 3047, 3081, 3082, 3083 } )
			{
				GeApplicationEntity* artwork;
				int field;
				TextBoxItem textBox = FindDetailBox( id, out artwork, out field );
				if ( textBox != null )
				{
					Module1.SetDetail( artwork, field, textBox.Text, Module1.IsDetailShown( artwork, field ) );
				}
			}
		}

		/// <summary>
		/// Adds a bar of detail boxes (title, author, introduction; ids from id on) to the Properties tab;
		/// its dialog launcher opens all the details.
		/// </summary>
		private void AddDetailsBar( string caption, uint id, EventHandler launcher )
		{
			RibbonBar bar = Module1.CreateRibbonBar( Module1.GetLocalizedText( caption ), ribbonPanelProperties.Controls.Count, true );
			ItemContainer container = Module1.CreateVerticalItemContainer( );
			AddTextBox( container, id, "IAB-571", "IAB-575", 96 );
			AddTextBox( container, id + 1, "IAB-572", "IAB-576", 96 );
			AddTextBox( container, id + 2, "IAB-573", "IAB-577", 96 );
			bar.Items.Add( container );
			bar.LaunchDialog += launcher;
			ribbonPanelProperties.Controls.Add( bar );
		}

		/// <summary>
		/// Builds the Properties tab for the kind of object; reload fills the object lists again (a new
		/// location brings its own lights, furnishings and surfaces).
		/// </summary>
		private unsafe void SetupPropertiesTab( PropertiesType type, bool reload )
		{
			m_SettingControls++;
			// An artwork selected in the gallery brings its own bar
			m_LastPropertiesType = Module1.GetSelectedObject( "Artwork" ) != null ? PropertiesType.Artwork : type;
			ribbonPanelProperties.Controls.Clear( );

			// The gallery's bar: its dialog launcher opens the gallery details
			AddDetailsBar( "IAB-570", 3045, LaunchGalleryDetails );
			if ( m_LastPropertiesType == PropertiesType.Artwork )
			{
				AddDetailsBar( "IAB-213", 3081, LaunchArtworkDetails );
			}
			SetupPropertiesInterface( );

			if ( reload )
			{
				FillLocationsList( m_LocationsListView );
				Module1.FillLightsList( m_LightsListView, -1, m_LightsImageList, m_LightsImageListSmall );
				Module1.FillFurnishingsList( m_FurnishingsListView, m_FurnishingsImageList, m_FurnishingsImageListSmall );
				FillSurfacesList( );
				Module1.RecalcRibbonLayout( m_RibbonControl );
			}
			m_SettingControls--;
		}

		/// <summary>
		/// Shows the Properties tab again, from any thread: set up anew when the selection has brought or
		/// taken away an artwork, then the values.
		/// </summary>
		public unsafe void SetupPropertiesInterface( )
		{
			if ( InvokeRequired )
			{
				var d = new SetupPropertiesInterfaceDelegate( SetupPropertiesInterface );
				m_DelegateList.Add( d );
				Invoke( d );
				m_DelegateList.Remove( d );
			}
			else
			{
				if ( ( Module1.GetSelectedObject( "Artwork" ) != null ? PropertiesType.Artwork : PropertiesType.Gallery ) != m_LastPropertiesType )
				{
					SetupPropertiesTab( PropertiesType.Gallery, false );
				}
				for ( uint id = 3045; id <= 3047; ++id )
				{
					UpdateRibbonBarControl( id );
				}
				for ( uint id = 3081; id <= 3083; ++id )
				{
					UpdateRibbonBarControl( id );
				}
			}
		}

		/// <summary>
		/// Sets the edition-gated controls for the licence state now in force.
		/// </summary>
		public void UpdateLicenceState( )
		{
			UpdateEdition( );
			SetupContextMenus( );
		}

		/// <summary>
		/// Puts the recent-file list into the application menu, newest first, under its label.
		/// </summary>
		private unsafe void UpdateLRUFiles( )
		{
			m_LRUFilesContainer.SubItems.Clear( );
			m_LRUFilesContainer.SubItems.Add( m_RecentGalleriesLabel );

			foreach ( string file in Module1.GetLRUFiles( m_pLRUList ) )
			{
				ButtonItem button = new ButtonItem( );
				button.Name = m_ControlPrefix + "LRU" + m_LRUFilesContainer.SubItems.Count;
				button.Text = m_LRUFilesContainer.SubItems.Count + " " + Path.GetFileNameWithoutExtension( file );
				button.Tooltip = file;
				button.Click += ( sender, e ) => OpenGallery( file );
				m_LRUFilesContainer.SubItems.Add( button );
			}
		}

		#endregion

		#region Gallery file

		/// <summary>
		/// A new gallery (Module1.NewGallery), shown with the program's name as its title and the
		/// gallery's Properties tab.
		/// </summary>
		private void NewGallery( )
		{
			Module1.NewGallery( );
			Title( Application.ProductName );
			SetupPropertiesTab( PropertiesType.Gallery, false );
		}

		/// <summary>
		/// Opens a gallery file once unsaved changes are dealt with; with no file given, the user picks
		/// one. A file that is not a gallery is refused with a message and changes nothing.
		/// </summary>
		public unsafe void OpenGallery( string fileName )
		{
			if ( !Module1.QuerySaveChanges( Module1.GetUndoRedo( ), false, false ) )
			{
				return;
			}
			if ( fileName == null )
			{
				using ( OpenFileDialog dialog = new OpenFileDialog( ) )
				{
					dialog.Title = Module1.GetLocalizedText( "IAB-431" );
					dialog.InitialDirectory = Environment.GetFolderPath( Environment.SpecialFolder.Personal );
					dialog.Filter = Module1.GetLocalizedText( "IAB-514" ) + "|*." + Module1.GalleryFileExtension;
					if ( dialog.ShowDialog( this ) != DialogResult.OK )
					{
						return;
					}
					fileName = dialog.FileName;
				}
			}
			if ( !Module1.LoadGallery( fileName ) )
			{
				MessageBox.Show( this, string.Format( Module1.GetLocalizedText( "MSG-002" ), fileName ), Module1.GetLocalizedText( "IAB-431" ),
								 MessageBoxButtons.OK, MessageBoxIcon.Error );
			}
		}

		/// <summary>
		/// Opens the library location that holds the file picked in the location library's folder.
		/// </summary>
		private void OpenLocation( )
		{
			using ( OpenFileDialog dialog = new OpenFileDialog( ) )
			{
				dialog.Title = Module1.GetLocalizedText( "IAB-432" );
				dialog.InitialDirectory = Path.GetFullPath( Module1.LocationsFolder );
				if ( dialog.ShowDialog( this ) == DialogResult.OK && dialog.FileName.StartsWith( dialog.InitialDirectory + Path.DirectorySeparatorChar ) )
				{
					OpenNewLocation( dialog.FileName.Substring( dialog.InitialDirectory.Length + 1 ).Split( Path.DirectorySeparatorChar )[ 0 ] );
				}
			}
		}

		/// <summary>
		/// Unpacks a picked library package into its library and lists the libraries again; a file that
		/// is not a package is refused with a message.
		/// </summary>
		private void OpenPackage( )
		{
			using ( OpenFileDialog dialog = new OpenFileDialog( ) )
			{
				dialog.Title = Module1.GetLocalizedText( "IAB-433" );
				dialog.InitialDirectory = Environment.GetFolderPath( Environment.SpecialFolder.Personal );
				if ( dialog.ShowDialog( this ) != DialogResult.OK )
				{
					return;
				}
				if ( Module1.OpenPackage( dialog.FileName ) == null )
				{
					MessageBox.Show( this, string.Format( Module1.GetLocalizedText( "MSG-005" ), dialog.FileName ), dialog.Title,
									 MessageBoxButtons.OK, MessageBoxIcon.Error );
				}
			}
			FillLocationsList( m_LocationsListView );
			Module1.FillLightsList( m_LightsListView, -1, m_LightsImageList, m_LightsImageListSmall );
			Module1.FillFurnishingsList( m_FurnishingsListView, m_FurnishingsImageList, m_FurnishingsImageListSmall );
		}

		/// <summary>
		/// Deletes the current gallery file once the user confirms, takes it off the recent files, then
		/// starts a new gallery.
		/// </summary>
		private unsafe void DeleteGallery( )
		{
			string fileName = Module1.currentGalleryFile;
			if ( fileName != null && MessageBox.Show( this, string.Format( Module1.GetLocalizedText( "MSG-004" ), fileName ), Module1.GetLocalizedText( "IAB-270" ),
													  MessageBoxButtons.YesNo, MessageBoxIcon.Warning ) == DialogResult.Yes )
			{
				File.Delete( fileName );
				Module1.RemoveFileFromLRUList( m_pLRUList, fileName );
				Module1.SaveLRUList( m_pLRUList );
				UpdateLRUFiles( );
				NewGallery( );
			}
		}

		#endregion

		#region Lists

		/// <summary>
		/// The artwork list's three fixed icons (folder, parent folder, unreadable picture) in both sizes.
		/// </summary>
		private void SetupArtworkIcons( )
		{
			foreach ( Bitmap icon in m_ImageManagerArtworkIcons )
			{
				icon.Dispose( );
			}
			m_ImageManagerArtworkIcons.Clear( );
			m_ArtworkImageList.Images.Clear( );
			m_ArtworkImageListSmall.Images.Clear( );

			foreach ( ImageList list in new[] { m_ArtworkImageList, m_ArtworkImageListSmall } )
			{
				int size = list.ImageSize.Width;
				for ( int i = 0; i < 3; ++i )
				{
					Bitmap icon = new Bitmap( size, size );
					using ( Graphics g = Graphics.FromImage( icon ) )
					{
						Rectangle r = new Rectangle( size / 8, size / 4, size * 3 / 4, size / 2 );
						g.FillRectangle( i == 2 ? Brushes.LightGray : Brushes.Khaki, r );
						g.DrawRectangle( Pens.Gray, r );
						if ( i == 1 )
						{
							g.DrawLine( Pens.Gray, size / 2, r.Bottom - 2, size / 2, r.Top + 2 );
						}
					}
					m_ImageManagerArtworkIcons.Add( icon );
					list.Images.Add( icon );
				}
			}
		}

		/// <summary>
		/// Lists the location library, one item per entry, named as on disk.
		/// </summary>
		private void FillLocationsList( ListView list )
		{
			Module1.FillLibraryList( list, Module1.LocationsFolder, "Location", -1, m_LocationsImageList, m_LocationsImageListSmall );
		}

		/// <summary>
		/// Lists the library of one of the three library lists again.
		/// </summary>
		private void RefillLibraryList( ListView list )
		{
			if ( list == m_LocationsListView )
			{
				FillLocationsList( list );
			}
			else if ( list == m_FurnishingsListView )
			{
				Module1.FillFurnishingsList( list, m_FurnishingsImageList, m_FurnishingsImageListSmall );
			}
			else
			{
				Module1.FillLightsList( list, -1, m_LightsImageList, m_LightsImageListSmall );
			}
		}

		/// <summary>
		/// Deletes the selected library item from disk once the user agrees, and lists the library again.
		/// </summary>
		private void DeleteLibraryItem( ListView list, string folder )
		{
			if ( list.SelectedItems.Count == 1 &&
				 MessageBox.Show( this, string.Format( Module1.GetLocalizedText( "MSG-360" ), list.SelectedItems[ 0 ].Name ), Text,
								  MessageBoxButtons.OKCancel, MessageBoxIcon.Question ) == DialogResult.OK &&
				 Module1.DeleteLibraryEntry( folder, list.SelectedItems[ 0 ].Name ) )
			{
				RefillLibraryList( list );
			}
		}

		private void DoDeleteLocation( object sender, EventArgs e )
		{
			DeleteLibraryItem( m_LocationsListView, Module1.LocationsFolder );
		}

		private void DoDeleteFurniture( object sender, EventArgs e )
		{
			DeleteLibraryItem( m_FurnishingsListView, Module1.FurnitureFolder );
		}

		private void DoDeleteLight( object sender, EventArgs e )
		{
			DeleteLibraryItem( m_LightsListView, Module1.LightsFolder );
		}

		/// <summary>
		/// Writes the selected library item's package to the file the user names; the status line
		/// tells whether it was written.
		/// </summary>
		private void PackageLibraryItem( ListView list, Module1.PackageFunction create )
		{
			if ( list.SelectedItems.Count != 1 )
			{
				return;
			}
			using ( SaveFileDialog dialog = new SaveFileDialog( ) )
			{
				dialog.FileName = list.SelectedItems[ 0 ].Name;
				// The dialog starts in the user's folder: the one Mono remembers or makes up may not exist
				dialog.InitialDirectory = Environment.GetFolderPath( Environment.SpecialFolder.Personal );
				if ( dialog.ShowDialog( this ) == DialogResult.OK )
				{
					bool written = Module1.PackageLibraryEntry( create, list.SelectedItems[ 0 ].Name, dialog.FileName );
					StatusText( string.Format( Module1.GetLocalizedText( written ? "MSG-442" : "MSG-443" ), dialog.FileName ) );
				}
			}
		}

		private unsafe void DoPackageLocation( object sender, EventArgs e )
		{
			PackageLibraryItem( m_LocationsListView, Module1.CreateLocationPackage );
		}

		private unsafe void DoPackageFurniture( object sender, EventArgs e )
		{
			PackageLibraryItem( m_FurnishingsListView, Module1.CreateFurniturePackage );
		}

		private unsafe void DoPackageLight( object sender, EventArgs e )
		{
			PackageLibraryItem( m_LightsListView, Module1.CreateLightPackage );
		}

		/// <summary>
		/// Keeps an image of the current view as the selected library item's thumbnail, and lists the
		/// library again so it shows as the item's icon.
		/// </summary>
		private void SetLibraryItemThumbnail( ListView list, string folder )
		{
			if ( list.SelectedItems.Count != 1 )
			{
				return;
			}
			using ( Bitmap view = new Bitmap( m_ViewingWindow.Width, m_ViewingWindow.Height ) )
			using ( MemoryStream png = new MemoryStream( ) )
			{
				m_ViewingWindow.DrawToBitmap( view, new Rectangle( Point.Empty, view.Size ) );
				using ( Bitmap thumbnail = MakeThumbnail( view, m_LocationsImageList.ImageSize.Width ) )
				{
					thumbnail.Save( png, System.Drawing.Imaging.ImageFormat.Png );
				}
				Module1.SetLibraryThumbnail( folder, list.SelectedItems[ 0 ].Name, png.ToArray( ) );
			}
			RefillLibraryList( list );
		}

		private void DoSetLocationThumbnail( object sender, EventArgs e )
		{
			SetLibraryItemThumbnail( m_LocationsListView, Module1.LocationsFolder );
		}

		private void DoSetFurnitureThumbnail( object sender, EventArgs e )
		{
			SetLibraryItemThumbnail( m_FurnishingsListView, Module1.FurnitureFolder );
		}

		private void DoSetLightThumbnail( object sender, EventArgs e )
		{
			SetLibraryItemThumbnail( m_LightsListView, Module1.LightsFolder );
		}

		/// <summary>
		/// Keeps the camera's position for the selected location if it is the open one.
		/// </summary>
		private void DoSetLocationPosition( object sender, EventArgs e )
		{
			if ( m_LocationsListView.SelectedItems.Count == 1 )
			{
				Module1.SetLocationPosition( m_LocationsListView.SelectedItems[ 0 ].Name );
			}
		}

		/// <summary>
		/// Shows the pictures of another folder in the artwork list; the folder is kept in the preferences.
		/// </summary>
		private unsafe void DoChangeArtworkFolder( object sender, EventArgs e )
		{
			libcore.BitmapName* folder = Module1.GetLastPreferenceName( Module1.TheGalleryPreferences( ) );
			using ( FolderBrowserDialog dialog = new FolderBrowserDialog( ) )
			{
				dialog.SelectedPath = new string( (char*)folder );
				if ( dialog.ShowDialog( this ) == DialogResult.OK )
				{
					Module1.SetNameText( folder, dialog.SelectedPath );
					FillArtworkList( folder );
				}
			}
		}

		/// <summary>
		/// Lists the surfaces again: the list is emptied and the worker loads the queued ones.
		/// </summary>
		private void FillSurfacesList( )
		{
			ClearSurfaces( );
			if ( !m_SurfacesWorker.IsBusy && m_SurfacesQueue.Count > 0 )
			{
				m_SurfacesWorker.RunWorkerAsync( m_SurfacesQueue );
			}
		}

		/// <summary>
		/// Adds a surface of the kind from a picture the user picks; alpha is null for a picture taken
		/// as it is, otherwise a shape is made from its alpha (true) or colour (false) channel.
		/// </summary>
		private void AddNewSurface( string kind, object alpha )
		{
			using ( OpenFileDialog dialog = new OpenFileDialog( ) )
			{
				dialog.Filter = m_ImageFilter;
				dialog.InitialDirectory = Environment.GetFolderPath( Environment.SpecialFolder.Personal );
				if ( dialog.ShowDialog( this ) != DialogResult.OK )
				{
					return;
				}
				using ( Lock lk = new Lock( m_SurfacesQueue.SyncRoot ) )
				{
					m_SurfacesQueue.Enqueue( new object[] { dialog.FileName, kind, alpha } );
				}
			}
			if ( !m_SurfacesWorker.IsBusy )
			{
				m_SurfacesWorker.RunWorkerAsync( m_SurfacesQueue );
			}
		}

		/// <summary>
		/// Adds a shape surface made from an image's colour (brightness) or alpha channel.
		/// </summary>
		private void DoAddNewSurfaceShape( bool alpha )
		{
			AddNewSurface( "Shape", alpha );
		}

		private void DoAddNewPattern( object sender, EventArgs e )
		{
			AddNewSurface( "Pattern", null );
		}

		private void DoAddNewTexture( object sender, EventArgs e )
		{
			AddNewSurface( "Texture", null );
		}

		private void DoAddNewDetail( object sender, EventArgs e )
		{
			AddNewSurface( "Detail", null );
		}

		private void DoAddNewShape( object sender, EventArgs e )
		{
			AddNewSurface( "Shape", null );
		}

		private void DoAddNewSurfaceShapeAlpha( object sender, EventArgs e )
		{
			DoAddNewSurfaceShape( true );
		}

		/// <summary>
		/// Removes the selected surface from the list.
		/// </summary>
		private void DoDeleteSurface( object sender, EventArgs e )
		{
			if ( m_SurfacesListView.SelectedItems.Count == 1 )
			{
				m_SurfacesListView.SelectedItems[ 0 ].Remove( );
			}
		}

		/// <summary>
		/// A picture scaled into a square image, centred; null when the file cannot be read.
		/// </summary>
		private static Bitmap MakeThumbnail( Image image, int size )
		{
			float scale = Math.Min( (float)size / image.Width, (float)size / image.Height );
			int width = Math.Max( 1, (int)( image.Width * scale ) ), height = Math.Max( 1, (int)( image.Height * scale ) );
			Bitmap thumbnail = new Bitmap( size, size );
			using ( Graphics g = Graphics.FromImage( thumbnail ) )
			{
				g.DrawImage( image, ( size - width ) / 2, ( size - height ) / 2, width, height );
			}
			return thumbnail;
		}

		/// <summary>
		/// Takes one entry off a worker's queue under its lock; null when the queue is empty.
		/// </summary>
		private static object Dequeue( Queue queue )
		{
			using ( Lock lk = new Lock( queue.SyncRoot ) )
			{
				return queue.Count > 0 ? queue.Dequeue( ) : null;
			}
		}

		/// <summary>
		/// Lists the pictures of each queued artwork folder; the thumbnails are made here and handed to
		/// the UI thread through the callbacks. A newer folder in the queue cancels the one in progress.
		/// </summary>
		private void DoArtworkWorkerDoWork( object sender, DoWorkEventArgs e )
		{
			BackgroundWorker worker = (BackgroundWorker)sender;
			string folder;

			while ( ( folder = (string)Dequeue( (Queue)e.Argument ) ) != null )
			{
				Invoke( new ClearArtworkCallback( ClearArtwork ) );
				if ( !Directory.Exists( folder ) )
				{
					continue;
				}
				string[] files = Directory.GetFiles( folder );
				Array.Sort( files, StringComparer.OrdinalIgnoreCase );
				int index = 3;
				foreach ( string file in files )
				{
					if ( worker.CancellationPending || m_Closing )
					{
						e.Cancel = true;
						return;
					}
					if ( Array.IndexOf( m_ImageExtensions, Path.GetExtension( file ).ToLowerInvariant( ) ) < 0 )
					{
						continue;
					}
					ListViewItem item = new ListViewItem( Path.GetFileNameWithoutExtension( file ), 2 );
					item.Name = file;
					item.Tag = "Artwork";
					try
					{
						using ( Image image = Image.FromFile( file ) )
						{
							List< Bitmap > large = new List< Bitmap > { MakeThumbnail( image, m_ArtworkImageList.ImageSize.Width ) };
							List< Bitmap > small = new List< Bitmap > { MakeThumbnail( image, m_ArtworkImageListSmall.ImageSize.Width ) };
							Invoke( new AddArtworkImageCallback( AddArtworkImage ), large, small );
							item.ImageIndex = index++;
						}
					}
					catch ( Exception ex ) when ( ex is OutOfMemoryException || ex is IOException || ex is ArgumentException )
					{
						// Not a readable picture: it keeps the fixed icon
					}
					Invoke( new AddArtworkCallback( AddArtwork ), new List< ListViewItem > { item } );
				}
			}
		}

		/// <summary>
		/// Adds each queued surface (file, kind, alpha) with its thumbnail; a shape made from a channel
		/// shows that channel as black on white. Pictures are read through a 32-bit copy, which also
		/// takes indexed ones (GIF, palette PNG).
		/// </summary>
		private void DoSurfacesWorkerDoWork( object sender, DoWorkEventArgs e )
		{
			object[] entry;

			while ( ( entry = (object[])Dequeue( (Queue)e.Argument ) ) != null )
			{
				if ( ( (BackgroundWorker)sender ).CancellationPending || m_Closing )
				{
					e.Cancel = true;
					return;
				}
				string file = (string)entry[ 0 ], kind = (string)entry[ 1 ];
				try
				{
					using ( Image source = Image.FromFile( file ) )
					using ( Bitmap image = new Bitmap( source ) )
					{
						if ( entry[ 2 ] != null )
						{
							for ( int y = 0; y < image.Height; ++y )
							{
								for ( int x = 0; x < image.Width; ++x )
								{
									Color c = image.GetPixel( x, y );
									int v = 255 - ( (bool)entry[ 2 ] ? c.A : ( c.R + c.G + c.B ) / 3 );
									image.SetPixel( x, y, Color.FromArgb( v, v, v ) );
								}
							}
						}
						int index = (int)Invoke( new Func< int >( ( ) => m_SurfacesImageList.Images.Count ) );
						Invoke( new AddSurfacesImageCallback( AddSurfacesImage ),
								new List< Bitmap > { MakeThumbnail( image, m_SurfacesImageList.ImageSize.Width ) },
								new List< Bitmap > { MakeThumbnail( image, m_SurfacesImageListSmall.ImageSize.Width ) } );
						ListViewItem item = new ListViewItem( Path.GetFileNameWithoutExtension( file ), index );
						item.Name = file;
						item.Tag = kind;
						Invoke( new AddSurfacesCallback( AddSurfaces ), new List< ListViewItem > { item } );
					}
				}
				catch ( Exception ex ) when ( ex is OutOfMemoryException || ex is IOException || ex is ArgumentException )
				{
					StatusText( ex.Message );
				}
			}
		}

		/// <summary>
		/// The version check: the code names no place that publishes the latest version, so none newer
		/// is found and DoUpdateCheck offers nothing.
		/// </summary>
		private void DoVersionWorkerDoWork( object sender, DoWorkEventArgs e )
		{
			m_LatestVersion = GetType( ).Assembly.GetName( ).Version;
			m_LatestDetected = false;
		}

		/// <summary>
		/// On closing: offers the download page of a newer version found by the version check.
		/// </summary>
		private void DoUpdateCheck( )
		{
			if ( m_LatestDetected && m_LatestVersionURL != null && m_LatestVersion > GetType( ).Assembly.GetName( ).Version &&
				 MessageBox.Show( this, m_LatestVersion.ToString( ), Text, MessageBoxButtons.OKCancel ) == DialogResult.OK )
			{
				System.Diagnostics.Process.Start( m_LatestVersionURL );
			}
		}

		/// <summary>
		/// Places the object a furniture, light or artwork item of the lists stands for; items of other
		/// kinds (locations, surfaces) place nothing.
		/// </summary>
		private unsafe void PlaceListItem( ListViewItem item )
		{
			if ( Array.IndexOf( m_ObjectClasses, item.Tag ) >= 0 )
			{
				Module1.PlaceObject( (string)item.Tag, item.Name );
			}
		}

		/// <summary>
		/// Add New of the Objects bar: places the item selected in the kind's list, if any.
		/// </summary>
		private void PlaceSelectedItem( ListView list )
		{
			if ( list.SelectedItems.Count > 0 )
			{
				PlaceListItem( list.SelectedItems[ 0 ] );
			}
		}

		/// <summary>
		/// Add From File of the Objects bar: asks for a file of the kind, a picture for artwork, which
		/// is placed, or a library package of that kind (Module1.IsLibraryPackage, its second line the kind, as
		/// CreatePackage writes it) for the others, which is unpacked into its library (listed again)
		/// and whose entry is placed.
		/// </summary>
		private unsafe void PlaceObjectFromFile( string objectClass )
		{
			using ( OpenFileDialog dialog = new OpenFileDialog( ) )
			{
				dialog.InitialDirectory = Environment.GetFolderPath( Environment.SpecialFolder.Personal );
				if ( objectClass == "Artwork" )
				{
					dialog.Filter = m_ImageFilter;
				}
				if ( dialog.ShowDialog( this ) != DialogResult.OK )
				{
					return;
				}
				if ( objectClass == "Artwork" )
				{
					Module1.PlaceObject( objectClass, dialog.FileName );
				}
				else if ( Module1.IsLibraryPackage( dialog.FileName ) && File.ReadLines( dialog.FileName ).ElementAtOrDefault( 1 ) == objectClass )
				{
					string entry = Module1.OpenPackage( dialog.FileName );
					RefillLibraryList( objectClass == "Light" ? m_LightsListView : m_FurnishingsListView );
					if ( entry != null )
					{
						Module1.PlaceObject( objectClass, entry );
					}
				}
			}
		}

		/// <summary>
		/// Deletes the object selected in the viewing window (the last selected), which leaves the
		/// selection; with nothing selected nothing happens.
		/// </summary>
		private unsafe void DeleteObject( )
		{
			cGalleria* galleria = Module1.TheGalleria( );
			GeApplicationEntity* entity = Module1.GetSelectedEntityAt( galleria, -1 );

			if ( entity != null )
			{
				Module1.RemoveObjectByName( galleria, (libcore.ObjectName*)( (byte*)Module1.GetEntityProperties( entity ) + 4 ) );
				Module1.RefreshViewingWindow( );
				Module1.MarkGalleryChanged( );
			}
		}

		#endregion

		#region Movie

		/// <summary>
		/// Starts the next AVI file of the movie at m_VideoPath: name.000.avi, name.001.avi, ...
		/// </summary>
		private unsafe void OpenVideoSection( )
		{
			string path = Path.ChangeExtension( m_VideoPath, null ) + "." + m_VideoFiles.ToString( "D3" ) + ".avi";
			m_VideoFiles++;
			m_VideoFrameNumber = 0;
			m_AviManager = new AviFile.AviManager( path );
			m_AviStream = m_AviManager.AddVideoStream( Module1.TheGalleryPreferences( )->MovieFPS );
		}

		/// <summary>
		/// Finishes the AVI file being written, once no frame is being added.
		/// </summary>
		private void CloseVideoSection( )
		{
			if ( m_AviManager != null )
			{
				using ( Lock aviLock = new Lock( m_AviStream ) )
				{
					m_AviManager.Close( );
				}
				m_AviManager = null;
				m_AviStream = null;
			}
		}

		#endregion
	}
}
