// Stand-in for the native engine's scene: the gallery scene's objects, the scene graph's nodes and
// camera, entities and lights, that the Builder's native code calls. The scene is kept as plain
// data: named objects (class, subclass, their property record, and named values such as a
// transform, scale or angle) in a managed list. For the
// program's code the stand-in hands out native records in the low arena in the 32-bit layout it
// reads: an application entity holds its class name at 0 and subclass at 24 (24-byte names), its
// property record at 52 (the object's name at 4 of it) and its object at 56 (32-bit slots); the
// object (a GeEntity) its control word at 12, its renderer at 24 (none) and its property record at
// 56, and again at 140 and 164, where a point and a spot light (CaGalleryPointLight,
// CaGallerySpotLight) hold theirs; a node its local matrix at 0, its world matrix at 64 and its
// parent at 192; a camera its node at 60. The scene's own bookkeeping (lights, static layouts,
// entity updates) has no further state.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using BrabeDor;
using libcore;
using libmaths;

internal unsafe partial class Module1
{
    /// <summary>One object of the scene: names, its property record, and its named values.</summary>
    internal sealed class SceneObject
    {
        internal string Class, SubClass;
        internal byte[] Properties;
        internal readonly SortedDictionary<string, string> Values = new SortedDictionary<string, string>(StringComparer.Ordinal);
        internal GeApplicationEntity* Entity;
        internal GeEntity* Object;

        internal string Name => new string((sbyte*)*(uint*)((byte*)Entity + 52) + 4);
    }

    internal static readonly List<SceneObject> sceneObjects = new List<SceneObject>();
    private static StdTypes.EntityPointerVector* sceneVector;
    private static ObjectName* noName;

    /// <summary>The scene's application entities, in the order they were added.</summary>
    internal static StdTypes.EntityPointerVector* TheGallerySceneObjects()
    {
        if (sceneVector == null) {
            sceneVector = (StdTypes.EntityPointerVector*)ArenaAllocate(24);
            ConstructVector(sceneVector);
        }
        *(int*)((byte*)sceneVector + 16) = *(int*)((byte*)sceneVector + 12);
        foreach (SceneObject o in sceneObjects) {
            int entity = (int)o.Entity;
            VectorPushBack(sceneVector, &entity, 4);
        }
        return sceneVector;
    }

    private static void SetObjectName(ObjectName* name, string text)
    {
        byte[] bytes = Encoding.Default.GetBytes(text);
        int n = Math.Min(bytes.Length, 23);
        for (int i = 0; i < 24; i++) {
            ((byte*)name)[i] = i < n ? bytes[i] : (byte)0;
        }
    }

    /// <summary>
    /// Adds an object of class and subclass to the scene with its property record (size bytes,
    /// owned by the scene from now on). With uniquelyName, a name already in use gets " 2", " 3", ...
    /// (the name cut short where the 23 characters would not hold it)
    /// </summary>
    internal static GeApplicationEntity* AddSceneEntity(cGalleria* galleria, ObjectName* objectClass, ObjectName* objectSubClass, GeEntityProperties* properties, int size, bool uniquelyName)
    {
        byte[] record = new byte[Math.Max(size, 28)];
        for (int i = 0; i < size; i++) {
            record[i] = ((byte*)properties)[i];
        }
        core_free(properties);
        SceneObject o = AddSceneObject(new string((sbyte*)objectClass), new string((sbyte*)objectSubClass), record);
        if (uniquelyName) {
            string name = o.Name;
            for (int n = 2; FindSceneObject(o.Name) != o; n++) {
                string suffix = " " + n;
                SetObjectName((ObjectName*)((byte*)*(uint*)((byte*)o.Entity + 52) + 4), name.Substring(0, Math.Min(name.Length, 23 - suffix.Length)) + suffix);
            }
        }
        return o.Entity;
    }

    private static SceneObject AddSceneObject(string objectClass, string subClass, byte[] record)
    {
        SceneObject o = new SceneObject { Class = objectClass, SubClass = subClass, Properties = record };
        byte* properties = (byte*)ArenaAllocate((uint)record.Length);
        for (int i = 0; i < record.Length; i++) {
            properties[i] = record[i];
        }
        o.Entity = (GeApplicationEntity*)ArenaAllocate(64);
        o.Object = (GeEntity*)ArenaAllocate(168);
        SetObjectName((ObjectName*)o.Entity, objectClass);
        SetObjectName((ObjectName*)((byte*)o.Entity + 24), subClass);
        *(uint*)((byte*)o.Entity + 52) = (uint)properties;
        *(uint*)((byte*)o.Entity + 56) = (uint)o.Object;
        *(uint*)((byte*)o.Object + 56) = (uint)properties;
        *(uint*)((byte*)o.Object + 140) = (uint)properties;
        *(uint*)((byte*)o.Object + 164) = (uint)properties;
        sceneObjects.Add(o);
        return o;
    }

    /// <summary>The first scene object of that name, or null.</summary>
    internal static SceneObject FindSceneObject(string name) => sceneObjects.Find(o => o.Name == name);

    private static SceneObject FindSceneObject(void* entityOrObject) => sceneObjects.Find(o => o.Entity == entityOrObject || o.Object == entityOrObject);

    /// <summary>
    /// Removes the entity from the scene, from the gallery's selection and from the vector
    /// TheGallerySceneObjects handed out (filled again), so a caller walking that vector sees it
    /// gone: false when it is not in the scene.
    /// </summary>
    internal static bool RemoveSceneEntity(cGalleria* galleria, GeApplicationEntity* entity)
    {
        SceneObject o = FindSceneObject(entity);
        if (o == null) {
            return false;
        }
        sceneObjects.Remove(o);
        DeselectEntity(galleria, entity);
        TheGallerySceneObjects();
        ArenaFree((void*)*(uint*)((byte*)o.Entity + 52));
        ArenaFree(o.Object);
        ArenaFree(o.Entity);
        return true;
    }

    /// <summary>An object's name: that of the scene object it is, else an empty name.</summary>
    internal static ObjectName* GetEntityName(GeEntity* entity)
    {
        SceneObject o = FindSceneObject(entity);
        if (o != null) {
            return (ObjectName*)((byte*)*(uint*)((byte*)o.Entity + 52) + 4);
        }
        if (noName == null) {
            noName = (ObjectName*)ArenaAllocate(24);
        }
        return noName;
    }

    /// <summary>Sets a named value of the scene object named as the 24-byte name at name; false when there is none.</summary>
    internal static bool SetSceneValue(ObjectName* name, string key, string value)
    {
        SceneObject o = FindSceneObject(new string((sbyte*)name));
        if (o != null) {
            o.Values[key] = value;
        }
        return o != null;
    }

    internal static string FloatsText(float* values, int count)
    {
        string[] parts = new string[count];
        for (int i = 0; i < count; i++) {
            parts[i] = values[i].ToString("R", CultureInfo.InvariantCulture);
        }
        return string.Join(" ", parts);
    }

    /// <summary>The property record's common part: 52 bytes (the name at 4).</summary>
    internal static void CopyEntityProperties(GeEntityProperties* target, GeEntityProperties* source) => Buffer.MemoryCopy(source, target, 52, 52);

    // Light property records: the entity part (52 bytes), ambient, diffuse and specular colours
    // (16 bytes each) at 0x34, 0x44, 0x54, the position at 0x64 and the range (near, far) at 0x70;
    // a point light's control word at 0x78 (128 bytes in all); a spot light's direction at 0x78,
    // cone (inner, outer, falloff) at 0x84 and control word at 0x90 (152 bytes).
    private static void InitLightProperties(void* target, GeEntityProperties* state, ColorRgbaHdr* ambient, ColorRgbaHdr* diffuse, ColorRgbaHdr* specular, GeVector3Lite* position, GeLightRange* range)
    {
        CopyEntityProperties((GeEntityProperties*)target, state);
        Buffer.MemoryCopy(ambient, (byte*)target + 0x34, 16, 16);
        Buffer.MemoryCopy(diffuse, (byte*)target + 0x44, 16, 16);
        Buffer.MemoryCopy(specular, (byte*)target + 0x54, 16, 16);
        Buffer.MemoryCopy(position, (byte*)target + 0x64, 12, 12);
        Buffer.MemoryCopy(range, (byte*)target + 0x70, 8, 8);
    }

    internal static GePointLightProperties* InitPointLightProperties(GePointLightProperties* target, GeEntityProperties* state, GeLightControl* control, ColorRgbaHdr* ambient, ColorRgbaHdr* diffuse, ColorRgbaHdr* specular, GeVector3Lite* position, GeLightRange* range)
    {
        InitLightProperties(target, state, ambient, diffuse, specular, position, range);
        *(int*)((byte*)target + 0x78) = *(int*)control;
        return target;
    }

    internal static GeSpotLightProperties* InitSpotLightProperties(GeSpotLightProperties* target, GeEntityProperties* state, GeLightControl* control, ColorRgbaHdr* ambient, ColorRgbaHdr* diffuse, ColorRgbaHdr* specular, GeVector3Lite* position, GeVector3Lite* direction, GeLightRange* range, float innerRadius, float outerRadius, float falloff)
    {
        InitLightProperties(target, state, ambient, diffuse, specular, position, range);
        Buffer.MemoryCopy(direction, (byte*)target + 0x78, 12, 12);
        *(float*)((byte*)target + 0x84) = innerRadius;
        *(float*)((byte*)target + 0x88) = outerRadius;
        *(float*)((byte*)target + 0x8c) = falloff;
        *(int*)((byte*)target + 0x90) = *(int*)control;
        return target;
    }

    internal static GePointLightProperties* InitPointLightProperties(GePointLightProperties* target, GePointLightProperties* source)
    {
        Buffer.MemoryCopy(source, target, 128, 128);
        return target;
    }

    internal static GeSpotLightProperties* InitSpotLightProperties(GeSpotLightProperties* target, GeSpotLightProperties* source)
    {
        Buffer.MemoryCopy(source, target, 152, 152);
        return target;
    }

    // The scene graph: the active scene, its manager and camera, and nodes' matrices.
    private static void* activeScene;
    private static GeCamera* sceneCamera;
    private static GeSceneView* activeSceneView;

    private static GeNode* NewNode()
    {
        float* node = (float*)ArenaAllocate(256);
        SetIdentity(node);
        SetIdentity(node + 16);
        return (GeNode*)node;
    }

    /// <summary>The active scene; its manager is the scene itself, and the manager's camera sits on a node of its own.</summary>
    internal static void* GetActiveScene()
    {
        if (activeScene == null) {
            activeScene = ArenaAllocate(64);
            sceneCamera = (GeCamera*)ArenaAllocate(128);
            *(uint*)((byte*)sceneCamera + 60) = (uint)NewNode();
        }
        return activeScene;
    }

    internal static void* GetSceneManager(void* scene) => scene;
    internal static GeCamera* GetManagerCamera(void* manager) => sceneCamera;

    /// <summary>The view being drawn: the scene's camera at 96, and an empty frustum at 356, which holds everything.</summary>
    internal static GeSceneView* ActiveSceneView
    {
        get {
            if (activeSceneView == null) {
                GetActiveScene();
                activeSceneView = (GeSceneView*)ArenaAllocate(512);
                *(uint*)((byte*)activeSceneView + 96) = (uint)sceneCamera;
            }
            return activeSceneView;
        }
    }

    /// <summary>A node's world matrix; the node is given as its 32-bit address.</summary>
    internal static GeMatrix44* GetTransformMatrix(int node) => (GeMatrix44*)(node + 64);

    /// <summary>Sets a node's matrix; with updateWorld its world matrix too (nodes of the stand-in have no parent transform).</summary>
    internal static void SetNodeMatrix(GeNode* node, GeMatrix44* matrix, bool updateWorld)
    {
        Buffer.MemoryCopy(matrix, node, 64, 64);
        if (updateWorld) {
            Buffer.MemoryCopy(matrix, (byte*)node + 64, 64, 64);
        }
    }

    internal static void SetNodePosition(GeNode* node, GeVector3* position, bool updateWorld)
    {
        for (int i = 0; i < 3; i++) {
            ((float*)node)[12 + i] = ((float*)position)[i];
            if (updateWorld) {
                ((float*)node)[28 + i] = ((float*)position)[i];
            }
        }
    }

    internal static void SetCameraMatrix(GeCamera* camera, GeMatrix44* matrix) => SetNodeMatrix((GeNode*)*(uint*)((byte*)camera + 60), matrix, true);

    /// <summary>Unlinks a child from its parent: the stand-in's nodes keep no child lists.</summary>
    internal static void RemoveChildNode(GeNode* parent, GeNode* child) { }

    /// <summary>Hangs an object on its parent object: the stand-in's objects stay where their own matrices put them.</summary>
    internal static void AttachParentObject(CaParentObject* parent, GeMeshRenderer* renderer) { }

    internal static void AttachParentObjectWithMatrix(CaParentObject* parent, GeMeshRenderer* renderer, GeMatrix44* matrix) { }

    // Entities, statics and lights: the stand-in keeps no state for them beyond their records.
    internal static void UpdateEntity(GeEntity* entity) { }
    internal static void DestroyEntity(GeEntity* entity) { }
    internal static void DisposeEntity(GeEntity* entity) { }
    internal static void ReleaseEntity(GeEntity* entity) { }
    internal static void ReleaseLightEntity(GeEntity* entity) { }
    internal static void DestroyGeneralStatic(GeGeneralStatic* model) { }
    internal static void ClearStaticLayout(GeGeneralStatic* model) { }
    internal static void RefreshStaticLayout(GeGeneralStatic* model) { }
    internal static void SyncStaticFromNode(GeGeneralStatic* model) { }
    internal static void odm(GeGeneralStatic* model) { }
    internal static void odn(GeGeneralStatic* model) { }
    internal static void DestructCamera(GeCamera* camera) { }
    internal static void DestructScene(GeScene* scene) { }
    internal static void InvalidateLight(GeLight* light) { }
    internal static void ReleaseLight(GeLight* light) { }
    internal static void SetLightColor(GeLight* light, ColorHdr* colour) { }
    internal static void SetLightEnabled(GeLight* light, uint enabled) { }
    internal static void SetPointLightRange(GePointLight* light, GeLightRange* range) { }
    internal static void SetSpotLightRange(GeSpotLight* light, GeLightRange* range) { }
    internal static void SetSpotLightCone(GeSpotLight* light, GeLightCone* cone) { }
    internal static void UpdatePointLightTransform(GePointLight* light) { }
    internal static void UpdateSpotLightTransform(GeSpotLight* light) { }
    internal static void UpdateDirectionalLightTransform(GeDirectionalLight* light) { }
    internal static void UpdateAmbientLightTransform(GeAmbientLight* light) { }
    internal static void NewLight(GeMeshLight* light) { }

    /// <summary>libdcc's animation destructors: the stand-in's imports hold no animation data to free.</summary>
    internal static void DestructNodeAnimationKeys(GeNodeAnimationKeys* keys) { }
    internal static void DestructNodeAnimation(GeNodeAnimation* animation) { }
}
