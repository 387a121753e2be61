using System;
using System.Windows.Forms;

namespace BrabeDor
{
	/// <summary>
	/// The Review tab's tour: Record (3006), Play (3007) and Open (3003). The program has no frame
	/// loop of its own, so a timer on the form steps the recording or the playback.
	/// </summary>
	public partial class ApplicationForm
	{
		/// <summary>The extension of tour files.</summary>
		private const string m_TourExtension = "tour";

		private Timer m_TourTimer;

		/// <summary>Steps the tour every TourFrameTime seconds while it records or plays.</summary>
		private void StartTourTimer( )
		{
			if ( m_TourTimer == null )
			{
				m_TourTimer = new Timer( components );
				m_TourTimer.Interval = (int)( Module1.TourFrameTime * 1000 );
				m_TourTimer.Tick += new EventHandler( DoTourTimerTick );
			}
			m_TourTimer.Start( );
		}

		/// <summary>
		/// A recording appends a key; a playback moves the camera to the next key, and at its end
		/// the timer stops and the buttons are reset.
		/// </summary>
		private unsafe void DoTourTimerTick( object sender, EventArgs e )
		{
			CaTourRecording* recording = Module1.GetTourRecording( Module1.TheGalleria( ) );

			if ( Module1.IsRecording( recording ) )
			{
				Module1.RecordTourFrame( recording );
			}
			else if ( !Module1.IsPlaying( recording ) || !Module1.PlayTourFrame( recording ) )
			{
				m_TourTimer.Stop( );
				TourStopped( );
			}
		}

		/// <summary>
		/// Record: starts a recording, with Play disabled; pressed again, stops it, enables Play and
		/// saves the tour.
		/// </summary>
		private unsafe void DoRecordTour( )
		{
			CaTourRecording* recording = Module1.GetTourRecording( Module1.TheGalleria( ) );

			if ( Module1.IsRecording( recording ) )
			{
				m_TourTimer.Stop( );
				Module1.StopTour( recording );
				FindRibbonItem( 3007 ).Enabled = true;
				SaveTour( recording );
			}
			else
			{
				Module1.StartRecording( recording );
				FindRibbonItem( 3007 ).Enabled = false;
				StartTourTimer( );
			}
		}

		/// <summary>
		/// Play: plays the tour from its start, with Record disabled until TourStopped; an empty
		/// tour does not start (StartPlayback).
		/// </summary>
		private unsafe void DoPlayTour( )
		{
			CaTourRecording* recording = Module1.GetTourRecording( Module1.TheGalleria( ) );

			Module1.StartPlayback( recording, false );
			if ( Module1.IsPlaying( recording ) )
			{
				FindRibbonItem( 3006 ).Enabled = false;
				StartTourTimer( );
			}
		}

		/// <summary>
		/// Asks for the tour file (ShowExportDialog, the name kept at 44 of the recording) and writes
		/// the tour to it; the header names the gallery (its file, or the open location while it has
		/// none) and its layout (the open location).
		/// </summary>
		private unsafe void SaveTour( CaTourRecording* recording )
		{
			BitmapName* folder = (BitmapName*)Module1.core_malloc( 1024, 1 );
			BitmapName* location = (BitmapName*)Module1.core_malloc( 1024, 1 );
			BitmapName* gallery = (BitmapName*)Module1.core_malloc( 1024, 1 );
			libcore.GeWideString* extension = Module1.InitWideString( (libcore.GeWideString*)Module1.core_malloc( 28, 1 ) );

			fixed ( char* text = m_TourExtension )
			{
				Module1.AssignWideCharPointer( (StdTypes.WideCharPointer*)extension, text );
			}
			// The dialog starts in the user's folder: one it makes up (Mono's Desktop) may not exist
			Module1.SetNameText( folder, Environment.GetFolderPath( Environment.SpecialFolder.Personal ) );
			if ( Module1.ShowExportDialog( Module1.GetTourRecordingBitmapName( recording ), folder, extension, this ) )
			{
				Module1.SetNameText( location, Module1.currentLocationName ?? "" );
				Module1.SetNameText( gallery, Module1.currentGalleryFile != null ? System.IO.Path.GetFileNameWithoutExtension( Module1.currentGalleryFile ) : Module1.currentLocationName ?? "" );
				Module1.SaveTour( recording, gallery, location );
			}
			Module1.ReleaseWideString( extension );
			Module1.delete( extension );
			Module1.delete( gallery );
			Module1.delete( location );
			Module1.delete( folder );
		}

		/// <summary>Open: reads a tour file; a file that is not a tour is refused and the tour kept.</summary>
		private unsafe void DoOpenTour( )
		{
			using ( OpenFileDialog dialog = new OpenFileDialog( ) )
			{
				dialog.Title = Module1.GetLocalizedText( "IAB-191" );
				dialog.Filter = Module1.GetLocalizedText( "IAB-140" ) + "|*." + m_TourExtension;
				dialog.InitialDirectory = Environment.GetFolderPath( Environment.SpecialFolder.Personal );
				if ( dialog.ShowDialog( this ) != DialogResult.OK )
				{
					return;
				}
				fixed ( char* fileName = dialog.FileName )
				{
					if ( !Module1.LoadTour( Module1.GetTourRecording( Module1.TheGalleria( ) ), fileName ) )
					{
						MessageBox.Show( this, Module1.GetLocalizedText( "MSG-014" ), dialog.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning );
					}
				}
			}
		}
	}
}
