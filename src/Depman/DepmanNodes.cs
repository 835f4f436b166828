/*
 * Manages positions by integer handle. Each position sits in an ordered linked list held by
 * m_nodes and is indexed both ways, handle to position and position to handle, by two trees.
 * Lookups go through GetPosition. Remove takes a position out of every structure after
 * invalidating whatever depends on it. Unload repeats Remove from the tail, then frees the
 * manager, trees and list and nulls every pointer field, so no other member may be used after it.
 */
using System;
using System.Collections;
using System.IO;

namespace depman
{

public partial class Depman
{
/// <summary>
/// Allocates a 36-byte manager and a 12-byte list whose first (offset 4) and last (offset 8) links
/// start at zero, meaning empty; each map gets an empty tree with a self-linked head.
/// </summary>
public Depman()
{
    unsafe {
    m_dm = Native.DepManagerCtor((DepManager*)Native.@new(36));
    m_nodes = (PositionVector*)Native.@new(12);
    *(int*)((nint)m_nodes + 4) = 0;
    *(int*)((nint)m_nodes + 8) = 0;
    m_node_to_pos = (std.NodeToPositionMap*)Native.TreeInit(Native.@new(12));
    m_pos_to_node = (std.PositionToNodeMap*)Native.TreeInit(Native.@new(12));
    }
    m_notify = new Notify(notify);
    m_deps_enabled = true;
}

/// <summary>
/// Finds h with a lower-bound search, which is a match only when it is not the end and its key
/// equals h; with keys 3 and 7, a search for 5 lands on 7 and returns null. The position is the
/// found pair's second field.
/// </summary>
unsafe Position * GetPosition(int h)
{
    std.ea.iterator where;
    std.ea.iterator end;
    Native.LowerBound((std.ea*)m_node_to_pos, &where, &h);
    Native.End((std.ea*)m_node_to_pos, &end);
    if(!Native.IteratorNotEquals(&where, &end) || *(int*)Native.Deref(&where) != h)
	return null;
    return (Position*)(*(int*)((nint)Native.Deref(&where) + 4));
}

/// <summary>
/// Inserts h into both maps at its lower-bound hint so tree order holds. No existing-key check is
/// made, so a repeated handle gets a second node. m_max_handle only grows.
/// </summary>
unsafe void SetHandle(Position * p, int h)
{
    std.ea.iterator handleWhere;
    std.dz.iterator positionWhere;
    Native.LowerBound((std.ea*)m_node_to_pos, &handleWhere, &h);
    Native.InsertNode(m_node_to_pos, *(int*)&handleWhere, h, (int)p);
    Native.LowerBound((std.dz*)m_pos_to_node, &positionWhere, &p);
    Native.InsertNode(m_pos_to_node, *(int*)&positionWhere, (int)p, h);
    if(h > m_max_handle)
	m_max_handle = h;
}

/// <summary>
/// The action is cleared and dependents invalidated while p is still in the list and both maps,
/// because resolution and invalidation read its place in the order. Only then is p unlinked, erased
/// from both maps and its roots destroyed before its memory is freed. h must be present.
/// </summary>
public void Remove(int h)
{
    unsafe {
	var p = GetPosition(h);
    Native.PositionSetAction((PositionBase*)p, null, m_deps_enabled);
    Native.Invalidate(m_dm, p);
    Native.DepManagerUpdatePosition(m_dm, p);
    // Unlinking patches the neighbour's next or previous link at offsets 44 and 40, or the list's
    // first or last slot when p was at an end.
    PositionNode * previous = Native.Previous((PositionNode*)p);
    PositionNode * next = Native.Next((PositionNode*)p);
    *(int*)(previous != null ? (nint)previous + 44 : (nint)m_nodes + 4) = (int)next;
    *(int*)(next != null ? (nint)next + 40 : (nint)m_nodes + 8) = (int)previous;
    std.ea.iterator handleWhere;
    std.dz.iterator positionWhere;
    Native.LowerBound((std.ea*)m_node_to_pos, &handleWhere, &h);
    Native.EraseNode(m_node_to_pos, *(int*)&handleWhere);
    Native.LowerBound((std.dz*)m_pos_to_node, &positionWhere, &p);
    Native.EraseNode(m_pos_to_node, *(int*)&positionWhere);
    Native.NotifyRootDtor((NotifyRoot*)((nint)p + 8));
    Native.EnvironmentRootDtor((EnvironmentRoot*)((nint)p + 24));
    Native.delete(p);
    }
}

public IDictionary GetValueAt(int h, string name)
{
    unsafe {
    // AT_OR_BEFORE lets a definition at this very position count; the values come from the
    // defining position's handle at offset 16.
    var p = Native.DepManagerResolve(m_dm, GetPosition(h), name, ResolveMode.AT_OR_BEFORE);
    if(p == null)
	return null;
    return GetAllValues(*(int*)((nint)p + 16));
    }
}

public int IsBoundAt(int h, string name)
{
    unsafe { return Native.DepManagerResolve(m_dm, GetPosition(h), name, ResolveMode.AT) != null ? 1 : 0; }
}

public ICollection GetHandles()
{
    ArrayList handles = new ArrayList();
    unsafe {
    // Walking from First yields handles in list order, not in handle order.
    for(PositionNode * n = Native.First(m_nodes); n != null; n = Native.Next(n))
	handles.Add(*(int*)((nint)n + 16));
    }
    return handles;
}

public void Unload()
{
    unsafe {
    // Remove is called for the current last node until none remains, so every position is gone
    // before the manager and trees they refer to are destroyed.
    while(Native.Last(m_nodes) != null)
	Remove(*(int*)((nint)Native.Last(m_nodes) + 16));
    Native.DepManagerDtor(m_dm);
    Native.delete(m_dm);
    Native.DeletingDtor(m_node_to_pos, 1u);
    Native.DeletingDtor(m_pos_to_node, 1u);
    Native.delete(m_nodes);
    m_dm = null;
    m_nodes = null;
    m_node_to_pos = null;
    m_pos_to_node = null;
    }
}

public void DumpNodes(string filename)
{
    unsafe {
    using(StreamWriter writer = new StreamWriter(filename))
    {
	for(PositionNode * n = Native.First(m_nodes); n != null; n = Native.Next(n))
	{
	    std.String text;
	    Native.PositionDescribe((PositionBase*)n, &text);
	    // Each line is the handle followed directly by the description, decoded as UTF-8 from
	    // StringSize bytes; the native string is destroyed after each node.
	    writer.WriteLine(*(int*)((nint)n + 16) + new string(Native.StringCStr(&text), 0, (int)Native.StringSize(&text), Dalvorix.Global.utf8));
	    Native.StringDtor(&text);
	}
    }
    }
}
}
}
