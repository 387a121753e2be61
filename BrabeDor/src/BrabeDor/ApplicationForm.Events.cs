using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System.Resources;
using DevComponents.DotNetBar;
using DevComponents.Editors;

namespace BrabeDor
{
	public partial class ApplicationForm : DevComponents.DotNetBar.Office2007RibbonForm
	{
		// Activated DevComponents controls
		private DevComponents.DotNetBar.CheckBoxItem AddCheckBox( DevComponents.DotNetBar.ItemContainer control, uint id, string name,
																  string tip, bool @checked )
		{
			DevComponents.DotNetBar.CheckBoxItem checkBox = null;

			checkBox = new DevComponents.DotNetBar.CheckBoxItem( );
			checkBox.Enabled = true;
			checkBox.CheckState = @checked ? CheckState.Checked : CheckState.Unchecked;
			// The control name is the prefix plus the id. FindRibbonItemByName looks items up by
			// this name, so ids must be unique across the ribbon.
			checkBox.Name = m_ControlPrefix + id;
			checkBox.ThreeState = false;
			// The id is also kept in Tag so shared change handlers can tell which control fired.
			checkBox.Tag = id;
			checkBox.Text = Module1.GetLocalizedText( name );
			checkBox.Tooltip = Module1.GetLocalizedText( tip );
			checkBox.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler( this.RibbonCheckBoxChanged );
			control.SubItems.Add( checkBox );

			return checkBox;
		}

		private DevComponents.DotNetBar.TextBoxItem AddTextBox( DevComponents.DotNetBar.ItemContainer control, uint id, string name,
																string tip, int widthOffset )
		{
			DevComponents.DotNetBar.TextBoxItem textBox = null;

			textBox = new DevComponents.DotNetBar.TextBoxItem( );
			textBox.AlwaysShowCaption = true;
			textBox.Enabled = true;
			textBox.Name = m_ControlPrefix + id;
			textBox.Tag = id;
			// widthOffset is added to the default width, so 0 keeps the default size and a
			// negative value narrows the box.
			textBox.TextBoxWidth += widthOffset;
			textBox.Caption = Module1.GetLocalizedText( name );
			textBox.Tooltip = Module1.GetLocalizedText( tip );
			textBox.TextChanged += new EventHandler( this.RibbonTextBoxChanged );
			control.SubItems.Add( textBox );

			return textBox;
		}

		private DevComponents.DotNetBar.LabelItem AddLabel( DevComponents.DotNetBar.ItemContainer control, uint id, string name,
															string tip, int widthOffset )
		{
			DevComponents.DotNetBar.LabelItem label = null;

			label = new DevComponents.DotNetBar.LabelItem( );
			label.Enabled = true;
			label.Name = m_ControlPrefix + id;
			label.Tag = id;
			label.WordWrap = true;
			label.Width += widthOffset;
			label.Text = Module1.GetLocalizedText( name );
			label.Tooltip = Module1.GetLocalizedText( tip );
			control.SubItems.Add( label );

			return label;
		}

		private DevComponents.DotNetBar.ComboBoxItem AddComboBox( DevComponents.DotNetBar.ItemContainer control, uint id, string name,
																 string tip, int widthOffset )
		{
			DevComponents.DotNetBar.ComboBoxItem comboBox = null;

			comboBox = new DevComponents.DotNetBar.ComboBoxItem( );
			comboBox.AlwaysShowCaption = true;
			comboBox.Enabled = true;
			comboBox.Name = m_ControlPrefix + id;
			comboBox.Tag = id;
			comboBox.ComboWidth += widthOffset;
			comboBox.Caption = Module1.GetLocalizedText( name );

			// The combo box tip is optional; a null tip leaves no tooltip.
			if ( tip != null )
			{
				comboBox.Tooltip = Module1.GetLocalizedText( tip );
			}

			comboBox.SelectedIndexChanged += new EventHandler( this.RibbonComboBoxChanged );
			control.SubItems.Add( comboBox );

			return comboBox;
		}

		private void LaunchGalleryDetails( object sender, EventArgs e )
		{
			// Save any outstanding changes
			ReadRibbonBar( );

			// Launch the dialog
			new GalleryDetailsForm( ).ShowDialog( this );

			// Update the Gallery Package controls
			UpdateRibbonBarControl( 3045 );
			UpdateRibbonBarControl( 3046 );
			UpdateRibbonBarControl( 3047 );
		}

		private void LaunchArtworkDetails( object sender, System.EventArgs e )
		{
			// Save any outstanding changes
			ReadRibbonBar( );

			// Launch the dialog
			new ArtworkDetailsForm( ).ShowDialog( this );

			// Update the Artwork Resource controls
			UpdateRibbonBarControl( 3081 );
			UpdateRibbonBarControl( 3082 );
			UpdateRibbonBarControl( 3083 );
		}

		private unsafe void FillArtworkList( libcore.BitmapName * folder )
		{
			// Update the user
			StatusText( Module1.GetLocalizedText( "IAB-299" ) );

			// Add the folder entry to the work queue
			using ( Lock lk = new Lock( m_ArtworkQueue.SyncRoot ) )
			{
				// The queued string is a managed copy made here, so the native folder name need
				// not outlive this call.
				m_ArtworkQueue.Enqueue( new String( Module1.GetBitmapNameText( folder ) ) );
			}

			// Start the background worker off
			if ( m_ArtworkWorker.IsBusy )
			{
				m_ArtworkWorker.CancelAsync( );
			}
			else
			{
				m_ArtworkWorker.RunWorkerAsync( m_ArtworkQueue );
			}
		}

		protected void DoViewingWindowPaint( System.Object sender, System.Windows.Forms.PaintEventArgs e )
		{
			Module1.PaintViewingWindow( );
		}

		protected unsafe void ChangeTheme_Executed( System.Object sender, System.EventArgs e )
		{
			eStyle style;
			DevComponents.DotNetBar.ICommandSource item = (ICommandSource)sender;
			if ( item.CommandParameter != null )
			{
				// CommandParameter must be the text name of an eStyle member; Enum.Parse throws on
				// anything else.
				style = (eStyle)Enum.Parse( typeof( eStyle ), item.CommandParameter.ToString( ) );

				((PreferencesForm.RLUI_Preferences*)Module1.TheGalleryPreferences( ))->UIStyle = (int)style;

				DevComponents.DotNetBar.StyleManager.ChangeStyle( style, Color.Empty );

				// The backstage tab is turned off for the Office 2007 styles and on for every
				// other style.
				if ( style == eStyle.Office2007Black || style == eStyle.Office2007Blue || style == eStyle.Office2007Silver ||
					   style == eStyle.Office2007VistaGlass )
				{
					m_StartButton.BackstageTabEnabled = false;
				}
				else
				{
					m_StartButton.BackstageTabEnabled = true;
				}
			}
		}

		// Recalculate viewing window offsets following a resize
		protected void UpdateScreenLayout( System.Object sender, System.EventArgs e )
		{
			// Call the function that does the actual calculations
			CalculateSubwindows( );
		}

		// Recalculate viewing window offsets following a navigation bar show / hide
		protected void UpdateScreenLayoutNavigation( System.Object sender, DevComponents.DotNetBar.ExpandedChangeEventArgs e )
		{
			// Call the function that does the actual calculations
			CalculateSubwindows( );
		}

		// Drag drop register
		protected void DoViewingWindowDragOver( System.Object sender, System.Windows.Forms.DragEventArgs e )
		{
			System.Windows.Forms.ListViewItem item = null;

			// A whole list view being dragged is always accepted as a copy.
			if ( e.Data.GetDataPresent( "DevComponents.DotNetBar.Controls.ListViewEx", false ) )
			{
				e.Effect = System.Windows.Forms.DragDropEffects.Copy;
			}
			else if ( e.Data.GetDataPresent( "System.Windows.Forms.ListViewItem", false ) )
			{
				// A single dragged item is accepted only if its tag is one of the nine known
				// kinds. Any other tag leaves the effect unchanged.
				item = (System.Windows.Forms.ListViewItem)e.Data.GetData( "System.Windows.Forms.ListViewItem" );

				if ( item.Tag.Equals( "Location" ) || item.Tag.Equals( "Light" ) || item.Tag.Equals( "Furniture" ) ||
						 item.Tag.Equals( "Texture" ) || item.Tag.Equals( "Pattern" ) || item.Tag.Equals( "FlatColour" ) ||
						 item.Tag.Equals( "Detail" ) || item.Tag.Equals( "Shape" ) || item.Tag.Equals( "Artwork" ) )
				{
					e.Effect = System.Windows.Forms.DragDropEffects.Copy;
				}
			}
			else if ( e.Data.GetDataPresent( System.Windows.Forms.DataFormats.FileDrop, false ) )
			{
				// Dropped files are accepted only if the list holds a video file; otherwise the
				// drop is refused outright.
				e.Effect = Module1.ContainsVideoFile( (string[])e.Data.GetData( System.Windows.Forms.DataFormats.FileDrop ) ) ?
									 System.Windows.Forms.DragDropEffects.Copy : System.Windows.Forms.DragDropEffects.None;
			}
		}

		// Drag start from the furniture, lights, artwork and surfaces lists: the item is dragged as a copy
		protected void DoGeneralItemDrag( System.Object sender, System.Windows.Forms.ItemDragEventArgs e )
		{
			( (System.Windows.Forms.ListView)sender ).DoDragDrop( e.Item, System.Windows.Forms.DragDropEffects.Copy );
		}

		// Drag drop onto the viewing window: a dropped list item is placed in the gallery
		protected void DoViewingWindowDragDrop( System.Object sender, System.Windows.Forms.DragEventArgs e )
		{
			if ( e.Data.GetDataPresent( "System.Windows.Forms.ListViewItem", false ) )
			{
				PlaceListItem( (System.Windows.Forms.ListViewItem)e.Data.GetData( "System.Windows.Forms.ListViewItem" ) );
			}
		}

		protected void DoLocationsDoubleClick( System.Object sender, System.EventArgs e )
		{
			System.Windows.Forms.ListViewItem item = null;

			if ( this.m_LocationsListView.SelectedItems.Count > 0 )
			{
				item = this.m_LocationsListView.SelectedItems[ 0 ];
				OpenNewLocation( item.Name );
			}
		}

		// Thread-safe UI updates
		protected void AddArtwork( List< ListViewItem > items )
		{
			// Items built by the worker are added only while the form is open. The caller's list
			// is emptied afterwards so the same items are never added twice.
			if ( !m_Closing )
			{
				m_ArtworkListView.BeginUpdate( );

				foreach ( ListViewItem item in items )
				{
					m_ArtworkListView.Items.Add( item );
				}

				m_ArtworkListView.EndUpdate( );

				// The list is cleared only when its items were added; while closing, it is left
				// untouched.
				items.Clear( );
			}
		}

		protected void AddArtworkImage( List< Bitmap > bitmaps, List< Bitmap > smallBitmaps )
		{
			Bitmap bitmap = null, smallBitmap = null;

			// Large and small bitmaps go to separate image lists. Each list grows only by the
			// count it was given, so the caller must pass them in matching order for indices to
			// line up with items.
			if ( !m_Closing )
			{
				foreach ( Bitmap bmp in bitmaps )
				{
					bitmap = bmp;

					m_ArtworkImageList.Images.Add( bitmap );
				}

				foreach ( Bitmap smallBmp in smallBitmaps )
				{
					smallBitmap = smallBmp;

					m_ArtworkImageListSmall.Images.Add( smallBitmap );
				}

				// Clearing the caller's lists here marks this batch as consumed.
				bitmaps.Clear( );
				smallBitmaps.Clear( );
			}
		}

		protected void ClearArtwork( )
		{
			if ( !m_Closing )
			{
				// Clear both image lists back to match the base three icons
				m_ArtworkListView.Items.Clear( );

				// Images are removed from the end so the fixed icons keep their indices. With 10
				// images, 7 removals leave 3.
				while ( m_ArtworkImageList.Images.Count > 3 )
				{
					m_ArtworkImageList.Images.RemoveAt( m_ArtworkImageList.Images.Count - 1 );
				}

				while ( m_ArtworkImageListSmall.Images.Count > 3 )
				{
					m_ArtworkImageListSmall.Images.RemoveAt( m_ArtworkImageListSmall.Images.Count - 1 );
				}
			}
		}

		protected void DoArtworkWorkerCompleted( System.Object sender, RunWorkerCompletedEventArgs e )
		{
			bool relaunch = false;

			// The queue is shared with the background worker, so its count is read under the same
			// lock used by FillArtworkList to enqueue.
			using ( Lock lk = new Lock( m_ArtworkQueue.SyncRoot ) )
			{
				if ( m_ArtworkQueue.Count > 0 && !m_Closing )
				{
					relaunch = true;
				}
			}

			// RunWorkerAsync is called outside the lock. Relaunching only while the queue holds
			// work and the form is not closing stops the worker from restarting during shutdown.
			if ( relaunch )
			{
				m_ArtworkWorker.RunWorkerAsync( m_ArtworkQueue );
			}
			else if ( !m_Closing )
			{
				StatusText( Module1.GetLocalizedText( "IAB-300" ) );
			}
		}

		// Thread-safe UI updates
		protected void AddSurfaces( List< ListViewItem > items )
		{
			ListViewItem item = null;

			if ( !m_Closing )
			{
				m_SurfacesListView.BeginUpdate( );

				foreach ( ListViewItem it in items )
				{
					item = it;

					// Group indices must match the order of the header setup in SetupContextMenus:
					// 0 Pattern, 1 FlatColour, 2 Texture, 3 Detail, 4 Shape. An item with any
					// other tag is added with no group.
					if ( item.Tag.Equals( "Pattern" ) )
					{
						item.Group = m_SurfacesListView.Groups[ 0 ];
					}
					else if ( item.Tag.Equals( "FlatColour" ) )
					{
						item.Group = m_SurfacesListView.Groups[ 1 ];
					}
					else if ( item.Tag.Equals( "Texture" ) )
					{
						item.Group = m_SurfacesListView.Groups[ 2 ];
					}
					else if ( item.Tag.Equals( "Detail" ) )
					{
						item.Group = m_SurfacesListView.Groups[ 3 ];
					}
					else if ( item.Tag.Equals( "Shape" ) )
					{
						item.Group = m_SurfacesListView.Groups[ 4 ];
					}

					m_SurfacesListView.Items.Add( item );
				}

				m_SurfacesListView.EndUpdate( );

				items.Clear( );
			}
		}

		protected void AddSurfacesImage( List< Bitmap > bitmaps, List< Bitmap > smallBitmaps )
		{
			Bitmap bitmap = null, smallBitmap = null;

			if ( !m_Closing )
			{
				foreach ( Bitmap bmp in bitmaps )
				{
					bitmap = bmp;

					m_SurfacesImageList.Images.Add( bitmap );
				}

				foreach ( Bitmap smallBmp in smallBitmaps )
				{
					smallBitmap = smallBmp;

					m_SurfacesImageListSmall.Images.Add( smallBitmap );
				}

				bitmaps.Clear( );
				smallBitmaps.Clear( );
			}
		}

		protected void ClearSurfaces( )
		{
			if ( !m_Closing )
			{
				// Unlike artwork, surfaces keep no base icons, so both image lists are emptied
				// completely.
				m_SurfacesListView.Items.Clear( );
				m_SurfacesImageList.Images.Clear( );
				m_SurfacesImageListSmall.Images.Clear( );
			}
		}

		protected void DoSurfacesWorkerCompleted( System.Object sender, RunWorkerCompletedEventArgs e )
		{
			bool relaunch = false;

			// This follows the same relaunch rule as the artwork worker: restart only while
			// surfaces remain queued and the form is not closing.
			using ( Lock lk = new Lock( m_SurfacesQueue.SyncRoot ) )
			{
				if ( m_SurfacesQueue.Count > 0 && !m_Closing )
				{
					relaunch = true;
				}
			}

			if ( relaunch )
			{
				m_SurfacesWorker.RunWorkerAsync( m_SurfacesQueue );
			}
		}

		protected void DoFormClosed( object sender, FormClosedEventArgs e )
		{
			Module1.SaveGalleryPreferences( );
		}

		protected void DoKeyDown( System.Object sender, System.Windows.Forms.KeyEventArgs e )
		{
			// Authorise and then nobble the licence if it isn't valid
			Module1.ApplyLicenseCheck( LicenceValid( 4 ) );
		}

		protected void DoPreviewKeyDown( System.Object sender, System.Windows.Forms.PreviewKeyDownEventArgs e )
		{
			// Check for the edit delete action
			if ( e.KeyCode == Keys.Delete )
			{
				DeleteObject( );
			}
		}

		// If we're editing we don't want to disturb the RichEdit using the cursor keys
		protected void DoIgnoreNavigationKeys( System.Object sender, System.Windows.Forms.KeyEventArgs e )
		{
			// Every key but F2 is marked handled, so the list does not act on keys while an edit
			// is open.
			if ( e.KeyCode != Keys.F2 )
			{
				e.Handled = true;
			}
		}

		// Drag drop register for dragging new lights onto the viewing window
		protected void DoLightsDragOver( System.Object sender, System.Windows.Forms.DragEventArgs e )
		{
			// File drops onto this list need both the nnx level of at least 2, matching the demo
			// gating in SetupContextMenus, and a supported file.
			if ( e.Data.GetDataPresent( System.Windows.Forms.DataFormats.FileDrop, false ) && Module1.GetEditionLevel( ) >= 2 )
			{
				e.Effect = Module1.ContainsSupportedFile( (string[])e.Data.GetData( System.Windows.Forms.DataFormats.FileDrop ) ) ?
									 System.Windows.Forms.DragDropEffects.Copy : System.Windows.Forms.DragDropEffects.None;
			}
		}

		// Drag drop reset
		protected void DoGeneralGiveFeedback( System.Object sender, System.Windows.Forms.GiveFeedbackEventArgs e )
		{
			// Default cursors are used only when the drop is refused. Otherwise the custom drag
			// cursor is shown over the viewing window.
			e.UseDefaultCursors = e.Effect == System.Windows.Forms.DragDropEffects.None;

			m_ViewingWindow.Cursor = e.UseDefaultCursors ? System.Windows.Forms.Cursors.Default : m_DragDropCursor;
		}

		// Drag drop register for dragging new locations onto the viewing window
		protected void DoLocationsDragOver( System.Object sender, System.Windows.Forms.DragEventArgs e )
		{
			if ( e.Data.GetDataPresent( System.Windows.Forms.DataFormats.FileDrop, false ) && Module1.GetEditionLevel( ) >= 2 )
			{
				e.Effect = Module1.ContainsSupportedFile( (string[])e.Data.GetData( System.Windows.Forms.DataFormats.FileDrop ) ) ?
									 System.Windows.Forms.DragDropEffects.Copy : System.Windows.Forms.DragDropEffects.None;
			}
		}

		// Drag drop register for dragging new furniture onto the viewing window
		protected void DoFurnitureDragOver( System.Object sender, System.Windows.Forms.DragEventArgs e )
		{
			if ( e.Data.GetDataPresent( System.Windows.Forms.DataFormats.FileDrop, false ) && Module1.GetEditionLevel( ) >= 2 )
			{
				e.Effect = Module1.ContainsSupportedFile( (string[])e.Data.GetData( System.Windows.Forms.DataFormats.FileDrop ) ) ?
									 System.Windows.Forms.DragDropEffects.Copy : System.Windows.Forms.DragDropEffects.None;
			}
		}

		// Called when we attempt to update a location name
		protected void DoLocationsLabelEdit( object sender, System.Windows.Forms.LabelEditEventArgs e )
		{
			String name = null;
			System.Windows.Forms.ListView list = null;

			// Tell the system to do the action
			list = (System.Windows.Forms.ListView)sender;

			// A null label means the edit was cancelled, so no rename is attempted.
			if ( e.Label != null && list.SelectedItems.Count > 0 )
			{
				// A null result means the rename failed. The item then keeps its old key and text.
				name = Module1.RenameLocation( list.SelectedItems[ 0 ].Name, e.Label );

				if ( name != null )
				{
					list.SelectedItems[ 0 ].Name = name;
					list.SelectedItems[ 0 ].Text = name;
				}

				// The edit itself is always cancelled: a kept name shows as trimmed, a failed one goes back
				e.CancelEdit = true;
			}
		}

		// Called when we attempt to update a Furnishings name
		protected void DoFurnitureLabelEdit( object sender, System.Windows.Forms.LabelEditEventArgs e )
		{
			String name = null;
			System.Windows.Forms.ListView list = null;

			// Tell the system to do the action
			list = (System.Windows.Forms.ListView)sender;

			if ( e.Label != null && list.SelectedItems.Count > 0 )
			{
				// RenameFurnishing is handled in the same way as the rename calls: null means failure and
				// cancels the edit.
				name = Module1.RenameFurnishing( list.SelectedItems[ 0 ].Name, e.Label );

				if ( name != null )
				{
					list.SelectedItems[ 0 ].Name = name;
					list.SelectedItems[ 0 ].Text = name;
				}

				// The edit itself is always cancelled: a kept name shows as trimmed, a failed one goes back
				e.CancelEdit = true;
			}
		}

		// Called when we attempt to update a Light name
		protected void DoLightsLabelEdit( object sender, System.Windows.Forms.LabelEditEventArgs e )
		{
			String name = null;
			System.Windows.Forms.ListView list = null;

			// Tell the system to do the action
			list = (System.Windows.Forms.ListView)sender;

			if ( e.Label != null && list.SelectedItems.Count > 0 )
			{
				name = Module1.RenameLight( list.SelectedItems[ 0 ].Name, e.Label );

				if ( name != null )
				{
					list.SelectedItems[ 0 ].Name = name;
					list.SelectedItems[ 0 ].Text = name;
				}

				// The edit itself is always cancelled: a kept name shows as trimmed, a failed one goes back
				e.CancelEdit = true;
			}
		}

		// Swap galleries list view to small icons
		protected void DoGalleriesSmallIcons( System.Object sender, System.EventArgs e )
		{
			// Only LargeImageList is swapped, so the list shows the small images while it stays in
			// large-icon view.
			m_LocationsListView.LargeImageList = m_LocationsImageListSmall;

			m_LocationsListView.Refresh( );
		}

		// Swap galleries list view to large icons
		protected void DoGalleriesLargeIcons( System.Object sender, System.EventArgs e )
		{
			m_LocationsListView.LargeImageList = m_LocationsImageList;

			m_LocationsListView.Refresh( );
		}

		// Swap furniture list view to small icons
		protected void DoFurnitureSmallIcons( System.Object sender, System.EventArgs e )
		{
			m_FurnishingsListView.LargeImageList = m_FurnishingsImageListSmall;

			m_FurnishingsListView.Refresh( );
		}

		// Swap furniture list view to large icons
		protected void DoFurnitureLargeIcons( System.Object sender, System.EventArgs e )
		{
			m_FurnishingsListView.LargeImageList = m_FurnishingsImageList;

			m_FurnishingsListView.Refresh( );
		}

		// Swap light list view to small icons
		protected void DoLightsSmallIcons( System.Object sender, System.EventArgs e )
		{
			m_LightsListView.LargeImageList = m_LightsImageListSmall;

			m_LightsListView.Refresh( );
		}

		// Swap light list view to large icons
		protected void DoLightsLargeIcons( System.Object sender, System.EventArgs e )
		{
			m_LightsListView.LargeImageList = m_LightsImageList;

			m_LightsListView.Refresh( );
		}

		// Swap surface list view to small icons
		protected void DoSurfacesSmallIcons( System.Object sender, System.EventArgs e )
		{
			m_SurfacesListView.LargeImageList = m_SurfacesImageListSmall;

			m_SurfacesListView.Refresh( );
		}

		// Swap surface list view to large icons
		protected void DoSurfacesLargeIcons( System.Object sender, System.EventArgs e )
		{
			m_SurfacesListView.LargeImageList = m_SurfacesImageList;

			m_SurfacesListView.Refresh( );
		}

		// Swap artwork list view to small icons
		protected void DoArtworkSmallIcons( System.Object sender, EventArgs e )
		{
			m_ArtworkListView.LargeImageList = m_ArtworkImageListSmall;

			m_ArtworkListView.Refresh( );
		}

		// Swap artwork list view to large icons
		protected void DoArtworkLargeIcons( System.Object sender, EventArgs e )
		{
			m_ArtworkListView.LargeImageList = m_ArtworkImageList;

			m_ArtworkListView.Refresh( );
		}

		// Rename the galleries
		protected void DoRenameLocation( System.Object sender, System.EventArgs e )
		{
			// Take the first selected item (if there was more than one it shouldn't have fired)
			if ( m_LocationsListView.SelectedItems.Count == 1 )
			{
				m_LocationsListView.SelectedItems[ 0 ].BeginEdit( );
			}
		}

		// Relight the location
		protected void DoLocationLighting( System.Object sender, System.EventArgs e )
		{
			// Take the first selected item
			if ( m_LocationsListView.SelectedItems.Count == 1 )
			{
				if ( Module1.SetLocationLighting( m_LocationsListView.SelectedItems[ 0 ].Name ) )
				{
					StatusText( Module1.GetLocalizedText( "IAB-446" ) );
				}
			}
		}

		protected void SetupContextMenus( )
		{
			m_GalleriesViewSmallIconsButton.Text = Module1.GetLocalizedText( "IAB-535" );
			m_GalleriesViewLargeIconsButton.Text = Module1.GetLocalizedText( "IAB-536" );
			m_FurnitureViewSmallIconsButton.Text = Module1.GetLocalizedText( "IAB-535" );
			m_FurnitureViewLargeIconsButton.Text = Module1.GetLocalizedText( "IAB-536" );
			m_LightsViewSmallIconsButton.Text = Module1.GetLocalizedText( "IAB-535" );
			m_LightsViewLargeIconsButton.Text = Module1.GetLocalizedText( "IAB-536" );
			m_SurfacesViewSmallIconsButton.Text = Module1.GetLocalizedText( "IAB-535" );
			m_SurfacesViewLargeIconsButton.Text = Module1.GetLocalizedText( "IAB-536" );
			m_ArtworkViewSmallIconsButton.Text = Module1.GetLocalizedText( "IAB-535" );
			m_ArtworkViewLargeIconsButton.Text = Module1.GetLocalizedText( "IAB-536" );
			m_ViewSmallIconsToolStripMenuItemLocation.Text = Module1.GetLocalizedText( "IAB-535" );
			m_ViewLargeIconsToolStripMenuItemLocation.Text = Module1.GetLocalizedText( "IAB-536" );
			m_ViewSmallIconsToolStripMenuItemFurniture.Text = Module1.GetLocalizedText( "IAB-535" );
			m_ViewLargeIconsToolStripMenuItemFurniture.Text = Module1.GetLocalizedText( "IAB-536" );
			m_ViewSmallIconsToolStripMenuItemLight.Text = Module1.GetLocalizedText( "IAB-535" );
			m_ViewLargeIconsToolStripMenuItemLight.Text = Module1.GetLocalizedText( "IAB-536" );
			m_ViewSmallIconsToolStripMenuItemSurface.Text = Module1.GetLocalizedText( "IAB-535" );
			m_ViewLargeIconsToolStripMenuItemSurface.Text = Module1.GetLocalizedText( "IAB-536" );
			m_ViewSmallIconsToolStripMenuItemArtwork.Text = Module1.GetLocalizedText( "IAB-535" );
			m_ViewLargeIconsToolStripMenuItemArtwork.Text = Module1.GetLocalizedText( "IAB-536" );

			m_NavigationPane.TitlePanel.Text = Module1.GetLocalizedText( "IAB-148" );
			m_LocationsButton.Text = Module1.GetLocalizedText( "IAB-148" );
			m_FurnishingsButton.Text = Module1.GetLocalizedText( "IAB-226" );
			m_LightsButton.Text = Module1.GetLocalizedText( "IAB-544" );
			m_SurfacesButton.Text = Module1.GetLocalizedText( "IAB-545" );
			m_ArtworkButton.Text = Module1.GetLocalizedText( "IAB-180" );

			m_ChangeArtworkFolder.Text = Module1.GetLocalizedText( "IAB-537" );
			m_ChangeArtworkFolderToolStripMenuItem.Text = Module1.GetLocalizedText( "IAB-537" );

			m_SurfacesListView.Groups[ 0 ].Header = Module1.GetLocalizedText( "IAB-470" );
			m_SurfacesListView.Groups[ 1 ].Header = Module1.GetLocalizedText( "IAB-472" );
			m_SurfacesListView.Groups[ 2 ].Header = Module1.GetLocalizedText( "IAB-471" );
			m_SurfacesListView.Groups[ 3 ].Header = Module1.GetLocalizedText( "IAB-528" );
			m_SurfacesListView.Groups[ 4 ].Header = Module1.GetLocalizedText( "IAB-529" );

			m_AddNewPattern.Text = Module1.GetLocalizedText( "IAB-538" );
			m_AddNewTexture.Text = Module1.GetLocalizedText( "IAB-539" );
			m_AddNewDetail.Text = Module1.GetLocalizedText( "IAB-540" );
			m_AddNewShape.Text = Module1.GetLocalizedText( "IAB-541" );
			m_ShapeFromColourChannel.Text = Module1.GetLocalizedText( "IAB-542" );
			m_ShapeFromAlphaChannel.Text = Module1.GetLocalizedText( "IAB-543" );

			m_AddNewPatternToolStripMenuItem.Text = Module1.GetLocalizedText( "IAB-538" );
			m_AddNewTextureToolStripMenuItem.Text = Module1.GetLocalizedText( "IAB-539" );
			m_AddNewDetailToolStripMenuItem.Text = Module1.GetLocalizedText( "IAB-540" );
			m_AddNewShapeToolStripMenuItem.Text = Module1.GetLocalizedText( "IAB-541" );
			m_ShapeFromColourChannelToolStripMenuItem.Text = Module1.GetLocalizedText( "IAB-542" );
			m_ShapeFromAlphaChannelToolStripMenuItem.Text = Module1.GetLocalizedText( "IAB-543" );
			m_DeleteSurfaceToolStripMenuItem.Text = Module1.GetLocalizedText( "IAB-553" );

			m_RecentGalleriesLabel.Text = Module1.GetLocalizedText( "IAB-225" );

			m_AddNewLocation.Text = Module1.GetLocalizedText( "IAB-358" );
			m_AddNewLocationToolStripMenuItem.Text = Module1.GetLocalizedText( "IAB-358" );
			m_RenameLocationToolStripMenuItem.Text = Module1.GetLocalizedText( "IAB-359" );
			m_DeleteLocationToolStripMenuItem.Text = Module1.GetLocalizedText( "IAB-360" );
			m_PackageLocationToolStripMenuItem.Text = Module1.GetLocalizedText( "IAB-442" );
			m_SetLocationThumbnailToolStripMenuItem.Text = Module1.GetLocalizedText( "IAB-394" );
			m_SetLocationPositionToolStripMenuItem.Text = Module1.GetLocalizedText( "IAB-395" );
			m_SetLocationLightingToolStripMenuItem.Text = Module1.GetLocalizedText( "IAB-447" );

			m_AddNewFurniture.Text = Module1.GetLocalizedText( "IAB-366" );
			m_AddNewFurnitureToolStripMenuItem.Text = Module1.GetLocalizedText( "IAB-366" );
			m_RenameFurnitureToolStripMenuItem.Text = Module1.GetLocalizedText( "IAB-367" );
			m_DeleteFurnitureToolStripMenuItem.Text = Module1.GetLocalizedText( "IAB-368" );
			m_PackageFurnitureToolStripMenuItem.Text = Module1.GetLocalizedText( "IAB-467" );

			m_AddNewLight.Text = Module1.GetLocalizedText( "IAB-372" );
			m_AddNewLightToolStripMenuItem.Text = Module1.GetLocalizedText( "IAB-372" );
			m_RenameLightToolStripMenuItem.Text = Module1.GetLocalizedText( "IAB-373" );
			m_DeleteLightToolStripMenuItem.Text = Module1.GetLocalizedText( "IAB-374" );
			m_PackageLightToolStripMenuItem.Text = Module1.GetLocalizedText( "IAB-466" );

			// Check for a demo mode and disable other features if in force
			if ( Module1.GetEditionLevel( ) < 2 )
			{
				m_AddNewLocation.Enabled = false;
				m_AddNewLocationToolStripMenuItem.Enabled = false;
				m_AddNewFurniture.Enabled = false;
				m_AddNewFurnitureToolStripMenuItem.Enabled = false;
				m_AddNewLight.Enabled = false;
				m_AddNewLightToolStripMenuItem.Enabled = false;
			}
		}

		internal unsafe void OpenNewLocation( string name )
		{
			// The new location is opened only if ntn succeeds. The name is kept so the dialog's
			// work, LoadNewLocation, can read it.
			if ( Module1.QuerySaveChanges( Module1.GetUndoRedo( ), false, false ) )
			{
				m_NewLocationName = name;

				new ProcessForm( Module1.GetLocalizedText( "IAB-361" ), Module1.GetLocalizedText( "IAB-362" ), true, false, false, Module1.LoadNewLocation ).ShowDialog( this );

				// Changes saved or dropped at the prompt leave nothing unsaved
				Module1.RefreshUndoInterface( Module1.GetUndoRedo( ) );
				SetupPropertiesTab( PropertiesType.Gallery, true );
			}
		}

		protected void DoRenameFurniture( System.Object sender, System.EventArgs e )
		{
			// Take the first selected item (if there was more than one it shouldn't have fired)
			if ( m_FurnishingsListView.SelectedItems.Count == 1 )
			{
				m_FurnishingsListView.SelectedItems[ 0 ].BeginEdit( );
			}
		}

		protected void DoRenameLight( System.Object sender, System.EventArgs e )
		{
			// Take the first selected item (if there was more than one it shouldn't have fired)
			if ( m_LightsListView.SelectedItems.Count == 1 )
			{
				m_LightsListView.SelectedItems[ 0 ].BeginEdit( );
			}
		}

		// Fill a generic dropdown list based on a range of strings
		protected void FillTextList( DevComponents.DotNetBar.ButtonItem button, int minMenuValue, String[] items )
		{
			// Clear out the old values
			button.SubItems.Clear( );

			// Menu ids run on from minMenuValue one per string. For example, a minimum of 100 with
			// three strings gives ids 100, 101 and 102.
			for ( int i = 0; i < items.Length; ++i )
			{
				int val = minMenuValue;

				AddButton( button, (uint)val, items[ i ], null, DevComponents.DotNetBar.eShortcut.None );

				minMenuValue++;
			}
		}

		protected void UpdateEdition( )
		{
			ButtonItem button = null;

			// NOTE : This could be done more efficiently, but this is much clearer

			// Edit selected
			button = (ButtonItem)Module1.FindRibbonItemByName( m_ControlPrefix + 3001, ribbonPanelHome );

			if ( button != null )
			{
				// The buttons unlock in steps as GetLicensedDaysIfActive rises. At 0 all three are
				// on; at 1, Edit selected turns off; at 2, Edit any also turns off; at 3 or more,
				// all three are off.
				button.Enabled = ( Module1.GetLicensedDaysIfActive( ) < 1 ) ? true : false;
			}

			// Edit any
			button = (ButtonItem)Module1.FindRibbonItemByName( m_ControlPrefix + 3002, ribbonPanelHome );

			if ( button != null )
			{
				button.Enabled = ( Module1.GetLicensedDaysIfActive( ) < 2 ) ? true : false;
			}

			// Preview
			button = (ButtonItem)Module1.FindRibbonItemByName( m_ControlPrefix + 3104, ribbonPanelHome );

			if ( button != null )
			{
				button.Enabled = ( Module1.GetLicensedDaysIfActive( ) < 3 ) ? true : false;
			}
		}

		protected void DoAddNewSurfaceShapeColour( System.Object sender, System.EventArgs e )
		{
			DoAddNewSurfaceShape( false );
		}
	}
}
