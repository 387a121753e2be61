// Stand-in for the obfuscator's runtime helpers compiled into the VideoEdit library: the hidden string
// table (FeatureGate.StringTable) and its flag table, and the metadata-token lookup
// (Runtime.Metadata.MetadataHandles). The string table's text is not decoded here: each offset gives a
// neutral placeholder. The flag table gives each key the value under which its method's work runs.
using System;
using System.Collections.Generic;

namespace FeatureGate
{
    internal static class StringTable
    {
        /// <summary>A neutral placeholder for the string at this offset; never its text.</summary>
        internal static string ehvtq2H0N(int offset) { return "#" + offset; }
        internal static string GetString(int offset) { return ehvtq2H0N(offset); }

        private static readonly HashSet<int> TrueKeys = new HashSet<int> { 0, 4, 33, 48, 52, 56, 60, 80, 116, 124, 148, 236, 332, 336, 348, 380, 384, 388, 392 };
        private static readonly HashSet<int> FalseKeys = new HashSet<int> { 64, 84, 88, 120, 152, 196, 316, 320, 324, 328, 340, 344, 372, 376 };

        internal static bool eWgirByVv(int key)
        {
            if (TrueKeys.Contains(key)) return true;
            if (FalseKeys.Contains(key)) return false;
            throw new KeyNotFoundException("flag " + key);
        }
        internal static bool GetFlag(int key) { return eWgirByVv(key); }
        internal static bool IsEnabled(int key) { return eWgirByVv(key); }
        internal static bool IsDisabled(int key) { return eWgirByVv(key); }
    }
}

namespace Runtime.Metadata
{
    internal static class MetadataHandles
    {
        /// <summary>Type tokens of the DES objects the timeline code creates.</summary>
        private static readonly Dictionary<int, Type> Tokens = new Dictionary<int, Type>
        {
            { 16777353, typeof(DirectShowLib.DES.DxtAlphaSetter) },
            { 16777354, typeof(DirectShowLib.DES.DxtJpeg) },
            { 16777356, typeof(DirectShowLib.DES.ColorSource) },
            { 16777358, typeof(DirectShowLib.DES.DxtKey) },
            { 16777359, typeof(DirectShowLib.DES.DxtCompositor) },
        };
        internal static RuntimeTypeHandle GetTypeHandle(int token) { return Tokens[token].TypeHandle; }
    }
}
