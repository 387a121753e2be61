using System;
using System.Text;
using VisioForge.Types;
using VisioForge.VideoEdit.WinForms;
using System.Diagnostics;

/// <summary>
/// Handler component for encoding a movie.
/// </summary>
public class MovieHandler
{	
	public MovieHandler(VisioForge.VideoEdit.WinForms.VideoEdit videoEdit)
	{
		m_State = VideoState.Idle;

		// The handlers are attached here and never detached, so the VideoEdit instance keeps this
		// handler alive for as long as it lives.
		videoEdit.OnProgress += new EventHandler<ProgressEventArgs>(OnVideoProgress);
		videoEdit.OnStart += new EventHandler<EventArgs>(OnVideoStart);
		videoEdit.OnStop += new EventHandler<EventArgs>(OnVideoStop);
		videoEdit.OnError += new EventHandler<ErrorsEventArgs>(OnError);
	}

	/// <returns>True if encoding is complete.</returns>
	public bool IsComplete()
	{
		return (m_State == VideoState.Complete);
	}

	/// <summary>
	/// State of encoding.
	/// </summary>
	public enum VideoState
	{
		Idle,
		Encoding,
		Complete
	}

	private void OnVideoProgress(object sender, ProgressEventArgs e)
	{
		// The value is only stored; nothing here reads it back.
		m_Progress = e.Progress;
	}

	private void OnVideoStart(object sender, EventArgs e)
	{
		m_State = VideoState.Encoding;
	}

	private void OnVideoStop(object sender, EventArgs e)
	{
		// A stop after an error during the encoding leaves the state Idle: the movie is not
		// complete.
		if (m_State == VideoState.Encoding)
		{
			m_State = VideoState.Complete;
		}
	}

	private void OnError(object sender, ErrorsEventArgs e)
	{
		Debug.WriteLine("VisioForge says \"" + e.Message + "\"");
		m_State = VideoState.Idle;
	}

	private VideoState m_State;		// Current state of the encoding.
	private int m_Progress;			// Progress of the encoding
}
