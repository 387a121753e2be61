/*
 * Sets up and tears down a DirectShow Editing Services render engine for the editor. BuildTimeline
 * creates the engine, applies the reconnection and optional resizer settings, attaches dsTimeline,
 * builds the front end and then shares the resulting filter graph with a capture graph builder.
 * CompleteEvent runs when playback ends: it stops the graph, clears the timeline state and
 * releases the engine that BuildTimeline created. VideoWindowEvent forwards host window messages
 * to the video window. Errors are reported through OnErrorSS.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using DirectShowLib;
using DirectShowLib.DES;


namespace VisioForge.VideoEdit
{
	public sealed partial class VideoEditSlave: System.IDisposable
	{
		#region Internal

		/// <summary>
		/// Enumerates the complete event.
		/// </summary>
		/// <param name="parent">The parent.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CompleteEvent(object parent, EventArgs e)
		{
			try
			{
				FDuration = 0L;
				// The graph is stopped before the transitions are cleared and before the render
				// engine that owns the graph is released.
				this.dsMediaControl.Stop();
				this.FTransitions.Clear();
				this.Clear();
				if (this.dsRenderEngine != null)
				{
					// The field is set to null after release so that the next BuildTimeline
					// creates a new engine and a repeated completion skips the release.
					ReleaseComObject(this.dsRenderEngine);
					this.dsRenderEngine = null;
				}
				this.Status = Types.VFVideoEditStatus.Free;
				if (FHost != null)
				{
					this.FHost.Invalidate();
				}
				// The WPF stop handler is raised only when the WPF renderer is in use.
				if (this.Video_Renderer == Types.VFVideoRenderer.WPF && this.wpfStopHandler != null)
				{
					this.wpfStopHandler(this, new EventArgs());
				}
				this.InvokeOnStop(new EventArgs());
			}

			catch
			{
			}
		}

		#endregion

		#region Control events

		/// <summary>
		/// Pass window messages to video window.
		/// </summary>
		/// <param name="parent">The parent.</param>
		/// <param name="e">The <see cref="VisioForge.MediaFramework.MessageEventArgs"/> instance containing the event data.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void VideoWindowEvent(object parent, MediaFramework.MessageEventArgs e)
		{
			try
			{
				if (dsMainScreen != null)
				{
					if (dsMainScreen.dsVideoWindow != null)
					{
						// The raw window message is passed on so that the DirectShow video window
						// can respond to it.
						dsMainScreen.dsVideoWindow.NotifyOwnerMessage(e.Message.HWnd, e.Message.Msg,
						                                              e.Message.WParam, e.Message.LParam);
					}
				}
			}
			catch
			{
			}
		}

		#endregion

		#region Help functions

		/// <summary>
		/// Builds the timeline.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void BuildTimeline()
		{
			int num;
			IRenderEngine2 renderEngine;
			this.dsRenderEngine = new RenderEngine();
			// Dynamic_Reconnection chooses ConnectFDynamic.Sources; otherwise the engine uses
			// ConnectFDynamic.None.
			if (this.Dynamic_Reconnection)
			{
				num = this.dsRenderEngine.SetDynamicReconnectLevel(ConnectFDynamic.Sources);
			}
			else
			{
				num = this.dsRenderEngine.SetDynamicReconnectLevel(ConnectFDynamic.None);
			}
			if (num != 0)
			{
				this.OnErrorSS("Unable to ConnectFDynamic.");
			}

			if (Video_Custom_Resizer_CLSID != Guid.Empty)
			{
				if (this.Debug_Mode)
				{
					this.OnErrorSS("Building timeline... Video Resizer EVR filter CLSID: " + this.Video_Custom_Resizer_CLSID.ToString());
				}

				// added for VMR9 and EVR filter
				renderEngine = dsRenderEngine as IRenderEngine2;
				if (renderEngine != null)
				{
					num = renderEngine.SetResizerGUID(Video_Custom_Resizer_CLSID);
					if (num != 0)
					{
						OnErrorSS((string)GetCustomResizerFilterClsidError());
					}
				}
				else
				{
					OnErrorSS((string)GetRenderEngine2InterfaceError());
				}
			}

			// ScrapIt discards any graph the engine already holds before the timeline is attached.
			num = this.dsRenderEngine.ScrapIt();
			if (num != 0)
			{
			    this.OnErrorSS("Unable to initialize RenderEngine.");
			}

			num = this.dsRenderEngine.SetTimelineObject(this.dsTimeline);
			if (num != 0)
			{
				this.OnErrorSS("Unable to SetTimelineObject.");
			}
			// ConnectFrontEnd builds the graph from the attached timeline, so it must come after
			// SetTimelineObject.
			this.dsRenderEngine.ConnectFrontEnd();
			this.dsCaptureBuilder = (ICaptureGraphBuilder2)new CaptureGraphBuilder2();
			// The graph is fetched after ConnectFrontEnd so that it already holds the timeline's
			// filters.
			num = this.dsRenderEngine.GetFilterGraph(out this.dsGraphBuilder);
			if (num != 0)
			{
				this.OnErrorSS(Resources.Resources.Unable_to_get_filter_graph);
			}
			this.dsFilterGraph = (this.dsGraphBuilder as IFilterGraph2);
			if (this.dsFilterGraph == null)
			{
				this.OnErrorSS(Resources.Resources.Unable_to_get_IFilterGraph2_from_IGraphBuilder_interface);
			}
			// The capture builder works on the same graph the render engine built.
			num = this.dsCaptureBuilder.SetFiltergraph(this.dsGraphBuilder);
			if (num != 0)
			{
				this.OnErrorSS("Unable to initialize CaptureGraphBuilder2.");
			}
		}

		#endregion
	}
}
