/*
 * Handles per-frame and progress callbacks for the editing graph, and exposes the most recently
 * grabbed video frame. A timer queues progress work on FEventWorker, whose handlers compute a
 * percentage and raise progressHandler. AddAudioSampleGrabber inserts a grabber after
 * dsAudioOutputPin1 and makes the grabber's output the new pin, so later graph building continues
 * from it; its callback forwards raw audio buffers. FrameBufferCB24 copies each frame into
 * FCurrentFrameBuffer and records its width, height and pixel format, which Frame_GetCurrent and
 * Frame_CopyToClipboard later rebuild into the shared FCurrentFrame bitmap. The WMV profile
 * loaders fill the internal and WMV8 profile lists.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using DirectShowLib;
using VisioForge.MediaFramework;
using VisioForge.MediaFramework.Classes;
using VisioForge.MediaFramework.DS;
using VisioForge.Types;

namespace VisioForge.VideoEdit
{
    /// <summary>
    /// DirectShow VideoEdit Slave.
    /// </summary>
	public sealed partial class VideoEditSlave : IDisposable
	{
		/// <summary>
		/// Relays a percentage that was already computed, as queued from FrameBufferCB24, to the
		/// public progress handler.
		/// </summary>
		private void FEventWorker_OnProgressFF(object sender, ProgressEventArgs e)
		{
			if (progressHandler != null)
			{
				progressHandler(this, new ProgressEventArgs(e.Progress));
			}
		}

		private void FEventWorker_OnProgress(object sender, EventArgs e)
		{
			// Needs both a subscriber and a seeking interface, otherwise nothing is computed and
			// no message pumping is done.
			if (!(progressHandler == null || dsMediaSeeking == null))
			{
				int value = 0;
				long position;

				dsMediaSeeking.GetDuration(out position);
				dsMediaSeeking.GetCurrentPosition(out position);

				// Guards the division; with FDuration at zero the reported value stays 0. Example:
				// position 25,000,000 and FDuration 100,000,000 give 25.
				if (FDuration > 0)
				{
					value = (int)(((double)position / (double)FDuration) * 100);
				}

				// In convert mode progress only moves forward (a reading of 20 after 25 is
				// dropped); other modes report every value, even one that goes backwards.
				if (this.Mode != VFVideoEditMode.vemConvert)
				{
					FProgress = value;
					progressHandler(this, new ProgressEventArgs(FProgress));
				}
				else if (value > FProgress)
				{
					FProgress = value;
					progressHandler(this, new ProgressEventArgs(FProgress));
				}

				ProcessPendingWindowsMessages();
			}
		}

		/// <summary>
		/// Timer callback; runs on a timer thread, so it only queues the progress work
		/// asynchronously on FEventWorker rather than doing it here.
		/// </summary>
		private void ProgressTimerProc(object state)
		{
			FEventWorker.BeginInvoke(new ProgressDelegate(FEventWorker.ProgressDelegateMethod), null);
		}

		/// <summary>
		/// Adds the audio sample grabber.
		/// </summary>
		private void AddAudioSampleGrabber()
		{
			// Removes any grabber left from a previous build before a new one is created, so only
			// one audio grabber is attached to the graph.
			if (dsAudioSampleGrabberMain != null)
			{
				ClearSampleGrabber(dsAudioSampleGrabberMain);
				DisposeSimpleFilter(dsAudioSampleGrabberMain);
				dsAudioSampleGrabberMain = null;
			}

			dsAudioSampleGrabberMain = new DSSampleGrabber();
			dsAudioSampleGrabberMain.Init(dsFilterGraph);

			if (InitSampleGrabberInterface(dsAudioSampleGrabberMain))
			{
				dsAudioSampleGrabberMain.GrabberMediaType = VFSampleGrabberMediaType.Audio;
				dsAudioSampleGrabberMain.OneShot = false;
				SetSampleGrabberBufferSamples(dsAudioSampleGrabberMain, true);
				ApplySampleGrabberMediaType(dsAudioSampleGrabberMain);

				// Unsubscribing before subscribing keeps AudioFrameCB attached exactly once, even
				// if the same grabber instance were reused.
				dsAudioSampleGrabberMain.OnBufferCB -= new EventHandler<SampleGrabberBufferCBEventArgs>(AudioFrameCB);
				dsAudioSampleGrabberMain.OnBufferCB += new EventHandler<SampleGrabberBufferCBEventArgs>(AudioFrameCB);
				SetSampleGrabberMethodToCall(dsAudioSampleGrabberMain, 1);

				dsAudioSampleGrabberMain.MediaTypeFilled = false;

				// A zero result means the grabber was linked in; the old pin is then released and
				// replaced by the grabber's output, so the next filter connects downstream of it.
				if (ConnectBaseFilterIn(dsAudioSampleGrabberMain, dsFilterGraph, dsAudioOutputPin1) == 0)
				{
					ReleaseComObject(dsAudioOutputPin1);
					dsAudioOutputPin1 = null;

					dsAudioSampleGrabberMain.GetOut(out dsAudioOutputPin1);
				}
				else
				{
					// On failure dsAudioOutputPin1 is left unchanged and an error is reported, but
					// the grabber still gets its parameters applied below.
					OnErrorSS((string)GetConnectAudioSampleGrabberError());
				}

				dsAudioSampleGrabberMain.ApplyParameters();
				dsAudioSampleGrabberMain.FillMediaType();
			}
		}

		/// <summary>
		/// Forwards each raw audio buffer together with the grabber's sample rate, channel count
		/// and bits per sample; exceptions are swallowed so they never reach the streaming thread.
		/// </summary>
		private void AudioFrameCB(object sender, SampleGrabberBufferCBEventArgs e)
		{
			try
			{
				if (e.Buffer != IntPtr.Zero && this.audioFrameBufferHandler != null)
				{
					audioFrameBufferHandler(this, new AudioFrameBufferEventArgs(e.Buffer, e.BufferLen, dsAudioSampleGrabberMain.SampleRate, dsAudioSampleGrabberMain.Channels, GetSampleGrabberBitsPerSample(dsAudioSampleGrabberMain), 1));
				}
			}
			catch
			{
			}
		}		

		private void MotionCB(object sender, MotionDetectionInternalEventArgs e)
		{
			try
			{
				if (e.BufferLen == 0 || e.Buffer == IntPtr.Zero)
				{
					return;
				}

				// The buffer is reallocated only when the incoming length changes, so frames of
				// constant size reuse one array.
				if (FMotionBuffer == null)
				{
					FMotionBuffer = new byte[e.BufferLen];
				}
				else
				{
					if (FMotionBuffer.Length != e.BufferLen)
					{
						FMotionBuffer = new byte[e.BufferLen];
					}
				}

				System.Runtime.InteropServices.Marshal.Copy(e.Buffer, FMotionBuffer, 0, e.BufferLen);

				if (motionDetectionHandler != null)
				{
					// The handler gets the shared FMotionBuffer by reference; its contents are
					// overwritten by the next callback.
					motionDetectionHandler(this, new MotionDetectionEventArgs(GetMotionDetectionSimilarity(e), ref this.FMotionBuffer));
				}
			}
			catch
			{
			}
		}


		private void LoadWMInternalProfiles()
		{
			SharedResources.LoadWMInternalProfiles(ref this.FWMVInternalProfiles, ref this.FWMVInternalProfilesData);
		}

		private void LoadWMSystemProfiles()
		{

			// Names and descriptions arrive as two parallel lists; if their counts differ, no
			// profiles are added.
			List<string> list;
			List<string> listData;
			SharedResources.WMV8Profiles(out list, out listData);

			if (list.Count != listData.Count)
			{
				return;
			}
			
			for (int i = 0; i < list.Count; i++)
			{
				DSWMV8Profile o = new DSWMV8Profile();
				SetWmv8ProfileName(o, list[i]);
				SetWmv8ProfileDescription(o, listData[i]);
				FWMV8Profiles.Add(o);
			}
			
			// Assigns a fixed ID to each of the first 27 profiles by position, so these IDs depend
			// on the order of the lists returned above.
			if (FWMV8Profiles.Count > 0)
			{
				FWMV8Profiles[0].ID = new Guid("4516cdd4-a3ab-4f38-8266-9bddb5fbfcc2");
				FWMV8Profiles[1].ID = new Guid("3ebff162-ea3a-4e9b-ac74-623afb0164fb");
				FWMV8Profiles[2].ID = new Guid("ec298949-639b-45e5-acba-dff885c2cdea");
				FWMV8Profiles[3].ID = new Guid("4255c7f9-f4f2-4d69-8161-49d75a89f097");
				FWMV8Profiles[4].ID = new Guid("353d9879-566d-401b-8fbe-2e11394688af");
				FWMV8Profiles[5].ID = new Guid("b56dd0f2-cc45-41d9-83a4-4e92b4507ed8");
				FWMV8Profiles[6].ID = new Guid("77860fcf-5463-441b-bc48-d4392172bad5");
				FWMV8Profiles[7].ID = new Guid("031d548b-86e7-4a72-9ba2-8776063b0885");
				FWMV8Profiles[8].ID = new Guid("8cc2c597-e87a-45a6-8193-1c90e5a40bdc");
				FWMV8Profiles[9].ID = new Guid("663f2951-6f5b-44ea-bcb0-ace783b07630");
				FWMV8Profiles[10].ID = new Guid("db906b21-cc46-48e7-a31d-a8ad80de0f36");
				FWMV8Profiles[11].ID = new Guid("6b39dc87-50a9-4a67-9b52-074b3a9b617d");
				FWMV8Profiles[12].ID = new Guid("4c65a861-0790-47d9-a9b5-66fbcb9fb2d9");
				FWMV8Profiles[13].ID = new Guid("b797995b-5ba2-414d-b6ba-ea2e077fce96");
				FWMV8Profiles[14].ID = new Guid("bfa0c78a-8779-4326-b9e5-e4fba0c4c9d9");
				FWMV8Profiles[15].ID = new Guid("e58b16ca-5b5b-451b-97cf-9f1adf92c917");
				FWMV8Profiles[16].ID = new Guid("e7256351-19a2-49e8-817b-f44ce7f629ac");
				FWMV8Profiles[17].ID = new Guid("2240bd6a-76be-43a0-8b22-81b3925b8637");
				FWMV8Profiles[18].ID = new Guid("bc523441-c73b-4870-80d2-65ef391de94f");
				FWMV8Profiles[19].ID = new Guid("ea15c2ff-577c-42f8-9364-b5d9920a7905");
				FWMV8Profiles[20].ID = new Guid("80682f95-a38a-42d6-9977-14dc383fa094");
				FWMV8Profiles[21].ID = new Guid("2e459286-8336-4770-ad5b-4f66a23f9583");
				FWMV8Profiles[22].ID = new Guid("e2370f80-7e33-4dee-899a-730507582a39");
				FWMV8Profiles[23].ID = new Guid("9faeffe6-710a-4c18-9e43-7c30922d525e");
				FWMV8Profiles[24].ID = new Guid("d9c986ae-9b2b-4de3-952c-2e441b97ec26");
				FWMV8Profiles[25].ID = new Guid("91a8bdcd-9bfd-40c7-9aa1-b53183fe8c3e");
				FWMV8Profiles[26].ID = new Guid("6aac68ea-8d40-4c40-a7e8-b27364969179");
			}
		}

		/// <summary>
		/// Main video callback: updates the current frame snapshot and lets subscribers read or
		/// change the live sample buffer before it moves downstream.
		/// </summary>
		private void FrameBufferCB24(object sender, VideoFrameBufferEventArgs2 e)
		{
			if (e.Buffer == IntPtr.Zero)
			{
				return;
			}

			try
			{
				// In convert mode with RGB32 output, progress comes from the frame's start time
				// relative to FDuration and is queued on FEventWorker rather than raised on this
				// thread.
				if (this.Output_Format == VFVideoEditOutputFormat.RGB32 && Mode == VFVideoEditMode.vemConvert && this.progressHandler != null)
				{
					int value = (int)(((double)e.StartTime / (double)FDuration) * 100);
					FEventWorker.BeginInvoke(new ProgressDelegateFF(FEventWorker.ProgressDelegateMethodFF), value);
				}

				int w = FCurrentFrameWidth = e.Width;
				int h = FCurrentFrameHeight = e.Height;
				PixelFormat pf = FCurrentFrameFormat = e.PixelFormat;

				// When dsDVEventID is positive, TVMatrix is drawn into the live buffer at 120,30
				// before the copy, so the snapshot and every handler see it.
				if (dsDVEventID > 0)
				{
					DrawUncompressedImage(TVMatrix, 120, 30, e.Buffer, w, h);
				}

				// The snapshot array is reallocated only when the frame byte length changes.
				if ((FCurrentFrameBuffer == null) || (FCurrentFrameBuffer.Length != e.BufferLen))
				{
					FCurrentFrameBuffer = new byte[e.BufferLen];
				}

				System.Runtime.InteropServices.Marshal.Copy(e.Buffer, FCurrentFrameBuffer, 0, e.BufferLen);

				if (videoBitmapHandler != null || this.videoFrameBufferHandler != null)
				{
					if (this.videoFrameBufferHandler != null)
					{
						bool SaveChanges = false;
						VideoFrameBufferEventArgs e2 = new VideoFrameBufferEventArgs(ref FCurrentFrameBuffer, e.BufferLen, w, h, pf, ref SaveChanges);
						this.videoFrameBufferHandler(this, e2);

						// Edits made by the handler to FCurrentFrameBuffer are copied back to the
						// sample only when the event args report that changes should be saved.
						if (GetVideoFrameUpdateData(e2))
						{
							System.Runtime.InteropServices.Marshal.Copy(FCurrentFrameBuffer, 0, e.Buffer, e.BufferLen);
						}

					}

					if (videoBitmapHandler != null)
					{
						try
						{
							// The shared bitmap is recreated only when width, height or pixel
							// format differ from the incoming frame; otherwise its pixels are
							// overwritten in place.
							if (FCurrentFrame != null)
							{
								if (!((FCurrentFrame.Width == w) && (FCurrentFrame.Height == h) && (FCurrentFrame.PixelFormat == pf)))
								{
									FCurrentFrame.Dispose();
									FCurrentFrame = null;
									FCurrentFrame = new Bitmap(w, h, pf);
								}
							}
							else
							{
								FCurrentFrame = new Bitmap(w, h, pf);
							}

							ImageHelper.ByteArrayToBitmap(FCurrentFrameBuffer, w, h, pf, ref FCurrentFrame);

							bool saveChanges2 = false;

							VideoFrameBitmapEventArgs e3 = new VideoFrameBitmapEventArgs(ref FCurrentFrame, ref saveChanges2);

							videoBitmapHandler(this, e3);

							// When the bitmap handler asks to save changes, the bitmap is written
							// back into the sample buffer, so it also overrides any earlier buffer
							// edits.
							if (GetVideoFrameBitmapUpdateData(e3))
							{
								ImageHelper.BitmapToIntPtr(ref FCurrentFrame, w, h, pf, e.Buffer, e.BufferLen);
							}
						}
						catch (Exception exc)
						{
							// Bitmap handler failures are reported only in debug mode; otherwise
							// they are ignored and the frame continues unchanged.
							if (this.Debug_Mode)
							{
								OnErrorSS(GetOnVideoFrameBitmapText() + exc.Message);
							}
						}
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// With the WPF renderer during processing, each frame is copied raw into the WPFMap memory
		/// and frameCopiedHandler is notified; in every other case it does nothing.
		/// </summary>
		private void FrameBufferCB32(object sender, VideoFrameBufferEventArgs2 e)
		{
			try
			{
				if (e.Buffer == IntPtr.Zero)
				{
					return;
				}

				if (Video_Renderer == VFVideoRenderer.WPF && Status == VFVideoEditStatus.Processing)
				{
					if (WPFMap != IntPtr.Zero)
					{
						DSHelper.CopyMemory(WPFMap, e.Buffer, e.BufferLen);

						if (this.frameCopiedHandler != null)
						{
							this.frameCopiedHandler(this, new EventArgs());
						}
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		///   Get the current frame.
		/// </summary>
		/// <returns> Image. </returns>
		public Bitmap Frame_GetCurrent()
		{
			// Returns the shared FCurrentFrame itself, not a copy; a later frame of different size
			// or format disposes it, and later calls overwrite its pixels. Returns null if
			// rebuilding fails, for example before any frame has arrived.
			Bitmap bm = null;
			try
			{
				if (FCurrentFrame != null)
				{
					if (FCurrentFrame.Width != FCurrentFrameWidth || FCurrentFrame.Height != FCurrentFrameHeight ||
						 FCurrentFrame.PixelFormat != FCurrentFrameFormat)
					{
						FCurrentFrame.Dispose();
						FCurrentFrame = null;
						FCurrentFrame = new Bitmap(FCurrentFrameWidth, FCurrentFrameHeight, FCurrentFrameFormat);
					}
				}
				else
				{
					FCurrentFrame = new Bitmap(FCurrentFrameWidth, FCurrentFrameHeight, FCurrentFrameFormat);
				}

				ImageHelper.ByteArrayToBitmap(FCurrentFrameBuffer, FCurrentFrameWidth, FCurrentFrameHeight, FCurrentFrameFormat, ref FCurrentFrame);

				bm = FCurrentFrame;
			}
			catch
			{
				return null;
			}
			return bm;
		}

		/// <summary>
		///   Copies current frame to the clipboard.
		/// </summary>
		public void Frame_CopyToClipboard()
		{
			// Rebuilds FCurrentFrame from the last captured buffer in the same way as
			// Frame_GetCurrent, then places it on the clipboard; any failure is silently ignored.
			try
			{
				if (FCurrentFrame != null)
				{
					if (FCurrentFrame.Width != FCurrentFrameWidth || FCurrentFrame.Height != FCurrentFrameHeight ||
						 FCurrentFrame.PixelFormat != FCurrentFrameFormat)
					{
						FCurrentFrame.Dispose();
						FCurrentFrame = null;
						FCurrentFrame = new Bitmap(FCurrentFrameWidth, FCurrentFrameHeight, FCurrentFrameFormat);
					}
				}
				else
				{
					FCurrentFrame = new Bitmap(FCurrentFrameWidth, FCurrentFrameHeight, FCurrentFrameFormat);
				}

				ImageHelper.ByteArrayToBitmap(FCurrentFrameBuffer, FCurrentFrameWidth, FCurrentFrameHeight, FCurrentFrameFormat, ref FCurrentFrame);

				SetClipboardImage(FCurrentFrame);
			}
			catch
			{
			}			
		}	
	}
}
