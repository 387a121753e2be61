using System.Windows.Forms;

namespace BrabeDor
{
	/// <summary>
	/// The separate viewing window. While one is open the main form leaves its own layout alone.
	/// </summary>
	public partial class ViewerForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// The gallery's view full screen: the renderer draws into this window (ApplicationForm.ViewWindow)
		/// as into the viewing window, with its display set to full screen while it is open; Escape closes it.
		/// </summary>
		public unsafe ViewerForm( )
		{
			Text = Module1.GetLocalizedText( "IAB-145" );
			FormBorderStyle = FormBorderStyle.None;
			StartPosition = FormStartPosition.Manual;
			Bounds = Screen.PrimaryScreen.Bounds;
			ShowInTaskbar = false;
			KeyPreview = true;
			Module1.SetUseFullScreen( Module1.TheDisplayCharacteristics( ), true );
			Paint += ( sender, e ) => Module1.PaintViewingWindow( );
			KeyDown += ( sender, e ) => { if ( e.KeyCode == Keys.Escape ) Close( ); };
			FormClosed += ( sender, e ) => Module1.SetUseFullScreen( Module1.TheDisplayCharacteristics( ), false );
		}
	}
}
