// The Builder's placing of objects into the open gallery: furniture, lights and artwork dropped on
// the viewing window or added from the Objects bar enter the scene as a gallery file item, as a
// gallery file brings them in, and become the selection.
using System.IO;
using libcore;

internal unsafe partial class Module1
{
    /// <summary>A light model (CaLightModelV4, as InitLightModel clears it) and its parent link (92 bytes).</summary>
    private const int LightModelSize = 1124 + 92;

    /// <summary>
    /// Places an object of the class ("Furniture", "Light" or "Artwork") made from source, a library
    /// item or a file: its subclass is the source's file name, its name that name without its
    /// extension, made unique in the scene ("Chair 2"). The new object alone is selected, the view is
    /// drawn again and the gallery marked changed.
    /// </summary>
    internal static GeApplicationEntity* PlaceObject(string objectClass, string source)
    {
        // The file item: its size (the 48-byte header and the data) at 0, the class at 4, the
        // subclass at 28 and the data, the object's property record (its name at 4), from 52. A
        // light's record has room for a light's properties, which a colour is pushed through: the
        // spot light's part (0x98 bytes, the point light's is 0x80) and the light model after it.
        int size = objectClass == "Light" ? 0x98 + LightModelSize : 52;
        byte* item = (byte*)core_malloc(52 + (uint)size, 1);
        *(int*)item = 48 + size;
        SetObjectName((ObjectName*)(item + 4), objectClass);
        SetObjectName((ObjectName*)(item + 28), Path.GetFileName(source));
        SetObjectName((ObjectName*)(item + 52 + 4), Path.GetFileNameWithoutExtension(source));
        cGalleria* galleria = TheGalleria();
        GeApplicationEntity* entity = CreateEntityFromFile(galleria, (sGalleryFileItem*)item, true);
        core_free(item);
        ClearGalleriaSelection(galleria);
        ToggleEntitySelection(galleria, entity, 0);
        RefreshViewingWindow();
        MarkGalleryChanged();
        return entity;
    }
}
