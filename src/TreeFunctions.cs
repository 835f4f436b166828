/*
 * Implements ordered binary trees and a ring-buffer deque over raw memory. A tree object keeps its
 * head node at offset 4 and its element count at offset 8. The head holds the leftmost node at 0,
 * the root at 4 and the rightmost at 8, and it also serves as the end position and as every leaf's
 * nil child. Nodes keep left, parent and right at 0, 4 and 8 and their key from 12. The byte that
 * marks the head as nil depends on the tree type, so callers pass it as 17, 21 or 45. Insertion
 * and erasure relink nodes without any rotation.
 */
using System;
using System.Runtime.CompilerServices;

internal partial class Native
{
    /// <summary>
    /// A node is the head exactly when its byte at offset nil is nonzero; TreeInit sets that byte
    /// on the head and LinkNode clears it on each new node.
    /// </summary>
    static unsafe bool IsNil(int node, int nil)
    {
        return *(sbyte*)((nint)node + nil) != 0;
    }

    /// <summary>
    /// Descends from the root, remembering the last node where bound holds and going left there,
    /// otherwise going right. Returns the head (end) if bound never holds. With root 5, left 3 and
    /// right 8, a lower-bound test for 6 fails at 5 and goes right, then holds at 8, so 8 is
    /// returned.
    /// </summary>
    static unsafe int TreeBound(void* self, int nil, Func<int, bool> bound)
    {
        int where = *(int*)((nint)self + 4);
        int node = *(int*)((nint)where + 4);
        while (!IsNil(node, nil))
        {
            if (bound(node))
            {
                where = node;
                node = *(int*)(nint)node;
            }
            else
            {
                node = *(int*)((nint)node + 8);
            }
        }

        return where;
    }

    /// <summary>
    /// In-order successor. The end stays the end; a node with a right subtree moves to that
    /// subtree's leftmost node; otherwise it climbs to the first ancestor reached from a left
    /// child, which is the head after the last node.
    /// </summary>
    static unsafe int NextNode(int node, int nil)
    {
        if (IsNil(node, nil))
        {
            return node;
        }

        if (!IsNil(*(int*)((nint)node + 8), nil))
        {
            node = *(int*)((nint)node + 8);
            while (!IsNil(*(int*)(nint)node, nil))
            {
                node = *(int*)(nint)node;
            }

            return node;
        }

        int parent = *(int*)((nint)node + 4);
        while (!IsNil(parent, nil) && node == *(int*)((nint)parent + 8))
        {
            node = parent;
            parent = *(int*)((nint)node + 4);
        }

        return parent;
    }

    /// <summary>
    /// In-order predecessor. From the head it returns the rightmost node, so stepping back from end
    /// reaches the last element. Otherwise it returns the rightmost node of the left subtree, or
    /// climbs to the first ancestor reached from a right child; if climbing reaches the head, it
    /// returns the node where it stopped.
    /// </summary>
    static unsafe int PreviousNode(int node, int nil)
    {
        if (IsNil(node, nil))
        {
            return *(int*)((nint)node + 8);
        }

        if (!IsNil(*(int*)(nint)node, nil))
        {
            node = *(int*)(nint)node;
            while (!IsNil(*(int*)((nint)node + 8), nil))
            {
                node = *(int*)((nint)node + 8);
            }

            return node;
        }

        int parent = *(int*)((nint)node + 4);
        while (!IsNil(parent, nil) && node == *(int*)(nint)parent)
        {
            node = parent;
            parent = *(int*)((nint)node + 4);
        }

        return IsNil(parent, nil) ? node : parent;
    }

    /// <summary>
    /// Links node so it sits immediately before where in order: as the right child of the rightmost
    /// node when where is the end, as the right child of where's predecessor when where has a left
    /// subtree, and otherwise as where's left child. Order holds only if where is the key's lower
    /// bound. An empty tree is recognised because its rightmost is the head itself; in that case
    /// all three head links point to node.
    /// </summary>
    static unsafe void LinkNode(void* self, int where, int node, int nil)
    {
        int head = *(int*)((nint)self + 4);
        int parent = where;
        int side = 0;
        if (where == head)
        {
            parent = *(int*)((nint)head + 8);
            side = 8;
        }
        else if (!IsNil(*(int*)(nint)where, nil))
        {
            parent = PreviousNode(where, nil);
            side = 8;
        }

        *(int*)(nint)node = head;
        *(int*)((nint)node + 4) = parent;
        *(int*)((nint)node + 8) = head;
        *(sbyte*)((nint)node + nil - 1) = 0;
        *(sbyte*)((nint)node + nil) = 0;
        if (parent == head)
        {
            *(int*)(nint)head = node;
            *(int*)((nint)head + 4) = node;
            *(int*)((nint)head + 8) = node;
        }
        else
        {
            *(int*)((nint)parent + side) = node;
            // A new left child of the leftmost node becomes the new leftmost, and a new right
            // child of the rightmost becomes the new rightmost.
            if (side == 0 && parent == *(int*)(nint)head)
            {
                *(int*)(nint)head = node;
            }

            if (side == 8 && parent == *(int*)((nint)head + 8))
            {
                *(int*)((nint)head + 8) = node;
            }
        }

        *(int*)((nint)self + 8) = *(int*)((nint)self + 8) + 1;
    }

    /// <summary>
    /// Puts replacement where node hung from its parent, or makes it the root when the parent is
    /// the head. Sets replacement's parent unless replacement is the head.
    /// </summary>
    static unsafe void Transplant(void* self, int node, int replacement)
    {
        int head = *(int*)((nint)self + 4);
        int parent = *(int*)((nint)node + 4);
        if (parent == head)
        {
            *(int*)((nint)head + 4) = replacement;
        }
        else if (*(int*)(nint)parent == node)
        {
            *(int*)(nint)parent = replacement;
        }
        else
        {
            *(int*)((nint)parent + 8) = replacement;
        }

        if (!IsNil(replacement, 21))
        {
            *(int*)((nint)replacement + 4) = parent;
        }
    }

    [SpecialName]
    public unsafe static void* TreeInit(void* self)
    {
        // The head links to itself as leftmost, root and rightmost. Bytes 20 and 21 are set, so it
        // tests as nil at offset 21; byte 20 is the one LinkNode zeroes on new nodes.
        int head = (int)@new(24u);
        *(int*)(nint)head = head;
        *(int*)((nint)head + 4) = head;
        *(int*)((nint)head + 8) = head;
        *(sbyte*)((nint)head + 20) = 1;
        *(sbyte*)((nint)head + 21) = 1;
        *(int*)((nint)self + 4) = head;
        *(int*)((nint)self + 8) = 0;
        return self;
    }

    /// <summary>
    /// Allocates a 24-byte node with its key at 12 and its value at 16, then links it before where.
    /// </summary>
    public unsafe static void InsertNode(void* self, int where, int key, int value)
    {
        int node = (int)@new(24u);
        *(int*)((nint)node + 12) = key;
        *(int*)((nint)node + 16) = value;
        LinkNode(self, where, node, 21);
    }

    /// <summary>
    /// Before unlinking, moves the leftmost and rightmost markers. A leftmost node without a right
    /// child hands the mark to its parent, otherwise to its successor; the rightmost is handled
    /// likewise. With zero or one child, the child takes node's place. With two children, the
    /// successor takes it; if the successor is deeper than node's right child, the successor's own
    /// right child first takes its place and node's right subtree is hung under the successor. The
    /// count then drops and the node is freed.
    /// </summary>
    public unsafe static void EraseNode(void* self, int node)
    {
        int head = *(int*)((nint)self + 4);
        int left = *(int*)(nint)node;
        int right = *(int*)((nint)node + 8);
        int parent = *(int*)((nint)node + 4);
        if (*(int*)(nint)head == node)
        {
            *(int*)(nint)head = IsNil(right, 21) ? parent : NextNode(node, 21);
        }

        if (*(int*)((nint)head + 8) == node)
        {
            *(int*)((nint)head + 8) = IsNil(left, 21) ? parent : PreviousNode(node, 21);
        }

        if (IsNil(left, 21) || IsNil(right, 21))
        {
            Transplant(self, node, IsNil(left, 21) ? right : left);
        }
        else
        {
            int successor = NextNode(node, 21);
            if (successor != right)
            {
                Transplant(self, successor, *(int*)((nint)successor + 8));
                *(int*)((nint)successor + 8) = right;
                *(int*)((nint)right + 4) = successor;
            }

            Transplant(self, node, successor);
            *(int*)(nint)successor = left;
            *(int*)((nint)left + 4) = successor;
        }

        *(int*)((nint)self + 8) = *(int*)((nint)self + 8) - 1;
        delete((void*)node);
    }

    /// <summary>
    /// Lower bound: the first node whose position key is not Less than key. The upper-bound twin
    /// instead requires key to be Less than the node's key.
    /// </summary>
    public unsafe static std.cd._Node* LowerBoundNode(std.bl* self, depman.Position** _Keyval)
    {
        depman.Position* key = (depman.Position*)(*(int*)_Keyval);
        return (std.cd._Node*)TreeBound(self, 17, node => !Less((PositionLess*)self, (depman.Position*)(*(int*)NodeKey((std.cd._Node*)node)), key));
    }

    public unsafe static std.cd._Node* UpperBoundNode(std.bl* self, depman.Position** _Keyval)
    {
        depman.Position* key = (depman.Position*)(*(int*)_Keyval);
        return (std.cd._Node*)TreeBound(self, 17, node => Less((PositionLess*)self, key, (depman.Position*)(*(int*)NodeKey((std.cd._Node*)node))));
    }

    /// <summary>
    /// The same pair on trees whose nil byte is at 21 instead of 17.
    /// </summary>
    public unsafe static std.cj._Node* LowerBoundNode(std.bp* self, depman.Position** _Keyval)
    {
        depman.Position* key = (depman.Position*)(*(int*)_Keyval);
        return (std.cj._Node*)TreeBound(self, 21, node => !Less((PositionLess*)self, (depman.Position*)(*(int*)NodeKey((std.cj._Node*)node)), key));
    }

    public unsafe static std.cj._Node* UpperBoundNode(std.bp* self, depman.Position** _Keyval)
    {
        depman.Position* key = (depman.Position*)(*(int*)_Keyval);
        return (std.cj._Node*)TreeBound(self, 21, node => Less((PositionLess*)self, key, (depman.Position*)(*(int*)NodeKey((std.cj._Node*)node))));
    }

    /// <summary>
    /// Lower and upper bounds keyed by wide strings through WStringLess, with the nil byte at 45.
    /// </summary>
    public unsafe static std.af._Node* LowerBoundNode(std.ad* self, std.WString* _Keyval)
    {
        return (std.af._Node*)TreeBound(self, 45, node => !WStringLess(NodeKey((std.af._Node*)node), _Keyval));
    }

    public unsafe static std.af._Node* UpperBoundNode(std.ad* self, std.WString* _Keyval)
    {
        return (std.af._Node*)TreeBound(self, 45, node => WStringLess(_Keyval, NodeKey((std.af._Node*)node)));
    }

    public unsafe static std.ai._Node* LowerBoundNode(std.ae* self, std.WString* _Keyval)
    {
        return (std.ai._Node*)TreeBound(self, 45, node => !WStringLess(NodeKey((std.ai._Node*)node), _Keyval));
    }

    public unsafe static std.ai._Node* UpperBoundNode(std.ae* self, std.WString* _Keyval)
    {
        return (std.ai._Node*)TreeBound(self, 45, node => WStringLess(_Keyval, NodeKey((std.ai._Node*)node)));
    }

    /// <summary>
    /// Int keys compared with the built-in less-than.
    /// </summary>
    public unsafe static std.em._Node* LowerBoundNode(std.ea* self, int* _Keyval)
    {
        int key = *_Keyval;
        return (std.em._Node*)TreeBound(self, 21, node => !(*NodeKey((std.em._Node*)node) < key));
    }

    public unsafe static std.em._Node* UpperBoundNode(std.ea* self, int* _Keyval)
    {
        int key = *_Keyval;
        return (std.em._Node*)TreeBound(self, 21, node => key < *NodeKey((std.em._Node*)node));
    }

    /// <summary>
    /// Keys are position addresses compared as ints, so this order follows memory addresses, not
    /// list order.
    /// </summary>
    public unsafe static std.eo._Node* LowerBoundNode(std.dz* self, depman.Position** _Keyval)
    {
        int key = *(int*)_Keyval;
        return (std.eo._Node*)TreeBound(self, 21, node => !(*(int*)NodeKey((std.eo._Node*)node) < key));
    }

    public unsafe static std.eo._Node* UpperBoundNode(std.dz* self, depman.Position** _Keyval)
    {
        int key = *(int*)_Keyval;
        return (std.eo._Node*)TreeBound(self, 21, node => key < *(int*)NodeKey((std.eo._Node*)node));
    }

    /// <summary>
    /// Every MoveNext and MovePrevious overload rewrites the iterator's stored node address with
    /// its successor or predecessor, passing the nil offset of its tree type.
    /// </summary>
    public unsafe static std.bl.const_iterator* MoveNext(std.bl.const_iterator* self)
    {
        *(int*)self = NextNode(*(int*)self, 17);
        return self;
    }

    public unsafe static std.bl.const_iterator* MovePrevious(std.bl.const_iterator* self)
    {
        *(int*)self = PreviousNode(*(int*)self, 17);
        return self;
    }

    public unsafe static std.bp.const_iterator* MoveNext(std.bp.const_iterator* self)
    {
        *(int*)self = NextNode(*(int*)self, 21);
        return self;
    }

    public unsafe static std.bp.const_iterator* MovePrevious(std.bp.const_iterator* self)
    {
        *(int*)self = PreviousNode(*(int*)self, 21);
        return self;
    }

    public unsafe static std.bs.const_iterator* MoveNext(std.bs.const_iterator* self)
    {
        *(int*)self = NextNode(*(int*)self, 17);
        return self;
    }

    public unsafe static std.bs.const_iterator* MovePrevious(std.bs.const_iterator* self)
    {
        *(int*)self = PreviousNode(*(int*)self, 17);
        return self;
    }

    public unsafe static std.ad.const_iterator* MoveNext(std.ad.const_iterator* self)
    {
        *(int*)self = NextNode(*(int*)self, 45);
        return self;
    }

    public unsafe static std.ad.const_iterator* MovePrevious(std.ad.const_iterator* self)
    {
        *(int*)self = PreviousNode(*(int*)self, 45);
        return self;
    }

    public unsafe static std.ae.const_iterator* MoveNext(std.ae.const_iterator* self)
    {
        *(int*)self = NextNode(*(int*)self, 45);
        return self;
    }

    public unsafe static std.ae.const_iterator* MovePrevious(std.ae.const_iterator* self)
    {
        *(int*)self = PreviousNode(*(int*)self, 45);
        return self;
    }

    public unsafe static std.ea.const_iterator* MoveNext(std.ea.const_iterator* self)
    {
        *(int*)self = NextNode(*(int*)self, 21);
        return self;
    }

    public unsafe static std.ea.const_iterator* MovePrevious(std.ea.const_iterator* self)
    {
        *(int*)self = PreviousNode(*(int*)self, 21);
        return self;
    }

    public unsafe static std.dz.const_iterator* MoveNext(std.dz.const_iterator* self)
    {
        *(int*)self = NextNode(*(int*)self, 21);
        return self;
    }

    public unsafe static std.dz.const_iterator* MovePrevious(std.dz.const_iterator* self)
    {
        *(int*)self = PreviousNode(*(int*)self, 21);
        return self;
    }

    /// <summary>
    /// Counts Increment steps from _First to _Last and adds them to the value already in *_Off.
    /// _Last must be reachable by stepping forward, since the loop stops only on equality.
    /// </summary>
    public unsafe static void Distance(std.ad.iterator _First, std.ad.iterator _Last, uint* _Off, std.bidirectional_iterator_tag tag)
    {
        for (; *(int*)&_First != *(int*)&_Last; Increment(&_First))
        {
            *_Off = *_Off + 1u;
        }
    }

    public unsafe static void Distance(std.ae.iterator _First, std.ae.iterator _Last, uint* _Off, std.bidirectional_iterator_tag tag)
    {
        for (; *(int*)&_First != *(int*)&_Last; Increment(&_First))
        {
            *_Off = *_Off + 1u;
        }
    }

    public unsafe static void Distance(std.bl.iterator _First, std.bl.iterator _Last, uint* _Off, std.bidirectional_iterator_tag tag)
    {
        for (; *(int*)&_First != *(int*)&_Last; Increment(&_First))
        {
            *_Off = *_Off + 1u;
        }
    }

    public unsafe static void Distance(std.ea.iterator _First, std.ea.iterator _Last, uint* _Off, std.bidirectional_iterator_tag tag)
    {
        for (; *(int*)&_First != *(int*)&_Last; Increment(&_First))
        {
            *_Off = *_Off + 1u;
        }
    }

    public unsafe static void Distance(std.dz.iterator _First, std.dz.iterator _Last, uint* _Off, std.bidirectional_iterator_tag tag)
    {
        for (; *(int*)&_First != *(int*)&_Last; Increment(&_First))
        {
            *_Off = *_Off + 1u;
        }
    }

    /// <summary>
    /// Frees every node below the root, then the head node itself.
    /// </summary>
    public unsafe static void TreeDtor(std.bm* self)
    {
        EraseSubtree((std.bl*)self, (std.cd._Node*)(*(int*)RootNode((std.bl*)self)));
        delete((void*)(*(int*)((nint)self + 4)));
    }

    public unsafe static void TreeDtor(std.bo* self)
    {
        EraseSubtree((std.bp*)self, (std.cj._Node*)(*(int*)RootNode((std.bp*)self)));
        delete((void*)(*(int*)((nint)self + 4)));
    }

    public unsafe static void TreeDtor(std.NodeToPositionMap* self)
    {
        EraseSubtree((std.ea*)self, (std.em._Node*)(*(int*)RootNode((std.ea*)self)));
        delete((void*)(*(int*)((nint)self + 4)));
    }

    public unsafe static void TreeDtor(std.PositionToNodeMap* self)
    {
        EraseSubtree((std.dz*)self, (std.eo._Node*)(*(int*)RootNode((std.dz*)self)));
        delete((void*)(*(int*)((nint)self + 4)));
    }

    /// <summary>
    /// Given the lower bound where, creates a 48-byte node when the key is absent, meaning where is
    /// the end or its key is greater. The new node gets a copy of the key and a zeroed value slot.
    /// In both cases the address of the value slot at offset 40 is returned.
    /// </summary>
    static unsafe int MapSlot(void* self, int where, std.WString* _Keyval)
    {
        if (where == *(int*)((nint)self + 4) || WStringLess(_Keyval, (std.WString*)((nint)where + 12)))
        {
            int node = (int)@new(48u);
            WStringCtor((std.WString*)((nint)node + 12), _Keyval);
            *(int*)((nint)node + 40) = 0;
            LinkNode(self, where, node, 45);
            where = node;
        }

        return where + 40;
    }

    /// <summary>
    /// Subscript-style access: returns the slot for _Keyval, created empty if missing, so the
    /// caller can read or store the tree pointer in it.
    /// </summary>
    public unsafe static std.bm** FindOrInsert(std.g* self, std.WString* _Keyval)
    {
        return (std.bm**)MapSlot(self, (int)LowerBoundNode((std.ad*)self, _Keyval), _Keyval);
    }

    public unsafe static std.bo** FindOrInsert(std.i* self, std.WString* _Keyval)
    {
        return (std.bo**)MapSlot(self, (int)LowerBoundNode((std.ae*)self, _Keyval), _Keyval);
    }

    /// <summary>
    /// Copies the wide string, then the int stored at offset 28.
    /// </summary>
    [SpecialName]
    public unsafe static std.bq* ValueCtor(std.bq* self, std.bq* _Right)
    {
        WStringCtor((std.WString*)self, (std.WString*)_Right);
        *(int*)((nint)self + 28) = *(int*)((nint)_Right + 28);
        return self;
    }

    /// <summary>
    /// The array of block pointers is at offset 4, its length at 8, the front index at 12 and the
    /// count at 16; each block holds one element. When full, the array grows to 8 slots or to
    /// double its length. Blocks are copied so the front lands at 0, new slots are nulled, and only
    /// the old array is freed. Example: length 8, front 6 and count 8 grow to 16, with old slots 6,
    /// 7, 0..5 moved to 0..7, and the new element goes to slot (0+8)%16 = 8.
    /// </summary>
    public unsafe static void PushBack(std.ck* self, std.bq* _Val)
    {
        uint mapSize = (uint)(*(int*)((nint)self + 8));
        uint count = (uint)(*(int*)((nint)self + 16));
        if (mapSize <= count)
        {
            uint newSize = mapSize == 0u ? 8u : mapSize * 2u;
            int map = (int)@new(newSize << 2);
            int oldMap = *(int*)((nint)self + 4);
            uint offset = (uint)(*(int*)((nint)self + 12));
            for (uint block = 0u; block < mapSize; block++)
            {
                *(int*)((nint)map + (nint)(block << 2)) = *(int*)((nint)oldMap + (nint)(((offset + block) % mapSize) << 2));
            }

            int empty = 0;
            FillRange((std.bq**)((nint)map + (nint)(mapSize << 2)), newSize - mapSize, (std.bq**)&empty);
            delete((void*)oldMap);
            *(int*)((nint)self + 4) = map;
            *(int*)((nint)self + 8) = (int)newSize;
            *(int*)((nint)self + 12) = 0;
            mapSize = newSize;
        }

        // Slots wrap modulo the array length, and a block is allocated only when the slot has
        // none, so popped blocks are reused.
        int slot = *(int*)((nint)self + 4) + (int)(((uint)(*(int*)((nint)self + 12)) + count) % mapSize << 2);
        if (*(int*)(nint)slot == 0)
        {
            *(int*)(nint)slot = (int)AllocateBlock(1u, (std.bq*)null);
        }

        ValueCtor((std.bq*)(*(int*)(nint)slot), _Val);
        *(int*)((nint)self + 16) = (int)count + 1;
    }

    /// <summary>
    /// Destroys the front element but keeps its block. The front index returns to 0 when the deque
    /// empties; otherwise it simply grows and is taken modulo the length on use.
    /// </summary>
    public unsafe static void PopFront(std.ck* self)
    {
        uint offset = (uint)(*(int*)((nint)self + 12));
        int slot = *(int*)((nint)self + 4) + (int)(offset % (uint)(*(int*)((nint)self + 8)) << 2);
        ValueDtor((std.bq*)(*(int*)(nint)slot));
        *(int*)((nint)self + 16) = *(int*)((nint)self + 16) - 1;
        *(int*)((nint)self + 12) = *(int*)((nint)self + 16) == 0 ? 0 : (int)offset + 1;
    }

    /// <summary>
    /// After popping everything, frees each block pointer in the array, then the array itself, and
    /// zeroes the array and its length. If the deque held anything, the last PopFront has already
    /// reset the front index to 0.
    /// </summary>
    public unsafe static void DequeTidy(std.ck* self)
    {
        while (!IsEmpty(self))
        {
            PopFront(self);
        }

        int map = *(int*)((nint)self + 4);
        for (int block = 0; block < *(int*)((nint)self + 8); block++)
        {
            delete((void*)(*(int*)((nint)map + block * 4)));
        }

        delete((void*)map);
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
    }
}
