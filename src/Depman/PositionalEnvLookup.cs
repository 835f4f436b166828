/*
 * Resolves name strictly before this position, computes that definer on demand and returns its
 * values, or null when nothing defines it.
 */
using System;
using System.Collections;

namespace depman {
unsafe internal partial class PositionalEnv
{
    public IDictionary Lookup(string name)
    {
	Position* p = Native.DepManagerResolve(m_depman, m_pos, name, ResolveMode.BEFORE);
	if(p == null)
	    return null;
	Native.Compute(m_depman, p);
	return Native.PositionGetValues((PositionBase*)p, true);
    }
}
}
