/*
 * Gallery details dialog: localises OK and Cancel, starts the text font and colour from the form's
 * own, and calls ShowDetails on open and StoreDetails on OK with a null object rather than an
 * artwork pointer.
 */
using System;
using System.Windows.Forms;

namespace BrabeDor
{
	public partial class GalleryDetailsForm
	{
		public unsafe GalleryDetailsForm( )
		{
			InitializeComponent( );
			DevComponents.DotNetBar.RibbonPredefinedColorSchemes.ApplyOffice2007ColorTable( this );

			m_OKButton.Text = Module1.GetLocalizedText( "IAB-7" );
			m_CancelButton.Text = Module1.GetLocalizedText( "IAB-8" );
			m_ToolTip.SetToolTip( m_OKButton, Module1.GetLocalizedText( "IAB-10" ) );
			m_ToolTip.SetToolTip( m_CancelButton, Module1.GetLocalizedText( "IAB-11" ) );

			// Set before ShowDetails runs, so the colour button already holds the form's fore
			// colour at that point.
			m_TextFont = Font;
			m_TextColour = ForeColor;
			m_ColourButton.SelectedColor = m_TextColour;

			// The gallery's details, from its properties record
			Module1.ShowDetails( this, null );
		}

		private unsafe void m_OKButton_Click( object sender, EventArgs e )
		{
			Module1.StoreDetails( this, null );
			DialogResult = DialogResult.OK;
			Close( );
		}

		private void OnFontButtonClick( object sender, EventArgs e )
		{
			using ( FontDialog dialog = new FontDialog( ) )
			{
				dialog.Font = m_TextFont;
				// A cancelled font dialog leaves m_TextFont unchanged; the using block disposes
				// the dialog either way.
				if ( dialog.ShowDialog( this ) == DialogResult.OK )
				{
					m_TextFont = dialog.Font;
				}
			}
		}
	}
}
