// Stand-in for the native engine's global variables that the Builder's native code reads: the
// renderer, the application instance, the static-light name table, the render target, and the
// maths constants with the values derived from them. A derived value starts as its Init/Update
// routine computes it, as the engine's start-up code set it; the routine recomputes it later.
using System;

internal unsafe partial class Module1
{
    /// <summary>The render manager; set by the renderer stand-in, null until then.</summary>
    internal static GeRenderManager* gpRenderer;
    internal static cApplication* applicationInstance;
    internal static libcore.ObjectName* nameTable;
    internal static int nameCount;
    internal static GeRenderTarget* fsv;

    internal static float Pi = (float)Math.PI;
    internal static float TwoPi = (float)(2d * Pi);
    internal static float piValue = (float)Math.PI;
    internal static float degreesToRadiansFactor = (float)(piValue / 180d);
    internal static float angleConstant = (float)Math.PI;
    internal static float tripleAngleConstant = (float)(3d * angleConstant);
    internal static float avu = (float)Math.PI;
    internal static float avs = (float)(180.0 / avu);
    internal static float avv = (float)(avu / 180.0);
    internal static float ayl = (float)Math.PI;
    internal static float axz = (float)(ayl / 180.0);
    internal static float axn = (float)(180.0 / ayl);
    internal static float ayb = (float)(2.0 * ayl);
    internal static float axv = (float)(ayl / 2.0);
    internal static float axx = (float)(2.0 / ayl);

    internal static float EpsilonBase = 1e-6f;
    internal static float Epsilon = (float)(3.0 * EpsilonBase);
    internal static float TripleEpsilon = (float)(3d * Epsilon);
    internal static float Tolerance = 1e-6f;
    internal static float TripleTolerance = (float)(3d * Tolerance);
    /// <summary>Squared lengths at or below these are too short to normalise.</summary>
    internal static float azf = 1e-12f;
    internal static float bwo = 1e-12f;
}
