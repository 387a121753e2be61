/*
 * Builds DotNetBar ribbon bars and item containers for the builder's user interface, and supplies
 * the low-level helpers it uses to read and copy unmanaged records by byte offset. The unmanaged
 * side covers fixed-size wide and narrow string buffers, light and static property records, and
 * several vector-like containers whose elements are light (2172 bytes), layout (1052), furniture
 * (2084), entry (24) or block (1024) records. Every container shares one layout: the allocator at
 * offset 8, the first element address at 12, the address one past the last element at 16, and the
 * end of allocated storage at 20. Iterators keep a link to their container and the element address
 * at offset 4, and are range-checked against the container's offsets 12 and 16. Storage is
 * obtained with a Reserve method and released with the matching Free method, which also zeroes the
 * three addresses.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using DevComponents.DotNetBar;

// ======================================================================================= //
// Framework code for the builder.
// ======================================================================================= //
internal partial class Module1
{
    // ------------------------------------------------------------------------------- //
    // Creates a ribbon bar, optionally laid out for a gallery.
    // ------------------------------------------------------------------------------- //
    internal static RibbonBar CreateRibbonBar (string name, int tabIndex,
        [MarshalAs(UnmanagedType.U1)] bool showDialog, [MarshalAs(UnmanagedType.U1)] bool forGallery)
    {
        // Builds a new RibbonBar on every call and returns it without a parent, so the caller must
        // add it to a ribbon panel or another container. Only the title and name, the tab order,
        // the dialog launcher and the gallery layout vary between calls; every other setting below
        // is the same for all bars.
        RibbonBar ribbonBarTemp;
        ribbonBarTemp = new RibbonBar();

        // One name sets both the visible title and the control name. For example, "Lights" gives
        // the title "Lights" and the control name "ribbonBarLights", so two bars built with the
        // same name also share a control name.
        ribbonBarTemp.Text = name;
        // Automatic overflow lets DotNetBar collapse items that do not fit in the bar's width
        // instead of cutting them off.
        ribbonBarTemp.AutoOverflowEnabled = true;

        // Four style blocks each get an empty style class and square corners: background,
        // background on mouse-over, title and title on mouse-over. As a result the hover states
        // keep the same shape as the normal states.
        ribbonBarTemp.BackgroundMouseOverStyle.Class = "";
        ribbonBarTemp.BackgroundMouseOverStyle.CornerType =
                DevComponents.DotNetBar.eCornerType.Square;

        ribbonBarTemp.BackgroundStyle.Class = "";
        ribbonBarTemp.BackgroundStyle.CornerType =
                DevComponents.DotNetBar.eCornerType.Square;

        // Dialog-key processing such as Tab navigation is passed through the bar, which works
        // together with the TabStop and TabIndex values set below.
        ribbonBarTemp.ContainerControlProcessDialogKey = true;
        // The dialog launcher button in the title area is shown only when showDialog is true.
        ribbonBarTemp.DialogLauncherVisible = showDialog;

        // Docking to the left edge lines bars up side by side in the same parent. The Location of
        // (3, 0) and the size of 220 by 95 pixels are the starting values before docking lays the
        // bar out.
        ribbonBarTemp.Dock = DockStyle.Left;

        ribbonBarTemp.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";

        ribbonBarTemp.Location = new Point(3, 0);
        ribbonBarTemp.Name = "ribbonBar" + name;

        ribbonBarTemp.Size = new Size(220, 95);
        // The colours come from the application's StyleManager, which is why this method sets no
        // colours of its own.
        ribbonBarTemp.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
        ribbonBarTemp.TabIndex = tabIndex;
        ribbonBarTemp.TabStop = true;

        ribbonBarTemp.TitleStyle.Class = "";
        ribbonBarTemp.TitleStyle.CornerType =
                DevComponents.DotNetBar.eCornerType.Square;

        ribbonBarTemp.TitleStyleMouseOver.Class = "";
        ribbonBarTemp.TitleStyleMouseOver.CornerType =
                DevComponents.DotNetBar.eCornerType.Square;

        // A gallery bar stacks its items vertically and aligns them to the top. When forGallery is
        // false, the bar keeps DotNetBar's default item layout.
        if (forGallery)
        {
            // layout appearance
            ribbonBarTemp.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            ribbonBarTemp.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Top;
        }

        return ribbonBarTemp;
    }

    // ------------------------------------------------------------------------------- //
    // Creates a ribbon bar that is not laid out for a gallery.
    // ------------------------------------------------------------------------------- //
    internal static RibbonBar CreateRibbonBar (string name, int tabIndex,
        [MarshalAs(UnmanagedType.U1)] bool showDialog)
    {
        // Passes forGallery as false, so bars built through this overload never get the vertical
        // gallery layout.
        return CreateRibbonBar(name, tabIndex, showDialog, false);
    }

    // ------------------------------------------------------------------------------- //
    // Creates a horizontal item container (a row).
    // ------------------------------------------------------------------------------- //
    internal static ItemContainer CreateHorizontalItemContainer ()
    {
        // Returns a new container whose items are laid out side by side, with an empty name and a
        // square-cornered background that has no style class. The caller fills it with items and
        // then places it in a ribbon bar or in another container.
        ItemContainer containerTemp;
        containerTemp = new ItemContainer();

        containerTemp.BackgroundStyle.Class = "";
        containerTemp.BackgroundStyle.CornerType =
                DevComponents.DotNetBar.eCornerType.Square;

        containerTemp.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Horizontal;
        containerTemp.Name = "";

        return containerTemp;
    }

    // ------------------------------------------------------------------------------- //
    // Creates a vertical item container (a column).
    // ------------------------------------------------------------------------------- //
    internal static ItemContainer CreateVerticalItemContainer ()
    {
        // Uses the same settings as CreateHorizontalItemContainer except for the orientation.
        // Nesting vertical containers inside a horizontal one, or the reverse, produces a grid of
        // rows and columns.
        ItemContainer containerTemp;
        containerTemp = new ItemContainer();

        containerTemp.BackgroundStyle.Class = "";
        containerTemp.BackgroundStyle.CornerType =
                DevComponents.DotNetBar.eCornerType.Square;

        containerTemp.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
        containerTemp.Name = "";

        return containerTemp;
    }

    // ------------------------------------------------------------------------------- //
    // Destructs a bitmap and frees it when the delete flag is set.
    // ------------------------------------------------------------------------------- //
    internal static unsafe void* DisposeBitmap (libimage.GeBitmap* pTarget, uint _flags)
    {
        // The bitmap is always destructed first. Bit 0 of _flags then decides whether its memory
        // is also released with delete: a value of 1 or 3 frees it, while 0 or 2 leaves the memory
        // with the caller. Any other bits are ignored.
        DestructBitmap(pTarget);

        if ((_flags & 1u) != 0u)
        {
            delete(pTarget);
        }

        return pTarget;
    }

    // ------------------------------------------------------------------------------- //
    // Reads the vector stored at offset 100 of the properties.
    // ------------------------------------------------------------------------------- //
    internal static unsafe libmaths.GeVector3* CopyVectorPropertiesAt100 (
        libmaths.GeVector3* safeReturnValue, void* pProperties)
    {
        // The vector is stored at byte 100 of the properties block in the compact GeVector3Lite
        // form. CopyVector3LiteToVector3 widens it into the caller's buffer, and returning that
        // same buffer lets the call be nested directly as an argument.
        CopyVector3LiteToVector3(safeReturnValue, (libmaths.GeVector3Lite*)((byte*)pProperties + 100));
        return safeReturnValue;
    }

    // ------------------------------------------------------------------------------- //
    // Reads the vector stored at offset 100 of the properties.
    // ------------------------------------------------------------------------------- //
    internal static unsafe libmaths.GeVector3* CopyVectorPropertiesAt100Secondary (
        libmaths.GeVector3* safeReturnValue, void* pProperties)
    {
        // Reads from the same offset 100 in the same way as CopyVectorPropertiesAt100, so both
        // give identical results for the same properties block.
        CopyVector3LiteToVector3(safeReturnValue, (libmaths.GeVector3Lite*)((byte*)pProperties + 100));
        return safeReturnValue;
    }

    // ------------------------------------------------------------------------------- //
    // Reads the vector stored at offset 52 of the properties.
    // ------------------------------------------------------------------------------- //
    internal static unsafe libmaths.GeVector3* CopyVectorPropertiesAt52 (
        libmaths.GeVector3* safeReturnValue, void* pProperties)
    {
        // Follows the same pattern as the offset-100 readers, but the compact vector begins at
        // byte 52 of the properties block.
        CopyVector3LiteToVector3(safeReturnValue, (libmaths.GeVector3Lite*)((byte*)pProperties + 52));
        return safeReturnValue;
    }

    // ------------------------------------------------------------------------------- //
    // Reads the vector stored at offset 52 of the properties.
    // ------------------------------------------------------------------------------- //
    internal static unsafe libmaths.GeVector3* CopyVectorPropertiesAt52Secondary (
        libmaths.GeVector3* safeReturnValue, void* pProperties)
    {
        // Identical to CopyVectorPropertiesAt52: it reads the compact vector at byte 52 into the
        // caller's buffer and returns that buffer.
        CopyVector3LiteToVector3(safeReturnValue, (libmaths.GeVector3Lite*)((byte*)pProperties + 52));
        return safeReturnValue;
    }

    // ------------------------------------------------------------------------------- //
    // operator=.
    // ------------------------------------------------------------------------------- //
    [SpecialName]
    internal static unsafe CaGalleryPointLightPropertiesV4* CopyPointLightProperties (
        CaGalleryPointLightPropertiesV4* instance, CaGalleryPointLightPropertiesV4* rhs)
    {
        // The copy runs in two steps. First, the leading part of the record, viewed as
        // GePointLightProperties, is copied by InitPointLightProperties. Then the light model that
        // starts at byte 128 is copied by CopyLightModel. Moving the model within the record
        // requires changing this 128 in both casts.
        InitPointLightProperties(
            (GePointLightProperties*)instance, (GePointLightProperties*)rhs);

        CopyLightModel(
            (CaLightModelV4*)((byte*)instance + 128), (CaLightModelV4*)((byte*)rhs + 128));

        return instance;
    }

    // ------------------------------------------------------------------------------- //
    // operator=.
    // ------------------------------------------------------------------------------- //
    [SpecialName]
    internal static unsafe CaGallerySpotLightPropertiesV4* CopySpotLightProperties (
        CaGallerySpotLightPropertiesV4* instance, CaGallerySpotLightPropertiesV4* rhs)
    {
        // Performs the same two-step copy as CopyPointLightProperties. Here the spot light part is
        // larger, so the light model starts at byte 152 on both sides.
        InitSpotLightProperties(
            (GeSpotLightProperties*)instance, (GeSpotLightProperties*)rhs);

        CopyLightModel(
            (CaLightModelV4*)((byte*)instance + 152), (CaLightModelV4*)((byte*)rhs + 152));

        return instance;
    }

    // ------------------------------------------------------------------------------- //
    // operator=.
    // ------------------------------------------------------------------------------- //
    [SpecialName]
    internal static unsafe GeGeneralStaticPropertiesV2* CopyGeneralStaticProperties (
        GeGeneralStaticPropertiesV2* instance, GeGeneralStaticPropertiesV2* rhs)
    {
        // Copies the record in layout order: entity properties at byte 0, physics properties at
        // 52, the name block at 92, then single bytes at 1116 and 1117 and a 16-bit value at 1118.
        // Any change to the record layout must update all of these offsets together.
        CopyEntityProperties(
            (GeEntityProperties*)instance, (GeEntityProperties*)rhs);

        CopyPhysicsProperties(
            (GeAtomPhysicsProperties*)((byte*)instance + 52), (GeAtomPhysicsProperties*)((byte*)rhs + 52));

        // The name block is copied as a whole by CopyFixedWideNameBlock. The four bytes from 1116
        // to 1119 that follow it are then copied one field at a time.
        CopyFixedWideNameBlock(
            (libcore.BitmapName*)((byte*)instance + 92), (libcore.BitmapName*)((byte*)rhs + 92));

        *((byte*)instance + 1116) = *((byte*)rhs + 1116);
        *((byte*)instance + 1117) = *((byte*)rhs + 1117);
        *(ushort*)((byte*)instance + 1118) = *(ushort*)((byte*)rhs + 1118);

        // Returns the target so that assignments can be chained.
        return instance;
    }

    // ------------------------------------------------------------------------------- //
    // Gets the default batch size depending on the number of logical processors.
    // ------------------------------------------------------------------------------- //
    internal static int GetDefaultBatchSize ()
    {
        int returnValue;
        // Only the first branch gives a different size. When fewer than one logical processor is
        // reported the result is 10; for one, two, three or more it is 500.
        // GetNumberOfLogicalProcessors is called again for each comparison that is reached.
        if (GetNumberOfLogicalProcessors() < 1)
        {
            returnValue = 10;
        }
        else if (GetNumberOfLogicalProcessors() < 2)
        {
            returnValue = 500;
        }
        else if (GetNumberOfLogicalProcessors() < 3)
        {
            returnValue = 500;
        }
        else
        {
            returnValue = 500;
        }

        return returnValue;
    }

    // ------------------------------------------------------------------------------- //
    // Gets a ListViewItem by name and tag.
    // ------------------------------------------------------------------------------- //
    internal static ListViewItem FindListViewItemByNameAndTag (
        ListView.ListViewItemCollection items, string name, string tag)
    {
        // Scans the collection in order from index 0 and returns the first item whose Name and Tag
        // both match, so among duplicates the earliest one wins. An empty collection, or one with
        // no match, gives null.
        int index = 0;
        while (index < items.Count)
        {
            ListViewItem currentItem = items[index];
            string text = currentItem.Name;

            // The string == operator compares ordinally and is case-sensitive. object.Equals on
            // the Tag matches when both values are null or when the Tag is a string with the same
            // characters. A Tag of any other type matches only if its own Equals accepts the
            // string.
            if (text == name && object.Equals(currentItem.Tag, tag))
            {
                return currentItem;
            }

            index++;
        }

        return null;
    }

    // ------------------------------------------------------------------------------- //
    // Copies a wide string buffer.
    // ------------------------------------------------------------------------------- //
    internal static unsafe libcore.FixedWideString* CopyWideStringBuffer (
        libcore.FixedWideString* dest, libcore.FixedWideString* src, uint length)
    {
        // CopyWideSubstring copies from position 0 for up to length characters of src into dest.
        // The pointer returned is src, not dest.
        CopyWideSubstring(dest, src, 0u, length);
        return src;
    }

    // ------------------------------------------------------------------------------- //
    // String comparison wrapper.
    // ------------------------------------------------------------------------------- //
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsWideStringEqual (libcore.FixedWideString* lhs, char* rhsString)
    {
        // wcscmp returns zero only when both strings hold the same characters up to their
        // terminators, so the test is exact and case-sensitive: "abc" and "ABC" are not equal.
        return CompareWideStrings(lhs, rhsString) == 0;
    }

    // ------------------------------------------------------------------------------- //
    // String comparison wrapper.
    // ------------------------------------------------------------------------------- //
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsWideStringEqual (libcore.FixedWideString* lhs, libcore.FixedWideString* rhsString)
    {
        // The right-hand buffer is turned into a character pointer with GetWideChars and then
        // compared through the same path as the char* overload, so both overloads follow one rule.
        return CompareWideStrings(lhs, GetWideChars(rhsString)) == 0;
    }

    // ------------------------------------------------------------------------------- //
    // Wrapper for concatenating strings.
    // ------------------------------------------------------------------------------- //
    internal static unsafe libcore.FixedWideString* AppendWideString (
        libcore.FixedWideString* lhs, libcore.FixedWideString* rhsString)
    {
        // wcscat_s appends the right-hand text after the current terminator of lhs, treating lhs
        // as 512 characters long including the terminator. For example, 300 existing characters
        // leave room for 211 more.
        wcscat_s((char*)lhs, 512u, GetWideChars(rhsString));
        return lhs;
    }

    // ------------------------------------------------------------------------------- //
    // Get string.
    // ------------------------------------------------------------------------------- //
    internal static unsafe char* GetNameCharPointer (libcore.NameBuffer* src)
    {
        // The name buffer holds its characters from its first byte, so the buffer address is
        // itself the string pointer.
        return (char*)src;
    }

    // ------------------------------------------------------------------------------- //
    // Get string length.
    // ------------------------------------------------------------------------------- //
    internal static unsafe int GetNameLength (libcore.NameBuffer* src)
    {
        // wcslen counts characters up to the first terminator, so the result is the length of the
        // stored text rather than the 50-character capacity of the buffer.
        return (int)wcslen((char*)src);
    }

    // ------------------------------------------------------------------------------- //
    // Gets the address of the wide string inside.
    // ------------------------------------------------------------------------------- //
    internal static unsafe char* GetWideStringCharPointer (libcore.CoreNameBuffer* src)
    {
        // As with the name buffer, the characters begin at the first byte, so the address can be
        // used directly as the string.
        return (char*)src;
    }

    // ------------------------------------------------------------------------------- //
    // Iterator to the first light descriptor.
    // ------------------------------------------------------------------------------- //
    internal static unsafe StdTypes.LightIterator* GetLightDescriptorBegin (
        StdTypes.LightVector* pThis, StdTypes.LightIterator* returnValue)
    {
        // The begin iterator is built from the first-element address at offset 12 of the light
        // vector. It is bound to the vector so later moves and distances can be checked against
        // that vector's range.
        ConstructLightIterator(returnValue, (CaLightDescriptor*)(*(int*)((byte*)pThis + 12)), (StdTypes._Container_base_aux*)pThis);
        return returnValue;
    }

    // ------------------------------------------------------------------------------- //
    // Iterator past the last light descriptor.
    // ------------------------------------------------------------------------------- //
    internal static unsafe StdTypes.LightIterator* GetLightDescriptorEnd (
        StdTypes.LightVector* pThis, StdTypes.LightIterator* returnValue)
    {
        // The end iterator holds the address one past the last descriptor, taken from offset 16.
        // It marks the end of iteration and does not point at a descriptor.
        ConstructLightIterator(returnValue, (CaLightDescriptor*)(*(int*)((byte*)pThis + 16)), (StdTypes._Container_base_aux*)pThis);
        return returnValue;
    }

    // ------------------------------------------------------------------------------- //
    // Returns the size of the light vector.
    // ------------------------------------------------------------------------------- //
    internal static unsafe uint GetLightDescriptorCount (StdTypes.LightVector* pThis)
    {
        // Each CaLightDescriptor takes 2172 bytes, so the count is the byte span from first to
        // last divided by 2172. For example, first at 0x1000 and last at 0x1000 + 4344 give 2. An
        // empty vector, including one whose addresses are both zero, gives 0.
        return (uint)((*(int*)((byte*)pThis + 16) - *(int*)((byte*)pThis + 12)) / 2172);
    }

    // ------------------------------------------------------------------------------- //
    // Returns the CaLightDescriptor at the specified index.
    // ------------------------------------------------------------------------------- //
    internal static unsafe CaLightDescriptor* GetLightDescriptorAt (StdTypes.LightVector* pThis, uint _Pos)
    {
        // An index equal to or above the count is reported through _invalid_parameter_noinfo
        // before the address is formed. A valid index of 3 gives the first address plus 3 × 2172 =
        // 6516 bytes.
        if (_Pos >= GetLightDescriptorCount(pThis))
        {
            _invalid_parameter_noinfo();
        }

        return (CaLightDescriptor*)(*(int*)((byte*)pThis + 12) + (int)(_Pos * 2172u));
    }

    // ------------------------------------------------------------------------------- //
    // Iterator to the first layout descriptor.
    // ------------------------------------------------------------------------------- //
    internal static unsafe StdTypes.LayoutIterator* GetLayoutDescriptorBegin (
        StdTypes.LayoutVector* pThis, StdTypes.LayoutIterator* returnValue)
    {
        // The layout vector uses the same container layout with 1052-byte CaLayoutDescriptor
        // elements. The begin iterator comes from offset 12.
        ConstructLayoutIterator(returnValue, (CaLayoutDescriptor*)(*(int*)((byte*)pThis + 12)), (StdTypes._Container_base_aux*)pThis);
        return returnValue;
    }

    // ------------------------------------------------------------------------------- //
    // Iterator past the last layout descriptor.
    // ------------------------------------------------------------------------------- //
    internal static unsafe StdTypes.LayoutIterator* GetLayoutDescriptorEnd (
        StdTypes.LayoutVector* pThis, StdTypes.LayoutIterator* returnValue)
    {
        // The end iterator comes from offset 16, one past the last layout descriptor.
        ConstructLayoutIterator(returnValue, (CaLayoutDescriptor*)(*(int*)((byte*)pThis + 16)), (StdTypes._Container_base_aux*)pThis);
        return returnValue;
    }

    // ------------------------------------------------------------------------------- //
    // Returns the size of the CaLayoutDescriptor vector.
    // ------------------------------------------------------------------------------- //
    internal static unsafe uint GetLayoutDescriptorCount (StdTypes.LayoutVector* pThis)
    {
        // Divides the byte span by the 1052-byte element size. A span of 3156 bytes gives 3156 /
        // 1052 = 3 layout descriptors.
        return (uint)((*(int*)((byte*)pThis + 16) - *(int*)((byte*)pThis + 12)) / 1052);
    }

    // ------------------------------------------------------------------------------- //
    // Returns the CaLayoutDescriptor at the specified index.
    // ------------------------------------------------------------------------------- //
    internal static unsafe CaLayoutDescriptor* GetLayoutDescriptorAt (StdTypes.LayoutVector* pThis, uint _Pos)
    {
        // The index is checked against GetLayoutDescriptorCount. A valid index of 2 gives the
        // first address plus 2104 bytes.
        if (_Pos >= GetLayoutDescriptorCount(pThis))
        {
            _invalid_parameter_noinfo();
        }

        return (CaLayoutDescriptor*)(*(int*)((byte*)pThis + 12) + (int)(_Pos * 1052u));
    }

    // ------------------------------------------------------------------------------- //
    // Iterator to the first furniture descriptor.
    // ------------------------------------------------------------------------------- //
    internal static unsafe StdTypes.FurnitureIterator* GetFurnitureDescriptorBegin (
        StdTypes.FurnitureVector* pThis, StdTypes.FurnitureIterator* returnValue)
    {
        // The furniture vector uses the same container layout with 2084-byte elements. The begin
        // iterator comes from offset 12 and is bound to this vector.
        ConstructFurnitureIterator(returnValue, (BrabeDor.CaFurnitureDescriptor*)(*(int*)((byte*)pThis + 12)), (StdTypes._Container_base_aux*)pThis);
        return returnValue;
    }

    // ------------------------------------------------------------------------------- //
    // Iterator past the last furniture descriptor.
    // ------------------------------------------------------------------------------- //
    internal static unsafe StdTypes.FurnitureIterator* GetFurnitureDescriptorEnd (
        StdTypes.FurnitureVector* pThis, StdTypes.FurnitureIterator* returnValue)
    {
        // The end iterator comes from offset 16, one past the last furniture descriptor.
        ConstructFurnitureIterator(returnValue, (BrabeDor.CaFurnitureDescriptor*)(*(int*)((byte*)pThis + 16)), (StdTypes._Container_base_aux*)pThis);
        return returnValue;
    }

    // ------------------------------------------------------------------------------- //
    // Returns the size of the CaFurnitureDescriptor vector.
    // ------------------------------------------------------------------------------- //
    internal static unsafe uint GetFurnitureDescriptorCount (StdTypes.FurnitureVector* pThis)
    {
        // Divides the byte span by 2084. A span of 4168 bytes gives 2 furniture descriptors.
        return (uint)((*(int*)((byte*)pThis + 16) - *(int*)((byte*)pThis + 12)) / 2084);
    }

    // ------------------------------------------------------------------------------- //
    // Returns the CaFurnitureDescriptor at the specified index.
    // ------------------------------------------------------------------------------- //
    internal static unsafe BrabeDor.CaFurnitureDescriptor* GetFurnitureDescriptorAt (StdTypes.FurnitureVector* pThis, uint _Pos)
    {
        // Out-of-range indexes are reported before the address is formed. Index 1 gives the first
        // address plus 2084 bytes.
        if (_Pos >= GetFurnitureDescriptorCount(pThis))
        {
            _invalid_parameter_noinfo();
        }

        return (BrabeDor.CaFurnitureDescriptor*)(*(int*)((byte*)pThis + 12) + (int)(_Pos * 2084u));
    }

    // ------------------------------------------------------------------------------- //
    // Returns the size of a vector of 4-byte elements.
    // ------------------------------------------------------------------------------- //
    internal static unsafe uint GetIntVectorCount (StdTypes.ActionVector* pThis)
    {
        // These elements are 4 bytes each, so shifting the byte span right by 2 divides it by 4. A
        // span of 20 bytes gives 5 elements.
        return (uint)((*(int*)((byte*)pThis + 16) - *(int*)((byte*)pThis + 12)) >> 2);
    }

    // ------------------------------------------------------------------------------- //
    // Returns the size of the entry vector.
    // ------------------------------------------------------------------------------- //
    internal static unsafe uint GetEntryCount (StdTypes.EntryVector* pThis)
    {
        // Entries are 24 bytes each. A span of 72 bytes between offsets 12 and 16 gives 3 entries.
        return (uint)((*(int*)((byte*)pThis + 16) - *(int*)((byte*)pThis + 12)) / 24);
    }

    // ------------------------------------------------------------------------------- //
    // Operator [].
    // ------------------------------------------------------------------------------- //
    internal static unsafe libcore.ObjectName* GetEntryAt (StdTypes.EntryVector* pThis, uint _Pos)
    {
        // An index at or past GetEntryCount is reported. Index 2 gives the first address plus 48
        // bytes.
        if (_Pos >= GetEntryCount(pThis))
        {
            _invalid_parameter_noinfo();
        }

        return (libcore.ObjectName*)(*(int*)((byte*)pThis + 12) + (int)(_Pos * 24u));
    }

    // ------------------------------------------------------------------------------- //
    // Destroys the container base.
    // ------------------------------------------------------------------------------- //
    internal static unsafe void DestroyContainerBaseA (StdTypes.ContainerBaseA* pThis)
    {
        // Passes the base to DestroyContainerStateA, treating its leading part as the container
        // state.
        DestroyContainerStateA((StdTypes.ContainerStateA*)pThis);
    }

    // ------------------------------------------------------------------------------- //
    // Destroys the container base.
    // ------------------------------------------------------------------------------- //
    internal static unsafe void DestroyContainerBaseB (StdTypes.ContainerBaseB* pThis)
    {
        // Passes the base to DestroyContainerStateB in the same way as DestroyContainerBaseA.
        DestroyContainerStateB((StdTypes.ContainerStateB*)pThis);
    }

    // ------------------------------------------------------------------------------- //
    // wcscmp overload.
    // ------------------------------------------------------------------------------- //
    internal static unsafe int CompareWideStrings (libcore.FixedWideString* source, char* rhsString)
    {
        // GetFixedWideChars gives the characters of the fixed buffer. The result follows wcscmp:
        // negative, zero or positive as the left text orders before, equal to or after the right.
        return wcscmp(GetFixedWideChars(source), rhsString);
    }

    // ------------------------------------------------------------------------------- //
    // Allocates storage for the given number of 1024-byte blocks.
    // ------------------------------------------------------------------------------- //
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ReserveLargeBlockStorage (StdTypes.BlockVector* pThis, uint _Capacity)
    {
        *(int*)((byte*)pThis + 12) = 0;
        *(int*)((byte*)pThis + 16) = 0;
        *(int*)((byte*)pThis + 20) = 0;

        // All three addresses at offsets 12, 16 and 20 are zeroed before anything else, so the
        // vector never keeps old addresses. Any storage held before the call is not released here
        // and must first be freed with FreeBlockStorage.
        bool returnValue;
        // A capacity of zero returns false, allocates nothing and leaves the vector empty. Any
        // other capacity returns true.
        if (_Capacity == 0u)
        {
            returnValue = false;
        }
        else
        {
            // A request larger than GetBlockCapacity, which is 4194303 blocks, goes to
            // ThrowBlockLengthError instead of being allocated.
            if (GetBlockCapacity(pThis) < _Capacity)
            {
                ThrowBlockLengthError();
            }
            else
            {
                *(int*)((byte*)pThis + 12) = (int)AllocateBlock((StdTypes.StreamDescriptor*)((byte*)pThis + 8), _Capacity);
                *(int*)((byte*)pThis + 16) = *(int*)((byte*)pThis + 12);
                *(int*)((byte*)pThis + 20) = *(int*)((byte*)pThis + 12) + (int)_Capacity * 1024;
            }
            // After the allocation branch, first and last both hold the new address, so the vector
            // is empty, and the storage end lies capacity × 1024 bytes further on. A capacity of 4
            // puts it 4096 bytes after the first address.
            returnValue = true;
        }

        return returnValue;
    }

    // ------------------------------------------------------------------------------- //
    // Releases the block storage.
    // ------------------------------------------------------------------------------- //
    internal static unsafe void FreeBlockStorage (StdTypes.BlockVector* pThis)
    {
        // Only a vector that has storage is torn down. The blocks from first to last are
        // destroyed, then the whole allocation is released along with its capacity, (end − first)
        // >> 10; for example, 4096 bytes give 4 blocks. Zeroing the three addresses afterwards
        // makes a second call do nothing.
        if (*(int*)((byte*)pThis + 12) != 0)
        {
            DestroyBlockRange(pThis, (libcore.BitmapName*)(*(int*)((byte*)pThis + 12)), (libcore.BitmapName*)(*(int*)((byte*)pThis + 16)));
            DeallocateBlock((StdTypes.StreamDescriptor*)((byte*)pThis + 8), (libcore.BitmapName*)(*(int*)((byte*)pThis + 12)),
                (uint)((*(int*)((byte*)pThis + 20) - *(int*)((byte*)pThis + 12)) >> 10));
        }

        *(int*)((byte*)pThis + 12) = 0;
        *(int*)((byte*)pThis + 16) = 0;
        *(int*)((byte*)pThis + 20) = 0;
    }

    // ------------------------------------------------------------------------------- //
    // Allocator accessor.
    // ------------------------------------------------------------------------------- //
    internal static unsafe StdTypes.StreamDescriptor* GetAllocator (StdTypes.StreamDescriptor* pThis)
    {
        // Returns the pointer it receives and reads nothing from it.
        return pThis;
    }

    // ------------------------------------------------------------------------------- //
    // operator=.
    // ------------------------------------------------------------------------------- //
    [SpecialName]
    internal static unsafe StdTypes.StreamDescriptor* AssignAllocator (StdTypes.StreamDescriptor* pThis, StdTypes.StreamDescriptor* _Al)
    {
        // Nothing is copied: the left operand is returned unchanged, so chained assignment still
        // yields the target.
        return pThis;
    }

    // ------------------------------------------------------------------------------- //
    // operator=.
    // ------------------------------------------------------------------------------- //
    [SpecialName]
    internal static unsafe StdTypes.StreamHandle* AssignBlockAllocatorState1 (StdTypes.StreamHandle* pThis, StdTypes.StreamHandle* _Al)
    {
        // Works the same way as AssignAllocator: the target pointer comes back and neither operand
        // is modified.
        return pThis;
    }

    // ------------------------------------------------------------------------------- //
    // operator=.
    // ------------------------------------------------------------------------------- //
    [SpecialName]
    internal static unsafe StdTypes.ModelPtrAllocator* AssignBlockAllocatorState2 (StdTypes.ModelPtrAllocator* pThis, StdTypes.ModelPtrAllocator* _Al)
    {
        return pThis;
    }

    // ------------------------------------------------------------------------------- //
    // operator=.
    // ------------------------------------------------------------------------------- //
    [SpecialName]
    internal static unsafe StdTypes.LinkModelPtrAllocator* AssignBlockAllocatorState3 (StdTypes.LinkModelPtrAllocator* pThis, StdTypes.LinkModelPtrAllocator* _Al)
    {
        return pThis;
    }

    // ------------------------------------------------------------------------------- //
    // operator=.
    // ------------------------------------------------------------------------------- //
    [SpecialName]
    internal static unsafe StdTypes.LinkPtrAllocator* AssignBlockAllocatorState4 (StdTypes.LinkPtrAllocator* pThis, StdTypes.LinkPtrAllocator* _Al)
    {
        return pThis;
    }

    // ------------------------------------------------------------------------------- //
    // operator=.
    // ------------------------------------------------------------------------------- //
    [SpecialName]
    internal static unsafe StdTypes.VisibilityPtrAllocator* AssignBlockAllocatorState5 (StdTypes.VisibilityPtrAllocator* pThis, StdTypes.VisibilityPtrAllocator* _Right)
    {
        return pThis;
    }

    // ------------------------------------------------------------------------------- //
    // operator=.
    // ------------------------------------------------------------------------------- //
    [SpecialName]
    internal static unsafe StdTypes.RoomObjectPtrAllocator* AssignBlockAllocatorState6 (StdTypes.RoomObjectPtrAllocator* pThis, StdTypes.RoomObjectPtrAllocator* _Al)
    {
        return pThis;
    }

    // ------------------------------------------------------------------------------- //
    // operator=.
    // ------------------------------------------------------------------------------- //
    [SpecialName]
    internal static unsafe StdTypes.CustomObjectPtrAllocator* AssignBlockAllocatorState7 (StdTypes.CustomObjectPtrAllocator* pThis, StdTypes.CustomObjectPtrAllocator* _Al)
    {
        return pThis;
    }

    // ------------------------------------------------------------------------------- //
    // operator=.
    // ------------------------------------------------------------------------------- //
    [SpecialName]
    internal static unsafe StdTypes.ActionPtrAllocator* AssignBlockAllocatorState8 (StdTypes.ActionPtrAllocator* pThis, StdTypes.ActionPtrAllocator* _Right)
    {
        return pThis;
    }

    // ------------------------------------------------------------------------------- //
    // Ctor (CaLayoutDescriptor*).
    // ------------------------------------------------------------------------------- //
    internal static unsafe StdTypes.LayoutIterator* ConstructLayoutIterator (
        StdTypes.LayoutIterator* pThis, CaLayoutDescriptor* _Ptr, StdTypes._Container_base_aux* _Pvector)
    {
        // Passes the work to InitLayoutIterator, which checks the pointer against the vector's
        // range and binds the iterator. The same pointer is returned, viewed as the unchecked
        // iterator type.
        InitLayoutIterator((StdTypes.CheckedLayoutIterator*)pThis, _Ptr, _Pvector);
        return pThis;
    }

    // ------------------------------------------------------------------------------- //
    // Ctor (CaFurnitureDescriptor*).
    // ------------------------------------------------------------------------------- //
    internal static unsafe StdTypes.FurnitureIterator* ConstructFurnitureIterator (
        StdTypes.FurnitureIterator* pThis, BrabeDor.CaFurnitureDescriptor* _Ptr, StdTypes._Container_base_aux* _Pvector)
    {
        // Passes the work to InitFurnitureIterator, which checks and binds the iterator the same
        // way.
        InitFurnitureIterator((StdTypes.CheckedFurnitureIterator*)pThis, _Ptr, _Pvector);
        return pThis;
    }

    // ------------------------------------------------------------------------------- //
    // Ctor (CaLightDescriptor*).
    // ------------------------------------------------------------------------------- //
    internal static unsafe StdTypes.LightIterator* ConstructLightIterator (
        StdTypes.LightIterator* pThis, CaLightDescriptor* _Ptr, StdTypes._Container_base_aux* _Pvector)
    {
        // Passes the work to InitLightIterator, which checks and binds the iterator the same way.
        InitLightIterator((StdTypes.CheckedLightIterator*)pThis, _Ptr, _Pvector);
        return pThis;
    }

    // ------------------------------------------------------------------------------- //
    // Number of entries the allocated storage can hold.
    // ------------------------------------------------------------------------------- //
    internal static unsafe uint GetUsedEntryCount (StdTypes.EntryVector* pThis)
    {
        // Measures allocated capacity, not the number of entries in use: (end of storage at offset
        // 20 − first at offset 12) / 24. A vector without storage, whose first address is zero,
        // reports 0. Storage of 240 bytes reports 10 whatever number of entries are filled.
        int count;
        if (*(int*)((byte*)pThis + 12) == 0)
        {
            count = 0;
        }
        else
        {
            count = (*(int*)((byte*)pThis + 20) - *(int*)((byte*)pThis + 12)) / 24;
        }

        return (uint)count;
    }

    // ------------------------------------------------------------------------------- //
    // Iterator past the last entry.
    // ------------------------------------------------------------------------------- //
    internal static unsafe StdTypes.EntryIteratorRef* GetEntryIteratorEnd (
        StdTypes.EntryVector* pThis, StdTypes.EntryIteratorRef* returnValue)
    {
        // Builds the entry end iterator from offset 16, one past the last entry, bound to this
        // vector.
        ConstructEntryIterator(returnValue, (libcore.ObjectName*)(*(int*)((byte*)pThis + 16)), (StdTypes._Container_base_aux*)pThis);
        return returnValue;
    }

    // ------------------------------------------------------------------------------- //
    // Allocates storage for the given number of entries.
    // ------------------------------------------------------------------------------- //
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ReserveEntryStorage (StdTypes.EntryVector* pThis, uint _Capacity)
    {
        *(int*)((byte*)pThis + 12) = 0;
        *(int*)((byte*)pThis + 16) = 0;
        *(int*)((byte*)pThis + 20) = 0;

        // Follows the same pattern as ReserveLargeBlockStorage. The addresses are zeroed, a
        // capacity of zero returns false, and a request above GetEntryAllocatorCapacity goes to
        // ThrowEntryLengthError. Otherwise 24-byte entries are allocated through the allocator at
        // offset 8; a capacity of 10 puts the storage end 240 bytes after first.
        bool returnValue;
        if (_Capacity == 0u)
        {
            returnValue = false;
        }
        else
        {
            if (GetEntryAllocatorCapacity(pThis) < _Capacity)
            {
                ThrowEntryLengthError();
            }
            else
            {
                *(int*)((byte*)pThis + 12) = (int)AllocateEntries((StdTypes.EntryAllocator*)((byte*)pThis + 8), _Capacity);
                *(int*)((byte*)pThis + 16) = *(int*)((byte*)pThis + 12);
                *(int*)((byte*)pThis + 20) = *(int*)((byte*)pThis + 12) + (int)_Capacity * 24;
            }
            returnValue = true;
        }

        return returnValue;
    }

    // ------------------------------------------------------------------------------- //
    // Releases the entry storage.
    // ------------------------------------------------------------------------------- //
    internal static unsafe void FreeEntryStorage (StdTypes.EntryVector* pThis)
    {
        // Tears down only when storage exists. The entries from first to last are destroyed, then
        // the allocation is released with its capacity, (end − first) / 24; for example, 240 bytes
        // give 10. All three addresses are then zeroed, so repeated calls are harmless.
        if (*(int*)((byte*)pThis + 12) != 0)
        {
            DestroyEntryRange(pThis, (libcore.ObjectName*)(*(int*)((byte*)pThis + 12)), (libcore.ObjectName*)(*(int*)((byte*)pThis + 16)));
            DeallocateEntries((StdTypes.EntryAllocator*)((byte*)pThis + 8), (libcore.ObjectName*)(*(int*)((byte*)pThis + 12)),
                (uint)((*(int*)((byte*)pThis + 20) - *(int*)((byte*)pThis + 12)) / 24));
        }

        *(int*)((byte*)pThis + 12) = 0;
        *(int*)((byte*)pThis + 16) = 0;
        *(int*)((byte*)pThis + 20) = 0;
    }

    // ------------------------------------------------------------------------------- //
    // Fills uninitialized entries with a value.
    // ------------------------------------------------------------------------------- //
    internal static unsafe libcore.ObjectName* UninitializedFillEntries (
        StdTypes.EntryVector* pThis, libcore.ObjectName* _Ptr, uint _Count, libcore.ObjectName* _Val)
    {
        // FillEntriesUninitialized writes _Count copies of *_Val into raw storage at _Ptr using
        // the allocator at offset 8. The return value is the address just after the last written
        // entry; for example, 3 entries move the pointer 72 bytes.
        FillEntriesUninitialized(_Ptr, _Count, _Val, (StdTypes.EntryAllocator*)((byte*)pThis + 8));
        return (libcore.ObjectName*)((byte*)_Ptr + (int)(_Count * 24u));
    }

    // ------------------------------------------------------------------------------- //
    // Allocator accessor.
    // ------------------------------------------------------------------------------- //
    internal static unsafe StdTypes.EntryAllocator* GetEntryAllocator (StdTypes.EntryAllocator* pThis)
    {
        // Returns the allocator pointer it was given.
        return pThis;
    }

    // ------------------------------------------------------------------------------- //
    // operator=.
    // ------------------------------------------------------------------------------- //
    [SpecialName]
    internal static unsafe StdTypes.EntryAllocator* AssignEntryAllocator (StdTypes.EntryAllocator* pThis, StdTypes.EntryAllocator* _Al)
    {
        return pThis;
    }

    // ------------------------------------------------------------------------------- //
    // Largest number of blocks the allocator can hold.
    // ------------------------------------------------------------------------------- //
    internal static unsafe uint GetBlockCapacity (StdTypes.BlockVector* pThis)
    {
        // The block allocator sits at offset 8 of the vector, and its limit is whatever
        // GetMaxBlockSize reports.
        return GetMaxBlockSize((StdTypes.StreamDescriptor*)((byte*)pThis + 8));
    }

    // ------------------------------------------------------------------------------- //
    // Destroys a range of blocks.
    // ------------------------------------------------------------------------------- //
    internal static unsafe void DestroyBlockRange (StdTypes.BlockVector* pThis, libcore.BitmapName* _First, libcore.BitmapName* _Last)
    {
        // Passes the allocator at offset 8 and a non-scalar tag, which selects the DestroyBlocks
        // overload that walks the range one 1024-byte block at a time.
        DestroyBlocks(_First, _Last, (StdTypes.StreamDescriptor*)((byte*)pThis + 8), default(StdTypes._Nonscalar_ptr_iterator_tag));
    }

    // ------------------------------------------------------------------------------- //
    // Frees block memory.
    // ------------------------------------------------------------------------------- //
    internal static unsafe void DeallocateBlock (StdTypes.StreamDescriptor* pThis, libcore.BitmapName* _Ptr, uint count)
    {
        // Releases the storage with delete on its first address, which must be the address that
        // AllocateBlock returned.
        delete(_Ptr);
    }

    // ------------------------------------------------------------------------------- //
    // Allocates block memory.
    // ------------------------------------------------------------------------------- //
    internal static unsafe libcore.BitmapName* AllocateBlock (StdTypes.StreamDescriptor* pThis, uint _Count)
    {
        // Passes the block count on to AllocateBlockArray.
        return AllocateBlockArray(_Count, 0);
    }

    // ------------------------------------------------------------------------------- //
    // Checked iterator ctor (CaLayoutDescriptor*).
    // ------------------------------------------------------------------------------- //
    internal static unsafe StdTypes.CheckedLayoutIterator* InitLayoutIterator (
        StdTypes.CheckedLayoutIterator* pThis, CaLayoutDescriptor* _Ptr, StdTypes._Container_base_aux* _Pvector)
    {
        // The base is reset first so the iterator starts unbound. The pointer must then lie
        // between the vector's first address (offset 12) and last address (offset 16), inclusive,
        // so the end position is accepted. A null vector or a pointer outside that range is
        // reported. The comparisons are unsigned 32-bit address comparisons.
        ResetLayoutIteratorBase((StdTypes.LayoutIteratorBase*)pThis);

        if (_Pvector == null || (uint)(*(int*)((byte*)_Pvector + 12)) > (uint)_Ptr || (uint)_Ptr > (uint)(*(int*)((byte*)_Pvector + 16)))
        {
            _invalid_parameter_noinfo();
        }

        // After the check, the vector is handed to AdoptContainer and the element address is
        // stored at offset 4, where the distance functions read it back.
        AdoptContainer((StdTypes._Iterator_base_aux*)pThis, _Pvector);
        *(int*)((byte*)pThis + 4) = (int)_Ptr;

        return pThis;
    }

    // ------------------------------------------------------------------------------- //
    // Checked iterator ctor (CaFurnitureDescriptor*).
    // ------------------------------------------------------------------------------- //
    internal static unsafe StdTypes.CheckedFurnitureIterator* InitFurnitureIterator (
        StdTypes.CheckedFurnitureIterator* pThis, BrabeDor.CaFurnitureDescriptor* _Ptr, StdTypes._Container_base_aux* _Pvector)
    {
        // Follows the same reset, inclusive range check against offsets 12 and 16, binding, and
        // storing at offset 4 as InitLayoutIterator, here for furniture descriptors.
        ResetFurnitureIteratorBase((StdTypes.FurnitureIteratorBase*)pThis);

        if (_Pvector == null || (uint)(*(int*)((byte*)_Pvector + 12)) > (uint)_Ptr || (uint)_Ptr > (uint)(*(int*)((byte*)_Pvector + 16)))
        {
            _invalid_parameter_noinfo();
        }

        AdoptContainer((StdTypes._Iterator_base_aux*)pThis, _Pvector);
        *(int*)((byte*)pThis + 4) = (int)_Ptr;

        return pThis;
    }

    // ------------------------------------------------------------------------------- //
    // Checked iterator ctor (CaLightDescriptor*).
    // ------------------------------------------------------------------------------- //
    internal static unsafe StdTypes.CheckedLightIterator* InitLightIterator (
        StdTypes.CheckedLightIterator* pThis, CaLightDescriptor* _Ptr, StdTypes._Container_base_aux* _Pvector)
    {
        // Follows the same reset, inclusive range check, binding, and storing at offset 4 as
        // InitLayoutIterator, here for light descriptors.
        ResetLightIteratorBase((StdTypes.LightIteratorBase*)pThis);

        if (_Pvector == null || (uint)(*(int*)((byte*)_Pvector + 12)) > (uint)_Ptr || (uint)_Ptr > (uint)(*(int*)((byte*)_Pvector + 16)))
        {
            _invalid_parameter_noinfo();
        }

        AdoptContainer((StdTypes._Iterator_base_aux*)pThis, _Pvector);
        *(int*)((byte*)pThis + 4) = (int)_Ptr;

        return pThis;
    }

    // ------------------------------------------------------------------------------- //
    // Iterator to the first entry.
    // ------------------------------------------------------------------------------- //
    internal static unsafe StdTypes.EntryIteratorRef* GetEntryIteratorBegin (
        StdTypes.EntryVector* pThis, StdTypes.EntryIteratorRef* returnValue)
    {
        // Builds the entry begin iterator from the first-element address at offset 12, bound to
        // this vector.
        ConstructEntryIterator(returnValue, (libcore.ObjectName*)(*(int*)((byte*)pThis + 12)), (StdTypes._Container_base_aux*)pThis);
        return returnValue;
    }

    // ------------------------------------------------------------------------------- //
    // Largest number of entries the allocator can hold.
    // ------------------------------------------------------------------------------- //
    internal static unsafe uint GetEntryAllocatorCapacity (StdTypes.EntryVector* pThis)
    {
        // The entry allocator is at offset 8, and its limit is GetMaxEntryCount.
        return GetMaxEntryCount((StdTypes.EntryAllocator*)((byte*)pThis + 8));
    }

    // ------------------------------------------------------------------------------- //
    // Destroys a range of entries.
    // ------------------------------------------------------------------------------- //
    internal static unsafe void DestroyEntryRange (StdTypes.EntryVector* pThis, libcore.ObjectName* _First, libcore.ObjectName* _Last)
    {
        // Destroys every entry from _First up to, but not including, _Last using the allocator at
        // offset 8. The storage itself stays allocated.
        DestroyEntries(_First, _Last, (StdTypes.EntryAllocator*)((byte*)pThis + 8));
    }

    // ------------------------------------------------------------------------------- //
    // Frees entry memory.
    // ------------------------------------------------------------------------------- //
    internal static unsafe void DeallocateEntries (StdTypes.EntryAllocator* pThis, libcore.ObjectName* _Ptr, uint count)
    {
        // Releases the entry storage with delete on its first address, which must come from
        // AllocateEntries.
        delete(_Ptr);
    }

    // ------------------------------------------------------------------------------- //
    // Allocates entry memory.
    // ------------------------------------------------------------------------------- //
    internal static unsafe libcore.ObjectName* AllocateEntries (StdTypes.EntryAllocator* pThis, uint _Count)
    {
        // Passes the entry count on to AllocateEntryArray.
        return AllocateEntryArray(_Count, 0);
    }

    // ------------------------------------------------------------------------------- //
    // Entry iterator ctor.
    // ------------------------------------------------------------------------------- //
    internal static unsafe StdTypes.EntryIteratorRef* ConstructEntryIterator (
        StdTypes.EntryIteratorRef* pThis, libcore.ObjectName* _Ptr, StdTypes._Container_base_aux* _Pvector)
    {
        // Passes the work to ConstructEntryIteratorAt, which performs the range check and binding.
        ConstructEntryIteratorAt((StdTypes.EntryIterator*)pThis, _Ptr, _Pvector);
        return pThis;
    }

    // ------------------------------------------------------------------------------- //
    // Distance between two entry iterators.
    // ------------------------------------------------------------------------------- //
    internal static unsafe int GetEntryIteratorDistance (StdTypes.EntryIterator* pThis, StdTypes.EntryIterator* _Right)
    {
        // The left iterator must be bound and IteratorBaseEquals must accept the pair; otherwise
        // the problem is reported. The distance is the byte difference of the two stored addresses
        // divided by 24, so an iterator 72 bytes after the other gives 3, and the reverse gives
        // −3.
        if (!HasContainer((StdTypes._Iterator_base_aux*)pThis) ||
            !IteratorBaseEquals((StdTypes._Iterator_base_aux*)pThis, (StdTypes._Iterator_base_aux*)_Right))
        {
            _invalid_parameter_noinfo();
        }

        return (*(int*)((byte*)pThis + 4) - *(int*)((byte*)_Right + 4)) / 24;
    }

    // ------------------------------------------------------------------------------- //
    // Iterator base ctor.
    // ------------------------------------------------------------------------------- //
    internal static unsafe StdTypes.LayoutIteratorBase* ResetLayoutIteratorBase (StdTypes.LayoutIteratorBase* pThis)
    {
        // Resets through ResetLayoutIteratorState, which leads to InitIteratorBase, so the
        // iterator has no container before it is bound.
        ResetLayoutIteratorState((StdTypes.LayoutIteratorState*)pThis);
        return pThis;
    }

    // ------------------------------------------------------------------------------- //
    // Iterator base ctor.
    // ------------------------------------------------------------------------------- //
    internal static unsafe StdTypes.FurnitureIteratorBase* ResetFurnitureIteratorBase (StdTypes.FurnitureIteratorBase* pThis)
    {
        ResetFurnitureIteratorState((StdTypes.FurnitureIteratorState*)pThis);
        return pThis;
    }

    // ------------------------------------------------------------------------------- //
    // Iterator base ctor.
    // ------------------------------------------------------------------------------- //
    internal static unsafe StdTypes.LightIteratorBase* ResetLightIteratorBase (StdTypes.LightIteratorBase* pThis)
    {
        ResetLightIteratorState((StdTypes.LightIteratorState*)pThis);
        return pThis;
    }

    // ------------------------------------------------------------------------------- //
    // Iterator state ctor.
    // ------------------------------------------------------------------------------- //
    internal static unsafe StdTypes.LayoutIteratorState* ResetLayoutIteratorState (StdTypes.LayoutIteratorState* pThis)
    {
        // InitIteratorBase resets the shared base part. Layout, furniture, light and entry
        // iterators all reach it through their own chain of reset methods.
        InitIteratorBase((StdTypes._Iterator_base_aux*)pThis);
        return pThis;
    }

    // ------------------------------------------------------------------------------- //
    // Iterator state ctor.
    // ------------------------------------------------------------------------------- //
    internal static unsafe StdTypes.FurnitureIteratorState* ResetFurnitureIteratorState (StdTypes.FurnitureIteratorState* pThis)
    {
        InitIteratorBase((StdTypes._Iterator_base_aux*)pThis);
        return pThis;
    }

    // ------------------------------------------------------------------------------- //
    // Iterator state ctor.
    // ------------------------------------------------------------------------------- //
    internal static unsafe StdTypes.LightIteratorState* ResetLightIteratorState (StdTypes.LightIteratorState* pThis)
    {
        InitIteratorBase((StdTypes._Iterator_base_aux*)pThis);
        return pThis;
    }

    // ------------------------------------------------------------------------------- //
    // Largest number of blocks that can be allocated.
    // ------------------------------------------------------------------------------- //
    internal static unsafe uint GetMaxBlockSize (StdTypes.StreamDescriptor* pThis)
    {
        // 4194303 × 1024 = 4294966272, which still fits in an unsigned 32-bit byte count. The
        // ternary keeps the limit at no less than 1, but with this positive constant it always
        // returns 4194303.
        uint maxCount = 4194303u;
        return 0u < maxCount ? maxCount : 1u;
    }

    // ------------------------------------------------------------------------------- //
    // Largest number of entries that can be allocated.
    // ------------------------------------------------------------------------------- //
    internal static unsafe uint GetMaxEntryCount (StdTypes.EntryAllocator* pThis)
    {
        // 178956970 × 24 = 4294967280, which fits in 32 bits. With this positive constant the
        // method always returns 178956970.
        uint maxCount = 178956970u;
        return 0u < maxCount ? maxCount : 1u;
    }

    // ------------------------------------------------------------------------------- //
    // operator+=.
    // ------------------------------------------------------------------------------- //
    internal static unsafe StdTypes.EntryIteratorRef* AdvanceEntryIterator (StdTypes.EntryIteratorRef* pThis, int _Off)
    {
        // Moves the iterator in place through AdvanceEntryIteratorBy and returns the same
        // iterator, so the result of += can be used further.
        AdvanceEntryIteratorBy((StdTypes.EntryIterator*)pThis, _Off);
        return pThis;
    }

    // ------------------------------------------------------------------------------- //
    // Checked entry iterator ctor.
    // ------------------------------------------------------------------------------- //
    internal static unsafe StdTypes.EntryIterator* ConstructEntryIteratorAt (
        StdTypes.EntryIterator* pThis, libcore.ObjectName* _Ptr, StdTypes._Container_base_aux* _Pvector)
    {
        // Uses the same checked construction as the other iterators: reset the base, require the
        // pointer to lie within the vector's offsets 12 to 16 inclusive, then bind it and store
        // the address at offset 4.
        ResetEntryIteratorBase((StdTypes.EntryIteratorBase*)pThis);

        if (_Pvector == null || (uint)(*(int*)((byte*)_Pvector + 12)) > (uint)_Ptr || (uint)_Ptr > (uint)(*(int*)((byte*)_Pvector + 16)))
        {
            _invalid_parameter_noinfo();
        }

        AdoptContainer((StdTypes._Iterator_base_aux*)pThis, _Pvector);
        *(int*)((byte*)pThis + 4) = (int)_Ptr;

        return pThis;
    }

    // ------------------------------------------------------------------------------- //
    // Iterator base ctor.
    // ------------------------------------------------------------------------------- //
    internal static unsafe StdTypes.EntryIteratorBase* ResetEntryIteratorBase (StdTypes.EntryIteratorBase* pThis)
    {
        // Resets through ResetEntryIteratorState so the entry iterator starts with no container.
        ResetEntryIteratorState((StdTypes.EntryIteratorState*)pThis);
        return pThis;
    }

    // ------------------------------------------------------------------------------- //
    // Iterator state ctor.
    // ------------------------------------------------------------------------------- //
    internal static unsafe StdTypes.EntryIteratorState* ResetEntryIteratorState (StdTypes.EntryIteratorState* pThis)
    {
        // Reaches the same InitIteratorBase used by the layout, furniture and light iterators.
        InitIteratorBase((StdTypes._Iterator_base_aux*)pThis);
        return pThis;
    }

    // ------------------------------------------------------------------------------- //
    // Moves the entry iterator by an offset within its container.
    // ------------------------------------------------------------------------------- //
    internal static unsafe StdTypes.EntryIterator* AdvanceEntryIteratorBy (StdTypes.EntryIterator* pThis, int _Off)
    {
        // An iterator must be bound to a container before it can move; an unbound one is reported.
        if (!HasContainer((StdTypes._Iterator_base_aux*)pThis))
        {
            _invalid_parameter_noinfo();
        }

        // The target address is the current address plus _Off × 24, and it must stay between the
        // container's first and last addresses, inclusive. For example, from first + 48, an offset
        // of −2 reaches first and is accepted, while −3 would land 24 bytes before first and is
        // reported. Moving exactly to last, the end position, is allowed.
        int target = *(int*)((byte*)pThis + 4) + _Off * 24;
        if ((uint)target > (uint)(*(int*)((byte*)GetIteratorContainer((StdTypes._Iterator_base_aux*)pThis) + 16)) ||
            (uint)target < (uint)(*(int*)((byte*)GetIteratorContainer((StdTypes._Iterator_base_aux*)pThis) + 12)))
        {
            _invalid_parameter_noinfo();
        }

        *(int*)((byte*)pThis + 4) = target;
        return pThis;
    }

    // ------------------------------------------------------------------------------- //
    // Assigns a wide string to a path.
    // ------------------------------------------------------------------------------- //
    internal static unsafe libcore.BitmapName* AssignWideStringToPath (libcore.BitmapName* pThis, libcore.GeWideString* source)
    {
        // Treats the path as a 512-character wide buffer and fills it through AssignWideString, so
        // a source longer than 511 characters is cut short.
        AssignWideString((libcore.FixedWideString*)pThis, source);
        return pThis;
    }

    // ------------------------------------------------------------------------------- //
    // Replaces the file name part of the path with the given file name.
    // ------------------------------------------------------------------------------- //
    internal static unsafe void ExtractFileName (libcore.BitmapName* pThis, char* pFileName)
    {
        // Searches backward from the string length for the last '\\' or '/', keeps the path up to
        // and including it, then appends pFileName. For "maps\old.bmp" (12 characters, separator
        // at index 4), index ends at 5, the path is cut to "maps\" and the new name follows.
        // Without a separator, index falls to 0 and the whole path is replaced. The character at
        // index 0 is never tested.
        int index = GetWideLength((libcore.FixedWideString*)pThis);
        while (index > 0)
        {
            char current = GetFixedWideChars((libcore.FixedWideString*)pThis)[index];
            if (current == '\\' || current == '/')
            {
                index++;
                break;
            }

            index--;
        }

        TruncateWideString((libcore.FixedWideString*)pThis, index);
        AppendWideString((libcore.FixedWideString*)pThis, pFileName);
    }

    // ------------------------------------------------------------------------------- //
    // Copies the file name part of the path into the result.
    // ------------------------------------------------------------------------------- //
    internal static unsafe libcore.BitmapName* ExtractFileName (libcore.BitmapName* pThis, libcore.BitmapName* result)
    {
        // Uses the same backward search as the other ExtractFileName overload, but leaves the path
        // unchanged. The text from index onward is copied into result through SetBitmapName, so
        // "maps\old.bmp" yields "old.bmp", and a path with no separator is copied whole.
        int index = GetWideLength((libcore.FixedWideString*)pThis);
        while (index > 0)
        {
            char current = GetFixedWideChars((libcore.FixedWideString*)pThis)[index];
            if (current == '\\' || current == '/')
            {
                index++;
                break;
            }

            index--;
        }

        SetBitmapName(result, GetFixedWideChars((libcore.FixedWideString*)pThis) + index);
        return result;
    }

    // ------------------------------------------------------------------------------- //
    // Copies a wide string into a 512-character buffer.
    // ------------------------------------------------------------------------------- //
    internal static unsafe libcore.FixedWideString* AssignWideString (libcore.FixedWideString* pThis, libcore.GeWideString* source)
    {
        *(short*)((byte*)pThis + 1022) = 0;
        // The last character slot (byte 1022, character 511) is zeroed before the copy. wcsncpy_s
        // then copies at most 511 characters into the 512-character buffer and terminates it, so a
        // longer source keeps only its first 511 characters.
        wcsncpy_s((char*)pThis, 512u, GetWideStringData(source), 511u);
        return pThis;
    }

    // ------------------------------------------------------------------------------- //
    // Copies a narrow string into the property.
    // ------------------------------------------------------------------------------- //
    internal static unsafe libcore.ImageProperty* AssignNarrowString (libcore.ImageProperty* pThis, libcore.GeString* source)
    {
        // The property is filled through AssignNarrowStringBuffer, so it holds at most 259 bytes
        // of text plus the terminator.
        AssignNarrowStringBuffer((libcore.ByteString*)pThis, source);
        return pThis;
    }

    // ------------------------------------------------------------------------------- //
    // operator= for a 1000-character buffer.
    // ------------------------------------------------------------------------------- //
    [SpecialName]
    internal static unsafe libcore.WideBuffer1000* AssignWideBuffer (libcore.WideBuffer1000* pThis, libcore.WideBuffer1000* source)
    {
        *(short*)((byte*)pThis + 1998) = 0;
        // Follows the same rule for a 1000-character buffer: byte 1998, the last character slot,
        // is zeroed, and at most 999 characters are copied before the terminator.
        wcsncpy_s((char*)pThis, 1000u, GetWideBufferCharPointer(source), 999u);
        return pThis;
    }

    // ------------------------------------------------------------------------------- //
    // operator= for a 50-character buffer.
    // ------------------------------------------------------------------------------- //
    [SpecialName]
    internal static unsafe libcore.NameBuffer* AssignNameBuffer (libcore.NameBuffer* pThis, libcore.NameBuffer* source)
    {
        *(short*)((byte*)pThis + 98) = 0;
        // The 50-character buffer takes 100 bytes, so byte 98 is its last slot. At most 49
        // characters are copied; a 60-character name keeps only its first 49.
        wcsncpy_s((char*)pThis, 50u, GetNameCharPointer(source), 49u);
        return pThis;
    }

    // ------------------------------------------------------------------------------- //
    // Copies a wide string into a 50-character buffer.
    // ------------------------------------------------------------------------------- //
    internal static unsafe libcore.NameBuffer* AssignNameBuffer (libcore.NameBuffer* pThis, libcore.GeWideString* source)
    {
        *(short*)((byte*)pThis + 98) = 0;
        // Applies the same 49-character limit when the source is a GeWideString, read through
        // GetWideStringData.
        wcsncpy_s((char*)pThis, 50u, GetWideStringData(source), 49u);
        return pThis;
    }

    // ------------------------------------------------------------------------------- //
    // Constructor.
    // ------------------------------------------------------------------------------- //
    internal static unsafe StdTypes.AllocatorBase* InitIteratorFromAllocator (StdTypes.AllocatorBase* pThis, StdTypes.StreamDescriptor* _Al)
    {
        // Returns the pointer it was given without reading the allocator.
        return pThis;
    }

    // ------------------------------------------------------------------------------- //
    // Copies entries into uninitialized storage.
    // ------------------------------------------------------------------------------- //
    internal static unsafe libcore.ObjectName* CopyEntriesUninitialized (
        StdTypes.EntryVector* pThis, libcore.ObjectName* _First, libcore.ObjectName* _Last, libcore.ObjectName* _Ptr)
    {
        // CopyEntries copies the entries from _First up to _Last into raw storage at _Ptr, using
        // the allocator at offset 8. The address it returns is passed back unchanged.
        return CopyEntries(_First, _Last, _Ptr, (StdTypes.EntryAllocator*)((byte*)pThis + 8));
    }

    // ------------------------------------------------------------------------------- //
    // Constructor.
    // ------------------------------------------------------------------------------- //
    internal static unsafe StdTypes.AllocatorBase* InitIteratorFromEntryAllocator (StdTypes.AllocatorBase* pThis, StdTypes.EntryAllocator* _Al)
    {
        return pThis;
    }

    // ------------------------------------------------------------------------------- //
    // Gets the address of the wide string inside.
    // ------------------------------------------------------------------------------- //
    internal static unsafe char* GetWideBufferCharPointer (libcore.WideBuffer1000* src)
    {
        // The characters of the 1000-character buffer begin at its first byte, so the buffer
        // address serves as the string pointer.
        return (char*)src;
    }

    // ------------------------------------------------------------------------------- //
    // Distance between two layout iterators.
    // ------------------------------------------------------------------------------- //
    internal static unsafe int CompareLayoutIterators (StdTypes.LayoutIterator* pThis, StdTypes.CheckedLayoutIterator* _Right)
    {
        // The result is the signed element distance from GetLayoutIteratorDistance. A positive
        // value means pThis lies after _Right, and zero means both are at the same descriptor.
        return GetLayoutIteratorDistance((StdTypes.CheckedLayoutIterator*)pThis, _Right);
    }

    // ------------------------------------------------------------------------------- //
    // Distance between two furniture iterators.
    // ------------------------------------------------------------------------------- //
    internal static unsafe int CompareFurnitureIterators (StdTypes.FurnitureIterator* pThis, StdTypes.CheckedFurnitureIterator* _Right)
    {
        // Returns the signed furniture-element distance from GetFurnitureIteratorDistance, with
        // the same sign meaning as the layout version.
        return GetFurnitureIteratorDistance((StdTypes.CheckedFurnitureIterator*)pThis, _Right);
    }

    // ------------------------------------------------------------------------------- //
    // Distance between two light iterators.
    // ------------------------------------------------------------------------------- //
    internal static unsafe int CompareLightIterators (StdTypes.LightIterator* pThis, StdTypes.CheckedLightIterator* _Right)
    {
        // Returns the signed light-element distance from GetLightIteratorDistance, with the same
        // sign meaning as the layout version.
        return GetLightIteratorDistance((StdTypes.CheckedLightIterator*)pThis, _Right);
    }

    // ------------------------------------------------------------------------------- //
    // Distance between two checked layout iterators.
    // ------------------------------------------------------------------------------- //
    internal static unsafe int GetLayoutIteratorDistance (StdTypes.CheckedLayoutIterator* pThis, StdTypes.CheckedLayoutIterator* _Right)
    {
        // Applies the same checks as the entry distance, then divides the byte difference by 1052.
        // A difference of 2104 bytes gives 2.
        if (!HasContainer((StdTypes._Iterator_base_aux*)pThis) ||
            !IteratorBaseEquals((StdTypes._Iterator_base_aux*)pThis, (StdTypes._Iterator_base_aux*)_Right))
        {
            _invalid_parameter_noinfo();
        }

        return (*(int*)((byte*)pThis + 4) - *(int*)((byte*)_Right + 4)) / 1052;
    }

    // ------------------------------------------------------------------------------- //
    // Distance between two checked furniture iterators.
    // ------------------------------------------------------------------------------- //
    internal static unsafe int GetFurnitureIteratorDistance (StdTypes.CheckedFurnitureIterator* pThis, StdTypes.CheckedFurnitureIterator* _Right)
    {
        // Applies the same checks, then divides by the 2084-byte furniture size. A difference of
        // 4168 bytes gives 2.
        if (!HasContainer((StdTypes._Iterator_base_aux*)pThis) ||
            !IteratorBaseEquals((StdTypes._Iterator_base_aux*)pThis, (StdTypes._Iterator_base_aux*)_Right))
        {
            _invalid_parameter_noinfo();
        }

        return (*(int*)((byte*)pThis + 4) - *(int*)((byte*)_Right + 4)) / 2084;
    }

    // ------------------------------------------------------------------------------- //
    // Distance between two checked light iterators.
    // ------------------------------------------------------------------------------- //
    internal static unsafe int GetLightIteratorDistance (StdTypes.CheckedLightIterator* pThis, StdTypes.CheckedLightIterator* _Right)
    {
        // Applies the same checks, then divides by the 2172-byte light size. A difference of −6516
        // bytes gives −3.
        if (!HasContainer((StdTypes._Iterator_base_aux*)pThis) ||
            !IteratorBaseEquals((StdTypes._Iterator_base_aux*)pThis, (StdTypes._Iterator_base_aux*)_Right))
        {
            _invalid_parameter_noinfo();
        }

        return (*(int*)((byte*)pThis + 4) - *(int*)((byte*)_Right + 4)) / 2172;
    }

    // ------------------------------------------------------------------------------- //
    // Copies a narrow string into a 260-character buffer.
    // ------------------------------------------------------------------------------- //
    internal static unsafe libcore.ByteString* AssignNarrowStringBuffer (libcore.ByteString* pThis, libcore.GeString* source)
    {
        *(sbyte*)((byte*)pThis + 259) = 0;
        // For the 260-byte narrow buffer, byte 259 is zeroed, and strncpy_s copies at most 259
        // bytes before terminating, so longer text is cut at 259 characters.
        strncpy_s((sbyte*)pThis, 260u, GetStringChars(source), 259u);
        return pThis;
    }

    // ------------------------------------------------------------------------------- //
    // Raw pointer of a layout iterator.
    // ------------------------------------------------------------------------------- //
    internal static unsafe CaLayoutDescriptor* UncheckedLayoutIterator (StdTypes.LayoutIterator* _It)
    {
        // A default tag value picks the GetLayoutIteratorPointer overload for this iterator type,
        // and the descriptor address it gives back is returned.
        return GetLayoutIteratorPointer(_It, default(StdTypes._Different_checked_iterator_base_type_tag));
    }

    // ------------------------------------------------------------------------------- //
    // Raw pointer of a furniture iterator.
    // ------------------------------------------------------------------------------- //
    internal static unsafe BrabeDor.CaFurnitureDescriptor* UncheckedFurnitureIterator (StdTypes.FurnitureIterator* _It)
    {
        // Returns the furniture descriptor address from GetFurnitureIteratorPointer, chosen by the
        // same tag.
        return GetFurnitureIteratorPointer(_It, default(StdTypes._Different_checked_iterator_base_type_tag));
    }

    // ------------------------------------------------------------------------------- //
    // Raw pointer of a light iterator.
    // ------------------------------------------------------------------------------- //
    internal static unsafe CaLightDescriptor* UncheckedLightIterator (StdTypes.LightIterator* _It)
    {
        // Returns the light descriptor address from GetLightIteratorPointer, chosen by the same
        // tag.
        return GetLightIteratorPointer(_It, default(StdTypes._Different_checked_iterator_base_type_tag));
    }

    // ------------------------------------------------------------------------------- //
    // Gets the iterator tag.
    // ------------------------------------------------------------------------------- //
    internal static unsafe StdTypes._Nonscalar_ptr_iterator_tag GetEntryIteratorCategory (libcore.ObjectName** _P1, libcore.ObjectName** _P2)
    {
        // Only the type of the returned tag matters, since it carries no data and selects the
        // non-scalar overloads.
        return default(StdTypes._Nonscalar_ptr_iterator_tag);
    }

    // ------------------------------------------------------------------------------- //
    // Gets the iterator tag.
    // ------------------------------------------------------------------------------- //
    internal static unsafe StdTypes._Nonscalar_ptr_iterator_tag GetBlockIteratorCategory (libcore.BitmapName** _P1, libcore.BitmapName** _P2)
    {
        // Returns the same empty non-scalar tag for block pointers as for entry pointers.
        return default(StdTypes._Nonscalar_ptr_iterator_tag);
    }

    // ------------------------------------------------------------------------------- //
    // Destroys each 1024-byte block of a range.
    // ------------------------------------------------------------------------------- //
    internal static unsafe void DestroyBlocks (
        libcore.BitmapName* _First, libcore.BitmapName* _Last, StdTypes.StreamDescriptor* _Al, StdTypes._Nonscalar_ptr_iterator_tag tag)
    {
        // Steps through the range 1024 bytes at a time and calls DestroyBlock on each block. The
        // span must be a whole multiple of 1024 for the loop to meet _Last: 3072 bytes destroy 3
        // blocks, and equal pointers destroy none.
        while (_First != _Last)
        {
            DestroyBlock(_Al, _First);
            _First = (libcore.BitmapName*)((byte*)_First + 1024);
        }
    }
}
