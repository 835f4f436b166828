using System;
using System.Collections;

namespace depman {
unsafe internal partial class PositionalEnv
{
    public IDictionary Lookup(string name)
    {
	Position* p = Module1.DepManagerResolve(m_depman, m_pos, name, ResolveMode.BEFORE);
	if(p == null)
	    return null;
	Module1.Compute(m_depman, p);
	return Module1.PositionGetValues((PositionBase*)p, true);
    }
}
}
