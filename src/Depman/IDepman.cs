/*
 * Declares the public contract of the dependency manager and the types it exchanges. Positions are
 * addressed by integer handles. An Action runs against an Environment, which resolves names to
 * dictionaries, and returns a dictionary of values. Status changes reach callers through the
 * Notify delegate.
 */
using System;
using System.Collections;

namespace depman
{
    public interface IDepman
    {
	void RegisterNotify(Engine.Function f);
	void RegisterNotify(Notify n);
	void AddAfter(int h, Action a, int newhandle, int lazy);
	int AddAfter(int h, Action a, int lazy);
	void AddBefore(int h, Action a, int newhandle, int lazy);
	int AddBefore(int h, Action a, int lazy);
	void Remove(int h);
	void Update(int h, Action a, int lazy);
	object GetValue(int h, string name);
	IDictionary GetValueAt(int h, string name);
	int IsBoundAt(int h, string name);
	IDictionary GetAllValues(int h);
	IDictionary Ready(int h);
	ICollection GetHandles();
	void Unload();
	void DisableDeps();
	void EnableDeps();
	void DumpNodes(string filename);
    }

    public interface Environment
    {
	IDictionary Lookup(string name);
    }

    public delegate void Notify(int h, Status s);

    public enum Status
    {
	NODE_INVALID,
	NODE_COMPUTING,
	NODE_NOT_COMPUTING,
	NODE_READY,
	NODE_SYNC,
    }

    public interface Action
    {
	/// <summary>
	/// The given environment supplies every name lookup the action makes while it computes its
	/// values.
	/// </summary>
	IDictionary Invoke(Environment env);
	ICollection GetDefs();
	void Release();
    }

    public interface ActionFactory
    {
	Action NewAction(Object o);
    }

    public enum ResolveMode
    {
	AT,
	BEFORE,
	AT_OR_BEFORE,
    }
}
