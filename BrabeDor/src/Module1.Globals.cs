// The program's own global variables that Module1 reads and nothing declares. A derived value
// starts as its Update/Refresh routine computes it, as the start-up code set it; the routine
// recomputes it after its source changes. The base values follow the examples in the comments at
// those routines, or 1 where none is given. The engine's globals are in
// stubs/Engine/Module1.EngineGlobals.cs.
internal unsafe partial class Module1
{
    internal static cGalleryApplication* ActiveGalleryApplication;

    /// <summary>Resume point and last index of the sequential scene-object search.</summary>
    internal static int FastScanResumePosition;
    internal static int FastScanPreviousIndex;

    /// <summary>Hit-test modes passed to the ray intersection of models.</summary>
    internal static int DefaultModelHitTestMode;
    internal static int ModelHitTestMode = DefaultModelHitTestMode;
    internal static int HitTestMode;

    /// <summary>Artwork textures are released by handle unless set.</summary>
    internal static bool UseSplitMipArtworkTextures;
    internal static bool TransitionFading;

    internal static float crv = 2f;
    internal static float crw = (float)(3.0 * crv);
    internal static float csa = 1.5f;
    internal static float cry = (float)(2.0 * csa);
    internal static float dbc = 10f;
    internal static float daz = 2f;
    internal static float dba = (float)((double)dbc * dbc);
    internal static float dax = (float)((double)daz * daz);
    internal static float dav = (float)(1.0 / ((double)dbc - daz));
    internal static float GammaValue = 0.5f;
    internal static float GammaFactor = (float)(3.0 * GammaValue);
    internal static float BaseScaleFactor = 1f;
    internal static float BaseScale = 1.5f;
    /// <summary>Both UpdateScaleFactor (3 x BaseScaleFactor) and RecalculateScaleFactor (2 x BaseScale) give 3.</summary>
    internal static float ScaleFactor = (float)(3d * BaseScaleFactor);
    internal static float DefaultScaleState = 1f;
    internal static float ScaleState = DefaultScaleState;
    internal static float DefaultValue = 1f;
    internal static float DefaultValueCopy = DefaultValue;
    internal static float StateValue = 1f;
    internal static float CopiedStateValue = StateValue;
    internal static float duz = 1f;
    internal static float dva = duz;
    internal static float btu = 1f;
    internal static float btv = btu;
    internal static float ayk = 1f;
    internal static float axr = ayk;

    internal static float asj = 1f, ask = (float)(3.0 * asj);
    internal static float atm = 1f, atn = (float)(2.0 * atm);
    internal static float avz = 1f, awa = (float)(3.0 * avz);
    internal static float awc = 1f, awd = (float)(3.0 * awc);
    internal static float awf = 1f, awg = (float)(3.0 * awf);
    internal static float awi = 1f, awj = (float)(3.0 * awi);
    internal static float ayi = 1f, ayg = (float)(3.0 * ayi);
    internal static float ayy = 1f, ayz = (float)(2.0 * ayy);
    internal static float azb = 1f, azc = (float)(3.0 * azb);
    internal static float bxi = 1f, bxj = (float)(3.0 * bxi);
    internal static float dha = 1f, dhb = (float)(3.0 * dha);
    internal static float dkr = 1f, dks = (float)(3.0 * dkr);
    internal static float dws = 1f, dwq = (float)(2d * dws);
    internal static float dwt = 1f, dwu = (float)(3d * dwt);
    internal static float elq = 1f, elr = (float)(3.0 * elq);
    internal static float emh = 1f, emi = (float)(3.0 * emh);
    internal static float entBaseScale = 1f, entScale = (float)(3d * entBaseScale);
    internal static float BaseScaleA = 1f, TripleScaleA = (float)(3.0 * BaseScaleA);
    internal static float BaseScaleB = 1f, TripleScaleB = (float)(3.0 * BaseScaleB);
    internal static float DoubledValueSource = 1f, DoubledValue = (float)(2.0 * DoubledValueSource);
    internal static float TripledValueSource = 1f, TripledValue = (float)(3.0 * TripledValueSource);
    internal static float LevelTwoSource = 1f, TripledLevelTwo = (float)(3.0 * LevelTwoSource);
    internal static float LevelThreeSource = 1f, TripledLevelThree = (float)(3.0 * LevelThreeSource);
    internal static float FactorBSource = 1f, DoubledFactorB = (float)(2.0 * FactorBSource);
    internal static float FactorCSource = 1f, TripledFactorC = (float)(3.0 * FactorCSource);
    internal static float FactorDSource = 1f, DoubledFactorD = (float)(2.0 * FactorDSource);
}
