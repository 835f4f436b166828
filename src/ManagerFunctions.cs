/*
 * Keeps dependency bookkeeping in managed hashtables. The manager holds one index from each name
 * to its defining positions and another from each name to the action chains that read it.
 * Resolution picks the latest qualifying definer in list order. Chains cache their action's values
 * and grow a new link when a result yields another action. PositionUpdateDefs pushes invalidation
 * breadth-first to later readers. Positions form a doubly linked list with fractional order keys
 * maintained by InsertBetween, and Invalidate drives recomputation through a cursor the manager
 * holds at offset 32.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal partial class Native
{
    /// <summary>
    /// Get-or-create: a missing name gets an empty Hashtable that is stored back in index, so
    /// callers can add to or enumerate the result without a null check.
    /// </summary>
    static System.Collections.IDictionary NameEntry(System.Collections.IDictionary index, string name)
    {
        System.Collections.IDictionary entry = (System.Collections.IDictionary)index[name];
        if (entry == null)
        {
            entry = new Hashtable();
            index[name] = entry;
        }

        return entry;
    }

    /// <summary>
    /// Offset 0 maps each name to its definer positions and offset 4 maps each name to its reader
    /// chains; both are Hashtables of Hashtables keyed by address. Offset 32 is the update cursor
    /// that Invalidate uses.
    /// </summary>
    [SpecialName]
    public unsafe static depman.DepManager* DepManagerCtor(depman.DepManager* self)
    {
        DictionaryRootCtor((DictionaryRoot*)self, new Hashtable());
        DictionaryRootCtor((DictionaryRoot*)((nint)self + 4), new Hashtable());
        *(int*)((nint)self + 32) = 0;
        return self;
    }

    public unsafe static void DepManagerDtor(depman.DepManager* self)
    {
        DictionaryRootDtor((DictionaryRoot*)self);
        DictionaryRootDtor((DictionaryRoot*)((nint)self + 4));
    }

    /// <summary>
    /// Scans every definer of name and keeps the latest one that qualifies. With definers A &lt; B
    /// &lt; C and p = B, BEFORE yields A, while AT_OR_BEFORE and AT both yield B. The result is
    /// null when none qualifies.
    /// </summary>
    public unsafe static depman.Position* DepManagerResolve(depman.DepManager* self, depman.Position* p, string name, depman.ResolveMode mode)
    {
        depman.Position* found = null;
        foreach (int definer in NameEntry(DictionaryRootValue((DictionaryRoot*)self), name).Keys)
        {
            depman.Position* candidate = (depman.Position*)definer;
            bool resolves = mode == depman.ResolveMode.AT ? candidate == p : Less((depman.PositionNode*)candidate, (depman.PositionNode*)p) || (mode == depman.ResolveMode.AT_OR_BEFORE && candidate == p);
            if (resolves && (found == null || Less((depman.PositionNode*)found, (depman.PositionNode*)candidate)))
            {
                found = candidate;
            }
        }

        return found;
    }

    /// <summary>
    /// Registers the chain, keyed by its address, as a reader of name in the manager's index at
    /// offset 4; the manager's address is the chain's first field.
    /// </summary>
    public unsafe static void AddDependency(depman.ActionChain* chain, string name)
    {
        NameEntry(DictionaryRootValue((DictionaryRoot*)(*(int*)chain + 4)), name)[(int)chain] = true;
    }

    /// <summary>
    /// A link stores its manager, its position, the action, a caching environment over the
    /// position's environment, a values slot that starts null, a next link that starts at zero, and
    /// its depth. Null values mark the link as not yet computed.
    /// </summary>
    [SpecialName]
    public unsafe static depman.ActionChain* ActionChainCtor(depman.ActionChain* self, int manager, int position, depman.Action action, uint depth)
    {
        *(int*)self = manager;
        *(int*)((nint)self + 4) = position;
        ActionRootCtor((ActionRoot*)((nint)self + 8), action);
        CachingEnvRootCtor((CachingEnvRoot*)((nint)self + 12), new depman.CachingEnv(PositionGetEnvironment((depman.PositionBase*)position)));
        DictionaryRootCtor((DictionaryRoot*)((nint)self + 16), null);
        *(int*)((nint)self + 24) = 0;
        *(int*)((nint)self + 32) = (int)depth;
        return self;
    }

    /// <summary>
    /// Removes this chain from every name's reader set before resetting and releasing the action,
    /// so PositionUpdateDefs no longer finds it.
    /// </summary>
    public unsafe static void ActionChainDtor(depman.ActionChain* self)
    {
        foreach (System.Collections.IDictionary chains in DictionaryRootValue((DictionaryRoot*)(*(int*)self + 4)).Values)
        {
            chains.Remove((int)self);
        }

        ActionChainReset(self);
        ActionRootGet((ActionRoot*)((nint)self + 8)).Release();
        ActionRootDtor((ActionRoot*)((nint)self + 8));
        CachingEnvRootDtor((CachingEnvRoot*)((nint)self + 12));
        DictionaryRootDtor((DictionaryRoot*)((nint)self + 16));
    }

    /// <summary>
    /// Recomputes only when no values are cached or the environment reports a change. If the result
    /// holds an Action under "%result", a new link one level deeper is built and stored at offset
    /// 24. The values returned come from the last link, reached recursively. For example, a depth-0
    /// chain whose action yields a second action returns the second action's values.
    /// </summary>
    public unsafe static System.Collections.IDictionary ActionChainGetValues(depman.ActionChain* self)
    {
        depman.CachingEnv environment = CachingEnvRootValue((CachingEnvRoot*)((nint)self + 12));
        System.Collections.IDictionary values = DictionaryRootValue((DictionaryRoot*)((nint)self + 16));
        if (values == null || environment.check_changed())
        {
            ActionChainReset(self);
            environment.set_needs_check(false);
            values = ActionRootGet((ActionRoot*)((nint)self + 8)).Invoke(new depman.DepTrackingEnv(environment, self));
            DictionaryRootAssign((DictionaryRoot*)((nint)self + 16), values);
            depman.Action next = values?["%result"] as depman.Action;
            if (next != null)
            {
                *(int*)((nint)self + 24) = (int)ActionChainCtor((depman.ActionChain*)@new(36u), *(int*)self, *(int*)((nint)self + 4), next, (uint)ActionChainDepth(self) + 1u);
            }
        }

        uint link = (uint)(*(int*)((nint)self + 24));
        if (link != 0u)
        {
            return ActionChainGetValues((depman.ActionChain*)link);
        }

        return values;
    }

    /// <summary>
    /// Starts from an empty string and appends " depth:ActionType(key,key)" for each link,
    /// following offset 24. The text is NUL-terminated UTF-8 because StringAppend takes a C string.
    /// </summary>
    public unsafe static std.String* ActionChainDescribe(depman.ActionChain* self, std.String* result)
    {
        sbyte nothing = 0;
        StringCtor(result, &nothing);
        for (depman.ActionChain* link = self; link != null; link = (depman.ActionChain*)(*(int*)((nint)link + 24)))
        {
            System.Collections.IDictionary values = DictionaryRootValue((DictionaryRoot*)((nint)link + 16));
            string names = values != null ? string.Join(",", new ArrayList(values.Keys).ToArray()) : "";
            fixed (byte* text = Dalvorix.Global.utf8.GetBytes(" " + ActionChainDepth(link) + ":" + ActionRootGet((ActionRoot*)((nint)link + 8)).GetType().Name + "(" + names + ")\0"))
            {
                StringAppend(result, (sbyte*)text);
            }
        }

        return result;
    }

    /// <summary>
    /// Adds or removes this position as a definer of each name; null defs does nothing. With
    /// invalidate set, a breadth-first pass takes each (name, writer) pair. It invalidates every
    /// reader chain of that name whose position comes after the writer, notifies that reader, and
    /// queues the reader's own definitions with the reader as writer. visited limits each chain to
    /// one invalidation per call, which also ends the loop on cycles.
    /// </summary>
    public unsafe static void PositionUpdateDefs(depman.PositionBase* self, System.Collections.ICollection defs, [MarshalAs(UnmanagedType.U1)] bool add, [MarshalAs(UnmanagedType.U1)] bool invalidate)
    {
        if (defs == null)
        {
            return;
        }

        int manager = *(int*)((nint)self + 4);
        Queue pending = new Queue();
        Hashtable visited = new Hashtable();
        foreach (string name in defs)
        {
            System.Collections.IDictionary definers = NameEntry(DictionaryRootValue((DictionaryRoot*)manager), name);
            if (add)
            {
                definers[*(int*)((nint)self + 12)] = true;
            }
            else
            {
                definers.Remove(*(int*)((nint)self + 12));
            }

            if (invalidate)
            {
                pending.Enqueue(new DictionaryEntry(name, *(int*)((nint)self + 12)));
            }
        }

        while (pending.Count != 0)
        {
            DictionaryEntry entry = (DictionaryEntry)pending.Dequeue();
            // The key set is copied before enumeration, so changes made to the index while
            // invalidating do not disturb the loop.
            foreach (int chain in new ArrayList(NameEntry(DictionaryRootValue((DictionaryRoot*)(manager + 4)), (string)entry.Key).Keys))
            {
                depman.PositionBase* reader = (depman.PositionBase*)(*(int*)((nint)chain + 4));
                if (visited.Contains(chain) || !Less((depman.PositionNode*)(int)entry.Value, (depman.PositionNode*)reader))
                {
                    continue;
                }

                visited[chain] = true;
                ActionChainInvalidate((depman.ActionChain*)chain);
                NotifyInvalid(reader);
                System.Collections.ICollection names = PositionGetDefs(reader);
                if (names != null)
                {
                    foreach (string name in names)
                    {
                        pending.Enqueue(new DictionaryEntry(name, (int)reader));
                    }
                }
            }
        }
    }

    public unsafe static depman.Position* NextPosition(depman.Position* p)
    {
        return (depman.Position*)Next((depman.PositionNode*)p);
    }

    /// <summary>
    /// Constructs the notify and environment roots at offsets 8 and 24 before PositionInit runs;
    /// PositionInit is given the position's own address as an argument.
    /// </summary>
    public unsafe static depman.Position* ConstructPosition(depman.Position* self, depman.DepManager* d, depman.Notify n, int h)
    {
        NotifyRootCtor((NotifyRoot*)((nint)self + 8));
        EnvironmentRootCtor((EnvironmentRoot*)((nint)self + 24));
        PositionInit((depman.PositionBase*)self, d, n, self, h);
        return self;
    }

    /// <summary>
    /// Links node between previous and next, where null means the list start or end, and gives it
    /// an order key at offset 48. The key is one less than next at the front, 0 in an empty list,
    /// one more than previous at the end, and the midpoint otherwise, so 2.0 and 3.0 give 2.5. When
    /// Less does not place the new node strictly between its neighbours, every node is renumbered
    /// 0, 1, 2 and so on in list order.
    /// </summary>
    static unsafe void InsertBetween(depman.PositionNode* node, depman.PositionVector* list, depman.PositionNode* previous, depman.PositionNode* next)
    {
        *(int*)((nint)node + 40) = (int)previous;
        *(int*)((nint)node + 44) = (int)next;
        *(int*)(previous != null ? (nint)previous + 44 : (nint)list + 4) = (int)node;
        *(int*)(next != null ? (nint)next + 40 : (nint)list + 8) = (int)node;
        if (previous == null)
        {
            *(double*)((nint)node + 48) = next != null ? *(double*)((nint)next + 48) - 1.0 : 0.0;
        }
        else
        {
            *(double*)((nint)node + 48) = next != null ? (*(double*)((nint)previous + 48) + *(double*)((nint)next + 48)) / 2.0 : *(double*)((nint)previous + 48) + 1.0;
        }

        if ((previous != null && !Less(previous, node)) || (next != null && !Less(node, next)))
        {
            double order = 0.0;
            for (depman.PositionNode* item = First(list); item != null; item = Next(item))
            {
                *(double*)((nint)item + 48) = order;
                order = order + 1.0;
            }
        }
    }

    public unsafe static void InsertAfter(depman.PositionNode* node, depman.PositionVector* list, depman.PositionNode* after)
    {
        // A null after inserts at the front.
        InsertBetween(node, list, after, after != null ? Next(after) : First(list));
    }

    public unsafe static void InsertBefore(depman.PositionNode* node, depman.PositionVector* list, depman.PositionNode* before)
    {
        // A null before appends at the end.
        InsertBetween(node, list, before != null ? Previous(before) : Last(list), before);
    }

    public unsafe static void SetLazy(depman.PositionBase* self, [MarshalAs(UnmanagedType.U1)] bool lazy)
    {
        *(bool*)((nint)self + 34) = lazy;
    }

    /// <summary>
    /// Does nothing when the position already has cached values. The compute_loc spans the
    /// computation and is destroyed even if it throws; NotifyReady runs only after success.
    /// </summary>
    public unsafe static void Compute(depman.DepManager* self, depman.Position* p)
    {
        if (PositionGetCached((depman.PositionBase*)p) != null)
        {
            return;
        }

        depman.compute_loc location;
        ComputeLocCtor(&location, p);
        try
        {
            PositionGetValues((depman.PositionBase*)p, true);
        }
        finally
        {
            ComputeLocDtor(&location);
        }

        NotifyReady((depman.PositionBase*)p);
    }

    /// <summary>
    /// Invalidates p's own chain, if any, and signals p, then sets the cursor at offset 32 to p and
    /// loops. Each non-lazy position with a chain (byte 34 zero, offset 20 nonzero) is computed
    /// before DepManagerUpdatePosition is called. The loop never moves the cursor itself, so it
    /// ends only when DepManagerUpdatePosition clears it.
    /// </summary>
    public unsafe static void Invalidate(depman.DepManager* self, depman.Position* p)
    {
        uint chain = (uint)(*(int*)((nint)p + 20));
        if (chain != 0u)
        {
            ActionChainInvalidate((depman.ActionChain*)chain);
        }

        NotifyInvalid((depman.PositionBase*)p);
        *(int*)((nint)self + 32) = (int)p;
        while (*(int*)((nint)self + 32) != 0)
        {
            depman.Position* current = (depman.Position*)(*(int*)((nint)self + 32));
            if (*(byte*)((nint)current + 34) == 0 && *(int*)((nint)current + 20) != 0)
            {
                Compute(self, current);
            }

            DepManagerUpdatePosition(self, current);
        }
    }
}
