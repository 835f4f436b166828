using System;
using System.Collections;
using System.IO;

namespace depman
{

public partial class Depman
{
public Depman()
{
    unsafe {
    m_dm = Module1.DepManagerCtor((DepManager*)Module1.@new(36));
    m_nodes = (PositionVector*)Module1.@new(12);
    *(int*)((nint)m_nodes + 4) = 0;
    *(int*)((nint)m_nodes + 8) = 0;
    m_node_to_pos = (std.NodeToPositionMap*)Module1.TreeInit(Module1.@new(12));
    m_pos_to_node = (std.PositionToNodeMap*)Module1.TreeInit(Module1.@new(12));
    }
    m_notify = new Notify(notify);
    m_deps_enabled = true;
}

unsafe Position * GetPosition(int h)
{
    std.ea.iterator where;
    std.ea.iterator end;
    Module1.LowerBound((std.ea*)m_node_to_pos, &where, &h);
    Module1.End((std.ea*)m_node_to_pos, &end);
    if(!Module1.IteratorNotEquals(&where, &end) || *(int*)Module1.Deref(&where) != h)
	return null;
    return (Position*)(*(int*)((nint)Module1.Deref(&where) + 4));
}

unsafe void SetHandle(Position * p, int h)
{
    std.ea.iterator handleWhere;
    std.dz.iterator positionWhere;
    Module1.LowerBound((std.ea*)m_node_to_pos, &handleWhere, &h);
    Module1.InsertNode(m_node_to_pos, *(int*)&handleWhere, h, (int)p);
    Module1.LowerBound((std.dz*)m_pos_to_node, &positionWhere, &p);
    Module1.InsertNode(m_pos_to_node, *(int*)&positionWhere, (int)p, h);
    if(h > m_max_handle)
	m_max_handle = h;
}

public void Remove(int h)
{
    unsafe {
	var p = GetPosition(h);
    Module1.PositionSetAction((PositionBase*)p, null, m_deps_enabled);
    Module1.Invalidate(m_dm, p);
    Module1.DepManagerUpdatePosition(m_dm, p);
    PositionNode * previous = Module1.Previous((PositionNode*)p);
    PositionNode * next = Module1.Next((PositionNode*)p);
    *(int*)(previous != null ? (nint)previous + 44 : (nint)m_nodes + 4) = (int)next;
    *(int*)(next != null ? (nint)next + 40 : (nint)m_nodes + 8) = (int)previous;
    std.ea.iterator handleWhere;
    std.dz.iterator positionWhere;
    Module1.LowerBound((std.ea*)m_node_to_pos, &handleWhere, &h);
    Module1.EraseNode(m_node_to_pos, *(int*)&handleWhere);
    Module1.LowerBound((std.dz*)m_pos_to_node, &positionWhere, &p);
    Module1.EraseNode(m_pos_to_node, *(int*)&positionWhere);
    Module1.NotifyRootDtor((NotifyRoot*)((nint)p + 8));
    Module1.EnvironmentRootDtor((EnvironmentRoot*)((nint)p + 24));
    Module1.delete(p);
    }
}

public IDictionary GetValueAt(int h, string name)
{
    unsafe {
    var p = Module1.DepManagerResolve(m_dm, GetPosition(h), name, ResolveMode.AT_OR_BEFORE);
    if(p == null)
	return null;
    return GetAllValues(*(int*)((nint)p + 16));
    }
}

public int IsBoundAt(int h, string name)
{
    unsafe { return Module1.DepManagerResolve(m_dm, GetPosition(h), name, ResolveMode.AT) != null ? 1 : 0; }
}

public ICollection GetHandles()
{
    ArrayList handles = new ArrayList();
    unsafe {
    for(PositionNode * n = Module1.First(m_nodes); n != null; n = Module1.Next(n))
	handles.Add(*(int*)((nint)n + 16));
    }
    return handles;
}

public void Unload()
{
    unsafe {
    while(Module1.Last(m_nodes) != null)
	Remove(*(int*)((nint)Module1.Last(m_nodes) + 16));
    Module1.DepManagerDtor(m_dm);
    Module1.delete(m_dm);
    Module1.DeletingDtor(m_node_to_pos, 1u);
    Module1.DeletingDtor(m_pos_to_node, 1u);
    Module1.delete(m_nodes);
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
	for(PositionNode * n = Module1.First(m_nodes); n != null; n = Module1.Next(n))
	{
	    std.String text;
	    Module1.PositionDescribe((PositionBase*)n, &text);
	    writer.WriteLine(*(int*)((nint)n + 16) + new string(Module1.StringCStr(&text), 0, (int)Module1.StringSize(&text), Dalvorix.Global.utf8));
	    Module1.StringDtor(&text);
	}
    }
    }
}
}
}
