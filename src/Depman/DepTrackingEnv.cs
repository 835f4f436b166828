/*
 * Environment wrapper that records each looked-up name as a dependency of one action chain.
 */
using System;
using System.Collections;

namespace depman {


unsafe internal class DepTrackingEnv : Environment
{
// cascade-through env
Environment m_base;
ActionChain* m_chain;

public DepTrackingEnv(Environment e, ActionChain* c)
{
    m_base = e;
    m_chain = c;
}

public IDictionary Lookup(string name)
{
    // Recorded before delegating, so the name counts even if the base lookup throws.
    Native.AddDependency(m_chain, name);
    return m_base.Lookup(name);
}

}
}
