/*
 * Exercises depman.Depman through its public calls as xunit facts. Act wraps a delegate as a
 * depman.Action and counts how often Depman invokes and releases it, while Values, Define and Read
 * build actions that define one name either as a constant or from a name looked up in the
 * environment. Each fact builds a fresh Depman and adds nodes relative to handle 0 or to earlier
 * handles. It then asserts node order, which names each node can see, invalidation after Update or
 * Remove, the order of status notifications, result chaining and releases.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using depman;
using Xunit;

namespace DepmanTests
{
/// <summary>
/// Test action: GetDefs reports the names it defines, and Calls and Releases let a fact check how
/// often Depman ran or released it.
/// </summary>
class Act : depman.Action
{
    readonly string[] m_defs;
    readonly Func<depman.Environment, IDictionary> m_body;
    public int Calls;
    public int Releases;

    public Act(string[] defs, Func<depman.Environment, IDictionary> body)
    {
	m_defs = defs;
	m_body = body;
    }

    public IDictionary Invoke(depman.Environment env)
    {
	Calls++;
	return m_body(env);
    }

    public ICollection GetDefs() { return m_defs; }

    public void Release() { Releases++; }
}

public class DepmanTests
{
    /// <summary>
    /// Builds a Hashtable from alternating keys and values, e.g. Values("x", "a", "depth", 1) gives
    /// {x: "a", depth: 1}; a repeated key keeps its last value.
    /// </summary>
    static Hashtable Values(params object[] pairs)
    {
	Hashtable values = new Hashtable();
	for (int i = 0; i < pairs.Length; i += 2)
	    values[pairs[i]] = pairs[i + 1];
	return values;
    }

    /// <summary>
    /// The body never touches env, so the node reads no other names.
    /// </summary>
    static Act Define(string name, object value)
    {
	return new Act(new[] { name }, env => Values(name, value));
    }

    // defines `name` as the string read under `from`, with `suffix` appended
    static Act Read(string from, string name, string suffix)
    {
	// Lookup returns the dictionary that defines `from`, so it is indexed again by that name; x =
	// "a" with suffix "b" yields y = "ab".
	return new Act(new[] { name }, env => Values(name, (string)env.Lookup(from)[from] + suffix));
    }

    [Fact]
    public void AddsNodesInOrderAndListsThem()
    {
	Depman dm = new Depman();
	int a = dm.AddAfter(0, Define("a", "1"), 1);
	int b = dm.AddAfter(a, Define("b", "2"), 1);
	int c = dm.AddBefore(b, Define("c", "3"), 1);
	// Anchor 0 puts the node at the end for AddBefore and at the front for AddAfter, as the
	// expected order below shows.
	int end = dm.AddBefore(0, Define("d", "4"), 1);
	int front = dm.AddAfter(0, Define("e", "5"), 1);
	// With four arguments the third is the handle the node receives, which is why 50 and 60 appear
	// in the expected order.
	dm.AddAfter(a, Define("f", "6"), 50, 1);
	dm.AddBefore(a, Define("g", "7"), 60, 1);
	// Traced: a; a,b; a,c,b; a,c,b,d; e,a,c,b,d; then f (50) goes after a and g (60) before a.
	int[] order = { front, 60, a, 50, c, b, end };
	string[] names = { "e", "g", "a", "f", "c", "b", "d" };
	Assert.Equal(Array.ConvertAll(order, n => (object)n), new ArrayList(dm.GetHandles()).ToArray());
	// Each node sees the name defined by the node just before it and never the name defined by the
	// node just after it.
	for (int i = 1; i < order.Length; i++)
	{
	    Assert.NotNull(dm.GetValueAt(order[i], names[i - 1]));
	    Assert.Null(dm.GetValueAt(order[i - 1], names[i]));
	}
	// Each new node goes directly after 50, so 159, added last, sits next to 50 and still sees f.
	for (int i = 100; i < 160; i++)
	    dm.AddAfter(50, Define("h", i), i, 1);
	Assert.Equal("6", dm.GetValueAt(159, "f")["f"]);
	// Node 6 sits at the end, and GetValue returns its own h, not the h values of nodes 100 to
	// 159.
	dm.AddBefore(0, Define("h", 6), 6, 1);
	dm.AddBefore(0, Define("i", 0), 1);
	Assert.Equal(6, dm.GetValue(6, "h"));
    }

    [Fact]
    public void ComputesValuesThroughTheEnvironment()
    {
	Depman dm = new Depman();
	int x = dm.AddAfter(0, Define("x", "a"), 1);
	int y = dm.AddAfter(x, Read("x", "y", "b"), 1);
	Assert.Equal("ab", dm.GetValue(y, "y"));
	// GetAllValues returns the node's own value dictionary, here holding just the name it defines.
	Assert.Equal("ab", dm.GetAllValues(y)["y"]);
	Assert.Equal("a", dm.GetAllValues(x)["x"]);
    }

    [Fact]
    public void UpdateInvalidatesReadersTransitivelyAndRecomputesOnDemand()
    {
	Depman dm = new Depman();
	int x = dm.AddAfter(0, Define("x", "a"), 1);
	int y = dm.AddAfter(x, Read("x", "y", "b"), 1);
	int z = dm.AddAfter(y, Read("y", "z", "c"), 1);
	Assert.Equal("abc", dm.GetValue(z, "z"));
	// y reads x and z reads only y, yet both become unready, and asking for z recomputes y on the
	// way.
	dm.Update(x, Define("x", "A"), 1);
	Assert.Null(dm.Ready(y));
	Assert.Null(dm.Ready(z));
	Assert.Equal("Abc", dm.GetValue(z, "z"));
	Assert.Equal("Ab", dm.Ready(y)["y"]);
    }

    [Fact]
    public void RemoveInvalidatesReadersAndReleasesTheAction()
    {
	Depman dm = new Depman();
	int first = dm.AddAfter(0, Define("x", "first"), 1);
	Act shadow = Define("x", "second");
	int second = dm.AddAfter(first, shadow, 1);
	int reader = dm.AddAfter(second, Read("x", "y", ""), 1);
	Assert.Equal("second", dm.GetValue(reader, "y"));
	// Removing the shadowing definition releases its action once and invalidates the reader, which
	// then sees the first x.
	dm.Remove(second);
	Assert.Equal(1, shadow.Releases);
	Assert.Null(dm.Ready(reader));
	Assert.Equal("first", dm.GetValue(reader, "y"));
	Assert.Equal(new object[] { first, reader }, new ArrayList(dm.GetHandles()).ToArray());
    }

    [Fact]
    public void RemovingNodesKeepsEveryOtherHandleResolving()
    {
	Depman dm = new Depman();
	int[] handles = { 50, 20, 80, 10, 30, 70, 90, 60, 75 };
	// Handles are explicit and nodes are appended in this sequence, so GetHandles lists them in
	// insertion order.
	foreach (int h in handles)
	    dm.AddBefore(0, Define("v", h), h, 1);
	List<int> left = new List<int>(handles);
	// Each step removes a node and appends h+1 at the end, then checks that the order holds and
	// every remaining handle still yields its own v.
	foreach (int h in new[] { 50, 80, 20, 10, 70 })
	{
	    dm.Remove(h);
	    left.Remove(h);
	    dm.AddBefore(0, Define("v", h + 1), h + 1, 1);
	    left.Add(h + 1);
	    Assert.Equal(left.ConvertAll(n => (object)n).ToArray(), new ArrayList(dm.GetHandles()).ToArray());
	    foreach (int n in left)
		Assert.Equal(n, dm.GetValue(n, "v"));
	}
    }

    [Fact]
    public void ReadyGivesValuesOnlyOnceComputedAndValid()
    {
	Depman dm = new Depman();
	int x = dm.AddAfter(0, Define("x", "a"), 1);
	// A node added with laziness 1 has no values until something asks for them.
	Assert.Null(dm.Ready(x));
	IDictionary values = dm.GetAllValues(x);
	// Once values are computed, Ready hands back the very dictionary GetAllValues returned.
	Assert.Same(values, dm.Ready(x));
	dm.Update(x, Define("x", "b"), 1);
	Assert.Null(dm.Ready(x));
    }

    [Fact]
    public void ResolvesANameAtANode()
    {
	Depman dm = new Depman();
	int x = dm.AddAfter(0, Define("x", "a"), 1);
	int y = dm.AddAfter(x, Define("y", "b"), 1);
	int shadow = dm.AddAfter(y, Define("x", "c"), 1);
	Assert.Equal("a", dm.GetValueAt(y, "x")["x"]);
	Assert.Equal("b", dm.GetValueAt(y, "y")["y"]);
	Assert.Equal("c", dm.GetValueAt(shadow, "x")["x"]);
	Assert.Null(dm.GetValueAt(x, "y"));
	// IsBoundAt gives 1 only at the node that defines the name itself, not at a later node that
	// merely sees it.
	Assert.Equal(1, dm.IsBoundAt(x, "x"));
	Assert.Equal(0, dm.IsBoundAt(y, "x"));
    }

    [Fact]
    public void ANameNobodyDefinesReadsAsNull()
    {
	Depman dm = new Depman();
	int x = dm.AddAfter(0, Define("x", "a"), 1);
	// Lookup of a name that no node defines returns null rather than throwing.
	int reader = dm.AddAfter(x, new Act(new[] { "found" }, env => Values("found", env.Lookup("nope") == null ? "no" : "yes")), 1);
	Assert.Equal("no", dm.GetValue(reader, "found"));
	Assert.Null(dm.GetValueAt(reader, "nope"));
	Assert.Equal(0, dm.IsBoundAt(reader, "nope"));
    }

    [Fact]
    public void NotifiesStatusWithTheNodesHandle()
    {
	Depman dm = new Depman();
	List<string> seen = new List<string>();
	dm.RegisterNotify((h, s) => seen.Add(h + " " + s));
	int x = dm.AddAfter(0, Define("x", "a"), 1);
	dm.GetValue(x, "x");
	// Adding the lazy node reports NODE_INVALID, and the GetValue call then reports the remaining
	// three statuses.
	Assert.Equal(new[] { x + " NODE_INVALID", x + " NODE_COMPUTING", x + " NODE_NOT_COMPUTING", x + " NODE_READY" }, seen);

	seen.Clear();
	// seen receives exactly four entries below, so only one of the two registered callbacks
	// reports each change.
	dm.RegisterNotify(new Engine.Function((h, s) => { seen.Add(h + " " + s); return null; }));
	// Laziness 0 makes Update itself recompute, with no GetValue call needed.
	dm.Update(x, Define("x", "b"), 0);
	Assert.Equal(new[] { x + " NODE_INVALID", x + " NODE_COMPUTING", x + " NODE_NOT_COMPUTING", x + " NODE_READY" }, seen);
    }

    [Fact]
    public void AFailingActionEndsItsComputationAndCanRunAgain()
    {
	Depman dm = new Depman();
	List<string> seen = new List<string>();
	dm.RegisterNotify((h, s) => seen.Add(s.ToString()));
	bool fail = true;
	int x = dm.AddAfter(0, new Act(new[] { "x" }, env => fail ? throw new InvalidOperationException() : Values("x", "a")), 1);
	Assert.Throws<InvalidOperationException>(() => dm.GetValue(x, "x"));
	fail = false;
	Assert.Equal("a", dm.GetValue(x, "x"));
	// The failed run reports COMPUTING then NOT_COMPUTING with no READY, and the second run
	// reports all three.
	Assert.Equal(new[] { "NODE_INVALID", "NODE_COMPUTING", "NODE_NOT_COMPUTING", "NODE_COMPUTING", "NODE_NOT_COMPUTING", "NODE_READY" }, seen);
    }

    [Fact]
    public void DisabledDepsLeaveReadersValid()
    {
	Depman dm = new Depman();
	int x = dm.AddAfter(0, Define("x", "a"), 1);
	int y = dm.AddAfter(x, Read("x", "y", "b"), 1);
	dm.GetValue(y, "y");
	// While dependencies are disabled, Update leaves y valid, so y keeps the stale "ab".
	dm.DisableDeps();
	dm.Update(x, Define("x", "A"), 1);
	Assert.Equal("ab", dm.Ready(y)["y"]);
	dm.EnableDeps();
	dm.Update(x, Define("x", "B"), 1);
	Assert.Null(dm.Ready(y));
	Assert.Equal("Bb", dm.GetValue(y, "y"));
    }

    [Fact]
    public void ChainsResultsThatAreActions()
    {
	Depman dm = new Depman();
	// A %result that is itself an action runs as the next link of the chain, so h ends up with
	// second's values.
	Act second = new Act(new string[0], env => Values("%result", "end", "depth", 1));
	Act first = new Act(new string[0], env => Values("%result", second));
	int h = dm.AddAfter(0, first, 1);
	Assert.Equal("end", dm.GetValue(h, "%result"));
	Assert.Equal(1, dm.GetValue(h, "depth"));
	// Clearing from depth 0 reruns both links, and the replaced second link is released once.
	dm.ClearChain(h, 0);
	dm.GetAllValues(h);
	Assert.Equal(2, first.Calls);
	Assert.Equal(2, second.Calls);
	Assert.Equal(1, second.Releases);
    }

    [Fact]
    public void ClearChainFromDepthOneRerunsOnlyTheSecondLink()
    {
	Depman dm = new Depman();
	int x = dm.AddAfter(0, Define("x", "a"), 1);
	Act second = new Act(new string[0], env => Values("%result", "end"));
	// reader is link 0 and second is link 1 of the chain at h.
	Act reader = new Act(new[] { "y" }, env => Values("y", env.Lookup("x")["x"], "%result", second));
	int h = dm.AddAfter(x, reader, 1);
	dm.GetAllValues(h);
	dm.ClearChain(h, 1);
	Assert.Null(dm.Ready(h));
	Assert.Equal("end", dm.GetValue(h, "%result"));
	Assert.Equal(1, reader.Calls);
	Assert.Equal(2, second.Calls);
    }

    [Fact]
    public void KeepsValuesWhoseLookedUpStringsAreUnchanged()
    {
	Depman dm = new Depman();
	int x = dm.AddAfter(0, Define("x", "a"), 1);
	Act reader = Read("x", "y", "b");
	int y = dm.AddAfter(x, reader, 1);
	dm.GetValue(y, "y");
	// Redefining x with an equal string keeps y valid, so reader.Calls stays 1; a different string
	// forces a rerun.
	dm.Update(x, Define("x", "a"), 1);
	Assert.Equal("ab", dm.GetValue(y, "y"));
	Assert.Equal(1, reader.Calls);
	dm.Update(x, Define("x", "c"), 1);
	Assert.Equal("cb", dm.GetValue(y, "y"));
	Assert.Equal(2, reader.Calls);
    }

    [Fact]
    public void InvalidationSparesEarlierNodesAndReadersOfOtherNames()
    {
	Depman dm = new Depman();
	int w = dm.AddAfter(0, Define("w", "w"), 1);
	int early = dm.AddAfter(w, Define("x", "early"), 1);
	int before = dm.AddAfter(early, Read("x", "v", ""), 1);
	int x = dm.AddAfter(before, Define("x", "a"), 1);
	int y = dm.AddAfter(x, Read("x", "y", ""), 1);
	int z = dm.AddAfter(y, Read("y", "z", ""), 1);
	int other = dm.AddAfter(z, Read("w", "u", ""), 1);
	// Values are computed first so that the readiness checks below distinguish invalidated nodes
	// from never-computed ones.
	foreach (int h in new[] { before, z, other })
	    dm.GetAllValues(h);
	// before reads the x defined by early and other reads w, so only y and z depend on this x.
	dm.Update(x, Define("x", "b"), 1);
	Assert.NotNull(dm.Ready(w));
	Assert.NotNull(dm.Ready(before));
	Assert.NotNull(dm.Ready(other));
	Assert.Null(dm.Ready(y));
	Assert.Null(dm.Ready(z));
    }

    [Fact]
    public void LazyNodesComputeWhenAskedEagerOnesAtOnce()
    {
	Depman dm = new Depman();
	// Laziness 0 computes a node as soon as it is added, while 1 waits until a value is requested.
	int x = dm.AddAfter(0, Define("x", "a"), 0);
	Act lazy = Read("x", "y", "");
	Act eager = Read("x", "z", "");
	int y = dm.AddAfter(x, lazy, 1);
	int z = dm.AddAfter(y, eager, 0);
	Assert.NotNull(dm.Ready(x));
	Assert.Equal(0, lazy.Calls);
	Assert.Equal("a", dm.Ready(z)["z"]);
	dm.Update(x, Define("x", "b"), 0);
	Assert.Equal("b", dm.Ready(z)["z"]);
	Assert.Equal(0, lazy.Calls);
	// The update recomputes eager z and leaves lazy y unrun and unready.
	Assert.Null(dm.Ready(y));
    }

    [Fact]
    public void DumpsOneLinePerNode()
    {
	Depman dm = new Depman();
	int x = dm.AddAfter(0, Define("x", "a"), 1);
	int c = dm.AddAfter(x, new Act(new string[0], env => Values("%result", new ConstAction(3))), 1);
	dm.GetAllValues(c);
	string file = Path.GetTempFileName();
	dm.DumpNodes(file);
	string[] lines = File.ReadAllLines(file);
	File.Delete(file);
	// Each line holds the handle, then depth:TypeName(...) for every chain link; x was never
	// computed and its entry shows empty parentheses.
	Assert.Equal(new[] { x + " 0:Act()", c + " 0:Act(%result) 1:ConstAction(%result)" }, lines);
    }

    [Fact]
    public void UnloadReleasesEveryAction()
    {
	Depman dm = new Depman();
	Act x = Define("x", "a");
	Act y = Read("x", "y", "");
	Act second = new Act(new string[0], env => Values("%result", "end"));
	int hx = dm.AddAfter(0, x, 1);
	int hy = dm.AddAfter(hx, y, 1);
	int chained = dm.AddAfter(hy, new Act(new string[0], env => Values("%result", second)), 1);
	dm.GetValue(hy, "y");
	dm.GetAllValues(chained);
	// Unload releases the action of every node, including the chained second link, exactly once
	// each.
	dm.Unload();
	Assert.Equal(1, x.Releases);
	Assert.Equal(1, y.Releases);
	Assert.Equal(1, second.Releases);
    }

    [Fact]
    public void ConstActionYieldsItsConstant()
    {
	Depman dm = new Depman();
	int h = dm.AddAfter(0, new ConstAction(7), 1);
	// ConstAction puts its constant under %result.
	Assert.Equal(7, dm.GetValue(h, "%result"));
    }
}
}
