/*
 * Manages a native chain of positions, each holding an Action and addressed by an integer handle.
 * The insert methods build a native Position, link it before or after the position of an existing
 * handle, record its handle, and then pass it to Update, which installs the action and invalidates
 * the position. Value reads call Compute first, while Ready returns only what is already cached.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace depman
{

public partial class Depman : IDepman
{
Notify m_notify;
Notify m_notify_outer;
unsafe DepManager * m_dm;
unsafe PositionVector * m_nodes;

bool m_deps_enabled;

unsafe std.NodeToPositionMap * m_node_to_pos;
unsafe std.PositionToNodeMap * m_pos_to_node;
int m_max_handle;
void notify(int h, Status s)
{
    if(m_notify_outer != null)
	m_notify_outer(h, s);
}

public void RegisterNotify(Engine.Function f)
{
    m_notify_outer = new Notify(new FNotify(f).Invoke);
}

public void RegisterNotify(Notify n)
{
    m_notify_outer = n;
}

/// <summary>
/// Raw native memory is freed only if ConstructPosition throws, so a failed construction leaks
/// nothing; the new node is then linked after the position of h and bound to its handle before
/// Update runs.
/// </summary>
public void AddAfter(int h, Action a, int newhandle, int lazy)
{
    unsafe {
    Position * p = (Position*)Native.@new(56);
    Position * pp;
    bool constructed = false;
    try {
	if(p != null)
	    pp = Native.ConstructPosition(p, m_dm, m_notify, newhandle);
	else
	    pp = null;
	constructed = true;
    }
    finally {
	if(!constructed)
	    Native.delete(p);
    }
    Native.InsertAfter((PositionNode*)pp, m_nodes, (PositionNode*)GetPosition(h));
    SetHandle(pp, newhandle);
    Update(newhandle, a, lazy);
    }
}

/// <summary>
/// Handles are issued by pre-incrementing m_max_handle, so if m_max_handle is 4 the new position
/// gets handle 5.
/// </summary>
public int AddAfter(int h, Action a, int lazy)
{
    m_max_handle ++;
    int newhandle = m_max_handle;
    AddAfter(h, a, newhandle, lazy);
    return newhandle;
}

public void AddBefore(int h, Action a, int newhandle, int lazy)
{
    unsafe
    {
    Position* p = (Position*)Native.@new(56);
    Position * pp;
    bool constructed = false;
    try {
	if(p != null)
	    pp = Native.ConstructPosition(p, m_dm, m_notify, newhandle);
	else
	    pp = null;
	constructed = true;
    }
    finally {
	if(!constructed)
	    Native.delete(p);
    }
    Native.InsertBefore((PositionNode*)pp, m_nodes, (PositionNode*)GetPosition(h));
    SetHandle(pp, newhandle);
    Update(newhandle, a, lazy);
    }
}

public int AddBefore(int h, Action a, int lazy)
{
    m_max_handle ++;
    int newhandle = m_max_handle;
    AddBefore(h, a, newhandle, lazy);
    return newhandle;
}

/// <summary>
/// Any nonzero lazy counts as true. The action takes the deps flag as it stands at this call, and
/// invalidation comes last so that recomputation sees the new action.
/// </summary>
public void Update(int h, Action a, int lazy)
{
    unsafe {
	var p = GetPosition(h);
    Native.SetLazy((PositionBase*)p, lazy != 0);
    Native.PositionSetAction((PositionBase*)p, a, m_deps_enabled); 
    Native.Invalidate(m_dm, p);
    }
}

public object GetValue(int h, string name)
{
    var allvals = GetAllValues(h);
    return allvals[name];
}

public IDictionary GetAllValues(int h)
{
    unsafe {
    var p = GetPosition(h);
    // Compute runs before reading so the values reflect the latest action and invalidations.
    Native.Compute(m_dm, p);
    return Native.PositionGetValues((PositionBase*)p, true);
    }
}
/// <summary>
/// Reads cached values without triggering a computation.
/// </summary>
public IDictionary Ready(int h)
{
    unsafe { return Native.PositionGetCached((PositionBase*)GetPosition(h)); }
}

public void ClearChain(int h, int depth)
{
    unsafe {
	var p = GetPosition(h);
    Native.PositionResetFromDepth((PositionBase*)p, depth);
    Native.Invalidate(m_dm, p);
    }
}

public void DisableDeps()
{
    m_deps_enabled = false;
}

public void EnableDeps()
{
    m_deps_enabled = true;
}
}

unsafe class FNotify
{
    public Engine.Function f;
    public FNotify(Engine.Function _f) { f = _f; }
    public void Invoke(int h, Status s)
    {
	f.Invoke2(h, s);
    }
}
}
