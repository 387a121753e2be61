/*
 * Tears down the VideoEditSlave's DirectShow graph, editing timeline, encoders, renderers, pins,
 * effects and display, and returns the instance to an idle state. Clear detaches event handlers
 * first, then releases members roughly from display, event worker and timer through encoders,
 * graph interfaces, renderers and pins, and ends with effects, tracks, a host repaint and the
 * current frame. Nearly every release has its own empty catch, so one failing member does not stop
 * the rest. Fields are set to null after release, so later steps and repeated calls skip them
 * where a null check guards them.
 */
using System;
using System.Runtime.CompilerServices;
using VisioForge.MediaFramework.Classes;
using VisioForge.MediaFramework.DS;

namespace VisioForge.VideoEdit {
    public sealed partial class VideoEditSlave : IDisposable {
        /// <summary>
        /// NoInlining only stops the JIT from inlining Clear into its callers; it keeps Clear as
        /// its own stack frame and does not change what the teardown does.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Clear() {
            // The outer try swallows anything thrown by the steps that have no catch of their own:
            // RemoveHandlers, the timeline block and the audio effect calls. Such an exception
            // ends Clear at that point without any error, leaving every later member still set and
            // unreleased.
            try {
                // Reset before anything that can throw, so the duration and status read zero and
                // free even if teardown stops early.
                FDuration = 0L;
                Status = Types.VFVideoEditStatus.Free;
                // Runs before any member is released. Unlike most steps it has no catch of its
                // own, so a throw here skips the whole teardown, although status and duration are
                // already reset.
                RemoveHandlers();
                try {
                    // Each guarded block follows one pattern: a null check, a type-specific clear,
                    // a dispose, then nulling the field. If Clear or DisposeScreenCapture throws,
                    // the field stays set and the later block that resets WPFMap retries it with
                    // Dispose instead.
                    if (dsMainScreen != null) {
                        dsMainScreen.Clear();
                        DisposeScreenCapture(dsMainScreen);
                        dsMainScreen = null;
                    }
                } catch {
                }
                try {
                    // The event worker is passed to its clear helper as it is and the field is not
                    // nulled, so it survives Clear.
                    ClearEventWorker(FEventWorker);
                } catch {
                }
                try {
                    // The progress timer is disposed and nulled here, before the encoders and
                    // graph are released further down.
                    if (FProgressTimer != null){
                        DisposeTimer(FProgressTimer);
                        FProgressTimer = null;
                    }
                } catch {
                }
                try {
                    // The same four-step pattern applies, with ClearFfmpegEncoder as the
                    // type-specific clear; keep this pairing if the encoder field's type changes.
                    if (dsFFMPEG != null){
                        ClearFfmpegEncoder(dsFFMPEG);
                        dsFFMPEG.Dispose();
                        dsFFMPEG = null;
                    }
                } catch {
                }
                // Timeline groups are cleared before the timeline's COM reference is released.
                // This block has no catch of its own, so a throw here reaches the outer catch and
                // skips every remaining release, including the graph, renderers and pins.
                if (dsTimeline != null) {
                    ClearTimelineGroups(dsTimeline);
                    DSHelper.ReleaseCOM(dsTimeline);
                    dsTimeline = null;
                }
                try {
                    if (dsFilterGraph != null){
                        // Filters are removed while the graph reference is still held. The graph
                        // object itself is released much later, after the pins and renderers, so
                        // this call only empties it.
                        FilterGraphTools.RemoveAllFilters(dsFilterGraph);
                    }
                } catch {
                }
                try {
                    // From here on, interface fields are released through either
                    // DSHelper.ReleaseCOM or ReleaseComObject and then nulled. Each field keeps
                    // the helper it uses here.
                    DSHelper.ReleaseCOM(dsMediaControl);
                    dsMediaControl = null;
                } catch {
                }
                try {
                    ReleaseComObject(dsMediaSeeking);
                    dsMediaSeeking = null;
                } catch {
                }
                try {
                    ReleaseComObject(dsTimeline);
                    dsTimeline = null;
                } catch {
                }
                try {
                    DSHelper.ReleaseCOM(dsVideoGroup);
                    dsVideoGroup = null;
                } catch {
                }
                try {
                    DSHelper.ReleaseCOM(dsVideoGroupObj);
                    dsVideoGroupObj = null;
                } catch {
                }
                try {
                    DSHelper.ReleaseCOM(dsSource);
                    dsSource = null;
                } catch {
                }
                try {
                    ReleaseComObject(dsSourceObj);
                    dsSourceObj = null;
                } catch {
                }
                try {
                    if (dsAudioSampleGrabberMain != null){
                        ClearSampleGrabber(dsAudioSampleGrabberMain);
                        DisposeSimpleFilter(dsAudioSampleGrabberMain);
                        dsAudioSampleGrabberMain = null;
                    }
                } catch {
                }
                try {
                    // Audio renderers 1 to 8 each use their own pairing of clear call
                    // (ClearAudioOutput or the member's Clear) and dispose call (Dispose or
                    // DisposeSimpleFilter). Keep the pair a renderer uses when changing its code.
                    if (dsAudioRenderer1 != null){
                        ClearAudioOutput(dsAudioRenderer1);
                        dsAudioRenderer1.Dispose();
                        dsAudioRenderer1 = null;
                    }
                } catch {
                }
                try {
                    if (dsAudioRenderer2 != null){
                        ClearAudioOutput(dsAudioRenderer2);
                        dsAudioRenderer2.Dispose();
                        dsAudioRenderer2 = null;
                    }
                } catch {
                }
                try {
                    if (dsAudioRenderer3 != null){
                        ClearAudioOutput(dsAudioRenderer3);
                        DisposeSimpleFilter(dsAudioRenderer3);
                        dsAudioRenderer3 = null;
                    }
                } catch {
                }
                try {
                    if (dsAudioRenderer4 != null){
                        dsAudioRenderer4.Clear();
                        DisposeSimpleFilter(dsAudioRenderer4);
                        dsAudioRenderer4 = null;
                    }
                } catch {
                }
                try {
                    if (dsAudioRenderer5 != null){
                        ClearAudioOutput(dsAudioRenderer5);
                        DisposeSimpleFilter(dsAudioRenderer5);
                        dsAudioRenderer5 = null;
                    }
                } catch {
                }
                try {
                    if (dsAudioRenderer6 != null){
                        dsAudioRenderer6.Clear();
                        DisposeSimpleFilter(dsAudioRenderer6);
                        dsAudioRenderer6 = null;
                    }
                } catch {
                }
                try {
                    if (dsAudioRenderer7 != null){
                        dsAudioRenderer7.Clear();
                        DisposeSimpleFilter(dsAudioRenderer7);
                        dsAudioRenderer7 = null;
                    }
                } catch {
                }
                try {
                    if (dsAudioRenderer8 != null){
                        ClearAudioOutput(dsAudioRenderer8);
                        dsAudioRenderer8.Dispose();
                        dsAudioRenderer8 = null;
                    }
                } catch {
                }
                try {
                    if (dsColorConvEff != null){
                        ClearBaseFilter(dsColorConvEff);
                        dsColorConvEff.Dispose();
                        dsColorConvEff = null;
                    }
                } catch {
                }
                try {
                    if (dsRotate != null){
                        dsRotate.Clear();
                        dsRotate.Dispose();
                        dsRotate = null;
                    }
                } catch {
                }
                try {
                    if (dsWMEnc != null){
                        // The WMV encoder is cleared through its helper, disposed as a simple
                        // filter and nulled like the other encoder filters.
                        ClearWmvEncoder(dsWMEnc);
                        DisposeSimpleFilter(dsWMEnc);
                        dsWMEnc = null;
                    }
                } catch {
                }
                try {
                    // The audio group, track and composition objects are released one by one, each
                    // in its own catch, so a failing release does not leave later ones held.
                    ReleaseComObject(dsAudioGroupObj);
                    dsAudioGroupObj = null;
                } catch {
                }
                try {
                    ReleaseComObject(dsAudioGroup);
                    dsAudioGroup = null;
                } catch {
                }
                try {
                    ReleaseComObject(dsAudioTrackObj);
                    dsAudioTrackObj = null;
                } catch {
                }
                try {
                    DSHelper.ReleaseCOM(dsAudioTrack);
                    dsAudioTrack = null;
                } catch {
                }
                try {
                    ReleaseComObject(dsAudioComp);
                    dsAudioComp = null;
                } catch {
                }
                try {
                    // Output pins are released after the renderers and encoders that were built on
                    // them, and before the capture builder and filter graph.
                    DSHelper.ReleaseCOM(dsVideoOutputPin);
                    dsVideoOutputPin = null;
                } catch {
                }
                try {
                    DSHelper.ReleaseCOM(dsAudioOutputPin1);
                    dsAudioOutputPin1 = null;
                } catch {
                }
                try {
                    ReleaseComObject(dsAudioOutputPin2);
                    dsAudioOutputPin2 = null;
                } catch {
                }
                try {
                    DSHelper.ReleaseCOM(dsAudioOutputPin3);
                    dsAudioOutputPin3 = null;
                } catch {
                }
                try {
                    ReleaseComObject(dsAudioOutputPin4);
                    dsAudioOutputPin4 = null;
                } catch {
                }
                try {
                    ReleaseComObject(dsAudioOutputPin5);
                    dsAudioOutputPin5 = null;
                } catch {
                }
                try {
                    DSHelper.ReleaseCOM(dsAudioOutputPin6);
                    dsAudioOutputPin6 = null;
                } catch {
                }
                try {
                    DSHelper.ReleaseCOM(dsAudioOutputPin7);
                    dsAudioOutputPin7 = null;
                } catch {
                }
                try {
                    ReleaseComObject(dsAudioOutputPin8);
                    dsAudioOutputPin8 = null;
                } catch {
                }
                try {
                    // WPFMap is reset to zero before the screen is touched. dsMainScreen is
                    // normally already null from the first block, so this branch only runs when
                    // that block threw before nulling it, and it finishes the job with Dispose.
                    WPFMap = IntPtr.Zero;
                    if (dsMainScreen != null){
                        dsMainScreen.Clear();
                        dsMainScreen.Dispose();
                        dsMainScreen = null;
                    }
                } catch {
                }
                try {
                    // The capture builder, filter graph and graph builder are released only after
                    // their filters were removed and the control and seeking interfaces were
                    // released above.
                    DSHelper.ReleaseCOM(dsCaptureBuilder);
                    dsCaptureBuilder = null;
                } catch {
                }
                try {
                    DSHelper.ReleaseCOM(dsFilterGraph);
                    dsFilterGraph = null;
                } catch {
                }
                try {
                    ReleaseComObject(dsGraphBuilder);
                    dsGraphBuilder = null;
                } catch {
                }
                try {
                    // The DES video track list is cleared through its helper, but the field itself
                    // is kept and not nulled.
                    ClearDesTracks(FDESVideoTracks);
                } catch {
                }
                try {
                    // The video tee, custom encoder, DV, ACM, LAME, Ogg Vorbis, AVI and WebM
                    // encoders each get the same null check, clear, dispose and null sequence,
                    // isolated by its own catch.
                    if(dsVideoTee != null) {
                        dsVideoTee.Clear();
                        dsVideoTee.Dispose();
                        dsVideoTee = null;
                    }
                } catch {
                }
                try {
                    if (dsCustomEncoder != null){
                        ClearCustomEncoder(dsCustomEncoder);
                        dsCustomEncoder.Dispose();
                        dsCustomEncoder = null;
                    }
                } catch {
                }
                try {
                    if (dsDVEnc != null){
                        dsDVEnc.Clear();
                        DisposeSimpleFilter(dsDVEnc);
                        dsDVEnc = null;
                    }
                } catch {
                }
                try {
                    if (acmEncoder != null){
                        acmEncoder.Clear();
                        DisposeSimpleFilter(acmEncoder);
                        acmEncoder = null;
                    }
                } catch {
                }
                try {
                    if (dsLameEnc != null){
                        ClearLameEncoder(dsLameEnc);
                        dsLameEnc.Dispose();
                        dsLameEnc = null;
                    }
                } catch {
                }
                try {
                    if (dsOggVorbis != null){
                        ClearOggVorbisEncoder(dsOggVorbis);
                        dsOggVorbis.Dispose();
                        dsOggVorbis = null;
                    }
                } catch {
                }
                try {
                    if (dsAVIEnc != null)
                    {
                        ClearAviEncoder(dsAVIEnc);
                        dsAVIEnc.Dispose();
                        dsAVIEnc = null;
                    }
                } catch {
                }
                try {
                    if (dsWebMEnc != null){
                        dsWebMEnc.Clear();
                        DisposeSimpleFilter(dsWebMEnc);
                        dsWebMEnc = null;
                    }
                } catch {
                }
                try {
                    // Both video effect members are cleared, disposed and nulled, each with its
                    // own empty catch.
                    if (dsVideoEffects != null){
                        dsVideoEffects.Clear();
                        dsVideoEffects.Dispose();
                        dsVideoEffects = null;
                    }
                } catch { }
                try {
                    if (dsVideoEffects2 != null)
                    {
                        ClearVideoEffects2(dsVideoEffects2);
                        DisposeSimpleFilter(dsVideoEffects2);
                        dsVideoEffects2 = null;
                    }
                } catch { }
                // These eight audio effect calls have no catch of their own. A throw in any of
                // them ends Clear through the outer catch, so the effect objects, tracks, host
                // repaint and frame disposal below are skipped. The effect fields are cleared but
                // not nulled, so they stay on the instance.
                ClearAudioEffects(dsAudioEffects1);
                ClearAudioEffects(dsAudioEffects2);
                dsAudioEffects3.Clear();
                dsAudioEffects4.Clear();
                ClearAudioEffects(dsAudioEffects5);
                dsAudioEffects6.Clear();
                ClearAudioEffects(dsAudioEffects7);
                dsAudioEffects8.Clear();
                try {
                    // The effect object, effectable interface and the first, transition and last
                    // video tracks are released and nulled, each isolated by its own catch.
                    ReleaseComObject(dsEffectObj);
                    dsEffectObj = null;
                } catch {
                }
                try {
                    DSHelper.ReleaseCOM(dsEffectable);
                    dsEffectable = null;
                } catch {
                }
                try {
                    ReleaseComObject(dsFirstVideoTrack);
                    dsFirstVideoTrack = null;
                } catch {
                }
                try {
                    ReleaseComObject(dsTransVideoTrack);
                    dsTransVideoTrack = null;
                } catch {
                }
                try {
                    DSHelper.ReleaseCOM(dsLastVideoTrack);
                    dsLastVideoTrack = null;
                } catch {
                }
                try {
                    DSHelper.ReleaseCOM(dsSourceObj);
                    dsSourceObj = null;
                } catch {
                }
                try {
                    if (FHost != null){
                        // Invalidating the host asks it to redraw now that the screen and
                        // renderers are gone.
                        FHost.Invalidate();
                    }
                } catch {
                }
                try {
                    if (FCurrentFrame != null){
                        // The current frame is disposed last and nulled, so a repeated Clear skips
                        // it.
                        FCurrentFrame.Dispose();
                        FCurrentFrame = null;
                    }
                } catch {
                }
            } catch {
            }
        }
    }
}
