/*
 * Declares empty structs that serve only as typed pointers into manually laid-out memory; the code
 * that uses them reaches every field by byte offset. Where a local holds one of these by value,
 * such as an iterator or a string, StructLayout gives it the size that the native functions write
 * into.
 */
using System.Runtime.InteropServices;

internal struct ActionRoot { }
internal struct CachingEnvRoot { }
internal struct DictionaryRoot { }
internal struct CharRange { }
internal struct PositionLess { }
internal struct PointerLess { }
internal struct NotifyRoot { }
internal struct EnvironmentRoot { }
internal struct exception { }
internal struct bad_cast { }
internal struct _s__ThrowInfo { }
internal struct Attachment { }

namespace depman
{
    /// <summary>
    /// Reached by offsets: +0 manager, +4 position, +8 action root, +12 caching environment root,
    /// +16 values root, +24 next link, +32 depth. Allocated with 36 bytes.
    /// </summary>
    internal struct ActionChain { }
    /// <summary>
    /// 36 bytes: +0 name-to-definers index, +4 name-to-reader-chains index, +32 update cursor.
    /// </summary>
    internal struct DepManager { }
    /// <summary>
    /// Position, PositionBase and PositionNode pointers are cast to one another and address the
    /// same block. Its layout is +4 manager, +8 notify root, +12 the position address used as
    /// definer key, +16 handle, +20 action chain, +24 environment root, +34 lazy flag, +40 and +44
    /// previous and next links, and +48 order key.
    /// </summary>
    internal struct Position { }
    internal struct PositionBase { }
    internal struct PositionNode { }
    /// <summary>
    /// 12 bytes: +4 first node and +8 last node, both zero when the list is empty.
    /// </summary>
    internal struct PositionVector { }

    /// <summary>
    /// Four bytes, so a local can be constructed in place by ComputeLocCtor.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    internal struct compute_loc { }
}

namespace std
{
    internal struct _Lockit { }
    internal struct _Scalar_ptr_iterator_tag { }
    internal struct bidirectional_iterator_tag { }
    internal struct ios_base { }
    internal struct logic_error { }

    internal struct locale
    {
        internal struct facet { }
        internal struct id { }
    }

    /// <summary>
    /// 28 bytes, so a local can be filled by StringCtor or PositionDescribe and later handed to
    /// StringDtor.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 28)]
    internal struct String
    {
        [StructLayout(LayoutKind.Sequential, Size = 4)]
        internal struct const_iterator { }
    }

    internal struct WString { }

    /// <summary>
    /// Each of these iterators is 4 bytes and holds one tree node address, which the tree code
    /// reads and writes as an int.
    /// </summary>
    internal struct ad
    {
        [StructLayout(LayoutKind.Sequential, Size = 4)]
        internal struct iterator { }
        [StructLayout(LayoutKind.Sequential, Size = 4)]
        internal struct const_iterator { }
    }

    internal struct ae
    {
        [StructLayout(LayoutKind.Sequential, Size = 4)]
        internal struct iterator { }
        [StructLayout(LayoutKind.Sequential, Size = 4)]
        internal struct const_iterator { }
    }

    internal struct bl
    {
        [StructLayout(LayoutKind.Sequential, Size = 4)]
        internal struct iterator { }
        [StructLayout(LayoutKind.Sequential, Size = 4)]
        internal struct const_iterator { }
    }

    internal struct bp
    {
        [StructLayout(LayoutKind.Sequential, Size = 4)]
        internal struct iterator { }
        [StructLayout(LayoutKind.Sequential, Size = 4)]
        internal struct const_iterator { }
    }

    internal struct bs
    {
        [StructLayout(LayoutKind.Sequential, Size = 4)]
        internal struct iterator { }
        [StructLayout(LayoutKind.Sequential, Size = 4)]
        internal struct const_iterator { }
    }

    internal struct dz
    {
        [StructLayout(LayoutKind.Sequential, Size = 4)]
        internal struct iterator { }
        [StructLayout(LayoutKind.Sequential, Size = 4)]
        internal struct const_iterator { }
    }

    internal struct ea
    {
        [StructLayout(LayoutKind.Sequential, Size = 4)]
        internal struct iterator { }
        [StructLayout(LayoutKind.Sequential, Size = 4)]
        internal struct const_iterator { }
    }

    /// <summary>
    /// These iterators are 8 bytes, twice the size of the tree iterators above.
    /// </summary>
    internal struct ck
    {
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        internal struct iterator { }
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        internal struct const_iterator { }
    }

    /// <summary>
    /// The nested _Node types only give tree node pointers a type; node fields are reached by
    /// offset.
    /// </summary>
    internal struct af { internal struct _Node { } }
    internal struct ai { internal struct _Node { } }
    internal struct cd { internal struct _Node { } }
    internal struct cj { internal struct _Node { } }
    internal struct cn { internal struct _Node { } }
    internal struct em { internal struct _Node { } }
    internal struct eo { internal struct _Node { } }

    internal struct fg { internal struct sentry { } }
    internal struct fh { internal struct sentry { } }
    internal struct fi { internal struct sentry { } }
    internal struct fj { internal struct sentry { } }

    /// <summary>
    /// The handle-to-position and position-to-handle trees built by TreeInit, each with its head
    /// node at +4 and its element count at +8.
    /// </summary>
    internal struct NodeToPositionMap { }
    internal struct PositionToNodeMap { }

    /// <summary>
    /// These carry no layout and serve only as pointer types for casts.
    /// </summary>
    internal struct ag { }
    internal struct ah { }
    internal struct aj { }
    internal struct ak { }
    internal struct an { }
    internal struct ao { }
    internal struct bm { }
    internal struct bo { }
    internal struct bq { }
    internal struct bt { }
    internal struct bv { }
    internal struct bw { }
    internal struct bz { }
    internal struct cb { }
    internal struct cf { }
    internal struct cg { }
    internal struct ch { }
    internal struct ci { }
    internal struct cl { }
    internal struct cm { }
    internal struct cr { }
    internal struct cs { }
    internal struct ct { }
    internal struct cu { }
    internal struct cv { }
    internal struct cw { }
    internal struct cx { }
    internal struct cy { }
    internal struct cz { }
    internal struct da { }
    internal struct db { }
    internal struct dc { }
    internal struct dd { }
    internal struct de { }
    internal struct df { }
    internal struct dg { }
    internal struct dh { }
    internal struct di { }
    internal struct dk { }
    internal struct dl { }
    internal struct dn { }
    internal struct dp { }
    internal struct dq { }
    internal struct dr { }
    internal struct ds { }
    internal struct ec { }
    internal struct ed { }
    internal struct ee { }
    internal struct ef { }
    internal struct eh { }
    internal struct ej { }
    internal struct eq { }
    internal struct er { }
    internal struct es { }
    internal struct et { }
    internal struct eu { }
    internal struct ev { }
    internal struct ew { }
    internal struct ex { }
    internal struct ey { }
    internal struct ez { }
    internal struct fd { }
    internal struct fe { }
    internal struct fq { }
    internal struct fs { }
    internal struct g { }
    internal struct gd { }
    internal struct ge { }
    internal struct gh { }
    internal struct i { }
    internal struct x { }
    internal struct y { }
}
