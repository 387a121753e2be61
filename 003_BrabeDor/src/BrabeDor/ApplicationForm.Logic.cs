using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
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
		private void RibbonButtonClick( object sender, EventArgs e )
		{
			switch ( Convert.ToUInt32( ( (BaseItem)sender ).Tag ) )
			{
				case 3008: new CDDistributionForm( ).ShowDialog( this ); break;
				case 3009: new InternetDistributionForm( ).ShowDialog( this ); break;
				case 3110: new WebGLDistributionForm( ).ShowDialog( this ); break;
				case 3101: new MovieRecordingForm( ).ShowDialog( this ); break;
				case 3013: new FloodLightForm( ).ShowDialog( this ); break;
				case 3014: Module1.ReloadLightMaps( ); break;
				case 3015: new FinaliseLightingForm( ).ShowDialog( this ); break;
				case 3034: new LightColourForm( ).ShowDialog( this ); break;
				case 3107: new LicenseCodeForm( ).ShowDialog( this ); UpdateLicenceState( ); break;
				case 3059: PlaceSelectedItem( m_FurnishingsListView ); break;
				case 3061: PlaceSelectedItem( m_LightsListView ); break;
				case 3063: PlaceSelectedItem( m_ArtworkListView ); break;
				case 3060: PlaceObjectFromFile( "Furniture" ); break;
				case 3062: PlaceObjectFromFile( "Light" ); break;
				case 3064: PlaceObjectFromFile( "Artwork" ); break;
				case 3071: DeleteObject( ); break;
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
		/// The Properties tab's edit boxes are read all together by ReadRibbonBar.
		/// </summary>
		private void RibbonTextBoxChanged( object sender, EventArgs e )
		{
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
		/// Shows the current value behind one ribbon control; ids with no control do nothing.
		/// </summary>
		private unsafe void UpdateRibbonBarControl( uint id )
		{
			CheckBoxItem checkBox = FindRibbonItem( id ) as CheckBoxItem;
			int offset;

			if ( checkBox != null && m_CheckBoxPreferences.TryGetValue( id, out offset ) )
			{
				m_SettingControls++;
				checkBox.CheckState = *(int*)( (byte*)Module1.TheGalleryPreferences( ) + offset ) != 0 ? CheckState.Checked : CheckState.Unchecked;
				m_SettingControls--;
			}
		}

		/// <summary>
		/// Takes the edits made on the ribbon: the check boxes into the preferences.
		/// </summary>
		private void ReadRibbonBar( )
		{
			foreach ( uint id in m_CheckBoxPreferences.Keys )
			{
				CheckBoxItem checkBox = FindRibbonItem( id ) as CheckBoxItem;
				if ( checkBox != null )
				{
					RibbonCheckBoxChanged( checkBox, null );
				}
			}
		}

		/// <summary>
		/// Builds the Properties tab for the kind of object; reload fills the object lists again (a new
		/// location brings its own lights, furnishings and surfaces).
		/// </summary>
		private void SetupPropertiesTab( PropertiesType type, bool reload )
		{
			m_SettingControls++;
			m_LastPropertiesType = type;
			ribbonPanelProperties.Controls.Clear( );

			// The gallery's bar: its dialog launcher opens the gallery details
			RibbonBar bar = Module1.CreateRibbonBar( Module1.GetLocalizedText( "IAB-148" ), 0, true );
			bar.Items.Add( Module1.CreateVerticalItemContainer( ) );
			bar.LaunchDialog += new EventHandler( LaunchGalleryDetails );
			ribbonPanelProperties.Controls.Add( bar );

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
		/// Shows the values of the Properties tab again, from any thread.
		/// </summary>
		public void SetupPropertiesInterface( )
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
				m_LRUFilesContainer.SubItems.Add( button );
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
			Module1.FillLibraryList( list, Module1.LocationsFolder, "Location", -1 );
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
		/// Adds a shape surface made from an image's colour (brightness) or alpha channel.
		/// </summary>
		private void DoAddNewSurfaceShape( bool alpha )
		{
			using ( OpenFileDialog dialog = new OpenFileDialog( ) )
			{
				dialog.Filter = m_ImageFilter;
				if ( dialog.ShowDialog( this ) != DialogResult.OK )
				{
					return;
				}
				using ( Lock lk = new Lock( m_SurfacesQueue.SyncRoot ) )
				{
					m_SurfacesQueue.Enqueue( new object[] { dialog.FileName, "Shape", alpha } );
				}
			}
			if ( !m_SurfacesWorker.IsBusy )
			{
				m_SurfacesWorker.RunWorkerAsync( m_SurfacesQueue );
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
		/// Adds each queued surface (file, kind, alpha) with its thumbnail; a shape shows the channel it is
		/// made from as black on white.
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
					using ( Bitmap image = new Bitmap( file ) )
					{
						if ( kind == "Shape" )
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
		/// Add From File of the Objects bar: asks for a file of the kind, a picture for artwork or a
		/// library package (Module1.gcr, the files the furniture and lights lists take) for the others,
		/// and places it.
		/// </summary>
		private unsafe void PlaceObjectFromFile( string objectClass )
		{
			using ( OpenFileDialog dialog = new OpenFileDialog( ) )
			{
				if ( objectClass == "Artwork" )
				{
					dialog.Filter = m_ImageFilter;
				}
				if ( dialog.ShowDialog( this ) == DialogResult.OK && ( objectClass == "Artwork" || Module1.gcr( dialog.FileName ) ) )
				{
					Module1.PlaceObject( objectClass, dialog.FileName );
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
				Module1.kof( galleria, entity );
				Module1.khn( galleria, entity );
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
