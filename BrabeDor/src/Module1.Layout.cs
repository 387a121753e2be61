internal partial class Module1 {
    /// <summary>
    /// Reads the byte at offset 4100 of the model as a bool, so any nonzero value counts as set.
    /// IsRoomModelFlagOne reaches it for a room id.
    /// </summary>
    internal unsafe static bool IsModelFlagOne(CaGalleryLayout.CaModel* model) {
        return *((byte*)model + 4100) != 0;
    }

    /// <summary>
    /// Reads the byte right after the one IsModelFlagOne reads (offset 4101). Any nonzero value
    /// gives true.
    /// </summary>
    internal unsafe static bool IsModelFlagTwo(CaGalleryLayout.CaModel* model) {
        return *((byte*)model + 4101) != 0;
    }

    /// <summary>
    /// Reads the int at offset 4096. The room lookups below (HasModelForRoom, IsRoomEntityVisible,
    /// ApplyPictureToRoom and others) compare it with the requested room id, and
    /// FindModelIndexAtPosition returns it.
    /// </summary>
    internal unsafe static int GetModelRoomId(CaGalleryLayout.CaModel* model) {
        return *(int*)((byte*)model + 4096);
    }

    /// <summary>
    /// Passes the caller's buffer and the name stored at offset 4103 to CopyFixedName, then returns
    /// that same caller-owned buffer so the call can be used inline.
    /// </summary>
    internal unsafe static libcore.ObjectName* GetModelNameBuffer(CaGalleryLayout.CaModel* model, libcore.ObjectName* buffer) {
        CopyFixedName(buffer, (libcore.ObjectName*)((byte*)model + 4103));
        return buffer;
    }

    /// <summary>
    /// Treats the start of the model (offset 0) as a BitmapName and returns its text.
    /// GetModelTextAt uses this for a model chosen by vector position.
    /// </summary>
    internal unsafe static char* GetModelText(CaGalleryLayout.CaModel* model) {
        return GetBitmapNameText((libcore.BitmapName*)model);
    }

    /// <summary>
    /// Reads the entity pointer at offset 4128 as a CaGalleryModel. SetModelEntity writes the same
    /// slot from a GeEntity, and callers cast back to GeEntity for entity-level calls. Every loop
    /// in this class checks it for null before using it.
    /// </summary>
    internal unsafe static CaGalleryModel* GetModelEntity(CaGalleryLayout.CaModel* model) {
        return *(CaGalleryModel**)((byte*)model + 4128);
    }

    internal unsafe static void SetModelEntity(CaGalleryLayout.CaModel* model, GeEntity* pObject) {
        *(GeEntity**)((byte*)model + 4128) = pObject;
    }

    /// <summary>
    /// Returns a pointer into the model itself at offset 4132 rather than a separate vector, so
    /// writes through the result change the model.
    /// </summary>
    internal unsafe static libmaths.GeVector3Lite* GetModelPosition(CaGalleryLayout.CaModel* model) {
        return (libmaths.GeVector3Lite*)((byte*)model + 4132);
    }

    /// <summary>
    /// Text of the second BitmapName inside the model, at offset 3072, which is separate from the
    /// one at offset 0 that GetModelText returns.
    /// </summary>
    internal unsafe static char* GetModelLabel(CaGalleryLayout.CaModel* model) {
        return GetBitmapNameText((libcore.BitmapName*)((byte*)model + 3072));
    }

    /// <summary>
    /// Sets up a link model: clears the BitmapNames at offsets 0 and 1024, sets the index at 2048
    /// to -1 so GetLinkModelIndex returns -1 until it is assigned, and clears the object name at
    /// 2052.
    /// </summary>
    internal unsafe static CaGalleryLayout.CaLinkModel* InitLinkModel(CaGalleryLayout.CaLinkModel* linkModel) {
        ClearBitmapName((libcore.BitmapName*)linkModel);
        ClearBitmapName((libcore.BitmapName*)((byte*)linkModel + 1024));
        *(int*)((byte*)linkModel + 2048) = -1;
        ClearObjectName((libcore.ObjectName*)((byte*)linkModel + 2052));
        return linkModel;
    }

    internal unsafe static int GetLinkModelIndex(CaGalleryLayout.CaLinkModel* linkModel) {
        return *(int*)((byte*)linkModel + 2048);
    }

    /// <summary>
    /// Like GetModelNameBuffer, but the name is taken from offset 2052 of the link model. The
    /// caller supplies and owns the buffer.
    /// </summary>
    internal unsafe static libcore.ObjectName* GetLinkModelNameBuffer(CaGalleryLayout.CaLinkModel* linkModel, libcore.ObjectName* buffer) {
        CopyFixedName(buffer, (libcore.ObjectName*)((byte*)linkModel + 2052));
        return buffer;
    }

    /// <summary>
    /// Sets all four int fields of a link to -1. Fields 0 and 1 are the two ends that LinkConnects
    /// tests. Fields 2 and 3 are the link-model indexes that GetLinkIndexForState picks between.
    /// </summary>
    internal unsafe static CaGalleryLayout.CaLink* ResetLink(CaGalleryLayout.CaLink* link) {
        int* fields = (int*)link;
        fields[0] = -1;
        fields[1] = -1;
        fields[2] = -1;
        fields[3] = -1;
        return link;
    }

    /// <summary>
    /// Matches in either direction. A link holding (2, 7) matches X=2,Y=7 and also X=7,Y=2. A reset
    /// link (-1, -1) matches only when both arguments are -1.
    /// </summary>
    internal unsafe static bool LinkConnects(CaGalleryLayout.CaLink* link, int X, int Y) {
        int* fields = (int*)link;
        if (fields[0] == X && fields[1] == Y)
            return true;
        if (fields[0] == Y && fields[1] == X)
            return true;
        return false;
    }

    /// <summary>
    /// Active picks field 3 and inactive picks field 2. GetLinkModelBetween uses the result as a
    /// position in the link-model vector at layout offset 24.
    /// </summary>
    internal unsafe static int GetLinkIndexForState(CaGalleryLayout.CaLink* link, bool Active) {
        int* fields = (int*)link;
        if (Active)
            return fields[3];
        return fields[2];
    }

    /// <summary>
    /// A visibility record holds an owning room id at offset 0, set here to -1, and a RoomIdVector
    /// at offset 4. The vector is constructed here and must be released with DisposeVisibility or
    /// DestroyVisibility.
    /// </summary>
    internal unsafe static CaGalleryLayout.CaVisibility* InitVisibility(CaGalleryLayout.CaVisibility* visibility) {
        *(int*)visibility = -1;
        ConstructRoomIdVector((StdTypes.RoomIdVector*)((byte*)visibility + 4));
        return visibility;
    }

    internal unsafe static void DisposeVisibility(CaGalleryLayout.CaVisibility* visibility) {
        DestroyRoomIdVector((StdTypes.RoomIdVector*)((byte*)visibility + 4));
    }

    /// <summary>
    /// Compares only the owning room id at offset 0. It ignores the room list, which
    /// VisibilityContainsRoom searches.
    /// </summary>
    internal unsafe static bool VisibilityMatchesRoom(CaGalleryLayout.CaVisibility* visibility, int RoomID) {
        return *(int*)visibility == RoomID;
    }

    /// <summary>
    /// Linear scan of the room-id list at offset 4. An empty list returns false, and so does a room
    /// that appears only as the owning id at offset 0.
    /// </summary>
    internal unsafe static bool VisibilityContainsRoom(CaGalleryLayout.CaVisibility* visibility, int RoomID) {
        StdTypes.RoomIdVector* rooms = (StdTypes.RoomIdVector*)((byte*)visibility + 4);
        for (uint i = 0; i < GetIntVectorCount(rooms); i++) {
            if (*GetIntVectorAt(rooms, i) == RoomID)
                return true;
        }
        return false;
    }

    /// <summary>
    /// Sets up a room object: BitmapNames at offsets 0 and 1024, object id at 2048 and room id at
    /// 2052 both -1, the enabled byte (2056) and selected byte (2057) cleared, and the object name
    /// at 2058 cleared.
    /// </summary>
    internal unsafe static CaGalleryLayout.CaRoomObject* InitRoomObject(CaGalleryLayout.CaRoomObject* roomObject) {
        ClearBitmapName((libcore.BitmapName*)roomObject);
        ClearBitmapName((libcore.BitmapName*)((byte*)roomObject + 1024));
        *(int*)((byte*)roomObject + 2048) = -1;
        *(int*)((byte*)roomObject + 2052) = -1;
        *((byte*)roomObject + 2056) = 0;
        *((byte*)roomObject + 2057) = 0;
        ClearObjectName((libcore.ObjectName*)((byte*)roomObject + 2058));
        return roomObject;
    }

    /// <summary>
    /// The byte at 2057 is what CollectLayoutNames checks before it includes a room object's entity
    /// name.
    /// </summary>
    internal unsafe static bool IsRoomObjectSelected(CaGalleryLayout.CaRoomObject* roomObject) {
        return *((byte*)roomObject + 2057) != 0;
    }

    /// <summary>
    /// The byte at 2056 is the value returned by IsRoomObjectEnabledById.
    /// </summary>
    internal unsafe static bool IsRoomObjectEnabled(CaGalleryLayout.CaRoomObject* roomObject) {
        return *((byte*)roomObject + 2056) != 0;
    }

    internal unsafe static int GetRoomObjectId(CaGalleryLayout.CaRoomObject* roomObject) {
        return *(int*)((byte*)roomObject + 2048);
    }

    internal unsafe static libcore.ObjectName* GetRoomObjectNameBuffer(CaGalleryLayout.CaRoomObject* roomObject, libcore.ObjectName* buffer) {
        CopyFixedName(buffer, (libcore.ObjectName*)((byte*)roomObject + 2058));
        return buffer;
    }

    /// <summary>
    /// The entity pointer sits at offset 2084, past the 26 bytes from 2058 up to that slot.
    /// SetRoomObjectEntity writes the same slot.
    /// </summary>
    internal unsafe static CaGalleryModel* GetRoomObjectEntity(CaGalleryLayout.CaRoomObject* roomObject) {
        return *(CaGalleryModel**)((byte*)roomObject + 2084);
    }

    internal unsafe static void SetRoomObjectEntity(CaGalleryLayout.CaRoomObject* roomObject, GeEntity* pObject) {
        *(GeEntity**)((byte*)roomObject + 2084) = pObject;
    }

    /// <summary>
    /// The room id at 2052 is the key that CountRoomObjects, GetRoomObjectTextAt and
    /// GetRoomObjectIdAt filter on. Objects still at the initial -1 match only Room -1.
    /// </summary>
    internal unsafe static int GetRoomObjectRoomId(CaGalleryLayout.CaRoomObject* roomObject) {
        return *(int*)((byte*)roomObject + 2052);
    }

    internal unsafe static char* GetRoomObjectText(CaGalleryLayout.CaRoomObject* roomObject) {
        return GetBitmapNameText((libcore.BitmapName*)roomObject);
    }

    /// <summary>
    /// Sets up a custom object: two ints set to -1, the bytes at 8 and 9 cleared (9 is the active
    /// flag), the narrow name at 10 cleared, and the entity (140) and data (144) pointers zeroed.
    /// The zeroed data pointer lets ReleaseCustomObjectData skip core_free on an object that never
    /// got data.
    /// </summary>
    internal unsafe static CaGalleryLayout.CaCustomObject* InitCustomObject(CaGalleryLayout.CaCustomObject* customObject) {
        *(int*)customObject = -1;
        *(int*)((byte*)customObject + 4) = -1;
        *((byte*)customObject + 8) = 0;
        *((byte*)customObject + 9) = 0;
        ClearFixedByteString((libcore.FixedNarrowName*)((byte*)customObject + 10));
        *(int*)((byte*)customObject + 140) = 0;
        *(int*)((byte*)customObject + 144) = 0;
        return customObject;
    }

    /// <summary>
    /// Frees the data block at offset 144 with core_free and then sets the pointer to null. Because
    /// of that, a second call, or a later DestroyCustomObject, finds null and frees nothing.
    /// </summary>
    internal unsafe static void ReleaseCustomObjectData(CaGalleryLayout.CaCustomObject* customObject) {
        void** data = (void**)((byte*)customObject + 144);
        if (*data != null) {
            core_free(*data);
            *data = null;
        }
    }

    /// <summary>
    /// The byte at offset 9 is the condition CollectLayoutNames uses for custom objects.
    /// </summary>
    internal unsafe static bool IsCustomObjectActive(CaGalleryLayout.CaCustomObject* customObject) {
        return *((byte*)customObject + 9) != 0;
    }

    internal unsafe static GeEntity* GetCustomObjectEntity(CaGalleryLayout.CaCustomObject* customObject) {
        return *(GeEntity**)((byte*)customObject + 140);
    }

    /// <summary>
    /// Returns a pointer into the layout at offset 168, not a copy, so the caller can read or fill
    /// the name in place.
    /// </summary>
    internal unsafe static libcore.BitmapName* GetLayoutNameBuffer(CaGalleryLayout* layout) {
        return (libcore.BitmapName*)((byte*)layout + 168);
    }

    /// <summary>
    /// The layout begins with its model pointer vector, so the layout pointer is cast straight to
    /// that vector. The unsigned count is narrowed to int.
    /// </summary>
    internal unsafe static int GetLayoutCount(CaGalleryLayout* layout) {
        return (int)GetModelCount((StdTypes.ModelPtrVector*)layout);
    }

    /// <summary>
    /// Only an int of exactly 1 at offset 1216 means ready. Any other value, 2 included, gives
    /// false.
    /// </summary>
    internal unsafe static bool IsLayoutReady(CaGalleryLayout* layout) {
        return *(int*)((byte*)layout + 1216) == 1;
    }

    /// <summary>
    /// The start position is stored at offset 1192 through AssignVectorLite. The start angle at
    /// 1204 is set separately by SetLayoutStartAngle.
    /// </summary>
    internal unsafe static void SetLayoutStartPosition(CaGalleryLayout* layout, libmaths.GeVector3Lite* startPosition) {
        AssignVectorLite((libmaths.GeVector3Lite*)((byte*)layout + 1192), startPosition);
    }

    internal unsafe static void SetLayoutStartAngle(CaGalleryLayout* layout, float startAngle) {
        *(float*)((byte*)layout + 1204) = startAngle;
    }

    /// <summary>
    /// Always releases the data block. Only when bit 0 of flags is set (for example flags = 1 or 3)
    /// is the object itself passed to delete. With flags = 0 the memory stays allocated. Either way
    /// the same pointer is returned.
    /// </summary>
    internal unsafe static void* DestroyCustomObject(CaGalleryLayout.CaCustomObject* customObject, uint flags) {
        ReleaseCustomObjectData(customObject);
        if ((flags & 1) != 0)
            delete(customObject);
        return customObject;
    }

    /// <summary>
    /// Same pattern as DestroyCustomObject: the room-id vector is always disposed, and the record
    /// memory is deleted only when bit 0 of flags is set.
    /// </summary>
    internal unsafe static void* DestroyVisibility(CaGalleryLayout.CaVisibility* visibility, uint flags) {
        DisposeVisibility(visibility);
        if ((flags & 1) != 0)
            delete(visibility);
        return visibility;
    }

    /// <summary>
    /// Reads the geometry pointer at offset 64 of a CaGalleryModel. The node pointer follows at 68.
    /// </summary>
    internal unsafe static GeMeshGeometry* GetModelGeometry(CaGalleryModel* galleryModel) {
        return *(GeMeshGeometry**)((byte*)galleryModel + 64);
    }

    internal unsafe static GeNode* GetModelNode(CaGalleryModel* galleryModel) {
        return *(GeNode**)((byte*)galleryModel + 68);
    }

    /// <summary>
    /// Zeroes the int at offset 76. ResetAllModels applies this to every model entity of a layout.
    /// </summary>
    internal unsafe static void ResetModelState(CaGalleryModel* galleryModel) {
        *(int*)((byte*)galleryModel + 76) = 0;
    }

    internal unsafe static void MarkModelDirty(CaGalleryModel* galleryModel) {
        *((byte*)galleryModel + 80) = 1;
    }

    /// <summary>
    /// Zeroes the three ints at offsets 0, 4 and 8 and clears the BitmapName at 12. DestroyPlaylist
    /// hands the whole object to FreePlayList.
    /// </summary>
    internal unsafe static cM3UPlayList* InitPlaylist(cM3UPlayList* playList) {
        *(int*)playList = 0;
        *(int*)((byte*)playList + 4) = 0;
        *(int*)((byte*)playList + 8) = 0;
        ClearBitmapName((libcore.BitmapName*)((byte*)playList + 12));
        return playList;
    }

    internal unsafe static void DestroyPlaylist(cM3UPlayList* playList) {
        FreePlayList(playList);
    }

    internal unsafe static void RenderLayoutObjectIfNamed(CaGalleryLayoutObject* layoutObject) {
        // The object is rendered only when IsWideStringEmpty reports false for the wide string at +9740.
        if (!IsWideStringEmpty((libcore.GeWideString*)((byte*)layoutObject + 9740)))
            RenderLayoutEntity(gpRenderer, 1, (GeEntity*)layoutObject, 0, 0);
    }

    internal unsafe static void OnLayoutObjectEvent(CaGalleryLayoutObject* layoutObject, void* parameter) {
    }

    /// <summary>
    /// Gathers entity names into names. With append false the list is emptied first, and with
    /// append true the new names follow the existing ones. Models are always scanned. Room objects
    /// and custom objects are added only when optionalGeometry is true. Any item whose entity is
    /// null is skipped.
    /// </summary>
    internal unsafe static void CollectLayoutNames(CaGalleryLayoutObject* layoutObject, StdTypes.EntryVector* names, bool optionalGeometry, bool append) {
        if (!append) {
            FreeEntryStorage(names);
        }
        // On a CaGalleryLayoutObject the model vector starts at offset 56. Room objects are at 152
        // and custom objects at 176. These differ from the offsets used on CaGalleryLayout.
        StdTypes.ModelPtrVector* models = (StdTypes.ModelPtrVector*)((byte*)layoutObject + 56);
        for (uint i = 0; i < GetModelCount(models); i++) {
            CaGalleryLayout.CaModel* model = *GetModelSlotAt(models, i);
            // A model contributes its name only if IsModelFlagSet holds and it has an entity.
            if (IsModelFlagSet(model) && GetModelEntity(model) != null) {
                AppendEntryName(names, GetEntityName((GeEntity*)GetModelEntity(model)));
            }
        }
        if (optionalGeometry) {
            StdTypes.RoomObjectPtrVector* roomObjects = (StdTypes.RoomObjectPtrVector*)((byte*)layoutObject + 152);
            for (uint i = 0; i < GetRoomObjectCount(roomObjects); i++) {
                CaGalleryLayout.CaRoomObject* roomObject = *GetRoomObjectSlotAt(roomObjects, i);
                // Room objects count only when their selected byte is set, not their enabled byte.
                if (IsRoomObjectSelected(roomObject) && GetRoomObjectEntity(roomObject) != null) {
                    AppendEntryName(names, GetEntityName((GeEntity*)GetRoomObjectEntity(roomObject)));
                }
            }
            StdTypes.CustomObjectPtrVector* customObjects = (StdTypes.CustomObjectPtrVector*)((byte*)layoutObject + 176);
            for (uint i = 0; i < GetCustomObjectCount(customObjects); i++) {
                CaGalleryLayout.CaCustomObject* customObject = *GetCustomObjectSlotAt(customObjects, i);
                if (IsCustomObjectActive(customObject) && GetCustomObjectEntity(customObject) != null) {
                    AppendEntryName(names, GetEntityName(GetCustomObjectEntity(customObject)));
                }
            }
        }
    }

    /// <summary>
    /// Creates a light for each light in the mesh of each model's renderer. Models with no entity,
    /// or whose entity has no renderer, are skipped. A mesh with zero lights adds nothing.
    /// </summary>
    internal unsafe static void CreateLightsForLayout(CaGalleryLayoutObject* layoutObject) {
        StdTypes.ModelPtrVector* models = (StdTypes.ModelPtrVector*)((byte*)layoutObject + 56);
        for (uint i = 0; i < GetModelCount(models); i++) {
            CaGalleryLayout.CaModel* model = *GetModelSlotAt(models, i);
            if (GetModelEntity(model) != null && GetRendererOfEntity((GeEntity*)GetModelEntity(model)) != null) {
                GeMesh* mesh = GetMeshOfRenderer(GetRendererOfEntity((GeEntity*)GetModelEntity(model)));
                for (int j = 0; j < GetMeshLightCount(mesh); j++) {
                    NewLight(GetMeshLight(mesh, j));
                }
            }
        }
    }

    /// <summary>
    /// With redirect true, the two BitmapNames at offsets 7688 and 8712 are handed to BeginRedirect
    /// on the global renderer. With false, EndRedirect is called with no arguments.
    /// </summary>
    internal unsafe static void SetLayoutRedirect(CaGalleryLayoutObject* layoutObject, bool redirect) {
        if (redirect) {
            BeginRedirect(gpRenderer, (libcore.BitmapName*)((byte*)layoutObject + 7688), (libcore.BitmapName*)((byte*)layoutObject + 8712));
        } else {
            EndRedirect(gpRenderer);
        }
    }

    /// <summary>
    /// Counts room objects whose room id equals Room. For example, room ids [5, 3, 5, 5] with Room
    /// 5 give 3, and an empty vector gives 0.
    /// </summary>
    internal unsafe static int CountRoomObjects(CaGalleryLayout* layout, int Room) {
        StdTypes.RoomObjectPtrVector* roomObjects = (StdTypes.RoomObjectPtrVector*)((byte*)layout + 96);
        int count = 0;
        for (uint i = 0; i < GetRoomObjectCount(roomObjects); i++) {
            if (GetRoomObjectRoomId(*GetRoomObjectSlotAt(roomObjects, i)) == Room) {
                count = count + 1;
            }
        }
        return count;
    }

    /// <summary>
    /// Index is a position in the model vector and is not matched against room ids. An out-of-range
    /// value goes through the bounds check in GetModelSlotAt.
    /// </summary>
    internal unsafe static char* GetModelTextAt(CaGalleryLayout* layout, int Index) {
        return GetModelText(*GetModelSlotAt((StdTypes.ModelPtrVector*)layout, (uint)Index));
    }

    /// <summary>
    /// Index counts only the room objects in Room. With room ids [5, 3, 5, 5], Room 5 and Index 1,
    /// the match counter goes 0, 1, 2 across positions 0, 2, 3, so position 2 is returned. If Room
    /// has fewer than Index+1 objects, the result is null.
    /// </summary>
    internal unsafe static char* GetRoomObjectTextAt(CaGalleryLayout* layout, int Room, int Index) {
        StdTypes.RoomObjectPtrVector* roomObjects = (StdTypes.RoomObjectPtrVector*)((byte*)layout + 96);
        int found = 0;
        for (uint i = 0; i < GetRoomObjectCount(roomObjects); i++) {
            CaGalleryLayout.CaRoomObject* roomObject = *GetRoomObjectSlotAt(roomObjects, i);
            if (GetRoomObjectRoomId(roomObject) == Room) {
                // The counter is compared before it is incremented, so Index 0 selects the first
                // match.
                int current = found;
                found = found + 1;
                if (current == Index)
                    return GetRoomObjectText(roomObject);
            }
        }
        return null;
    }

    /// <summary>
    /// Uses the same per-room counting as GetRoomObjectTextAt but returns the object id. It returns
    /// 0 when there is no such match, so a real id of 0 looks the same as a miss.
    /// </summary>
    internal unsafe static int GetRoomObjectIdAt(CaGalleryLayout* layout, int Room, int Index) {
        StdTypes.RoomObjectPtrVector* roomObjects = (StdTypes.RoomObjectPtrVector*)((byte*)layout + 96);
        int found = 0;
        for (uint i = 0; i < GetRoomObjectCount(roomObjects); i++) {
            CaGalleryLayout.CaRoomObject* roomObject = *GetRoomObjectSlotAt(roomObjects, i);
            if (GetRoomObjectRoomId(roomObject) == Room) {
                int current = found;
                found = found + 1;
                if (current == Index)
                    return GetRoomObjectId(roomObject);
            }
        }
        return 0;
    }

    /// <summary>
    /// Stops at the first link that LinkConnects accepts. The order of X and Y does not matter.
    /// </summary>
    internal unsafe static bool HasLinkBetween(CaGalleryLayout* layout, int X, int Y) {
        StdTypes.LinkPtrVector* links = (StdTypes.LinkPtrVector*)((byte*)layout + 48);
        for (uint i = 0; i < GetLinkCount(links); i++) {
            if (LinkConnects(*GetLinkSlotAt(links, i), X, Y))
                return true;
        }
        return false;
    }

    /// <summary>
    /// Finds the first link joining X and Y and uses the link-model index chosen by Active to look
    /// up the link-model vector at offset 24. An index of -1 becomes 4294967295 as a uint, which is
    /// at or above the count and goes to _invalid_parameter_noinfo. Null is returned only when no
    /// link matches.
    /// </summary>
    internal unsafe static CaGalleryLayout.CaLinkModel* GetLinkModelBetween(CaGalleryLayout* layout, int X, int Y, bool Active) {
        StdTypes.LinkPtrVector* links = (StdTypes.LinkPtrVector*)((byte*)layout + 48);
        for (uint i = 0; i < GetLinkCount(links); i++) {
            CaGalleryLayout.CaLink* link = *GetLinkSlotAt(links, i);
            if (LinkConnects(link, X, Y))
                return *GetLinkModelSlotAt((StdTypes.LinkModelPtrVector*)((byte*)layout + 24), (uint)GetLinkIndexForState(link, Active));
        }
        return null;
    }

    internal unsafe static bool CanLoadRoomObjectLayout(CaGalleryLayout.CaRoomObject* roomObject, libcore.BitmapName* layoutFileName) {
        return false;
    }

    /// <summary>
    /// Returns 0 right away when the byte at layout offset 1208 is zero. Otherwise it returns the
    /// room id, not the position, of the first model that passes IsModelFlagSet and
    /// ModelContainsPosition, or -1 when none does.
    /// </summary>
    internal unsafe static int FindModelIndexAtPosition(CaGalleryLayout* layout, libmaths.GeVector3Lite* Position) {
        if (*((byte*)layout + 1208) == 0)
            return 0;
        StdTypes.ModelPtrVector* models = (StdTypes.ModelPtrVector*)layout;
        for (uint i = 0; i < GetModelCount(models); i++) {
            CaGalleryLayout.CaModel* model = *GetModelSlotAt(models, i);
            if (IsModelFlagSet(model) && ModelContainsPosition(model, Position))
                return GetModelRoomId(model);
        }
        return -1;
    }

    /// <summary>
    /// Matches on the owning room id only (VisibilityMatchesRoom) and returns the first such
    /// record, or null.
    /// </summary>
    internal unsafe static CaGalleryLayout.CaVisibility* FindVisibilityForRoom(CaGalleryLayout* layout, int RoomID) {
        StdTypes.VisibilityPtrVector* visibilities = (StdTypes.VisibilityPtrVector*)((byte*)layout + 72);
        for (uint i = 0; i < GetVisibilityCount(visibilities); i++) {
            CaGalleryLayout.CaVisibility* visibility = *GetVisibilitySlotAt(visibilities, i);
            if (VisibilityMatchesRoom(visibility, RoomID))
                return visibility;
        }
        return null;
    }

    /// <summary>
    /// Only the first model with the given room id decides the result. Later models with the same
    /// id are never checked. No match gives false.
    /// </summary>
    internal unsafe static bool HasModelForRoom(CaGalleryLayout* layout, int RoomID) {
        StdTypes.ModelPtrVector* models = (StdTypes.ModelPtrVector*)layout;
        for (uint i = 0; i < GetModelCount(models); i++) {
            CaGalleryLayout.CaModel* model = *GetModelSlotAt(models, i);
            if (GetModelRoomId(model) == RoomID)
                return IsModelFlagSet(model);
        }
        return false;
    }

    /// <summary>
    /// Returns false for a missing room, an unflagged model or a model with no entity. Otherwise
    /// the result is the negation of IsEntityFlag3Set on the entity's control. Only the first model for the room
    /// counts.
    /// </summary>
    internal unsafe static bool IsRoomEntityVisible(CaGalleryLayout* layout, int RoomID) {
        StdTypes.ModelPtrVector* models = (StdTypes.ModelPtrVector*)layout;
        for (uint i = 0; i < GetModelCount(models); i++) {
            CaGalleryLayout.CaModel* model = *GetModelSlotAt(models, i);
            if (GetModelRoomId(model) == RoomID) {
                if (!IsModelFlagSet(model))
                    return false;
                if (GetModelEntity(model) == null)
                    return false;
                return !IsEntityFlag3Set(GetEntityControl((GeEntity*)GetModelEntity(model)));
            }
        }
        return false;
    }

    /// <summary>
    /// The result is the flag byte at 4100 of the first model whose room id matches, or false when
    /// none matches.
    /// </summary>
    internal unsafe static bool IsRoomModelFlagOne(CaGalleryLayout* layout, int RoomID) {
        StdTypes.ModelPtrVector* models = (StdTypes.ModelPtrVector*)layout;
        for (uint i = 0; i < GetModelCount(models); i++) {
            CaGalleryLayout.CaModel* model = *GetModelSlotAt(models, i);
            if (GetModelRoomId(model) == RoomID)
                return IsModelFlagOne(model);
        }
        return false;
    }

    internal unsafe static bool IsRoomModelFlagTwo(CaGalleryLayout* layout, int RoomID) {
        StdTypes.ModelPtrVector* models = (StdTypes.ModelPtrVector*)layout;
        for (uint i = 0; i < GetModelCount(models); i++) {
            CaGalleryLayout.CaModel* model = *GetModelSlotAt(models, i);
            if (GetModelRoomId(model) == RoomID)
                return IsModelFlagTwo(model);
        }
        return false;
    }

    /// <summary>
    /// Searches by object id (offset 2048), not by room id, and returns the enabled byte of the
    /// first match.
    /// </summary>
    internal unsafe static bool IsRoomObjectEnabledById(CaGalleryLayout* layout, int ObjectID) {
        StdTypes.RoomObjectPtrVector* roomObjects = (StdTypes.RoomObjectPtrVector*)((byte*)layout + 96);
        for (uint i = 0; i < GetRoomObjectCount(roomObjects); i++) {
            CaGalleryLayout.CaRoomObject* roomObject = *GetRoomObjectSlotAt(roomObjects, i);
            if (GetRoomObjectId(roomObject) == ObjectID)
                return IsRoomObjectEnabled(roomObject);
        }
        return false;
    }

    /// <summary>
    /// The target room id is read from offset 11536 of the artwork properties. The result is true
    /// once a model with that room id is found, even when its entity is null and no picture is set.
    /// Only the first matching model is updated.
    /// </summary>
    internal unsafe static bool ApplyPictureToRoom(CaGalleryLayout* layout, CaGalleryArtwork* pPicture) {
        int roomId = *(int*)((byte*)GetArtworkProperties(pPicture) + 11536);
        StdTypes.ModelPtrVector* models = (StdTypes.ModelPtrVector*)layout;
        for (uint i = 0; i < GetModelCount(models); i++) {
            CaGalleryLayout.CaModel* model = *GetModelSlotAt(models, i);
            if (GetModelRoomId(model) == roomId) {
                if (GetModelEntity(model) != null) {
                    SetPicture(GetModelEntity(model), pPicture);
                }
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Models without an entity are left as they are.
    /// </summary>
    internal unsafe static void ResetAllModels(CaGalleryLayout* layout) {
        StdTypes.ModelPtrVector* models = (StdTypes.ModelPtrVector*)layout;
        for (uint i = 0; i < GetModelCount(models); i++) {
            CaGalleryLayout.CaModel* model = *GetModelSlotAt(models, i);
            if (GetModelEntity(model) != null) {
                ResetModelState(GetModelEntity(model));
            }
        }
    }

    /// <summary>
    /// Same begin (+12) and end (+16) pointer layout as the other vectors, but the elements are
    /// stored inline with a 68-byte stride. A begin of 1000 and an end of 1136 give 136 / 68 = 2
    /// cameras.
    /// </summary>
    internal unsafe static uint GetCameraCount(StdTypes.DccCameraVector* vector) {
        return (uint)((*(int*)((byte*)vector + 16) - *(int*)((byte*)vector + 12)) / 68);
    }

    /// <summary>
    /// An index at or past GetCameraCount goes to _invalid_parameter_noinfo first. The returned
    /// address is begin + index × 68, which points into the vector's own storage.
    /// </summary>
    internal unsafe static libdcc.GeCamera* GetCameraAt(StdTypes.DccCameraVector* vector, uint _Pos) {
        if (_Pos >= GetCameraCount(vector)) {
            _invalid_parameter_noinfo();
        }
        return (libdcc.GeCamera*)(*(byte**)((byte*)vector + 12) + _Pos * 68);
    }

    /// <summary>
    /// Ints are 4 bytes, so the byte span is shifted right by 2. Begin 0x100 and end 0x10C give 12
    /// &gt;&gt; 2 = 3.
    /// </summary>
    internal unsafe static uint GetIntVectorCount(StdTypes.RoomIdVector* vector) {
        return (uint)((*(int*)((byte*)vector + 16) - *(int*)((byte*)vector + 12)) >> 2);
    }

    /// <summary>
    /// Returns a pointer into the vector's storage, so writing through it changes the stored room
    /// id.
    /// </summary>
    internal unsafe static int* GetIntVectorAt(StdTypes.RoomIdVector* vector, uint _Pos) {
        if (_Pos >= GetIntVectorCount(vector)) {
            _invalid_parameter_noinfo();
        }
        return *(int**)((byte*)vector + 12) + _Pos;
    }

    internal unsafe static sbyte* GetByteBuffer(libcore.FixedNarrowName* buffer) {
        return GetFixedByteStringData((libcore.FixedNarrowString*)buffer);
    }

    /// <summary>
    /// True only when CompareFixedByteString reports 0 between value and the characters of rhs.
    /// </summary>
    internal unsafe static bool IsEqualStringRef(libcore.FixedNarrowString* value, libcore.FixedNarrowString* rhs) {
        return CompareFixedByteString(value, GetFixedByteStringChars(rhs)) == 0;
    }

    /// <summary>
    /// Builds an iterator at the begin pointer read from offset 12, with the vector itself passed
    /// as the owning container. The other Copy*Iterator helpers follow the same pattern for their
    /// element types.
    /// </summary>
    internal unsafe static StdTypes.ModelPtrIterator* CopyModelIterator(StdTypes.ModelPtrVector* vector, StdTypes.ModelPtrIterator* iterator) {
        ConstructModelIterator(iterator, *(CaGalleryLayout.CaModel***)((byte*)vector + 12), (StdTypes._Container_base_aux*)vector);
        return iterator;
    }

    /// <summary>
    /// The pointer vectors all share this layout: begin at +12 and end at +16, with 4-byte slots.
    /// The count is the byte difference shifted right by 2, so begin 0x200 and end 0x214 give 5.
    /// </summary>
    internal unsafe static uint GetModelCount(StdTypes.ModelPtrVector* vector) {
        return (uint)((*(int*)((byte*)vector + 16) - *(int*)((byte*)vector + 12)) >> 2);
    }

    /// <summary>
    /// Returns the address of the slot, not the element. Callers dereference it once to get the
    /// element pointer. An out-of-range _Pos goes to _invalid_parameter_noinfo first.
    /// </summary>
    internal unsafe static CaGalleryLayout.CaModel** GetModelSlotAt(StdTypes.ModelPtrVector* vector, uint _Pos) {
        if (_Pos >= GetModelCount(vector)) {
            _invalid_parameter_noinfo();
        }
        return *(CaGalleryLayout.CaModel***)((byte*)vector + 12) + _Pos;
    }

    internal unsafe static StdTypes.LinkModelPtrIterator* CopyLinkModelIterator(StdTypes.LinkModelPtrVector* vector, StdTypes.LinkModelPtrIterator* iterator) {
        ConstructLinkModelIterator(iterator, *(CaGalleryLayout.CaLinkModel***)((byte*)vector + 12), (StdTypes._Container_base_aux*)vector);
        return iterator;
    }

    internal unsafe static uint GetLinkModelCount(StdTypes.LinkModelPtrVector* vector) {
        return (uint)((*(int*)((byte*)vector + 16) - *(int*)((byte*)vector + 12)) >> 2);
    }

    internal unsafe static CaGalleryLayout.CaLinkModel** GetLinkModelSlotAt(StdTypes.LinkModelPtrVector* vector, uint _Pos) {
        if (_Pos >= GetLinkModelCount(vector)) {
            _invalid_parameter_noinfo();
        }
        return *(CaGalleryLayout.CaLinkModel***)((byte*)vector + 12) + _Pos;
    }

    internal unsafe static StdTypes.LinkPtrIterator* CopyLinkIterator(StdTypes.LinkPtrVector* vector, StdTypes.LinkPtrIterator* iterator) {
        ConstructLinkIterator(iterator, *(CaGalleryLayout.CaLink***)((byte*)vector + 12), (StdTypes._Container_base_aux*)vector);
        return iterator;
    }

    internal unsafe static uint GetLinkCount(StdTypes.LinkPtrVector* vector) {
        return (uint)((*(int*)((byte*)vector + 16) - *(int*)((byte*)vector + 12)) >> 2);
    }

    internal unsafe static CaGalleryLayout.CaLink** GetLinkSlotAt(StdTypes.LinkPtrVector* vector, uint _Pos) {
        if (_Pos >= GetLinkCount(vector)) {
            _invalid_parameter_noinfo();
        }
        return *(CaGalleryLayout.CaLink***)((byte*)vector + 12) + _Pos;
    }

    internal unsafe static StdTypes.VisibilityPtrIterator* CopyVisibilityIterator(StdTypes.VisibilityPtrVector* vector, StdTypes.VisibilityPtrIterator* iterator) {
        ConstructVisibilityIterator(iterator, *(CaGalleryLayout.CaVisibility***)((byte*)vector + 12), (StdTypes._Container_base_aux*)vector);
        return iterator;
    }

    internal unsafe static uint GetVisibilityCount(StdTypes.VisibilityPtrVector* vector) {
        return (uint)((*(int*)((byte*)vector + 16) - *(int*)((byte*)vector + 12)) >> 2);
    }

    internal unsafe static CaGalleryLayout.CaVisibility** GetVisibilitySlotAt(StdTypes.VisibilityPtrVector* vector, uint _Pos) {
        if (_Pos >= GetVisibilityCount(vector)) {
            _invalid_parameter_noinfo();
        }
        return *(CaGalleryLayout.CaVisibility***)((byte*)vector + 12) + _Pos;
    }

    internal unsafe static StdTypes.RoomObjectPtrIterator* CopyRoomObjectIterator(StdTypes.RoomObjectPtrVector* vector, StdTypes.RoomObjectPtrIterator* iterator) {
        ConstructRoomObjectIterator(iterator, *(CaGalleryLayout.CaRoomObject***)((byte*)vector + 12), (StdTypes._Container_base_aux*)vector);
        return iterator;
    }

    internal unsafe static uint GetRoomObjectCount(StdTypes.RoomObjectPtrVector* vector) {
        return (uint)((*(int*)((byte*)vector + 16) - *(int*)((byte*)vector + 12)) >> 2);
    }

    internal unsafe static CaGalleryLayout.CaRoomObject** GetRoomObjectSlotAt(StdTypes.RoomObjectPtrVector* vector, uint _Pos) {
        if (_Pos >= GetRoomObjectCount(vector)) {
            _invalid_parameter_noinfo();
        }
        return *(CaGalleryLayout.CaRoomObject***)((byte*)vector + 12) + _Pos;
    }

    internal unsafe static StdTypes.CustomObjectPtrIterator* CopyCustomObjectIterator(StdTypes.CustomObjectPtrVector* vector, StdTypes.CustomObjectPtrIterator* iterator) {
        ConstructCustomObjectIterator(iterator, *(CaGalleryLayout.CaCustomObject***)((byte*)vector + 12), (StdTypes._Container_base_aux*)vector);
        return iterator;
    }

    internal unsafe static uint GetCustomObjectCount(StdTypes.CustomObjectPtrVector* vector) {
        return (uint)((*(int*)((byte*)vector + 16) - *(int*)((byte*)vector + 12)) >> 2);
    }

    internal unsafe static CaGalleryLayout.CaCustomObject** GetCustomObjectSlotAt(StdTypes.CustomObjectPtrVector* vector, uint _Pos) {
        if (_Pos >= GetCustomObjectCount(vector)) {
            _invalid_parameter_noinfo();
        }
        return *(CaGalleryLayout.CaCustomObject***)((byte*)vector + 12) + _Pos;
    }

    /// <summary>
    /// Unwraps the iterator to its raw slot pointer through the const-iterator accessor. The other
    /// Get*Begin helpers below do the same for their element types.
    /// </summary>
    internal unsafe static CaGalleryLayout.CaCustomObject** GetCustomObjectBegin(StdTypes.CustomObjectPtrIterator* iterator) {
        return GetCustomObjectIteratorPointer((StdTypes.CustomObjectPtrConstIterator*)iterator);
    }

    internal unsafe static CaGalleryLayout.CaRoomObject** GetRoomObjectBegin(StdTypes.RoomObjectPtrIterator* iterator) {
        return GetRoomObjectIteratorPointer((StdTypes.RoomObjectPtrConstIterator*)iterator);
    }

    internal unsafe static CaGalleryLayout.CaVisibility** GetVisibilityBegin(StdTypes.VisibilityPtrIterator* iterator) {
        return GetVisibilityIteratorPointer((StdTypes.VisibilityPtrConstIterator*)iterator);
    }

    internal unsafe static CaGalleryLayout.CaLink** GetLinkBegin(StdTypes.LinkPtrIterator* iterator) {
        return GetLinkIteratorPointer((StdTypes.LinkPtrConstIterator*)iterator);
    }

    internal unsafe static CaGalleryLayout.CaLinkModel** GetLinkModelBegin(StdTypes.LinkModelPtrIterator* iterator) {
        return GetLinkModelIteratorPointer((StdTypes.LinkModelPtrConstIterator*)iterator);
    }

    internal unsafe static CaGalleryLayout.CaModel** GetModelBegin(StdTypes.ModelPtrIterator* iterator) {
        return GetModelIteratorPointer((StdTypes.ModelPtrConstIterator*)iterator);
    }

    /// <summary>
    /// Dereferences the checked layout iterator to get the descriptor it currently points at.
    /// </summary>
    internal unsafe static CaLayoutDescriptor* GetDescriptorData(StdTypes.LayoutIterator* iterator) {
        return LayoutIteratorDeref((StdTypes.CheckedLayoutIterator*)iterator);
    }

    /// <summary>
    /// Moves the iterator forward one element with LayoutIteratorNext and returns the same
    /// iterator, so the call can be chained.
    /// </summary>
    internal unsafe static StdTypes.LayoutIterator* ReinitDescriptor(StdTypes.LayoutIterator* iterator) {
        LayoutIteratorNext((StdTypes.CheckedLayoutIterator*)iterator);
        return iterator;
    }

    /// <summary>
    /// The negation of LayoutIteratorEquals, suited to a loop that runs until the iterator reaches
    /// an end iterator.
    /// </summary>
    internal unsafe static bool IsDescriptorDifferent(StdTypes.CheckedLayoutIterator* iterator, StdTypes.CheckedLayoutIterator* _Right) {
        return !LayoutIteratorEquals(iterator, _Right);
    }

    /// <summary>
    /// Each Release*Buffer helper passes its holder to the Destroy*VectorBase call for the matching
    /// element type. This one handles the room-id int vector.
    /// </summary>
    internal unsafe static void ReleaseFkBuffer(StdTypes.IntVectorHolder* buffer) {
        DestroyRoomIdVectorBase((StdTypes.IntVectorStorage*)buffer);
    }

    internal unsafe static void ReleaseFoBuffer(StdTypes.ModelPtrVectorHolder* buffer) {
        DestroyModelVectorBase((StdTypes.ModelPtrVectorStorage*)buffer);
    }

    internal unsafe static void ReleaseFsBuffer(StdTypes.LinkModelPtrVectorHolder* buffer) {
        DestroyLinkModelVectorBase((StdTypes.LinkModelPtrVectorStorage*)buffer);
    }

    internal unsafe static void ReleaseFwBuffer(StdTypes.LinkPtrVectorHolder* buffer) {
        DestroyLinkVectorBase((StdTypes.LinkPtrVectorStorage*)buffer);
    }

    internal unsafe static void ReleaseGaBuffer(StdTypes.VisibilityPtrVectorHolder* buffer) {
        DestroyVisibilityVectorBase((StdTypes.VisibilityPtrVectorStorage*)buffer);
    }

    internal unsafe static void ReleaseGeBuffer(StdTypes.RoomObjectPtrVectorHolder* buffer) {
        DestroyRoomObjectVectorBase((StdTypes.RoomObjectPtrVectorStorage*)buffer);
    }

    internal unsafe static void ReleaseGiBuffer(StdTypes.CustomObjectPtrVectorHolder* buffer) {
        DestroyCustomObjectVectorBase((StdTypes.CustomObjectPtrVectorStorage*)buffer);
    }

    /// <summary>
    /// Passes the layout vector holder to DestroyLayoutVectorBase, as the other Release*Buffer
    /// helpers do for their own types.
    /// </summary>
    internal unsafe static void ReleaseRrBuffer(StdTypes.LayoutVectorHolder* buffer) {
        DestroyLayoutVectorBase((StdTypes.LayoutVectorStorage*)buffer);
    }
}
