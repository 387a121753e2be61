/*
 * Calls Module1's native functions directly on records built by hand in arena memory. Native,
 * AnsiText and WideText allocate from ArenaAllocate and fill in bytes or UTF-16 units. AsciiFile
 * and FileItem lay out record fields at fixed byte offsets, storing pointers as 32-bit values.
 * Each test then reads its results back from the same memory, from Module1's managed scene
 * objects, or from files on disk.
 */
using System;
using System.IO;
using BrabeDor;
using libcore;
using libmaths;
using Xunit;

/// <summary>
/// The Builder's native code (Module1) over its maths, string, file, JSON and scene functions:
/// ASCII light files, JSON export, the gallery's scene objects and undo actions, dropped files,
/// and the maths rules they rest on. Native records live in the engine's low arena, as the code
/// keeps 32-bit pointers.
/// </summary>
public unsafe class NativeRulesTests
{
    private static byte* Native(int size) => (byte*)Module1.ArenaAllocate((uint)size);

    /// <summary>
    /// One byte more than the text is allocated; each UTF-16 unit is truncated to a byte, so only
    /// ASCII text comes through unchanged.
    /// </summary>
    private static byte* AnsiText(string text)
    {
        byte* p = Native(text.Length + 1);
        for (int i = 0; i < text.Length; i++) p[i] = (byte)text[i];
        return p;
    }

    /// <summary>
    /// Writes the low byte of each character at the address with no terminator; the record around
    /// it must have room for the text.
    /// </summary>
    private static void Put(byte* at, string text)
    {
        for (int i = 0; i < text.Length; i++) at[i] = (byte)text[i];
    }

    /// <summary>
    /// capacity counts characters at two bytes each, and the text is copied one UTF-16 unit per
    /// slot.
    /// </summary>
    private static char* WideText(string text, int capacity)
    {
        char* p = (char*)Native(capacity * 2);
        for (int i = 0; i < text.Length; i++) p[i] = text[i];
        return p;
    }

    /// <summary>An ASCII file over text: data at 48, end at 52, read position at 56 (32-bit slots).</summary>
    private static GeASCIIFile* AsciiFile(string text)
    {
        // The end pointer is the data address plus the text's length, and the read position starts
        // at the first byte.
        byte* data = AnsiText(text), file = Native(64);
        *(uint*)(file + 48) = (uint)data;
        *(uint*)(file + 52) = (uint)(data + text.Length);
        *(uint*)(file + 56) = (uint)data;
        return (GeASCIIFile*)file;
    }

    [Fact]
    public void LightFileVectorAndColourReadAcrossSeparators()
    {
        // Spaces, a tab and a newline separate the numbers, and -2e1 reads as -20; once the colour
        // is read, the file reports its end, with the trailing x passed over.
        GeASCIIFile* file = AsciiFile("  1.5 -2e1\t3\n0.25 0.5 1x");
        float* v = (float*)Native(12), colour = (float*)Native(16);
        // Alpha is preset to 0.75 and must come back unchanged, since only three numbers are read
        // into the colour.
        colour[3] = 0.75f;
        Module1.ReadVector3(file, (GeVector3Lite*)v, false);
        Module1.ReadColour(file, (libimage.ColorRgbaHdr*)colour);
        Assert.Equal(new[] { 1.5f, -20f, 3f }, new[] { v[0], v[1], v[2] });
        var hdr = (libimage.ColorRgbaHdr*)colour;
        Assert.Equal(new[] { 0.25f, 0.5f, 1f, 0.75f }, new[] { Module1.GetHdrRed(hdr), Module1.GetHdrGreen(hdr), Module1.GetHdrBlue(hdr), Module1.GetHdrAlpha(hdr) });
        Assert.True(Module1.IsEndOfFile(file));
    }

    [Fact]
    public void NumbersMissingAtTheEndOfALightFileReadZero()
    {
        float* v = (float*)Native(12);
        // The file ends after the 7, so the two missing components read 0.
        Module1.ReadVector3(AsciiFile("7"), (GeVector3Lite*)v, false);
        Assert.Equal(new[] { 7f, 0f, 0f }, new[] { v[0], v[1], v[2] });
    }

    [Fact]
    public void JsonExportWritesVectorsWithZFlippedAndMatricesRowByRow()
    {
        string path = Path.GetTempFileName();
        // The writer is opened as a file at the temp path for writing; CloseFile leaves the text
        // on disk.
        JSONWriter* writer = (JSONWriter*)Native(16);
        fixed (char* name = path) Module1.InitFile((GeFile*)writer, name, GeFileAccess.Write, false, GeFileCaching.Normal);
        float* v = (float*)Native(16), m = (float*)Native(64);
        v[0] = 1; v[1] = 2.5f; v[2] = 3;
        // i % 5 == 0 is true at indices 0, 5, 10 and 15, the diagonal of a 4 by 4 array, so m is
        // the identity.
        for (int i = 0; i < 16; i++) m[i] = i % 5 == 0 ? 1 : 0;
        // Passing true flips z, so 3 is written as -3.
        Module1.WriteVector3Object(writer, (GeVector3*)v, true);
        Module1.WriteMatrix44Object(writer, (GeMatrix44*)m);
        Module1.CloseFile((GeFile*)writer);
        // Each object ends with a newline, and whole numbers are written without a decimal point.
        Assert.Equal("[1,2.5,-3]\n[1,0,0,0,0,1,0,0,0,0,1,0,0,0,0,1]\n", File.ReadAllText(path));
        File.Delete(path);
    }

    /// <summary>A gallery file item: total size at 0 (48-byte header), class at 4, subclass at 28, properties (name at 4) from 52.</summary>
    private static sGalleryFileItem* FileItem(string objectClass, string name)
    {
        // Room for the header, the properties and 4 spare bytes; the size stored at 0 counts only
        // the header and properties, 100 bytes.
        byte* item = Native(48 + 52 + 4);
        *(int*)item = 48 + 52;
        Put(item + 4, objectClass);
        Put(item + 52 + 4, name);
        return (sGalleryFileItem*)item;
    }

    [Fact]
    public void FurnitureScaleUndoAndRedoApplyToTheNamedObject()
    {
        Module1.CreateEntityFromFile(null, FileItem("Furniture", "Table"), false);
        byte* action = Native(68);
        // Redo applies the float at 64 and undo the float at 60, each to the scene object whose
        // name sits at 36.
        Put(action + 36, "Table");
        *(float*)(action + 60) = 1f;
        *(float*)(action + 64) = 2.5f;
        Module1.ApplyFurnitureScaleRedo((GeActionFurnitureScale*)action);
        Assert.Equal("2.5", Module1.FindSceneObject("Table").Values["scale"]);
        Module1.ApplyFurnitureScaleUndo((GeActionFurnitureScale*)action);
        Assert.Equal("1", Module1.FindSceneObject("Table").Values["scale"]);
        // sceneObjects is shared static state, so Table is removed before other tests run.
        Module1.sceneObjects.Clear();
    }

    [Fact]
    public void DroppedFilesAreTakenByVideoExtensionOrAsLibraryPackages()
    {
        // Matching is by extension regardless of case: tour.WMV counts, while a bare wmv with no
        // dot does not.
        Assert.True(Module1.ContainsVideoFile(new[] { "notes.txt", "tour.WMV" }));
        Assert.False(Module1.ContainsVideoFile(new[] { "notes.txt", "wmv" }));

        string location = Path.Combine(Module1.LocationsFolder, "Test Hall " + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Path.Combine(location, "Maps"));
        File.WriteAllText(Path.Combine(location, "Maps", "floor.txt"), "tiles");
        string package = Path.GetTempFileName(), other = Path.GetTempFileName();
        // The wide std string is constructed in place before the location's folder name is
        // assigned to it.
        GeWideString* name = (GeWideString*)Native(28);
        Module1.ConstructWideStdString((StdTypes.WideCharPointer*)name);
        fixed (char* text = Path.GetFileName(location)) Module1.AssignWideCharPointer((StdTypes.WideCharPointer*)name, text);

        // The package is written to the path passed as a 512-character wide buffer.
        Assert.True(Module1.CreateLocationPackage(name, (BitmapName*)WideText(package, 512)));
        // Among dropped files, the package is recognised, but the plain temp file is not.
        Assert.True(Module1.ContainsSupportedFile(new[] { other, package }));
        Assert.False(Module1.ContainsSupportedFile(new[] { other }));
        Directory.Delete(location, true);
        // Once the location folder is gone, packaging it fails.
        Assert.False(Module1.CreateLocationPackage(name, (BitmapName*)WideText(package, 512)));
        File.Delete(package);
        File.Delete(other);
    }

    [Fact]
    public void RandomDrawsFollowTheSeededMersenneTwister()
    {
        GeMTRandom* random = (GeMTRandom*)Native(2500);
        Module1.InitializeRandom(random, 4357u);
        // The generator's reference output for seed 4357 starts 3510405877 (0.8173...).
        Assert.Equal(0.81733f, Module1.NextSingle(random), 4);
    }

    [Fact]
    public void RoundingRulesOfUvWrapFixedPointAndCeiling()
    {
        float* uv = (float*)Native(8);
        // Wrapping keeps the fractional part in [0, 1): -0.25 becomes 0.75, and 1.75 becomes 0.75.
        uv[0] = -0.25f; uv[1] = 1.75f;
        Module1.WrapUvCoordinate((GeUVCoordinate*)uv);
        Assert.Equal(new[] { 0.75f, 0.75f }, new[] { uv[0], uv[1] });
        short* fixedPoint = (short*)Native(2);
        Module1.SetFixedPoint((FixedPoint16*)fixedPoint, 1.5f);
        // 1.5 is stored as 384, that is 1.5 times 256.
        Assert.Equal(384, *fixedPoint);
        // 2.3 rounds up to 3, 2 stays 2, and -2.5 rounds up toward zero to -2.
        Assert.Equal(new[] { 3, 2, -2 }, new[] { Module1.CeilToInt(2.3f), Module1.CeilToInt(2f), Module1.CeilToInt(-2.5f) });
        float* v = (float*)Native(8);
        v[0] = 3; v[1] = 4;
        // A (3, 4) vector has length 5.
        Assert.Equal(5f, Module1.GetVector2Length((GeVector2*)v));
    }

    [Fact]
    public void RaysHitATriangleInsideItAndMissItWhenParallel()
    {
        // The corners (0,0,0), (1,0,0) and (0,1,0) form a right triangle in the z = 0 plane.
        float* corners = (float*)Native(36);
        float[] xyz = { 0, 0, 0, 1, 0, 0, 0, 1, 0 };
        for (int i = 0; i < 9; i++) corners[i] = xyz[i];
        int* vertices = (int*)Native(12);
        // The vertex list holds the corners' addresses as 32-bit ints.
        for (int i = 0; i < 3; i++) vertices[i] = (int)(corners + i * 3);
        float* start = (float*)Native(16), direction = (float*)Native(16), result = (float*)Native(12);
        // The ray from (0.25, 0.25, -1) along +z crosses the plane inside the triangle at distance
        // 1, which comes back in the third result.
        start[0] = 0.25f; start[1] = 0.25f; start[2] = -1;
        direction[2] = 1;
        Assert.True(Module1.IntersectRayTriangle((GeVector3*)start, (GeVector3*)direction, (GeVector3Lite**)vertices, 0, 10, result, result + 1, result + 2));
        Assert.Equal(1f, result[2], 4);
        // Direction (1, 0, 0) runs parallel to the triangle's plane, so there is no hit.
        direction[0] = 1; direction[2] = 0;
        Assert.False(Module1.IntersectRayTriangle((GeVector3*)start, (GeVector3*)direction, (GeVector3Lite**)vertices, 0, 10, result, result + 1, result + 2));
    }

    [Fact]
    public void StringRightCopiesTheLastCharactersClampedToTheLength()
    {
        var source = (WideBuffer1000*)WideText("gallery", 1000);
        var destination = (WideBuffer1000*)WideText("", 1000);
        // A count of 3 copies the last three characters of gallery: ery.
        Module1.CopyStringRight(source, destination, 3);
        Assert.Equal("ery", new string((char*)destination));
        // A count beyond the length, 20 against 7, copies the whole string.
        Module1.CopyStringRight(source, destination, 20);
        Assert.Equal("gallery", new string((char*)destination));
    }
}
