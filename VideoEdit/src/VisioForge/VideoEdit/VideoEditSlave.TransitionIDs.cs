/*
 * Translates a video transition name into an integer ID by testing the name against one string
 * table entry after another. The single static method reads no instance state of the partial
 * class. Each entry is fetched from FeatureGate.StringTable by an offset and compared with the
 * caller's name, and the first equal entry decides the result. A name that matches no entry gives
 * 0, which none of the listed IDs use, so callers can tell an unknown name from a known one.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace VisioForge.VideoEdit
{
	public sealed partial class VideoEditSlave : IDisposable
	{
		/// <summary>
		/// NoInlining stops the JIT from folding this method's body into its callers, so it always
		/// runs as its own call and shows up as its own frame in stack traces.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Localizable(false)]
		public static int Video_Transition_GetIDFromName(string name)
		{
			// Entries are tested strictly in this order and the method returns at the first hit.
			// If two offsets ever produced equal strings, the earlier line's ID would win and the
			// later one could never be returned. Reordering or inserting lines is only harmless
			// while every entry stays distinct.
			if (name == FeatureGate.StringTable.ehvtq2H0N(0)) return 1;
			// The IDs alternate between two series. The first covers 1–8, 21–26, 41–48, 61–68,
			// 71–74, 101–131 and 201–207. The second covers 211–264, 301–353 and 409. Keeping the
			// pairing intact matters only for lookup order, not for the values returned.
			if (name == FeatureGate.StringTable.ehvtq2H0N(24)) return 211;
			// Worked trace: a name equal to the entry at offset 74 fails the tests at offsets 0
			// and 24, then returns 2 here.
			if (name == FeatureGate.StringTable.ehvtq2H0N(74)) return 2;
			if (name == FeatureGate.StringTable.ehvtq2H0N(94)) return 212;
			if (name == FeatureGate.StringTable.ehvtq2H0N(142)) return 3;
			if (name == FeatureGate.StringTable.ehvtq2H0N(166)) return 213;
			if (name == FeatureGate.StringTable.ehvtq2H0N(230)) return 4;
			if (name == FeatureGate.StringTable.ehvtq2H0N(256)) return 214;
			if (name == FeatureGate.StringTable.ehvtq2H0N(314)) return 5;
			if (name == FeatureGate.StringTable.ehvtq2H0N(340)) return 221;
			if (name == FeatureGate.StringTable.ehvtq2H0N(366)) return 6;
			if (name == FeatureGate.StringTable.ehvtq2H0N(390)) return 222;
			if (name == FeatureGate.StringTable.ehvtq2H0N(420)) return 7;
			if (name == FeatureGate.StringTable.ehvtq2H0N(448)) return 223;
			if (name == FeatureGate.StringTable.ehvtq2H0N(480)) return 8;
			if (name == FeatureGate.StringTable.ehvtq2H0N(508)) return 224;
			if (name == FeatureGate.StringTable.ehvtq2H0N(536)) return 21;
			if (name == FeatureGate.StringTable.ehvtq2H0N(580)) return 225;
			if (name == FeatureGate.StringTable.ehvtq2H0N(662)) return 22;
			if (name == FeatureGate.StringTable.ehvtq2H0N(710)) return 226;
			if (name == FeatureGate.StringTable.ehvtq2H0N(792)) return 23;
			if (name == FeatureGate.StringTable.ehvtq2H0N(816)) return 227;
			if (name == FeatureGate.StringTable.ehvtq2H0N(906)) return 24;
			if (name == FeatureGate.StringTable.ehvtq2H0N(934)) return 228;
			if (name == FeatureGate.StringTable.ehvtq2H0N(1024)) return 25;
			if (name == FeatureGate.StringTable.ehvtq2H0N(1054)) return 231;
			if (name == FeatureGate.StringTable.ehvtq2H0N(1092)) return 26;
			if (name == FeatureGate.StringTable.ehvtq2H0N(1118)) return 232;
			if (name == FeatureGate.StringTable.ehvtq2H0N(1160)) return 41;
			if (name == FeatureGate.StringTable.ehvtq2H0N(1200)) return 233;
			if (name == FeatureGate.StringTable.ehvtq2H0N(1244)) return 42;
			if (name == FeatureGate.StringTable.ehvtq2H0N(1284)) return 234;
			if (name == FeatureGate.StringTable.ehvtq2H0N(1324)) return 43;
			if (name == FeatureGate.StringTable.ehvtq2H0N(1370)) return 235;
			if (name == FeatureGate.StringTable.ehvtq2H0N(1422)) return 44;
			if (name == FeatureGate.StringTable.ehvtq2H0N(1468)) return 236;
			if (name == FeatureGate.StringTable.ehvtq2H0N(1520)) return 45;
			if (name == FeatureGate.StringTable.ehvtq2H0N(1574)) return 241;
			if (name == FeatureGate.StringTable.ehvtq2H0N(1624)) return 46;
			if (name == FeatureGate.StringTable.ehvtq2H0N(1678)) return 242;
			if (name == FeatureGate.StringTable.ehvtq2H0N(1734)) return 47;
			if (name == FeatureGate.StringTable.ehvtq2H0N(1748)) return 243;
			if (name == FeatureGate.StringTable.ehvtq2H0N(1806)) return 48;
			if (name == FeatureGate.StringTable.ehvtq2H0N(1832)) return 244;
			if (name == FeatureGate.StringTable.ehvtq2H0N(1884)) return 61;
			if (name == FeatureGate.StringTable.ehvtq2H0N(1908)) return 245;
			if (name == FeatureGate.StringTable.ehvtq2H0N(1972)) return 62;
			if (name == FeatureGate.StringTable.ehvtq2H0N(2000)) return 246;
			if (name == FeatureGate.StringTable.ehvtq2H0N(2064)) return 63;
			if (name == FeatureGate.StringTable.ehvtq2H0N(2094)) return 251;
			if (name == FeatureGate.StringTable.ehvtq2H0N(2134)) return 64;
			if (name == FeatureGate.StringTable.ehvtq2H0N(2160)) return 252;
			if (name == FeatureGate.StringTable.ehvtq2H0N(2202)) return 65;
			if (name == FeatureGate.StringTable.ehvtq2H0N(2208)) return 253;
			if (name == FeatureGate.StringTable.ehvtq2H0N(2254)) return 66;
			if (name == FeatureGate.StringTable.ehvtq2H0N(2274)) return 254;
			if (name == FeatureGate.StringTable.ehvtq2H0N(2318)) return 67;
			if (name == FeatureGate.StringTable.ehvtq2H0N(2344)) return 261;
			if (name == FeatureGate.StringTable.ehvtq2H0N(2382)) return 68;
			if (name == FeatureGate.StringTable.ehvtq2H0N(2400)) return 262;
			if (name == FeatureGate.StringTable.ehvtq2H0N(2434)) return 71;
			if (name == FeatureGate.StringTable.ehvtq2H0N(2466)) return 263;
			if (name == FeatureGate.StringTable.ehvtq2H0N(2522)) return 72;
			if (name == FeatureGate.StringTable.ehvtq2H0N(2552)) return 264;
			if (name == FeatureGate.StringTable.ehvtq2H0N(2608)) return 73;
			// The second series jumps here from 264 to 301, so the numbers between them never come
			// back from this method.
			if (name == FeatureGate.StringTable.ehvtq2H0N(2648)) return 301;
			if (name == FeatureGate.StringTable.ehvtq2H0N(2688)) return 74;
			if (name == FeatureGate.StringTable.ehvtq2H0N(2732)) return 302;
			if (name == FeatureGate.StringTable.ehvtq2H0N(2768)) return 101;
			if (name == FeatureGate.StringTable.ehvtq2H0N(2778)) return 303;
			if (name == FeatureGate.StringTable.ehvtq2H0N(2834)) return 102;
			if (name == FeatureGate.StringTable.ehvtq2H0N(2852)) return 304;
			if (name == FeatureGate.StringTable.ehvtq2H0N(2910)) return 103;
			if (name == FeatureGate.StringTable.ehvtq2H0N(2938)) return 305;
			if (name == FeatureGate.StringTable.ehvtq2H0N(3002)) return 104;
			if (name == FeatureGate.StringTable.ehvtq2H0N(3036)) return 306;
			if (name == FeatureGate.StringTable.ehvtq2H0N(3098)) return 105;
			if (name == FeatureGate.StringTable.ehvtq2H0N(3134)) return 310;
			if (name == FeatureGate.StringTable.ehvtq2H0N(3190)) return 106;
			if (name == FeatureGate.StringTable.ehvtq2H0N(3222)) return 311;
			if (name == FeatureGate.StringTable.ehvtq2H0N(3280)) return 107;
			if (name == FeatureGate.StringTable.ehvtq2H0N(3312)) return 312;
			if (name == FeatureGate.StringTable.ehvtq2H0N(3376)) return 108;
			if (name == FeatureGate.StringTable.ehvtq2H0N(3414)) return 313;
			if (name == FeatureGate.StringTable.ehvtq2H0N(3476)) return 109;
			if (name == FeatureGate.StringTable.ehvtq2H0N(3512)) return 314;
			if (name == FeatureGate.StringTable.ehvtq2H0N(3576)) return 110;
			if (name == FeatureGate.StringTable.ehvtq2H0N(3612)) return 315;
			if (name == FeatureGate.StringTable.ehvtq2H0N(3678)) return 111;
			if (name == FeatureGate.StringTable.ehvtq2H0N(3706)) return 316;
			if (name == FeatureGate.StringTable.ehvtq2H0N(3778)) return 112;
			if (name == FeatureGate.StringTable.ehvtq2H0N(3810)) return 317;
			if (name == FeatureGate.StringTable.ehvtq2H0N(3880)) return 113;
			if (name == FeatureGate.StringTable.ehvtq2H0N(3898)) return 320;
			if (name == FeatureGate.StringTable.ehvtq2H0N(3974)) return 114;
			if (name == FeatureGate.StringTable.ehvtq2H0N(4010)) return 321;
			// IDs are not contiguous: 115–118 and 126 are never returned. Code that loops over a
			// numeric range and expects each value to correspond to a name here would meet IDs
			// with no entry.
			if (name == FeatureGate.StringTable.ehvtq2H0N(4098)) return 119;
			if (name == FeatureGate.StringTable.ehvtq2H0N(4114)) return 322;
			if (name == FeatureGate.StringTable.ehvtq2H0N(4196)) return 120;
			if (name == FeatureGate.StringTable.ehvtq2H0N(4232)) return 323;
			if (name == FeatureGate.StringTable.ehvtq2H0N(4314)) return 121;
			if (name == FeatureGate.StringTable.ehvtq2H0N(4346)) return 324;
			if (name == FeatureGate.StringTable.ehvtq2H0N(4430)) return 122;
			if (name == FeatureGate.StringTable.ehvtq2H0N(4464)) return 325;
			if (name == FeatureGate.StringTable.ehvtq2H0N(4552)) return 123;
			if (name == FeatureGate.StringTable.ehvtq2H0N(4582)) return 326;
			if (name == FeatureGate.StringTable.ehvtq2H0N(4668)) return 124;
			if (name == FeatureGate.StringTable.ehvtq2H0N(4730)) return 327;
			if (name == FeatureGate.StringTable.ehvtq2H0N(4816)) return 125;
			if (name == FeatureGate.StringTable.ehvtq2H0N(4874)) return 328;
			if (name == FeatureGate.StringTable.ehvtq2H0N(4956)) return 127;
			if (name == FeatureGate.StringTable.ehvtq2H0N(4984)) return 329;
			if (name == FeatureGate.StringTable.ehvtq2H0N(5066)) return 128;
			if (name == FeatureGate.StringTable.ehvtq2H0N(5094)) return 340;
			if (name == FeatureGate.StringTable.ehvtq2H0N(5148)) return 129;
			if (name == FeatureGate.StringTable.ehvtq2H0N(5176)) return 341;
			if (name == FeatureGate.StringTable.ehvtq2H0N(5236)) return 130;
			if (name == FeatureGate.StringTable.ehvtq2H0N(5250)) return 342;
			if (name == FeatureGate.StringTable.ehvtq2H0N(5306)) return 131;
			if (name == FeatureGate.StringTable.ehvtq2H0N(5324)) return 343;
			// From this point the first series continues in the 200s (201–207), which sits just
			// below the second series' start at 211. Check both series before adding a new ID, or
			// the same number could map to two names.
			if (name == FeatureGate.StringTable.ehvtq2H0N(5382)) return 201;
			if (name == FeatureGate.StringTable.ehvtq2H0N(5422)) return 344;
			if (name == FeatureGate.StringTable.ehvtq2H0N(5488)) return 202;
			if (name == FeatureGate.StringTable.ehvtq2H0N(5526)) return 345;
			if (name == FeatureGate.StringTable.ehvtq2H0N(5592)) return 203;
			if (name == FeatureGate.StringTable.ehvtq2H0N(5630)) return 350;
			if (name == FeatureGate.StringTable.ehvtq2H0N(5664)) return 204;
			if (name == FeatureGate.StringTable.ehvtq2H0N(5702)) return 351;
			if (name == FeatureGate.StringTable.ehvtq2H0N(5738)) return 205;
			if (name == FeatureGate.StringTable.ehvtq2H0N(5786)) return 352;
			if (name == FeatureGate.StringTable.ehvtq2H0N(5844)) return 206;
			if (name == FeatureGate.StringTable.ehvtq2H0N(5890)) return 353;
			if (name == FeatureGate.StringTable.ehvtq2H0N(5950)) return 207;
			if (name == FeatureGate.StringTable.ehvtq2H0N(5980)) return 409;
			// The last two entries, 900 and 901, sit outside both series and are tested only after
			// every earlier entry has failed to match.
			if (name == FeatureGate.StringTable.ehvtq2H0N(6006)) return 900;
			if (name == FeatureGate.StringTable.ehvtq2H0N(6024)) return 901;
			// Reached only when no entry compared equal to name. Callers must treat 0 as "not
			// found" rather than pass it on as a transition ID.
			return 0;
		}
	}
}
