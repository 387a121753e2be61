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
    internal static GeRenderTarget* gpRenderTarget;

    internal static float Pi = (float)Math.PI;
    internal static float TwoPi = (float)(2d * Pi);
    internal static float piValue = (float)Math.PI;
    internal static float degreesToRadiansFactor = (float)(piValue / 180d);
    internal static float angleConstant = (float)Math.PI;
    internal static float tripleAngleConstant = (float)(3d * angleConstant);
    internal static float degreeConversionPi = (float)Math.PI;
    internal static float degreesPerRadian = (float)(180.0 / degreeConversionPi);
    internal static float radiansPerDegree = (float)(degreeConversionPi / 180.0);
    internal static float derivedAnglesPi = (float)Math.PI;
    internal static float piOver180 = (float)(derivedAnglesPi / 180.0);
    internal static float oneEightyOverPi = (float)(180.0 / derivedAnglesPi);
    internal static float twoTimesPi = (float)(2.0 * derivedAnglesPi);
    internal static float halfPi = (float)(derivedAnglesPi / 2.0);
    internal static float twoOverPi = (float)(2.0 / derivedAnglesPi);

    internal static float EpsilonBase = 1e-6f;
    internal static float Epsilon = (float)(3.0 * EpsilonBase);
    internal static float TripleEpsilon = (float)(3d * Epsilon);
    internal static float Tolerance = 1e-6f;
    internal static float TripleTolerance = (float)(3d * Tolerance);
    /// <summary>Squared lengths at or below these are too short to normalise.</summary>
    internal static float NormalizeThresholdVector3Lite = 1e-12f;
    internal static float NormalizeThresholdVector2 = 1e-12f;
}
