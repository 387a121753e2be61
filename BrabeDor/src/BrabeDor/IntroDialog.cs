using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace BrabeDor
{
	/// <summary>
	/// The start-up dialog: a new gallery, one to open, the most recent one, or leave the program.
	/// </summary>
	public partial class IntroDialog
	{
		private string m_RecentGalleryFile;
		/// <summary>
		/// The gallery file chosen to open; null for a new gallery.
		/// </summary>
		private string m_GalleryFile;

		public unsafe IntroDialog( )
		{
			InitializeComponent( );
			DevComponents.DotNetBar.RibbonPredefinedColorSchemes.ApplyOffice2007ColorTable( this );

			m_NewButton.Text = Module1.GetLocalizedText( "IAB-080" );
			m_OpenButton.Text = Module1.GetLocalizedText( "IAB-081" );
			m_ExitButton.Text = Module1.GetLocalizedText( "IAB-085" );
			m_ShowDialogOnStartup.Checked = Module1.GetPreferenceFlag( Module1.TheGalleryPreferences( ) );

			List< string > files = Module1.GetLRUFiles( Module1.LoadLRUList( ) );
			m_RecentGallery.Enabled = files.Count > 0;
			if ( files.Count > 0 )
			{
				m_RecentGalleryFile = files[ 0 ];
				m_RecentGallery.Text = Path.GetFileNameWithoutExtension( m_RecentGalleryFile );
			}
		}

		public string GalleryFile( ) { return m_GalleryFile; }

		private unsafe void Finish( string galleryFile )
		{
			m_GalleryFile = galleryFile;
			Module1.SetPreferenceFlag( Module1.TheGalleryPreferences( ), m_ShowDialogOnStartup.Checked );
			DialogResult = DialogResult.OK;
			Close( );
		}

		private void m_NewButton_Click( object sender, EventArgs e )
		{
			Finish( null );
		}

		private void m_OpenButton_Click( object sender, EventArgs e )
		{
			using ( OpenFileDialog dialog = new OpenFileDialog( ) )
			{
				dialog.Title = m_OpenButton.Text;
				dialog.InitialDirectory = Environment.GetFolderPath( Environment.SpecialFolder.Personal );
				if ( dialog.ShowDialog( this ) == DialogResult.OK )
				{
					Finish( dialog.FileName );
				}
			}
		}

		private void m_RecentGallery_Click( object sender, EventArgs e )
		{
			Finish( m_RecentGalleryFile );
		}

		/// <summary>
		/// No guide ships with this build, so the button opens nothing.
		/// </summary>
		private void m_GuideButtonClick( object sender, EventArgs e )
		{
		}
	}
}
