/*
 * Builds and manages the list of timed video transitions held in FTransitions. Each add method
 * fills a new VFTransition with start and stop times, an ID and effect settings, then appends it,
 * and Video_Transition_Clear empties the list. The three general adders return early when their
 * FeatureGate flag is set, while the fade and PIP adders have no such check. Dispose(bool) clears
 * the slave, then releases the audio-effect objects, the current frame and the event worker, and
 * drops the WMV profile. Static helpers grab a frame from a file and check a 24-character key
 * against a four-hex-digit checksum made from its first 20 characters.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Collections.Generic;

using VisioForge.MediaFramework;
using VisioForge.MediaFramework.Classes;

namespace VisioForge.VideoEdit
{
    /// <summary>
    /// VisioForge.VideoEdit Slave component. Used to add VideoEdit functionality to other components.
    /// </summary>
    public sealed partial class VideoEditSlave : IDisposable
    {
        #region Public methods

        /// <summary>
        /// Add transition.
        /// </summary>
        /// <param name="startTime">Start time.</param>
        /// <param name="stopTime">Stop time.</param>
        /// <param name="id">Transition ID.</param>
        /// <param name="reverse">Execute reverse effect.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Video_Transition_Add(int startTime, int stopTime, int id, bool reverse)
        {
            // When the gate flag is set, the call returns before any record is built, so the list
            // is unchanged and the caller gets no signal.
            if (FeatureGate.StringTable.GetFlag(316))
            {
                return;
            }

            // Any exception from a property setter or from FTransitions.Add is swallowed; the
            // transition is then simply not added and the caller is not told.
            try
            {
                VFTransition transition = new VFTransition();

                transition.StartTime = startTime;
                transition.StopTime = stopTime;
                transition.ID = id;

                // Defaults: a black border with zero softness and width, no offset, no
                // replication, and scale 1.0 on both axes.
                transition.BorderColor = Color.Black;
                transition.BorderSoftness = 0;
                transition.BorderWidth = 0;

                transition.OffsetX = 0;
                transition.OffsetY = 0;

                transition.ReplicateX = 0;
                transition.ReplicateY = 0;

                transition.ScaleX = 1.0;
                transition.ScaleY = 1.0;

                // Both fade percentages are -1 here and in the other two general adders, whereas
                // the fade adders store caller-supplied percentages; the fade color is black
                // either way.
                transition.FadeInPerc = -1;
                transition.FadeOutPerc = -1;
                transition.FadeColor = Color.Black;

                // This is the only place in this overload where the caller's reverse flag is used;
                // the overload without border parameters still takes it.
                transition.Reverse = reverse;

                FTransitions.Add(transition);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Add transition.
        /// </summary>
        /// <param name="startTime">Start time.</param>
        /// <param name="stopTime">Stop time.</param>
        /// <param name="id">Transition ID.</param>
        /// <param name="borderColor">Border color.</param>
        /// <param name="borderSoftness">Border softness.</param>
        /// <param name="borderWidth">Border width.</param>
        /// <param name="offsetX">Offset X.</param>
        /// <param name="offsetY">Offset Y.</param>
        /// <param name="replicateX">Replicate X.</param>
        /// <param name="replicateY">Replicate Y.</param>
        /// <param name="scaleX">Scale X.</param>
        /// <param name="scaleY">Scale Y.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Video_Transition_Add(int startTime, int stopTime, int id, Color borderColor, int borderSoftness, int borderWidth, int offsetX, int offsetY, int replicateX, int replicateY, int scaleX, int scaleY)
        {
            // This overload checks its own gate flag, separate from the other two general adders,
            // so one overload can be disabled while the others still add records.
            if (FeatureGate.StringTable.GetFlag(320))
            {
                return;
            }

            try
            {
                VFTransition transition = new VFTransition();

                transition.StartTime = startTime;
                transition.StopTime = stopTime;
                transition.ID = id;

                // The caller's values are stored as given, with no range checks.
                transition.BorderColor = borderColor;
                transition.BorderSoftness = borderSoftness;
                transition.BorderWidth = borderWidth;

                transition.OffsetX = offsetX;
                transition.OffsetY = offsetY;

                transition.ReplicateX = replicateX;
                transition.ReplicateY = replicateY;

                // scaleX and scaleY are ints here and convert implicitly to the scale properties,
                // so this overload can only pass whole scales such as 1 or 2, never 1.5.
                transition.ScaleX = scaleX;
                transition.ScaleY = scaleY;

                transition.FadeInPerc = -1;
                transition.FadeOutPerc = -1;
                transition.FadeColor = Color.Black;

                // Reverse is never assigned in this overload, so the record keeps whatever
                // VFTransition initializes it to.
                FTransitions.Add(transition);
            }
            catch
            {
            }
        }

        /// <summary>
        ///  Add transition.
        /// </summary>
        /// <param name="startTime">Start time.</param>
        /// <param name="stopTime">Stop time.</param>
        /// <param name="id">Transition ID.</param>
        /// <param name="borderColor">Border color.</param>
        /// <param name="borderSoftness">Border softness.</param>
        /// <param name="borderWidth">Border width.</param>
        /// <param name="offsetX">Offset X.</param>
        /// <param name="offsetY">Offset Y.</param>
        /// <param name="replicateX">Replicate X.</param>
        /// <param name="replicateY">Replicate Y.</param>
        /// <param name="scaleX">Scale X.</param>
        /// <param name="scaleY">Scale Y.</param>
        /// <param name="reverse">Execute reverse effect.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Video_Transition_Add(int startTime, int stopTime, int id, Color borderColor, int borderSoftness, int borderWidth, int offsetX, int offsetY, int replicateX, int replicateY, int scaleX, int scaleY, bool reverse)
        {
            // Same as the previous overload plus the reverse flag, behind yet another gate flag.
            if (FeatureGate.StringTable.GetFlag(324))
            {
                return;
            }

            try
            {
                VFTransition transition = new VFTransition();

                transition.StartTime = startTime;
                transition.StopTime = stopTime;
                transition.ID = id;

                transition.BorderColor = borderColor;
                transition.BorderSoftness = borderSoftness;
                transition.BorderWidth = borderWidth;

                transition.OffsetX = offsetX;
                transition.OffsetY = offsetY;

                transition.ReplicateX = replicateX;
                transition.ReplicateY = replicateY;

                transition.ScaleX = scaleX;
                transition.ScaleY = scaleY;

                transition.FadeInPerc = -1;
                transition.FadeOutPerc = -1;
                transition.FadeColor = Color.Black;

                transition.Reverse = reverse;

                FTransitions.Add(transition);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Add transition to complete fadein.
        /// </summary>
        /// <param name="startTime">Start time.</param>
        /// <param name="stopTime">Stop time.</param>
        /// <param name="color">Fade color.</param>
        /// <param name="startPerc">Start percentage.</param>
        /// <param name="stopPerc">Stop percentage.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Video_Transition_Add_FadeIn(int startTime, int stopTime, Color color, int startPerc, int stopPerc)
        {
            // No gate check and no argument validation, so a fade-in record is always attempted.
            try
            {
                VFTransition transition = new VFTransition();

                transition.StartTime = startTime;
                transition.StopTime = stopTime;
                // A fixed ID is used instead of a caller-chosen one; border, offset, replicate and
                // scale fields are not set and keep VFTransition's defaults.
                transition.ID = 900;

                transition.FadeColor = color;
                // startPerc goes to FadeInPerc and stopPerc to FadeOutPerc; the fade-out adder
                // maps them the same way, so the two kinds of record differ only in their ID.
                transition.FadeInPerc = startPerc;
                transition.FadeOutPerc = stopPerc;

                FTransitions.Add(transition);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Add transition to complete fadeout.
        /// </summary>
        /// <param name="startTime">Start time.</param>
        /// <param name="stopTime">Stop time.</param>
        /// <param name="color">Fade color.</param>
        /// <param name="startPerc">Start percentage.</param>
        /// <param name="stopPerc">Stop percentage.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Video_Transition_Add_FadeOut(int startTime, int stopTime, Color color, int startPerc, int stopPerc)
        {
            try
            {
                VFTransition transition = new VFTransition();

                transition.StartTime = startTime;
                transition.StopTime = stopTime;
                // Same as the fade-in adder except for this fixed ID.
                transition.ID = 901;

                transition.FadeColor = color;
                transition.FadeInPerc = startPerc;
                transition.FadeOutPerc = stopPerc;

                FTransitions.Add(transition);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Add video overlay to video output. PIP.
        /// </summary>
        /// <param name="startTime">Start time.</param>
        /// <param name="stopTime">Stop time.</param>
        /// <param name="left">Left position.</param>
        /// <param name="top">Top position.</param>
        /// <param name="width">Video width.</param>
        /// <param name="height">Video height.</param>
        /// <param name="srcLeft">Left position in source video.</param>
        /// <param name="srcTop">Top position in source video.</param>
        /// <param name="srcWidth">Video width in source video.</param>
        /// <param name="srcHeight">Video height in source video.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Video_Transition_Add_PIP(int startTime, int stopTime, int left, int top, int width, int height, int srcLeft, int srcTop, int srcWidth, int srcHeight)
        {
            // Like the fade adders, this has no gate check, and no rectangle is validated against
            // the source or output size.
            try
            {
                VFTransition transition = new VFTransition();

                transition.StartTime = startTime;
                transition.StopTime = stopTime;
                // A fixed ID, as with the fade records; only the PIP fields below are set, so
                // every other VFTransition field keeps its default.
                transition.ID = 1000;

                // Source offset
                transition.PIPSrcOffsetX = srcLeft;
                // The source rectangle (srcLeft, srcTop, srcWidth, srcHeight) picks the part of
                // the source video to take.
                transition.PIPSrcOffsetY = srcTop;

                // Source size
                transition.PIPSrcWidth = srcWidth;
                transition.PIPSrcHeight = srcHeight;

                // Destination position
                transition.PIPOffsetX = left;
                // The destination rectangle (left, top, width, height) places that part on the
                // output frame.
                transition.PIPOffsetY = top;

                // Destination size
                transition.PIPWidth = width;
                transition.PIPHeight = height;

                FTransitions.Add(transition);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Clear all video output transitions.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Video_Transition_Clear()
        {
            try
            {
                // Fade and PIP records share this list, so they are removed too.
                FTransitions.Clear();
            }
            catch
            {
            }
        }

        /// <summary>
        /// 	Retrieves a image from specified position from the video.
        /// </summary>
        /// <param name="filename">File for thumbnail creator.</param>
        /// <param name="time">Time for thumbnail.</param>
        /// <returns>Result bitmap.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Bitmap Helpful_GetFrameFromFile(string filename, int time)
        {
            // Not wrapped in try, so exceptions from VideoInformation reach the caller; if the
            // returned image is not a Bitmap the explicit cast throws InvalidCastException, and a
            // null result passes through as null.
            return (Bitmap)VideoInformation.GetFrameFromFile(filename, time);
        }
        #endregion

        #region Protected methods
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Dispose(bool disposing)
        {
            // When this flag is set, nothing below runs and none of the resources are released.
            if (FeatureGate.StringTable.GetFlag(328))
            {
                return;
            }

            // Clear runs first and outside any try, so an exception from it propagates and skips
            // every release step that follows.
            Clear();

            try
            {
                // Each resource gets its own try so that a failing Dispose does not stop the rest;
                // setting the field to null afterwards makes a second call skip objects already
                // released.
                if (dsAudioEffects1 != null)
                {
                    dsAudioEffects1.Dispose();
                    dsAudioEffects1 = null;
                }
            }
            catch
            {
            }

            try
            {
                if (dsAudioEffects2 != null)
                {
                    dsAudioEffects2.Dispose();
                    dsAudioEffects2 = null;
                }
            }
            catch
            {
            }

            try
            {
                if (dsAudioEffects3 != null)
                {
                    dsAudioEffects3.Dispose();
                    dsAudioEffects3 = null;
                }
            }
            catch
            {
            }

            try
            {
                if (dsAudioEffects4 != null)
                {
                    dsAudioEffects4.Dispose();
                    dsAudioEffects4 = null;
                }
            }
            catch
            {
            }

            try
            {
                if (dsAudioEffects5 != null)
                {
                    dsAudioEffects5.Dispose();
                    dsAudioEffects5 = null;
                }
            }
            catch
            {
            }

            try
            {
                if (dsAudioEffects6 != null)
                {
                    dsAudioEffects6.Dispose();
                    dsAudioEffects6 = null;
                }
            }
            catch
            {
            }

            try
            {
                if (dsAudioEffects7 != null)
                {
                    dsAudioEffects7.Dispose();
                    dsAudioEffects7 = null;
                }
            }
            catch
            {
            }

            try
            {
                if (dsAudioEffects8 != null)
                {
                    dsAudioEffects8.Dispose();
                    dsAudioEffects8 = null;
                }
            }
            catch
            {
            }

            try
            {
                // The current frame is released after all eight audio-effect objects, following
                // the same null-check, Dispose and null pattern.
                if (FCurrentFrame != null)
                {
                    FCurrentFrame.Dispose();
                    FCurrentFrame = null;
                }
            }
            catch
            {
            }

            try
            {
                // The event worker is released last among the disposed objects.
                if (FEventWorker != null)
                {
                    FEventWorker.Dispose();
                    FEventWorker = null;
                }
            }
            catch
            {
            }

            try
            {
                // The WMV profile is only dereferenced, not disposed.
                if (FWMVProfile != null)
                {
                    FWMVProfile = null;
                }
            }
            catch
            {
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static byte GetSDByte(long seed, byte a, byte b, byte c)
        {
            // Returns a byte mixed from shifted copies of seed, or 0 if anything inside throws.
            byte ret = default(byte);

            try
            {
                // Reducing a to 0..24 and b to 0..2 keeps both shift counts small.
                a %= 25;
                b %= 3;

                // The parity of a picks the mask: odd a ANDs (seed >> b) with c, even a ORs it
                // with c; either way the result is XORed with the low byte of seed >> a and cut to
                // its low 8 bits. Example: seed 0x1234, a 4, b 0, c 1 gives 0x23 ^ 0x1235 =
                // 0x1216, returned as 0x16.
                if (a % 2 != 0)
                {
                    ret = (byte)(((seed >> a) & 0xff) ^ ((seed >> b) & c));
                }
                else
                {
                    ret = (byte)(((seed >> a) & 0xff) ^ ((seed >> b) | c));
                }
            }
            catch
            {
                ret = (byte)0;
            }

            return ret;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Localizable(false)]
        private static string GetSDByteStr(string s)
        {
            // Computes a two-part running checksum of s and returns it as uppercase hex, or an
            // empty string if anything throws, such as a null s.
            ushort xor = default(ushort);
            string ret = default(string);

            try
            {
                ushort x = 0x56;
                ushort y = 0xAF;

                for (int i = 0; i < s.Length; i++)
                {
                    // Each character is cut to its low byte before adding; subtracting 0xff on
                    // overflow keeps y in 1..255, and x is kept at most 255 the same way.
                    y += (byte)(s[i]);

                    if (y > 0xff)
                    {
                        y -= 0xff;
                    }

                    // x accumulates the running values of y, so it depends on character order as
                    // well as content; y alone depends only on the characters.
                    x += y;

                    if (x > 0xff)
                    {
                        x -= 0xff;
                    }
                }

                // x forms the high byte and y the low byte. Example: for "A" (0x41), y = 0xAF +
                // 0x41 = 0xF0 and x = 0x56 + 0xF0 = 0x146, reduced to 0x47, giving "47F0". The "X"
                // format does not pad, so an x below 0x10 yields only three digits.
                xor = (ushort)((x << 8) + y);
                ret = xor.ToString("X").ToUpperInvariant();
            }
            catch
            {
                ret = string.Empty;
            }

            return ret;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Localizable(false)]
        private static bool VerifyKey(string key)
        {
            string a = default(string);
            bool b = default(bool);

            try
            {
                // Every occurrence of a separator string from the gate table is removed and the
                // rest is uppercased, so separators and letter case in the input do not matter.
                string x = key.Replace(FeatureGate.StringTable.GetString(16480), string.Empty).ToUpperInvariant();

                // Only keys that are exactly 24 characters after normalizing are checked; any
                // other length is rejected.
                if (x.Length == 24)
                {
                    // The last four characters are the expected checksum; the remaining 20 are
                    // what GetSDByteStr hashes, and the comparison is ordinal on the uppercased
                    // strings.
                    a = x.Substring(20, 4);
                    x = x.Remove(20, 4);
                    b = a == GetSDByteStr(x);
                }
                else
                {
                    b = false;
                }
            }
            catch
            {
                // Any exception, such as from a null key, makes the key invalid rather than
                // propagating.
                b = false;
            }

            return b;
        }
        #endregion
    }
}
