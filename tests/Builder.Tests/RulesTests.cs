/*
 * Calls Module1's helpers directly, with no window, and pins down their rules with concrete
 * values. Memory the engine reads comes from its arena through Native. The tests write raw
 * structures into that memory at fixed byte offsets and store pointers as 32-bit ints, so these
 * layouts must match what the helpers read. Before every test, the constructor makes the folder
 * holding Module1's assembly the working directory, so relative file lookups start there.
 */
using System;
using System.IO;
using BrabeDor;
using libcore;
using libimage;
using Xunit;

/// <summary>
/// The pure rules the Builder's jobs rest on: localized text ids, degrees and radians, colour
/// HDR/RGBA conversion, URL and path parts, undo descriptions, and the search of the scene's
/// objects by name and class (32-bit pointer slots in the engine's low arena).
/// </summary>
public unsafe class RulesTests
{
    public RulesTests()
    {
        Directory.SetCurrentDirectory(Path.GetDirectoryName(typeof(Module1).Assembly.Location));
    }

    /// <summary>
    /// The arena address comes back as an integer and is used directly as a byte pointer.
    /// </summary>
    private static byte* Native(int size) => (byte*)Module1.ArenaAllocate((uint)size);

    private static byte* AnsiText(string text, int size)
    {
        // Each char is copied as its low byte only, so the text must be ASCII; this method writes
        // no terminator itself.
        byte* p = Native(size);
        for (int i = 0; i < text.Length; i++) p[i] = (byte)text[i];
        return p;
    }

    [Fact]
    public void TextIdsArePaddedToThreeDigitsBeforeTheLookup()
    {
        // The number after the prefix is zero-padded to three digits, so IAB-7 and IAB-07 both
        // reach IAB-007. An id with a second dash finds nothing and gives null.
        Assert.Equal("OK", Module1.GetLocalizedText("IAB-7"));
        Assert.Equal("OK", Module1.GetLocalizedText("IAB-07"));
        Assert.Equal(Module1.GetLocalizedText("MSG-001"), Module1.GetLocalizedText("MSG-1"));
        Assert.StartsWith("The gallery has unsaved changes", Module1.GetLocalizedText("MSG-1"));
        Assert.Null(Module1.GetLocalizedText("IAB-7-1"));
    }

    [Fact]
    public void DegreesAndRadiansConvertBothWaysAfterTheirInit()
    {
        // Both set-up calls run before any conversion is checked.
        Module1.InitDegreesToRadians();
        Module1.UpdateDegreesPerRadian();
        // 180 degrees must give pi to 5 decimal places, and the 45-degree round trip must come
        // back within 4.
        Assert.Equal((float)Math.PI, Module1.DegreesToRadians(180), 5);
        Assert.Equal(90f, Module1.RadiansToDegrees((float)(Math.PI / 2)), 4);
        Assert.Equal(45f, Module1.RadiansToDegrees(Module1.DegreesToRadians(45)), 4);
    }

    [Fact]
    public void HdrColoursClampToBytesAndRoundTripWithTheChannelsInPlace()
    {
        // Sixteen bytes hold the four float channels; the RGBA block below is four bytes.
        var hdr = (ColorRgbaHdr*)Native(16);
        Module1.SetHdrRed(hdr, 1);
        Module1.SetHdrGreen(hdr, 0.5f);
        Module1.SetHdrBlue(hdr, -0.5f);
        Module1.SetHdrAlpha(hdr, 2);
        var rgba = (ColorRgba*)Native(4);
        Module1.ConvertHdrToRgba(rgba, hdr);
        // Read in memory order, the bytes are 0, 127, 255, 255. Blue -0.5 clamps to 0 in the first
        // byte; green 0.5 becomes 127 in the second, since 127.5 is truncated, not rounded; red 1
        // and alpha 2 both give 255.
        Assert.Equal(new byte[] { 0, 127, 255, 255 }, new[] { ((byte*)rgba)[0], ((byte*)rgba)[1], ((byte*)rgba)[2], ((byte*)rgba)[3] });
        Module1.SetHdrFromRgba(hdr, rgba);
        Assert.Equal(new[] { 1f, 0f, 1f }, new[] { Module1.GetHdrRed(hdr), Module1.GetHdrBlue(hdr), Module1.GetHdrAlpha(hdr) });
        // Green comes back as 127/255, not 0.5, because the byte step lost the fraction.
        Assert.Equal(127 / 255f, Module1.GetHdrGreen(hdr), 6);
    }

    [Fact]
    public void UrlsSplitAtTheFirstSlashAfterTheHostsDot()
    {
        // For this URL, the host and root parts agree, and so do the path and remainder parts.
        const string url = "www.example.org/galleries/hall";
        Assert.Equal("www.example.org", Module1.GetUrlHostPart(url));
        Assert.Equal("galleries/hall", Module1.GetUrlPathPart(url));
        Assert.Equal("www.example.org", Module1.GetUrlRootPart(url));
        Assert.Equal("galleries/hall", Module1.GetUrlRemainderPart(url));
        // With no dot before the first slash, with the dot as the first character, or with no
        // slash at all, the whole string is the host and the path is empty.
        foreach (string whole in new[] { "localhost/galleries", ".example/galleries", "www.example.org" })
        {
            Assert.Equal(whole, Module1.GetUrlHostPart(whole));
            Assert.Equal("", Module1.GetUrlPathPart(whole));
        }
    }

    [Fact]
    public void FileNamesFollowTheLastBackslash()
    {
        Assert.Equal("Hall.gal", Module1.GetFileNameFromPath(@"C:\Galleries\Hall.gal"));
        Assert.Equal("Hall.gal", Module1.GetFileNameFromPath("Hall.gal"));
        // A path with no backslash is returned whole; a path ending in a backslash has an empty
        // file name.
        Assert.Equal("", Module1.GetFileNameFromPath(@"C:\Galleries\"));
    }

    [Fact]
    public void UndoAndRedoDescribeTheActionsEitherSideAndAGroupTakesTheNewestName()
    {
        // The stack block holds the address of the slot array at offset 12, the same end address
        // (two slots past the start) at 16 and 20, and a position value at 24.
        byte* stack = Native(40);
        int* slots = (int*)Native(8);
        string[] names = { "Move", "Scale" };
        for (int i = 0; i < 2; i++)
        {
            byte* action = Native(40);
            // Each action's name is a wide string at offset 4, and it must be constructed before
            // SetActionName writes to it.
            Module1.ConstructWideStdString((StdTypes.WideCharPointer*)(action + 4));
            Module1.SetActionName((GeAction*)action, names[i]);
            // Action addresses are kept as 32-bit ints, so they must come from the arena.
            slots[i] = (int)action;
        }
        *(int*)(stack + 12) = (int)slots;
        *(int*)(stack + 16) = *(int*)(stack + 20) = (int)(slots + 2);
        *(int*)(stack + 24) = 0;
        var undo = (CaUndoRedo*)stack;
        // With 0 at offset 24, undo describes the first slot and redo the second, each after its
        // localized label.
        Assert.Equal(Module1.GetLocalizedText("IAB-151") + " Move", Module1.GetUndoDescription(undo));
        Assert.Equal(Module1.GetLocalizedText("IAB-152") + " Scale", Module1.GetRedoDescription(undo));

        *(int*)(stack + 24) = -1;
        // The group begins with -1 at offset 24 and ends with 1 there. Ending renames the grouped
        // actions after the newest, so both read Scale, and no redo description is left.
        Module1.BeginUndoGroup(undo);
        *(int*)(stack + 24) = 1;
        Module1.EndUndoGroup(undo);
        Assert.Equal(new[] { "Scale", "Scale" }, new[] { Module1.GetActionName((GeAction*)slots[0]), Module1.GetActionName((GeAction*)slots[1]) });
        Assert.Null(Module1.GetRedoDescription(undo));
    }

    /// <summary>A gallery file item: total size at 0 (48-byte header), class at 4, properties (name at 4) from 52.</summary>
    private static GeApplicationEntity* AddObject(string objectClass, string name)
    {
        // The block is 104 bytes, with the size field set to 100. The class starts at byte 4 and
        // the name at byte 56, which is the properties block at 52 plus the name's offset 4.
        byte* item = Native(104);
        *(int*)item = 100;
        for (int i = 0; i < objectClass.Length; i++) item[4 + i] = (byte)objectClass[i];
        for (int i = 0; i < name.Length; i++) item[56 + i] = (byte)name[i];
        return Module1.CreateEntityFromFile(Module1.TheGalleria(), (sGalleryFileItem*)item, false);
    }

    [Fact]
    public void SceneObjectsAreFoundByNameAndByClassAndRemovedByName()
    {
        Module1.sceneObjects.Clear();
        AddObject("Furniture", "Chair");
        GeApplicationEntity* lamp = AddObject("Light", "Lamp"), table = AddObject("Furniture", "Table");
        // With null as the first argument, the name lookup returns the very pointer AddObject gave
        // for Lamp; an unknown name gives null.
        Assert.True(lamp == Module1.FindObjectByName(null, (ObjectName*)AnsiText("Lamp", 24)));
        Assert.True(null == Module1.FindObjectByName(null, (ObjectName*)AnsiText("Sofa", 24)));

        GeApplicationEntity* found;
        // The fourth argument picks among the class's matches: 1 yields Table, the second
        // Furniture object after Chair, and 2 finds none.
        Assert.True(Module1.TryFindNextObject(null, (sbyte*)AnsiText("Furniture", 24), null, 1, &found, false));
        Assert.True(table == found);
        Assert.False(Module1.TryFindNextObject(null, (sbyte*)AnsiText("Furniture", 24), null, 2, &found, false));

        Assert.True(Module1.RemoveObjectByName(Module1.TheGalleria(), (ObjectName*)AnsiText("Chair", 24)));
        Assert.True(null == Module1.FindObjectByName(null, (ObjectName*)AnsiText("Chair", 24)));
        // Removal by name keeps the remaining objects in their order.
        Assert.Equal(new[] { "Lamp", "Table" }, Module1.sceneObjects.ConvertAll(o => o.Name));
        Module1.sceneObjects.Clear();
    }
}
