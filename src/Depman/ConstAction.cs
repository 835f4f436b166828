using System;
using System.Collections;

namespace depman
{
public class ConstAction : Action
{
    Hashtable m_env;
    public ConstAction(object o)
    {
	m_env = new Hashtable(1);
	// The constant is exposed under the "%result" key.
	m_env["%result"] = o;
    }

    public IDictionary Invoke(Environment env)
    {
	// Ignores env and returns the same table on every call.
	return m_env;
    }

    public ICollection GetDefs()
    {
	// Returns null rather than an empty collection.
	return null;
    }

    public ICollection GetDeps()
    {
	return null;
    }

    public void Release()
    {
    }
}
}
