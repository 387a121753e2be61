/*
 * Gathers small static adapters that let the rest of VideoEditSlave work with DirectShow, GDI+,
 * WinForms, file and collection objects through untyped object references. Most adapters cast
 * their argument to one concrete type and then make a single call, property read or property write
 * on it, returning whatever that call returns. None of them keeps state or validates input. A
 * wrong runtime type therefore shows up as InvalidCastException, and a null reference usually as
 * NullReferenceException or the library's own argument error. The resource getters return message
 * text from the generated Resources class, typed as object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.Remoting.Messaging;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using DirectShowLib;
using DirectShowLib.DES;
using VisioForge.MediaFramework;
using VisioForge.MediaFramework.Classes;
using VisioForge.MediaFramework.DS;
using VisioForge.MediaInfo;
using VisioForge.Types;
using VisioForge.Types.FFMPEG.AudioFX;
using VisioForge.Types.FFMPEG.OverlayEngine;
using VisioForge.Types.FFMPEG.VideoEffects;
using VisioForge.Types.FFMPEG.VideoFX;
using VisioForge.Types.FFMPEG.VolumeFX;
// ReSharper disable InconsistentNaming
// ReSharper disable EventNeverSubscribedTo.Global

namespace VisioForge.VideoEdit
{
    // ReSharper disable once InconsistentNaming
    public sealed partial class VideoEditSlave : IDisposable
    {
        /// <summary>
        /// Returns the resource entry as object, so callers can pass it along without a string
        /// cast. The other resource getters in this class follow the same pattern.
        /// </summary>
        internal static object GetDynamicReconnectionError()
        {
            return Resources.Resources.Unable_to_set_dynamic_reconnection_settings;
        }

        internal static object GetCustomResizerUsedText()
        {
            return Resources.Resources.Custom_resizer_used;
        }

        internal static object GetCustomResizerFilterClsidError()
        {
            return Resources.Resources.Unable_to_set_custom_resizer_filter_CLSID;
        }

        internal static object GetRenderEngine2InterfaceError()
        {
            return Resources.Resources.Unable_to_get_IRenderEngine2_interface;
        }

        /// <summary>
        /// Passes back the raw HRESULT from ScrapIt, so zero means success and a negative value
        /// means failure. Reporting is left to the caller, for example with the text from
        /// GetScrapItError.
        /// </summary>
        internal static int CallRenderEngineScrapIt(object renderEngine)
        {
            return ((IRenderEngine)renderEngine).ScrapIt();
        }

        internal static object GetScrapItError()
        {
            return Resources.Resources.Unable_to_ScrapIt;
        }

        internal static object GetSetTimelineObjectError()
        {
            return Resources.Resources.Unable_to_set_timeline_object;
        }

        internal static object GetSetFilterGraphError()
        {
            return Resources.Resources.Unable_to_set_filter_graph;
        }

        internal static void DisposeScreenCapture(object screen)
        {
            ((DSScreen)screen).Dispose();
        }

        internal static void ClearEventWorker(object worker)
        {
            ((VFEventWorker)worker).Clear();
        }

        /// <summary>
        /// Disposing a System.Threading.Timer stops further callbacks from being queued, but a
        /// callback that is already running may still finish after this returns.
        /// </summary>
        internal static void DisposeTimer(object timer)
        {
            ((System.Threading.Timer)timer).Dispose();
        }

        internal static void ClearFfmpegEncoder(object encoder)
        {
            ((DSFFMPEGEncoder)encoder).Clear();
        }

        /// <summary>
        /// Returns the HRESULT from IAMTimeline.ClearAllGroups unchanged; no check on it happens at
        /// this layer.
        /// </summary>
        internal static int ClearTimelineGroups(object timeline)
        {
            return ((IAMTimeline)timeline).ClearAllGroups();
        }

        internal static void ClearSampleGrabber(object grabber)
        {
            ((DSSampleGrabber)grabber).Clear();
        }

        internal static void ClearBaseFilter(object filter)
        {
            ((DSBaseFilter)filter).Clear();
        }

        internal static void ClearCustomEncoder(object encoder)
        {
            ((DSCustomEncoder)encoder).Clear();
        }

        internal static void ClearAviEncoder(object encoder)
        {
            ((DSAVIEncoder)encoder).Clear();
        }

        internal static void ClearVideoEffects2(object effects)
        {
            ((DSVideoEffectsPro)effects).Clear();
        }

        internal static void ClearAudioEffects(object effects)
        {
            ((DSAudioEffects)effects).Clear();
        }

        /// <summary>
        /// ArrayList.IndexOf compares with Equals and returns -1 when the item is absent, so
        /// callers must treat -1 as not found rather than as an index.
        /// </summary>
        internal static int IndexOfInList(object list, object item)
        {
            return ((ArrayList)list).IndexOf(item);
        }

        internal static int GetImageHeight(object image)
        {
            return ((Image)image).Height;
        }

        /// <summary>
        /// Like the width, height, handle, zoom, renderer and deinterlace setters that follow, this
        /// only assigns one DSScreen property, with no range or null check here.
        /// </summary>
        internal static void SetScreenFlipVertical(object screen, bool value)
        {
            ((DSScreen)screen).FlipVertical = value;
        }

        /// <summary>
        /// Control.Height and Width are read on whichever thread calls these helpers; WinForms does
        /// not marshal the read to the UI thread.
        /// </summary>
        internal static int GetControlHeight(object control)
        {
            return ((Control)control).Height;
        }

        internal static int GetControlWidth(object control)
        {
            return ((Control)control).Width;
        }

        internal static void SetScreenWidth(object screen, int value)
        {
            ((DSScreen)screen).Width = value;
        }

        internal static void SetScreenHeight(object screen, int value)
        {
            ((DSScreen)screen).Height = value;
        }

        internal static void SetScreenHandle(object screen, IntPtr handle)
        {
            ((DSScreen)screen).ScreenHandle = handle;
        }

        internal static void SetScreenZoomRatio(object screen, int value)
        {
            ((DSScreen)screen).ZoomRatio = value;
        }

        internal static void SetScreenZoomShiftX(object screen, int value)
        {
            ((DSScreen)screen).ZoomShiftX = value;
        }

        internal static void SetScreenZoomShiftY(object screen, int value)
        {
            ((DSScreen)screen).ZoomShiftY = value;
        }

        internal static void SetScreenRenderer(object screen, VFVideoRenderer renderer)
        {
            ((DSScreen)screen).Renderer = renderer;
        }

        internal static void SetScreenDeinterlaceUseDefault(object screen, bool value)
        {
            ((DSScreen)screen).DeinterlaceUseDefault = value;
        }

        /// <summary>
        /// Returns the bool from DSSampleGrabber.InitIntf unchanged, leaving the handling of a
        /// false result to the caller.
        /// </summary>
        internal static bool InitSampleGrabberInterface(object grabber)
        {
            return ((DSSampleGrabber)grabber).InitIntf();
        }

        internal static void SetSampleGrabberBufferSamples(object grabber, bool value)
        {
            ((DSSampleGrabber)grabber).BufferSamples = value;
        }

        internal static void ApplySampleGrabberMediaType(object grabber)
        {
            ((DSSampleGrabber)grabber).SetMediaType();
        }

        /// <summary>
        /// MethodToCall is forwarded as a plain int; the meaning of each value belongs to
        /// DSSampleGrabber.
        /// </summary>
        internal static void SetSampleGrabberMethodToCall(object grabber, int value)
        {
            ((DSSampleGrabber)grabber).MethodToCall = value;
        }

        internal static object GetConnectAudioSampleGrabberError()
        {
            return Resources.Resources.Unable_to_connect_audio_sample_grabber;
        }

        /// <summary>
        /// Returns the unmanaged pointer as is. AreIntPtrsEqual and AreIntPtrsDifferent let callers
        /// compare it, for example against IntPtr.Zero, without touching the data it points to.
        /// </summary>
        internal static IntPtr GetSampleGrabberBufferPointer(object args)
        {
            return ((SampleGrabberBufferCBEventArgs)args).Buffer;
        }

        /// <summary>
        /// IntPtr equality compares address values only, so two pointers to identical content at
        /// different addresses are unequal.
        /// </summary>
        internal static bool AreIntPtrsEqual(IntPtr first, IntPtr second)
        {
            return first == second;
        }

        internal static int GetSampleGrabberSampleRate(object grabber)
        {
            return ((DSSampleGrabber)grabber).SampleRate;
        }

        internal static int GetSampleGrabberBitsPerSample(object grabber)
        {
            return ((DSSampleGrabber)grabber).BitsPerSample;
        }

        internal static IntPtr GetMotionDetectionBuffer(object args)
        {
            return ((MotionDetectionInternalEventArgs)args).Buffer;
        }

        internal static int GetMotionDetectionSimilarity(object args)
        {
            return ((MotionDetectionInternalEventArgs)args).Similarity;
        }

        /// <summary>
        /// Reads Count on a List&lt;string&gt;; after ClearStringList this returns 0.
        /// </summary>
        internal static int GetStringListCount(object list)
        {
            return ((List<string>)list).Count;
        }

        internal static void SetWmv8ProfileName(object profile, object name)
        {
            ((DSWMV8Profile)profile).Name = (string)name;
        }

        internal static void SetWmv8ProfileDescription(object profile, object description)
        {
            ((DSWMV8Profile)profile).Description = (string)description;
        }

        internal static void SetWmv8ProfileId(object profile, Guid id)
        {
            ((DSWMV8Profile)profile).ID = id;
        }

        /// <summary>
        /// Application.DoEvents processes every queued window message on the calling thread, so
        /// other event handlers can run re-entrantly before it returns.
        /// </summary>
        internal static void ProcessPendingWindowsMessages()
        {
            Application.DoEvents();
        }

        /// <summary>
        /// BeginInvoke queues the delegate on the control's UI thread and returns an IAsyncResult
        /// immediately. It throws InvalidOperationException if the control's window handle has not
        /// been created. args is cast to object[], so a single argument must be wrapped in an
        /// array.
        /// </summary>
        internal static object BeginControlInvoke(object control, object method, object args)
        {
            return ((Control)control).BeginInvoke((Delegate)method, (object[])args);
        }

        internal static int GetVideoFrameBufferHeight(object args)
        {
            return ((VideoFrameBufferEventArgs2)args).Height;
        }

        /// <summary>
        /// Only a pointer and the dimensions cross this call, so the buffer's actual size is not
        /// checked at this layer.
        /// </summary>
        internal static void DrawUncompressedImage(IntPtr handle, int x, int y, IntPtr buffer, int width, int height)
        {
            DSHelper.DrawUncImage(handle, x, y, buffer, width, height);
        }

        internal static IntPtr GetVideoFrameBufferPointer(object args)
        {
            return ((VideoFrameBufferEventArgs2)args).Buffer;
        }

        /// <summary>
        /// Copies length bytes from the native pointer into the array, starting at startIndex.
        /// Marshal.Copy throws ArgumentOutOfRangeException when startIndex + length exceeds the
        /// array length. For example, a 1000-byte array with startIndex 10 accepts at most 990
        /// bytes.
        /// </summary>
        internal static void CopyBufferToManaged(IntPtr source, object destination, int startIndex, int length)
        {
            Marshal.Copy(source, (byte[])destination, startIndex, length);
        }

        /// <summary>
        /// BufferLen, Height and Buffer are read as VideoFrameBufferEventArgs2, while
        /// GetVideoFrameUpdateData casts to VideoFrameBufferEventArgs. One args object can serve
        /// both only if its runtime type satisfies both casts.
        /// </summary>
        internal static int GetVideoFrameBufferLength(object args)
        {
            return ((VideoFrameBufferEventArgs2)args).BufferLen;
        }

        internal static bool GetVideoFrameUpdateData(object args)
        {
            return ((VideoFrameBufferEventArgs)args).UpdateData;
        }

        /// <summary>
        /// Mirrors CopyBufferToManaged with the same bounds rule, applied here to the source array:
        /// startIndex + length must not exceed its length.
        /// </summary>
        internal static void CopyManagedToBuffer(object source, int startIndex, IntPtr destination, int length)
        {
            Marshal.Copy((byte[])source, startIndex, destination, length);
        }

        internal static void DisposeImage(object image)
        {
            ((Image)image).Dispose();
        }

        /// <summary>
        /// Reads only the UpdateData flag of the bitmap event arguments; acting on it is up to the
        /// caller.
        /// </summary>
        internal static bool GetVideoFrameBitmapUpdateData(object args)
        {
            return ((VideoFrameBitmapEventArgs)args).UpdateData;
        }

        internal static object GetOnVideoFrameBitmapText()
        {
            return Resources.Resources.OnVideoFrameBitmap;
        }

        internal static bool AreIntPtrsDifferent(IntPtr first, IntPtr second)
        {
            return first != second;
        }

        internal static PixelFormat GetImagePixelFormat(object image)
        {
            return ((Image)image).PixelFormat;
        }

        internal static int GetImageWidth(object image)
        {
            return ((Image)image).Width;
        }

        /// <summary>
        /// Clipboard.SetImage requires a single-threaded apartment thread and throws
        /// ThreadStateException otherwise.
        /// </summary>
        internal static void SetClipboardImage(object image)
        {
            Clipboard.SetImage((Image)image);
        }

        /// <summary>
        /// A null argument casts to a null string, so this returns true for null as well as for an
        /// empty string. A non-string argument throws InvalidCastException instead.
        /// </summary>
        internal static bool IsNullOrEmptyString(object value)
        {
            return string.IsNullOrEmpty((string)value);
        }

        /// <summary>
        /// The shared ImageFormat instances are returned as object, so they can be handed to
        /// SaveImageToFile, which casts them back to ImageFormat.
        /// </summary>
        internal static object GetBmpImageFormat()
        {
            return ImageFormat.Bmp;
        }

        internal static object GetJpegImageFormat()
        {
            return ImageFormat.Jpeg;
        }

        internal static object GetGifImageFormat()
        {
            return ImageFormat.Gif;
        }

        /// <summary>
        /// Accepts any IDisposable; a value that does not implement it throws InvalidCastException
        /// rather than being skipped.
        /// </summary>
        internal static void DisposeObject(object value)
        {
            ((IDisposable)value).Dispose();
        }

        /// <summary>
        /// Image.Save throws ExternalException when GDI+ cannot encode or write the file.
        /// </summary>
        internal static void SaveImageToFile(object image, object fileName, object format)
        {
            ((Image)image).Save((string)fileName, (ImageFormat)format);
        }

        /// <summary>
        /// Returns the Param array of the EncoderParameters so the caller can assign
        /// EncoderParameter entries into its slots.
        /// </summary>
        internal static object GetEncoderParameterArray(object parameters)
        {
            return ((EncoderParameters)parameters).Param;
        }

        internal static void DisposeEncoderParameters(object parameters)
        {
            ((EncoderParameters)parameters).Dispose();
        }

        /// <summary>
        /// This and the two matrix setters below each assign one DSVideoEffectsPro property
        /// directly, with no range check on the matrix sizes here.
        /// </summary>
        internal static void SetVideoEffectsMotionBlue(object effects, bool value)
        {
            ((DSVideoEffectsPro)effects).MotionBlue = value;
        }

        internal static void SetVideoEffectsMotionMatrixWidth(object effects, int value)
        {
            ((DSVideoEffectsPro)effects).MotionMatrixWidth = value;
        }

        internal static void SetVideoEffectsMotionMatrixHeight(object effects, int value)
        {
            ((DSVideoEffectsPro)effects).MotionMatrixHeight = value;
        }

        /// <summary>
        /// Takes the owner window handle along with the filter name, category and page.
        /// CheckFilterHasPropertyPage accepts the same name, category and page, so a caller can
        /// check first and then show the page.
        /// </summary>
        internal static void ShowDsFilterPropertyPage(IntPtr parentHandle, object filterName, Guid category, VFPropertyPage page)
        {
            DSHelper.ShowFilterPropertyPage(parentHandle, (string)filterName, category, page);
        }

        internal static bool CheckFilterHasPropertyPage(object filterName, Guid category, VFPropertyPage page)
        {
            return DSHelper.HaveFilterPropertyPage((string)filterName, category, page);
        }

        /// <summary>
        /// DsDevice.GetDevicesOfCat returns a DsDevice[] for the category GUID, which is the array
        /// type that FilterExistsInDevices casts to.
        /// </summary>
        internal static object GetDevicesOfCategory(Guid category)
        {
            return DsDevice.GetDevicesOfCat(category);
        }

        /// <summary>
        /// GC.SuppressFinalize stops the runtime from running value's finalizer and throws
        /// ArgumentNullException for null.
        /// </summary>
        internal static void SuppressObjectFinalization(object value)
        {
            GC.SuppressFinalize(value);
        }

        /// <summary>
        /// StartTime takes a long, while Track and StartValue take ints; values are assigned to
        /// VFAudioFade as given, without unit conversion.
        /// </summary>
        internal static void SetAudioFadeStartTime(object fade, long value)
        {
            ((VFAudioFade)fade).StartTime = value;
        }

        internal static void SetAudioFadeTrack(object fade, int value)
        {
            ((VFAudioFade)fade).Track = value;
        }

        internal static void SetAudioFadeStartValue(object fade, int value)
        {
            ((VFAudioFade)fade).StartValue = value;
        }

        internal static void SetAudioOutputVolume(object output, int value)
        {
            ((DSAudioOutput)output).Volume = value;
        }

        /// <summary>
        /// ArrayList.Add returns the zero-based index of the new entry, for example 3 when the list
        /// already held three items.
        /// </summary>
        internal static int AddToArrayList(object list, object item)
        {
            return ((ArrayList)list).Add(item);
        }

        /// <summary>
        /// Returns the HRESULT of IEnumMoniker.Next: 0 (S_OK) when all count monikers were fetched,
        /// and 1 (S_FALSE) when fewer remained. COM allows fetched to be IntPtr.Zero only when
        /// count is 1.
        /// </summary>
        internal static int EnumMonikerNext(object enumerator, int count, object monikers, IntPtr fetched)
        {
            return ((System.Runtime.InteropServices.ComTypes.IEnumMoniker)enumerator).Next(count, (System.Runtime.InteropServices.ComTypes.IMoniker[])monikers, fetched);
        }

        /// <summary>
        /// The name and CLSID are both cast to string, so the CLSID travels in text form. The bool
        /// from VFMeritManager is returned unchanged.
        /// </summary>
        internal static bool SetFilterMeritValue(object meritManager, object filterName, object filterClsid, uint merit)
        {
            return ((VFMeritManager)meritManager).SetFilterMerit((string)filterName, (string)filterClsid, merit);
        }

        internal static bool FilterExistsInDevices(object devices, object filterName)
        {
            return DSHelper.FilterExists((DsDevice[])devices, (string)filterName);
        }

        /// <summary>
        /// The width, height and color setters each write one VFStream property with no validation
        /// here.
        /// </summary>
        internal static void SetStreamWidth(object stream, int value)
        {
            ((VFStream)stream).Width = value;
        }

        internal static void SetStreamHeight(object stream, int value)
        {
            ((VFStream)stream).Height = value;
        }

        internal static void SetStreamColor(object stream, Color value)
        {
            ((VFStream)stream).Color = value;
        }

        internal static void ClearStreamList(object list)
        {
            ((List<VFStream>)list).Clear();
        }

        /// <summary>
        /// IMediaControl.Pause returns an HRESULT. S_FALSE (1) means the graph has not yet finished
        /// moving to the paused state, so a non-zero result is not by itself a failure.
        /// </summary>
        internal static int PauseMediaControl(object mediaControl)
        {
            return ((IMediaControl)mediaControl).Pause();
        }

        /// <summary>
        /// Start and stop times are longs, while the picture-in-picture setters below take ints;
        /// all of them only assign VFTransition properties.
        /// </summary>
        internal static void SetTransitionStartTime(object transition, long value)
        {
            ((VFTransition)transition).StartTime = value;
        }

        internal static void SetTransitionStopTime(object transition, long value)
        {
            ((VFTransition)transition).StopTime = value;
        }

        internal static void SetTransitionPipHeight(object transition, int value)
        {
            ((VFTransition)transition).PIPHeight = value;
        }

        internal static void SetTransitionPipOffsetX(object transition, int value)
        {
            ((VFTransition)transition).PIPOffsetX = value;
        }

        internal static void SetTransitionPipSourceWidth(object transition, int value)
        {
            ((VFTransition)transition).PIPSrcWidth = value;
        }

        internal static void SetTransitionPipSourceOffsetX(object transition, int value)
        {
            ((VFTransition)transition).PIPSrcOffsetX = value;
        }

        internal static object GetDeviceFriendlyName(object device)
        {
            return ((DsDevice)device).FriendlyName;
        }

        /// <summary>
        /// string.IndexOf(string) is culture-sensitive. It returns 0 for an empty value and -1 when
        /// the value is not found, and throws ArgumentNullException for a null value.
        /// </summary>
        internal static int IndexOfSubstring(object text, object value)
        {
            return ((string)text).IndexOf((string)value);
        }

        /// <summary>
        /// Casts to string and returns ChkStr's int result; CheckStringValueEx does the same
        /// through ChkStrEx.
        /// </summary>
        internal static int CheckStringValue(object value)
        {
            return ChkStr((string)value);
        }

        internal static int CheckStringValueEx(object value)
        {
            return ChkStrEx((string)value);
        }

        internal static object GetExceptionMessage(object exception)
        {
            return ((Exception)exception).Message;
        }

        /// <summary>
        /// WriteLine appends the writer's NewLine after the text.
        /// </summary>
        internal static void WriteTextLine(object writer, object line)
        {
            ((TextWriter)writer).WriteLine((string)line);
        }

        /// <summary>
        /// Close releases the writer, so any later write on it throws ObjectDisposedException.
        /// </summary>
        internal static void CloseTextWriter(object writer)
        {
            ((TextWriter)writer).Close();
        }

        /// <summary>
        /// File.Exists returns false rather than throwing for a null, empty or invalid path, and
        /// also when the caller lacks permission.
        /// </summary>
        internal static bool FileExistsAt(object path)
        {
            return File.Exists((string)path);
        }

        /// <summary>
        /// File.Delete does not throw when the file is missing. It does throw when the directory is
        /// missing, or when the file is in use or read-only.
        /// </summary>
        internal static void DeleteFileAt(object path)
        {
            File.Delete((string)path);
        }

        internal static object GetExceptionTextResource()
        {
            return Resources.Resources.ExceptionText;
        }

        /// <summary>
        /// List.Clear sets Count to 0 but keeps the allocated capacity.
        /// </summary>
        internal static void ClearStringList(object list)
        {
            ((List<string>)list).Clear();
        }
    }
}
