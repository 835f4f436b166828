using System;
using System.Collections;

namespace depman {

unsafe internal class CachingEnv : Environment
{

    // cache stuff
    Hashtable m_table;

    // a special marker for cache entries that are to "fail"
    // Their content is totally insignificant
    object m_fail_marker;
    bool m_needs_check;
    IDictionary GetDict(string name)
    {
	return m_env.Lookup(name);
    }

    // cache a lookup in the symbol table
    object LookupInner(string name, IDictionary d, bool cache)
    {
	object result;
	// abort with m_fail_marker if the dictionary doesn't exist
	// or if the value is not found.
	if(d != null && d[name] != null)
	    result = d[name];
	else
	    result = m_fail_marker;
	if(cache)
	    m_table[name] = result;
	return result;
    }

    // compare old cache entries against reality and dismiss
    // if different
    bool do_check()
    {
	// if we haven't cached any values, we don't need to check
	if(m_table.Count == 0)
	    return true;
	// else, do the check
	foreach(string s in m_table.Keys)
	{
	    object t, tt;
	    tt = m_table[s];
	    // Passing cache=false keeps m_table unchanged while its keys are being enumerated.
	    t = LookupInner(s, GetDict(s), false);
	    // if both are failure, don't do anything
	    if(tt == m_fail_marker && t == m_fail_marker)
		continue;
	    // if only one is a failure, this is not good
	    // need to reevaluate the node
	    string st = tt as string;
	    string tstr = t as string;
	    // Only strings are compared by value. A fail marker on just one side, or any non-string
	    // value, counts as a change.
	    if(st == null || tstr == null || !(st.Equals(tstr)))
	    {
		// don't compare it again unless it reregisters
		// itself
		m_table.Clear();
		return true;
	    }
	}

	// The flag is cleared only when nothing changed. After a Clear, the empty table makes later
	// checks report true.
	m_needs_check = false;
	return false;
    }

    // cascade-through dependency
    Environment m_env;

public CachingEnv(Environment e)
{
    m_table = new Hashtable();
    // The environment itself is the fail marker. Checks compare it by reference, so any unique
    // object would do.
    m_fail_marker = this;
    m_needs_check = false;
    m_env = e;
}

public void set_needs_check(bool b) { m_needs_check = b; }
public bool needs_check() { return m_needs_check; }

public bool check_changed()
{
    return m_needs_check && do_check();
}

public IDictionary Lookup(string name)
{
    IDictionary d = GetDict(name);
    // Records the result, including a miss, for do_check. The dictionary is returned as is and may
    // be null.
    LookupInner(name, d, true);
    return d;
}

}
}
