using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

[assembly: InternalsVisibleTo( "Builder.Tests" )]

namespace BrabeDor
{
	/// <summary>
	/// The Builder's start: the install root, the engine's start-up state, the start-up dialog and the
	/// main window.
	/// </summary>
	internal static class Program
	{
		[STAThread]
		private static void Main( )
		{
			Application.EnableVisualStyles( );
			Application.SetCompatibleTextRenderingDefault( false );
			Application.ThreadException += ( sender, e ) => Module1.FatalError( Application.ProductName, e.Exception );

			ApplicationForm form = Start( );
			if ( form != null )
			{
				Application.Run( form );
			}
		}

		/// <summary>
		/// Everything before the message loop: the current directory becomes the install root (the
		/// program's folder, which holds "Data Root"), the engine's preferences, undo stack and maths
		/// constants are set up, and the start-up dialog runs if its preference flag says so. Gives the
		/// main window, which opens the gallery file the start-up dialog chose once it is shown, or null
		/// when the user leaves from the start-up dialog (the preferences are then written, as at the
		/// main window's close).
		/// </summary>
		internal static unsafe ApplicationForm Start( )
		{
			Directory.SetCurrentDirectory( Path.GetDirectoryName( typeof( Program ).Assembly.Location ) );

			Module1.InitDegreesToRadians( );
			Module1.GetUndoRedo( );
			Module1.TheGalleria( );
			string galleryFile = null;
			if ( Module1.GetPreferenceFlag( Module1.TheGalleryPreferences( ) ) )
			{
				using ( IntroDialog intro = new IntroDialog( ) )
				{
					if ( intro.ShowDialog( ) == DialogResult.Cancel )
					{
						Module1.SaveGalleryPreferences( );
						return null;
					}
					galleryFile = intro.GalleryFile( );
				}
			}
			ApplicationForm form = new ApplicationForm( );
			if ( galleryFile != null )
			{
				form.Shown += ( sender, e ) => form.OpenGallery( galleryFile );
			}
			return form;
		}
	}
}
