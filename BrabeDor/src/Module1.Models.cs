internal unsafe partial class Module1 {
    /// <summary>
    /// Walks each render group of each geometry in each mesh node and applies the material of every
    /// group whose material is visible. The walk runs only when IsEntityFlag23Clear reports true
    /// and the renderer has a mesh, but odn at the end is called in every case.
    /// </summary>
    internal static void ApplyMeshMaterials(CaGalleryModel* model) {
        int nodeIndex;

        GeRenderGroup* renderGroup;

        GeMeshGeometry* geometry;

        int geometryIndex;

        GeMaterial* material;

        if (IsEntityFlag23Clear((GeEntity*)model) == true) {
            GeMesh* mesh = GetMeshOfRenderer(GetRendererOfEntity((GeEntity*)model));
            if (mesh != null) {
                for (nodeIndex = 0; nodeIndex < GetNodeCountAsInt(mesh); nodeIndex++) {
                    for (geometryIndex = 0; geometryIndex < GetGeometryCount(mesh, nodeIndex); geometryIndex++) {
                        geometry = GetMeshGeometry(mesh, nodeIndex, geometryIndex);

                        // Only transparent geometry takes the extra ApplyTransparentGeometry pass, and it runs before
                        // the per-group material pass below.
                        if (GetGeometryType(geometry) == GeMeshGeometry.GeType.GeType_Transparent) ApplyTransparentGeometry(model, geometry, GetMeshNode(GetRendererOfEntity((GeEntity*)model), nodeIndex));

                        // GetIndexCount gives the number of consecutive GeRenderGroup records
                        // starting at GetRenderGroup(geometry). The pointer steps one record per
                        // pass, so a count of 0 skips the loop and a count of 3 visits groups 0, 1
                        // and 2.
                        int groupCount = GetIndexCount(geometry);
                        renderGroup = GetRenderGroup(geometry);
                        while (groupCount-- > 0) {
                            // The material is looked up in the global gpRenderer by the group's
                            // material id. A group whose material fails IsMaterialVisible is
                            // skipped, but renderGroup still advances so the next group lines up.
                            material = GetMaterialById(gpRenderer, GetRenderGroupMaterialId(renderGroup));
                            if (IsMaterialVisible((GeMaterialProperties*)material)) ApplyRenderGroupMaterial(model, renderGroup, GetMeshNode(GetRendererOfEntity((GeEntity*)model), nodeIndex));
                            renderGroup++;
                        }
                    }
                }
            }
        }
        // Reached whether or not the flag check passed or a mesh existed, so odn runs for every
        // model passed in.
        odn((GeGeneralStatic*)model);
    }

    /// <summary>
    /// Undoes what ApplyMeshMaterials set. Visible groups are reset without the flag check or the
    /// transparent pass. The reflection plane and the picture link are then dropped, and odm runs
    /// last.
    /// </summary>
    internal static void ResetModel(CaGalleryModel* model) {
        int nodeIndex;

        GeRenderGroup* renderGroup;

        GeMeshGeometry* geometry;

        int geometryIndex;

        GeMaterial* material;

        GeMesh* mesh = GetMeshOfRenderer(GetRendererOfEntity((GeEntity*)model));
        if (mesh != null) {
            for (nodeIndex = 0; nodeIndex < GetNodeCountAsInt(mesh); nodeIndex++) {
                for (geometryIndex = 0; geometryIndex < GetGeometryCount(mesh, nodeIndex); geometryIndex++) {
                    geometry = GetMeshGeometry(mesh, nodeIndex, geometryIndex);
                    int groupCount;
                    // Same group walk as ApplyMeshMaterials, folded into one for statement. The
                    // post-decrement test means a count of 2 runs the body exactly twice.
                    for (groupCount = GetIndexCount(geometry), renderGroup = GetRenderGroup(geometry); groupCount-- > 0; renderGroup++) {
                        material = GetMaterialById(gpRenderer, GetRenderGroupMaterialId(renderGroup));
                        if (IsMaterialVisible((GeMaterialProperties*)material)) ResetRenderGroupMaterial(model, renderGroup);
                    }
                }
            }
        }
        // The int at 0x78 is -1 when no reflection plane is held. Writing -1 back after removal
        // makes a second ResetModel skip RemoveReflectionPlane.
        if (*(int*)((int)model + 0x78) != -1) {
            RemoveReflectionPlane(*(int*)((int)model + 0x78));
            *(int*)((int)model + 0x78) = -1;
        }
        *(int*)((int)model + 0x4c) = 0;
        // By now the picture pointer at 0x4c, the slot SetPicture writes, has been zeroed, so the
        // model holds no picture when odm runs.
        odm((GeGeneralStatic*)model);
    }

    /// <summary>
    /// The incoming picture is linked to the picture the model held before, and then the model
    /// stores the new one. Setting A and then B leaves the model holding B, with B's slot at 0x3c
    /// pointing to A.
    /// </summary>
    internal static void SetPicture(CaGalleryModel* model, CaGalleryArtwork* pPicture) {
        SetLinkedArtwork(pPicture, (CaGalleryArtwork*)*(int*)((int)model + 0x4c));
        *(int*)((int)model + 0x4c) = (int)pPicture;
    }

    /// <summary>
    /// Returns 0 on a hit and -1 on a miss, or when the model has no renderer. The ray test uses
    /// the global ModelHitTestMode, which ResetRenderState restores to its default.
    /// </summary>
    internal static int HitTest(CaGalleryModel* model, libmaths.GeVector2* screenPosition, libmaths.GeVector3* position, libmaths.GeVector3* direction, libmaths.GeVector3* intersection, libmaths.GeVector3* normal, GeRenderGroup** pRenderGroup) {
        return GetRendererOfEntity((GeEntity*)model) != null && IntersectModelRay(position, direction, intersection, normal, pRenderGroup, GetRendererOfEntity((GeEntity*)model), ModelHitTestMode) ? 0 : -1;
    }

    /// <summary>
    /// Stores the part index at 0x48 when selected is true, else -1. A deselect clears the
    /// selection whatever part is passed.
    /// </summary>
    internal static void SetSelectedPart(CaGalleryModel* model, bool selected, int part) {
        *(int*)((int)model + 0x48) = selected == true ? part : -1;
    }

    internal static bool GetPartBounds(CaGalleryModel* model, int Part, libmaths.GeVector3Lite* Min, libmaths.GeVector3Lite* Max) {
        return false;
    }

    /// <summary>
    /// Puts the global hit-test mode read by HitTest back to DefaultModelHitTestMode.
    /// </summary>
    internal static void ResetRenderState() {
        ModelHitTestMode = DefaultModelHitTestMode;
    }

    /// <summary>
    /// The linked artwork pointer lives at 0x3c as a 32-bit value. GetLinkedArtwork reads the same
    /// slot, and SetPicture uses it to chain pictures.
    /// </summary>
    internal static void SetLinkedArtwork(CaGalleryArtwork* artwork, CaGalleryArtwork* pPicture) {
        *(uint*)((int)artwork + 0x3c) = (uint)pPicture;
    }

    internal static CaGalleryArtwork* GetLinkedArtwork(CaGalleryArtwork* artwork) {
        return (CaGalleryArtwork*)*(uint*)((int)artwork + 0x3c);
    }

    /// <summary>
    /// Visibility is bit 27 (0x1b) of the 32-bit word at 0x4c. A word of 0x08000000 is visible, and
    /// 0x07FFFFFF is not.
    /// </summary>
    internal static bool IsMaterialVisible(GeMaterialProperties* material) {
        return ((*(uint*)((int)material + 0x4c) >> 0x1b) & 1u) != 0;
    }

    /// <summary>
    /// level is the geometry's position within the node's geometry list, the same index
    /// ApplyMeshMaterials and ResetModel loop over.
    /// </summary>
    internal static GeMeshGeometry* GetMeshGeometry(GeMesh* mesh, int nodeIndex, int level) {
        return GetGeometryAt(GetGeometries(GetNode(mesh, nodeIndex)), (uint)level);
    }

    /// <summary>
    /// Narrows the node's unsigned geometry count to int so it can bound the int loop counters in
    /// the walks above.
    /// </summary>
    internal static int GetGeometryCount(GeMesh* mesh, int nodeIndex) {
        return (int)GetGeometryCount(GetGeometries(GetNode(mesh, nodeIndex)));
    }

    /// <summary>
    /// Stores three times crv in crw. The product is formed in double and then narrowed to float.
    /// </summary>
    internal static void ComputeMaxSpan() {
        crw = (float)(3.0 * crv);
    }

    /// <summary>
    /// Stores twice csa in cry, doubled in double precision and then narrowed to float.
    /// </summary>
    internal static void ComputeHalfSpan() {
        cry = (float)(2.0 * csa);
    }

    /// <summary>
    /// Converts a V1 light model into V4 layout. V1 fields sit at smaller offsets (0x104 onward)
    /// and are copied to the V4 offsets from 0x400 onward, so 0x104 goes to 0x400 and 0x154 goes to
    /// 0x450.
    /// </summary>
    internal static CaLightModelV4* AssignLightModel(CaLightModelV4* target, CaLightModelV1* rhs) {
        // The V1 name is read through a ByteString, whereas the V2 and V3 overloads read a
        // FixedWideString.
        SetBitmapName((libcore.BitmapName*)target, GetStringPointer((libcore.ByteString*)rhs));
        CopyFixedName((libcore.ObjectName*)((int)target + 0x400), (libcore.ObjectName*)((int)rhs + 0x104));
        CopyQuaternion((libmaths.GeQuaternion*)((int)target + 0x418), (libmaths.GeQuaternion*)((int)rhs + 0x11c));
        CopyVector3((libmaths.GeVector3Lite*)((int)target + 0x428), (libmaths.GeVector3Lite*)((int)rhs + 0x12c));
        CopyVector3((libmaths.GeVector3Lite*)((int)target + 0x434), (libmaths.GeVector3Lite*)((int)rhs + 0x138));
        *(int*)((int)target + 0x440) = *(int*)((int)rhs + 0x144);
        CopyVector3((libmaths.GeVector3Lite*)((int)target + 0x444), (libmaths.GeVector3Lite*)((int)rhs + 0x148));
        CopyVector3((libmaths.GeVector3Lite*)((int)target + 0x450), (libmaths.GeVector3Lite*)((int)rhs + 0x154));
        *(float*)((int)target + 0x45c) = 0.0f;
        *(float*)((int)target + 0x460) = 1.0f;
        // The floats at 0x45c and 0x460 get fixed values 0 and 1. The parent object at 0x464 is
        // initialised rather than copied, so none of these three come from rhs.
        InitParentObject((BrabeDor.CaParentObject*)((int)target + 0x464));
        return target;
    }

    /// <summary>
    /// V2 already uses the V4 offsets for every copied field up to 0x450, so each source offset
    /// equals its target offset. The tail is filled with the same defaults as the V1 overload.
    /// </summary>
    internal static CaLightModelV4* AssignLightModel(CaLightModelV4* target, CaLightModelV2* rhs) {
        SetBitmapName((libcore.BitmapName*)target, GetFixedWideChars((libcore.FixedWideString*)rhs));
        CopyFixedName((libcore.ObjectName*)((int)target + 0x400), (libcore.ObjectName*)((int)rhs + 0x400));
        CopyQuaternion((libmaths.GeQuaternion*)((int)target + 0x418), (libmaths.GeQuaternion*)((int)rhs + 0x418));
        CopyVector3((libmaths.GeVector3Lite*)((int)target + 0x428), (libmaths.GeVector3Lite*)((int)rhs + 0x428));
        CopyVector3((libmaths.GeVector3Lite*)((int)target + 0x434), (libmaths.GeVector3Lite*)((int)rhs + 0x434));
        *(int*)((int)target + 0x440) = *(int*)((int)rhs + 0x440);
        CopyVector3((libmaths.GeVector3Lite*)((int)target + 0x444), (libmaths.GeVector3Lite*)((int)rhs + 0x444));
        CopyVector3((libmaths.GeVector3Lite*)((int)target + 0x450), (libmaths.GeVector3Lite*)((int)rhs + 0x450));
        *(float*)((int)target + 0x45c) = 0.0f;
        *(float*)((int)target + 0x460) = 1.0f;
        InitParentObject((BrabeDor.CaParentObject*)((int)target + 0x464));
        return target;
    }

    /// <summary>
    /// Identical to the V2 overload field by field, including the 0/1 defaults and the fresh parent
    /// object.
    /// </summary>
    internal static CaLightModelV4* AssignLightModel(CaLightModelV4* target, CaLightModelV3* rhs) {
        SetBitmapName((libcore.BitmapName*)target, GetFixedWideChars((libcore.FixedWideString*)rhs));
        CopyFixedName((libcore.ObjectName*)((int)target + 0x400), (libcore.ObjectName*)((int)rhs + 0x400));
        CopyQuaternion((libmaths.GeQuaternion*)((int)target + 0x418), (libmaths.GeQuaternion*)((int)rhs + 0x418));
        CopyVector3((libmaths.GeVector3Lite*)((int)target + 0x428), (libmaths.GeVector3Lite*)((int)rhs + 0x428));
        CopyVector3((libmaths.GeVector3Lite*)((int)target + 0x434), (libmaths.GeVector3Lite*)((int)rhs + 0x434));
        *(int*)((int)target + 0x440) = *(int*)((int)rhs + 0x440);
        CopyVector3((libmaths.GeVector3Lite*)((int)target + 0x444), (libmaths.GeVector3Lite*)((int)rhs + 0x444));
        CopyVector3((libmaths.GeVector3Lite*)((int)target + 0x450), (libmaths.GeVector3Lite*)((int)rhs + 0x450));
        *(float*)((int)target + 0x45c) = 0.0f;
        *(float*)((int)target + 0x460) = 1.0f;
        InitParentObject((BrabeDor.CaParentObject*)((int)target + 0x464));
        return target;
    }

    internal static void DestroyPointLight(CaGalleryPointLight* light) {
        ReleasePointLight((GePointLight*)light);
    }

    /// <summary>
    /// The base point-light properties are copied first, then the V4 light model embedded at 0x80.
    /// </summary>
    internal static CaGalleryPointLightPropertiesV4* AssignPointLightProperties(CaGalleryPointLightPropertiesV4* target, CaGalleryPointLightPropertiesV4* source) {
        AssignPointLightBaseProperties((GePointLightProperties*)target, (GePointLightProperties*)source);
        CopyLightModel((CaLightModelV4*)((int)target + 0x80), (CaLightModelV4*)((int)source + 0x80));
        return target;
    }

    internal static void DestroySpotLight(CaGallerySpotLight* light) {
        ReleaseSpotLight((GeSpotLight*)light);
    }

    /// <summary>
    /// Same pattern as the point-light overload, but the embedded light model sits at 0x98 after
    /// the larger spot-light base.
    /// </summary>
    internal static CaGallerySpotLightPropertiesV4* AssignSpotLightProperties(CaGallerySpotLightPropertiesV4* target, CaGallerySpotLightPropertiesV4* source) {
        AssignSpotLightBaseProperties((GeSpotLightProperties*)target, (GeSpotLightProperties*)source);
        CopyLightModel((CaLightModelV4*)((int)target + 0x98), (CaLightModelV4*)((int)source + 0x98));
        return target;
    }

    /// <summary>
    /// Both layout overloads build the V2 part from rhs and then clear the bitmap name at 0x4d4.
    /// That field never takes a value from rhs.
    /// </summary>
    internal static CaGalleryLayoutPropertiesV3* AssignLayoutProperties(CaGalleryLayoutPropertiesV3* target, CaGalleryLayoutPropertiesV1* rhs) {
        InitLayoutPropertiesV2((CaGalleryLayoutPropertiesV2*)target, rhs);
        ClearBitmapName((libcore.BitmapName*)((int)target + 0x4d4));
        return target;
    }

    internal static CaGalleryLayoutPropertiesV3* AssignLayoutProperties(CaGalleryLayoutPropertiesV3* target, CaGalleryLayoutPropertiesV2* rhs) {
        InitLayoutPropertiesV2((CaGalleryLayoutPropertiesV2*)target, rhs);
        ClearBitmapName((libcore.BitmapName*)((int)target + 0x4d4));
        return target;
    }

    /// <summary>
    /// Active is written to 0x1006 only while the byte at 0x1004 is zero. Otherwise the call leaves
    /// the model unchanged.
    /// </summary>
    internal static void SetModelActive(CaGalleryLayout.CaModel* model, bool Active) {
        if (*(byte*)((int)model + 0x1004) == 0) {
            *(bool*)((int)model + 0x1006) = Active;
        }
    }

    /// <summary>
    /// Same guard as SetModelActive at different offsets: 0x809 is written only when the byte at
    /// 0x808 is zero.
    /// </summary>
    internal static void SetRoomActive(CaGalleryLayout.CaRoomObject* room, bool Active) {
        if (*(byte*)((int)room + 0x808) == 0) {
            *(bool*)((int)room + 0x809) = Active;
        }
    }

    /// <summary>
    /// The properties pointer is stored at 0x34 as a 32-bit int. SetEntitySize and SetEntityObject
    /// fill 0x30 and 0x38 of the same entity.
    /// </summary>
    internal static void SetEntityProperties(GeApplicationEntity* entity, GeEntityProperties* pData) {
        *(int*)((int)entity + 0x34) = (int)(uint)pData;
    }

    internal static void SetEntitySize(GeApplicationEntity* entity, int Size) {
        *(int*)((int)entity + 0x30) = Size;
    }

    internal static void SetEntityObject(GeApplicationEntity* entity, GeEntity* pObject) {
        *(int*)((int)entity + 0x38) = (int)(uint)pObject;
    }

    /// <summary>
    /// Copies the payload that starts at 0x34 of the file item into a fresh core_malloc block. Its
    /// length comes from GetFileItemDataSize, so a header of 64 copies 16 bytes.
    /// CreateEntityFromFile passes this copy, not the item, to AddSceneEntity.
    /// </summary>
    internal static GeEntityProperties* CloneFileItemData(sGalleryFileItem* pItem) {
        var data = (GeEntityProperties*)core_malloc((uint)GetFileItemDataSize(pItem), 1u);
        memcpy(data, (void*)((int)pItem + 0x34), (uint)GetFileItemDataSize(pItem));
        return data;
    }

    /// <summary>
    /// The two object names are read from offsets 4 and 0x1c of the item. Data and size go through
    /// CloneFileItemData and GetFileItemDataSize.
    /// </summary>
    internal static GeApplicationEntity* CreateEntityFromFile(cGalleria* galleria, sGalleryFileItem* pItem, bool uniquelyName) {
        return AddSceneEntity(galleria, (libcore.ObjectName*)((int)pItem + 4), (libcore.ObjectName*)((int)pItem + 0x1c), CloneFileItemData(pItem), GetFileItemDataSize(pItem), uniquelyName);
    }

    /// <summary>
    /// General static properties are copied first, then the two ints at 0x460 and 0x464 that follow
    /// them.
    /// </summary>
    internal static CaGalleryModelPropertiesV2* AssignModelProperties(CaGalleryModelPropertiesV2* target, CaGalleryModelPropertiesV2* source) {
        CopyGeneralStaticProperties((GeGeneralStaticPropertiesV2*)target, (GeGeneralStaticPropertiesV2*)source);
        *(int*)((int)target + 0x460) = *(int*)((int)source + 0x460);
        *(int*)((int)target + 0x464) = *(int*)((int)source + 0x464);
        return target;
    }

    /// <summary>
    /// Reinterprets the buffer as wide characters in place; nothing is copied.
    /// </summary>
    internal static char* CastToWide(libcore.NameBuffer* buffer) {
        return (char*)buffer;
    }

    internal static char* CastToWideView(libcore.NameBuffer* buffer) {
        return CastToWide(buffer);
    }

    internal static char* CastIoToWide(libcore.WideBuffer1000* buffer) {
        return (char*)buffer;
    }

    internal static char* CastIoToWideView(libcore.WideBuffer1000* buffer) {
        return CastIoToWide(buffer);
    }

    internal static sbyte* CastToNarrow(libcore.PropertyBlockSmall* block) {
        return (sbyte*)block;
    }

    /// <summary>
    /// Views the small block as a narrow string and converts it with AnsiToWide.
    /// </summary>
    internal static char* GetNarrowAsWide(libcore.PropertyBlockSmall* block) {
        return AnsiToWide(CastToNarrow(block), true);
    }

    /// <summary>
    /// A null text leaves the buffer as it was. Otherwise the character at 0x62, the 50th wide
    /// char, is zeroed, and at most 49 characters are copied into the 50-character buffer. A
    /// 60-character text keeps its first 49.
    /// </summary>
    internal static libcore.NameBuffer* SetWideText(libcore.NameBuffer* buffer, char* text) {
        if (text != null) {
            *(short*)((int)buffer + 0x62) = 0;
            wcsncpy_s((char*)buffer, 50u, text, 49u);
        }
        return buffer;
    }

    internal static sbyte* CastLjToNarrow(libcore.PropertyBlockLarge* block) {
        return (sbyte*)block;
    }

    /// <summary>
    /// Same conversion as GetNarrowAsWide, for the large property block.
    /// </summary>
    internal static char* GetLjAsWide(libcore.PropertyBlockLarge* block) {
        return AnsiToWide(CastLjToNarrow(block), true);
    }

    internal static GeLight.GeType GetDirectionalType(GeDirectionalLight* light) {
        return GeLight.GeType.GeType_Directional;
    }

    internal static void ReleaseDirectionalLight(GeDirectionalLight* light) {
        ReleaseLightEntity((GeEntity*)light);
    }

    /// <summary>
    /// The embedded light at 0x38 is invalidated only when IsEntityFlag23Set is false for the
    /// entity's control. The enabled state is set last, after the entity and transform updates.
    /// </summary>
    internal static void UpdateDirectionalLight(GeDirectionalLight* light) {
        if (!IsEntityFlag23Set(GetEntityControl((GeEntity*)light))) {
            InvalidateLight((GeLight*)((int)light + 0x38));
        }
        UpdateEntity((GeEntity*)light);
        UpdateDirectionalLightTransform(light);
        // The light is enabled when IsEntityFlag3Set reports false for its control.
        var enabled = !IsEntityFlag3Set(GetEntityControl((GeEntity*)light)) ? 1u : 0u;
        SetLightEnabled((GeLight*)((int)light + 0x38), enabled);
    }

    /// <summary>
    /// Releases the entity first and then the light embedded at 0x38.
    /// </summary>
    internal static void DetachDirectionalLight(GeDirectionalLight* light) {
        ReleaseEntity((GeEntity*)light);
        ReleaseLight((GeLight*)((int)light + 0x38));
    }

    internal static void ReleaseAmbientLight(GeAmbientLight* light) {
        ReleaseLightEntity((GeEntity*)light);
    }

    /// <summary>
    /// Ambient lights take only the entity and transform updates, with no invalidate or enable
    /// step.
    /// </summary>
    internal static void UpdateAmbientLight(GeAmbientLight* light) {
        UpdateEntity((GeEntity*)light);
        UpdateAmbientLightTransform(light);
    }

    /// <summary>
    /// The first int of the item holds a total size, and 48 is subtracted to get the payload size.
    /// A total of 100 gives 52.
    /// </summary>
    internal static int GetFileItemDataSize(sGalleryFileItem* item) {
        return *(int*)item - 48;
    }

    internal static GeLight.GeType GetSpotLightType(GeSpotLight* light) {
        return GeLight.GeType.GeType_Spot;
    }

    internal static void ReleaseSpotLight(GeSpotLight* light) {
        ReleaseLightEntity((GeEntity*)light);
    }

    /// <summary>
    /// The direction vector is stored at 0x84 of the spot light itself.
    /// </summary>
    internal static void SetSpotLightDirection(GeSpotLight* light, libmaths.GeVector3Lite* Direction) {
        AssignVectorLite((libmaths.GeVector3Lite*)((int)light + 0x84), Direction);
    }

    internal static GeLightCone* IdentityLightCone(GeLightCone* cone) {
        return cone;
    }

    /// <summary>
    /// Copies entity properties, clears three HDR colours at 0x34, 0x44 and 0x54, and zeroes the
    /// vector at 0x64. It then resets the range at 0x70 to 0..1 and zeroes the vector at 0x78. The
    /// control is reset at 0x90, past the spot-only vector and cone.
    /// </summary>
    internal static GeSpotLightProperties* InitSpotLightProperties(GeSpotLightProperties* target, GeEntityProperties* properties) {
        CopyEntityProperties((GeEntityProperties*)target, properties);
        ClearColourHdr((ColorHdr*)((int)target + 0x34));
        ClearColourHdr((ColorHdr*)((int)target + 0x44));
        ClearColourHdr((ColorHdr*)((int)target + 0x54));
        ZeroVectorLite((libmaths.GeVector3Lite*)((int)target + 0x64));
        ResetLightRange((GeLightRange*)((int)target + 0x70));
        ZeroVectorLite((libmaths.GeVector3Lite*)((int)target + 0x78));
        IdentityLightCone((GeLightCone*)((int)target + 0x84));
        ResetLightControl((GeLightControl*)((int)target + 0x90));
        return target;
    }

    /// <summary>
    /// Clears bit 2 (mask 4) of the control word and keeps every other bit.
    /// </summary>
    internal static void ClearEntityFlag4(GeEntityControl* control) {
        *(uint*)control &= ~(1u << 2);
    }

    internal static GeLight.GeType GetPointLightType(GePointLight* light) {
        return GeLight.GeType.GeType_Point;
    }

    internal static void ReleasePointLight(GePointLight* light) {
        ReleaseLightEntity((GeEntity*)light);
    }

    /// <summary>
    /// The range's first float is set to 0 and its second to 1.
    /// </summary>
    internal static GeLightRange* ResetLightRange(GeLightRange* range) {
        *(float*)((int)range + 0x0) = 0.0f;
        *(float*)((int)range + 0x4) = 1.0f;
        return range;
    }

    /// <summary>
    /// Same layout as the spot-light init up to the range at 0x70, but the control follows directly
    /// at 0x78 because there is no direction or cone.
    /// </summary>
    internal static GePointLightProperties* InitPointLightProperties(GePointLightProperties* target, GeEntityProperties* properties) {
        CopyEntityProperties((GeEntityProperties*)target, properties);
        ClearColourHdr((ColorHdr*)((int)target + 0x34));
        ClearColourHdr((ColorHdr*)((int)target + 0x44));
        ClearColourHdr((ColorHdr*)((int)target + 0x54));
        ZeroVectorLite((libmaths.GeVector3Lite*)((int)target + 0x64));
        ResetLightRange((GeLightRange*)((int)target + 0x70));
        ResetLightControl((GeLightControl*)((int)target + 0x78));
        return target;
    }

    /// <summary>
    /// Reads the layout's current index from 0x4bc.
    /// </summary>
    internal static int GetLayoutCurrentIndex(CaGalleryLayout* layout) {
        return *(int*)((int)layout + 0x4bc);
    }

    internal static void ReleaseArtworkTransformAction(BrabeDor.GeActionArtworkTransform* action) {
        DestroyAction((BrabeDor.GeAction*)action);
    }

    internal static void ReleaseArtworkWidthAction(BrabeDor.GeActionArtworkWidth* action) {
        DestroyAction((BrabeDor.GeAction*)action);
    }

    internal static void ReleaseArtworkHeightAction(BrabeDor.GeActionArtworkHeight* action) {
        DestroyAction((BrabeDor.GeAction*)action);
    }

    /// <summary>
    /// Artwork resources are released only when flag 23 is clear. odn and the mesh renderer
    /// destruction run for every artwork.
    /// </summary>
    internal static void DestroyArtwork(CaGalleryArtwork* artwork) {
        bool isClear = IsEntityFlag23Clear((GeEntity*)artwork);
        if (isClear) {
            ReleaseArtworkResources(artwork, true, true, true);
        }
        odn((GeGeneralStatic*)artwork);
        DestroyMeshRenderer(GetRendererOfEntity((GeEntity*)artwork), true);
    }

    /// <summary>
    /// Attaches the parent object at 0x3144 of the properties block, passing the matrix at 0x3160.
    /// UpdateArtworkMatrix uses the same two fields but sets the node matrix in a separate call.
    /// </summary>
    internal static void UpdateArtworkTransform(CaGalleryArtwork* artwork) {
        AttachParentObjectWithMatrix((BrabeDor.CaParentObject*)((int)GetArtworkPropertiesBlock(artwork) + 0x3144), GetRendererOfEntity((GeEntity*)artwork), (libmaths.GeMatrix44*)((int)GetArtworkPropertiesBlock(artwork) + 0x3160));
    }

    /// <summary>
    /// Squares dbc into dba, multiplied in double and then narrowed to float.
    /// </summary>
    internal static void ComputeSquaredNear() {
        dba = (float)((double)dbc * dbc);
    }

    /// <summary>
    /// Squares daz into dax in the same way.
    /// </summary>
    internal static void ComputeSquaredFar() {
        dax = (float)((double)daz * daz);
    }

    /// <summary>
    /// dav becomes 1 / (dbc - daz). With dbc 10 and daz 2 this is 0.125. Equal values give
    /// infinity, since floating-point division does not throw.
    /// </summary>
    internal static void ComputeInverseRange() {
        dav = (float)(1.0 / ((double)dbc - daz));
    }

    /// <summary>
    /// A handle of -1 at 0x80 means no texture is held. Writing -1 afterwards makes a repeat call
    /// do nothing.
    /// </summary>
    internal static void ReleaseArtworkTexture(CaGalleryArtwork* artwork) {
        if (*(int*)((int)artwork + 0x80) != -1) {
            // The global UseSplitMipArtworkTextures selects whether the texture is released from the split-mip copy at
            // 0x114 or by its handle.
            if (UseSplitMipArtworkTextures) {
                ReleaseTexture(gpRenderer, (GeSplitMipBitmapTexture*)((int)artwork + 0x114));
            } else {
                ReleaseTexture(gpRenderer, *(int*)((int)artwork + 0x80));
            }
            *(int*)((int)artwork + 0x80) = -1;
        }
    }

    /// <summary>
    /// The width is truncated toward zero. With keep-aspect set, height becomes width / aspect, so
    /// width 1200.7 at aspect 1.5 gives 1200 by 800 before clamping.
    /// </summary>
    internal static void SetArtworkWidth(CaGalleryArtwork* artwork, float width) {
        var properties = GetArtworkProperties(artwork);
        float* pAspect = (float*)((int)properties + 0x460);
        int* pWidth = (int*)((int)properties + 0x464);
        int* pHeight = (int*)((int)properties + 0x468);
        int* pKeepAspect = (int*)((int)properties + 0x470);
        *pWidth = (int)(double)width;
        if (*pKeepAspect != 0) {
            *pHeight = (int)((double)(float)*pWidth / (double)*pAspect);
        }
        // The clamp must follow the aspect step so that the final pair stays in range, and RefreshArtwork
        // then sees the clamped size.
        ClampArtworkSize(artwork);
        RefreshArtwork(artwork, false, false, true);
    }

    /// <summary>
    /// Mirror of SetArtworkWidth: with keep-aspect set, width becomes height * aspect, so height
    /// 600 at aspect 1.5 gives width 900.
    /// </summary>
    internal static void SetArtworkHeight(CaGalleryArtwork* artwork, float height) {
        var properties = GetArtworkProperties(artwork);
        float* pAspect = (float*)((int)properties + 0x460);
        int* pWidth = (int*)((int)properties + 0x464);
        int* pHeight = (int*)((int)properties + 0x468);
        int* pKeepAspect = (int*)((int)properties + 0x470);
        *pHeight = (int)(double)height;
        if (*pKeepAspect != 0) {
            *pWidth = (int)((double)(float)*pHeight * (double)*pAspect);
        }
        ClampArtworkSize(artwork);
        RefreshArtwork(artwork, false, false, true);
    }

    /// <summary>
    /// Each side is clamped to 100..8000. With keep-aspect set, height is first rebuilt from the
    /// clamped width, then width from the clamped height. Width 9000 at aspect 0.5 goes to 8000,
    /// height 16000 drops to 8000, and width ends at 4000.
    /// </summary>
    internal static void ClampArtworkSize(CaGalleryArtwork* artwork) {
        var properties = GetArtworkProperties(artwork);
        float* pAspect = (float*)((int)properties + 0x460);
        int* pWidth = (int*)((int)properties + 0x464);
        int* pHeight = (int*)((int)properties + 0x468);
        int* pKeepAspect = (int*)((int)properties + 0x470);
        *pWidth = *pWidth > 100 ? *pWidth : 100;
        *pWidth = *pWidth < 8000 ? *pWidth : 8000;
        if (*pKeepAspect != 0) {
            *pHeight = (int)((double)(float)*pWidth / (double)*pAspect);
        }
        *pHeight = *pHeight > 100 ? *pHeight : 100;
        *pHeight = *pHeight < 8000 ? *pHeight : 8000;
        if (*pKeepAspect != 0) {
            *pWidth = (int)((double)(float)*pHeight * (double)*pAspect);
        }
    }

    /// <summary>
    /// Attaches the parent object at 0x3144, then sets the renderer node's matrix from 0x3160 with
    /// true as the last argument.
    /// </summary>
    internal static void UpdateArtworkMatrix(CaGalleryArtwork* artwork) {
        AttachParentObject((BrabeDor.CaParentObject*)((int)GetArtworkPropertiesBlock(artwork) + 0x3144), GetRendererOfEntity((GeEntity*)artwork));
        SetNodeMatrix(GetRendererNode(GetRendererOfEntity((GeEntity*)artwork)), (libmaths.GeMatrix44*)((int)GetArtworkPropertiesBlock(artwork) + 0x3160), true);
    }

    internal static bool ContainsText(libcore.FixedWideString* text, char* rhs) {
        return CompareWideStrings(text, rhs) != 0 ? true : false;
    }

    /// <summary>
    /// The begin iterator wraps the first-element pointer at 0xc. GetEndIterator wraps the
    /// last-element pointer at 0x10, both tied to the same vector.
    /// </summary>
    internal static StdTypes.ParameterConstIterator* GetBeginIterator(StdTypes.Vector* vector, StdTypes.ParameterConstIterator* iterator) {
        InitEffectParameterIterator(iterator, *(int*)((int)vector + 0xc), (StdTypes._Container_base_aux*)vector);
        return iterator;
    }

    internal static StdTypes.ParameterConstIterator* GetEndIterator(StdTypes.Vector* vector, StdTypes.ParameterConstIterator* iterator) {
        InitEffectParameterIterator(iterator, *(int*)((int)vector + 0x10), (StdTypes._Container_base_aux*)vector);
        return iterator;
    }

    /// <summary>
    /// The first, last and end-of-storage pointers at 0xc, 0x10 and 0x14 are zeroed before anything
    /// else. A capacity of 0 leaves an empty vector and returns false.
    /// </summary>
    internal static bool ReserveCapacity(StdTypes.Vector* vector, uint _Capacity) {
        *(int*)((int)vector + 0xc) = 0;
        *(int*)((int)vector + 0x10) = 0;
        *(int*)((int)vector + 0x14) = 0;
        if (_Capacity == 0u) {
            return false;
        }
        // GetVectorCapacity returns the allocator maximum, not the current capacity. A request
        // above 107374182 goes to EffectParameterVectorLengthError instead of allocating.
        if (GetVectorCapacity(vector) < _Capacity) {
            // On success the vector is empty with room reserved: last equals first, and
            // end-of-storage is first plus 40 bytes per element, so a capacity of 3 puts 0x14 at
            // first + 120.
            EffectParameterVectorLengthError();
        } else {
            *(int*)((int)vector + 0xc) = (int)AllocateParameters((StdTypes.ParameterAllocator*)((int)vector + 8), _Capacity);
            *(int*)((int)vector + 0x10) = *(int*)((int)vector + 0xc);
            *(int*)((int)vector + 0x14) = *(int*)((int)vector + 0xc) + (int)_Capacity * 40;
        }
        return true;
    }

    internal static StdTypes.ParameterAllocator* AssignAllocator(StdTypes.ParameterAllocator* target, StdTypes.ParameterAllocator* source) {
        return target;
    }

    /// <summary>
    /// wcsstr finds the first match, and the pointer difference counts wide characters, not bytes.
    /// Finding "cd" in "abcde" gives 2, and no match gives -1.
    /// </summary>
    internal static int FindTextIndex(libcore.FixedWideString* text, char* pFind) {
        char* start = GetFixedWideChars(text);
        char* found = wcsstr(start, pFind);
        return found != null ? (int)(found - start) : -1;
    }

    /// <summary>
    /// Copies the range into uninitialised storage at _Ptr using the allocator at offset 8 of the
    /// vector.
    /// </summary>
    internal static GeRenderEffect.GeParameter* InsertParameters(StdTypes.Vector* vector, StdTypes.ParameterConstIterator _First, StdTypes.ParameterConstIterator _Last, GeRenderEffect.GeParameter* _Ptr) {
        return UninitializedCopyEffectParameterIterators(_First, _Last, _Ptr, (StdTypes.ParameterAllocator*)((int)vector + 8));
    }

    internal static StdTypes.AllocatorBase* GetAllocatorRef(StdTypes.AllocatorBase* allocator, StdTypes.ParameterAllocator* source) {
        return allocator;
    }

    internal static GeRenderEffect.GeParameter* GetUncheckedPointer(StdTypes.ParameterConstIterator* _It) {
        return UncheckedIteratorPointer(_It, new StdTypes._Different_checked_iterator_base_type_tag());
    }

    internal static StdTypes._Nonscalar_ptr_iterator_tag GetIteratorTag(StdTypes.ParameterConstIterator* iterator, GeRenderEffect.GeParameter** parameter) {
        return new StdTypes._Nonscalar_ptr_iterator_tag();
    }

    internal static GeRenderEffect.GeParameter* UncheckedIteratorPointer(StdTypes.ParameterConstIterator* _It, StdTypes._Different_checked_iterator_base_type_tag tag) {
        return GetIteratorPointer(_It);
    }

    /// <summary>
    /// The element pointer sits at offset 4 of the iterator. GetIteratorDistance reads the same
    /// field.
    /// </summary>
    internal static GeRenderEffect.GeParameter* GetIteratorPointer(StdTypes.ParameterConstIterator* iterator) {
        return (GeRenderEffect.GeParameter*)*(int*)((int)iterator + 4);
    }

    internal static float GetArtworkOpacity(CaGalleryArtwork* artwork) {
        return *(float*)((int)artwork + 0xdc4);
    }

    internal static libcore.BitmapName* GetPropertiesBlock(CaGalleryArtworkPropertiesV3* properties) {
        return (libcore.BitmapName*)((int)properties + 0x1510);
    }

    internal static float GetArtworkAspect(CaGalleryArtwork* artwork) {
        return *(float*)((int)artwork + 0x1bc);
    }

    /// <summary>
    /// The wide text is converted with WideToAnsi and written through the ANSI JSON writer.
    /// </summary>
    internal static void WriteJsonString(BrabeDor.JSONWriter* writer, char* pString, bool includeQuotes) {
        WriteJsonAnsiString(writer, WideToAnsi(pString, true), includeQuotes);
    }

    /// <summary>
    /// Level entries are 4-byte ints starting at offset 4, so index 2 reads offset 0xC.
    /// </summary>
    internal static int GetSplitMipLevel(GeSplitMipBitmapTexture* texture, int index) {
        return *(int*)((int)texture + 4 + index * 4);
    }

    internal static void SetTransitionFading(cScreenTransitions* transitions, bool Fading) {
        // The transitions argument is ignored and the global TransitionFading is written instead.
        TransitionFading = Fading;
    }

    internal static cScreenTransitions* GetScreenTransitions(cGalleria* galleria) {
        return (cScreenTransitions*)*(int*)((int)galleria + 0x371c);
    }

    /// <summary>
    /// Returns the element count of the pointer vector at 0x34 of the renderer, narrowed to int.
    /// </summary>
    internal static int GetRendererHandle(GeMeshRenderer* renderer) {
        return (int)GetPointerVectorSize((StdTypes.kx*)((int)renderer + 0x34));
    }

    internal static int GetGalleriaItemCount(cGalleria* galleria) {
        return *(int*)((int)galleria + 0xd644);
    }

    internal static libcore.GeString* AsGeString(GeRenderEffect.GeParameter* parameter) {
        return (libcore.GeString*)parameter;
    }

    /// <summary>
    /// Checks _Pos against (last - first) / 40 before addressing. Element 2 lies 80 bytes past the
    /// first-element pointer at 0xc.
    /// </summary>
    internal static GeRenderEffect.GeParameter* GetParameterAt(StdTypes.Vector* vector, uint _Pos) {
        if (_Pos >= GetParameterCount(vector)) {
            _invalid_parameter_noinfo();
        }

        return (GeRenderEffect.GeParameter*)(*(int*)((int)vector + 0xc) + (int)(_Pos * 40u));
    }

    internal static void SetParameterVector4(GeRenderEffect.GeParameter* parameter, libmaths.GeVector4* value) {
        SetParameterValues(parameter, (float*)value, GeRenderEffect.GeParameter.GeType.GeType_Vector4);
    }

    /// <summary>
    /// Samplers are 8-byte records starting at 0x24, so index 3 lands at 0x3c.
    /// </summary>
    internal static int GetSamplerIndex(GeRenderEffect* effect, int index) {
        return GetSamplerTextureIndex((GeRenderEffectSampler*)((int)effect + 0x24 + index * 8));
    }

    /// <summary>
    /// The byte at 4 is read as signed and sign-extended, so 0x80 comes back as -128.
    /// </summary>
    internal static int GetEffectFlags(GeRenderEffect* effect) {
        return *(sbyte*)((int)effect + 0x4);
    }

    internal static uint GetRenderGroupFlags(GeRenderGroup* renderGroup) {
        return *(uint*)((int)renderGroup + 0x18);
    }

    internal static float GetRendererRadius(GeMeshRenderer* renderer) {
        return *(float*)((int)renderer + 0x30);
    }

    internal static libmaths.GeSphere* GetRendererBounds(GeMeshRenderer* renderer) {
        return GetNodeBoundingSphere((GeNode*)*(int*)((int)renderer + 0x4c));
    }

    internal static GeActiveLights* GetActiveLightsOf(GeMeshRenderer* renderer) {
        return *(GeActiveLights**)((int)renderer + 0x28);
    }

    /// <summary>
    /// Bit 2 of the ushort at 0xa is set when Value is false and cleared when true; the other bits
    /// are kept. A word of 0x0001 with Value false becomes 0x0005.
    /// </summary>
    internal static void SetRenderGroupVisible(GeRenderGroup* renderGroup, bool Value) {
        unchecked {
            *(ushort*)((int)renderGroup + 0xa) = (ushort)(*(ushort*)((int)renderGroup + 0xa) & ~(1 << 2) | ((Value ? 0u : 1u) & 1u) << 2);
        }
    }

    internal static bool StringEquals(libcore.GeString* text, sbyte* rhs) {
        return CompareString(text, rhs) == 0 ? true : false;
    }

    /// <summary>
    /// Both iterators must refer to the same container. The byte gap between their element pointers
    /// divided by 40 is the count, so 120 bytes gives 3.
    /// </summary>
    internal static int GetIteratorDistance(StdTypes.ParameterConstIterator* iterator, StdTypes.ParameterConstIterator* _Right) {
        if (!HasContainer((StdTypes._Iterator_base_aux*)iterator) || !IteratorBaseEquals((StdTypes._Iterator_base_aux*)iterator, (StdTypes._Iterator_base_aux*)_Right)) {
            _invalid_parameter_noinfo();
        }
        return (*(int*)((int)iterator + 4) - *(int*)((int)_Right + 4)) / 40;
    }

    /// <summary>
    /// Counts 40-byte slots from first (0xc) to end of storage (0x14), and returns 0 when first is
    /// null.
    /// </summary>
    internal static uint GetVectorSize(StdTypes.Vector* vector) {
        return (uint)(*(int*)((int)vector + 0xc) == 0 ? 0 : (*(int*)((int)vector + 0x14) - *(int*)((int)vector + 0xc)) / 40);
    }

    /// <summary>
    /// maxCount is a constant above 0, so the test always returns 107374182. That many 40-byte
    /// elements is 4294967280 bytes, which still fits in 32 bits.
    /// </summary>
    internal static uint GetMaxSize(StdTypes.ParameterAllocator* allocator) {
        var maxCount = 107374182u;
        return 0u < maxCount ? maxCount : 1u;
    }

    internal static uint GetVectorCapacity(StdTypes.Vector* vector) {
        return GetMaxSize((StdTypes.ParameterAllocator*)((int)vector + 8));
    }

    internal static GeRenderEffect.GeParameter* AllocateParameters(StdTypes.ParameterAllocator* allocator, uint _Count) {
        return AllocateEffectParameterMemory(_Count, 0);
    }

    /// <summary>
    /// Constructed elements run from first (0xc) to last (0x10), 40 bytes each.
    /// </summary>
    internal static uint GetParameterCount(StdTypes.Vector* vector) {
        return (uint)((*(int*)((int)vector + 0x10) - *(int*)((int)vector + 0xc)) / 40);
    }

    /// <summary>
    /// Fills _Count copies of _Val and returns the position just past them, so _Count 3 returns
    /// _Ptr + 120.
    /// </summary>
    internal static GeRenderEffect.GeParameter* CopyParameters(StdTypes.Vector* vector, GeRenderEffect.GeParameter* _Ptr, uint _Count, GeRenderEffect.GeParameter* _Val) {
        UninitializedFillEffectParameters(_Ptr, _Count, _Val, (StdTypes.ParameterAllocator*)((int)vector + 8));
        return (GeRenderEffect.GeParameter*)((int)_Ptr + (int)(_Count * 40u));
    }

    internal static void ConstructParameter(StdTypes.ParameterAllocator* allocator, GeRenderEffect.GeParameter* _Ptr, GeRenderEffect.GeParameter* _Val) {
        ConstructEffectParameterAt(_Ptr, _Val);
    }

    /// <summary>
    /// The move and range tags are not read. The move goes straight to
    /// MoveEffectParametersUnchecked with the same allocator.
    /// </summary>
    internal static GeRenderEffect.GeParameter* MoveParameters(GeRenderEffect.GeParameter* _First, GeRenderEffect.GeParameter* _Last, GeRenderEffect.GeParameter* _Dest, StdTypes.ParameterAllocator* _Al, StdTypes._Undefined_move_tag moveTag, StdTypes._Range_checked_iterator_tag rangeTag) {
        return MoveEffectParametersUnchecked(_First, _Last, _Dest, _Al);
    }
}
