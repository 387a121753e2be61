// Stand-in for further C++ standard-library instantiations (maps, vectors, their nodes and iterators)
// that the Builder's native code names in the global namespace.

public struct ActionIterator { }
public struct ActionIteratorBase { }
public struct ActionIteratorCore { }
public struct ActionIteratorRef { }
public struct ActionStorageBase { }
public struct ActionVectorBase { }
public struct AlphaMapAllocator { }
public struct AlphaMapEntry { }
public struct AlphaMapIteratorBase { }
public struct AlphaMapNodeAllocator { }
public struct AlphaMapNodes
{
    public struct _Node { }
}
public struct AlphaMapPair { }
public struct AlphaMapTree
{
    public struct const_iterator { }
    public struct iterator { }
}
public struct AlphaMapTreeIterator { }
public struct NativeRefItem { }
public struct ThumbnailIteratorBase { }
