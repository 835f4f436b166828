/*
 * Builds a chain of three actions in a Depman instance and reads values from it, then updates the
 * first node, removes the last, prints a node dump and unloads. Define and Greet implement
 * depman.Action: each Invoke returns a table keyed by the names its GetDefs reports, and Release
 * prints a line.
 */
using System;
using System.Collections;
using System.IO;
using depman;

class Define : depman.Action
{
    string m_name;
    object m_value;
    public Define(string name, object value) { m_name = name; m_value = value; }
    /// <summary>
    /// Returns a fresh table holding just m_name, the one name GetDefs reports.
    /// </summary>
    public IDictionary Invoke(depman.Environment env)
    {
        Hashtable values = new Hashtable();
        values[m_name] = m_value;
        return values;
    }
    public ICollection GetDefs() { return new string[] { m_name }; }
    public void Release() { Console.WriteLine("released " + m_name); }
}

class Greet : depman.Action
{
    public IDictionary Invoke(depman.Environment env)
    {
        Hashtable values = new Hashtable();
        // Indexes the table env.Lookup returns for "name"; with the first Define this builds
        // "hello, world".
        values["greeting"] = "hello, " + env.Lookup("name")["name"];
        return values;
    }
    public ICollection GetDefs() { return new string[] { "greeting" }; }
    public void Release() { Console.WriteLine("released greeting"); }
}

static class Program
{
    static void Main()
    {
        Depman dm = new Depman();
        // Each returned handle becomes the next call's first argument, chaining greet after name
        // and answer after greet.
        int name = dm.AddAfter(0, new Define("name", "world"), 1);
        int greet = dm.AddAfter(name, new Greet(), 1);
        int answer = dm.AddAfter(greet, new ConstAction(42), 1);
        Console.WriteLine("greeting = " + dm.GetValue(greet, "greeting"));
        Console.WriteLine("%result = " + dm.GetValue(answer, "%result"));

        // Registered before Update and Remove so the callback can print what they report.
        dm.RegisterNotify((h, s) => Console.WriteLine("notify " + h + " " + s));
        Console.WriteLine("-- update node " + name);
        dm.Update(name, new Define("name", "Depman"), 1);
        Console.WriteLine("greeting = " + dm.GetValue(greet, "greeting"));

        Console.WriteLine("-- remove node " + answer);
        dm.Remove(answer);
        // The dump is read back from a temporary file, then deleted.
        string file = Path.GetTempFileName();
        dm.DumpNodes(file);
        Console.WriteLine("-- DumpNodes wrote:");
        Console.Write(File.ReadAllText(file));
        File.Delete(file);
        Console.WriteLine("-- unload");
        dm.Unload();
    }
}
