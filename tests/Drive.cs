/*
 * Helpers for the job tests. They build a Host on a named script, capture only the log lines that
 * a further word adds, measure horizontal distance and format the link-message line that the tests
 * expect.
 */
using System;
using System.Linq;
using OpenSim.Region.ScriptEngine.Shared.Api.Runtime;

static class Drive
{
    public const string Owner = "00000000-0000-0000-0000-000000000001";
    public const string Null = "00000000-0000-0000-0000-000000000000";

    public static Host Run(string script, params string[] words) => new Host(script).Run(words);

    /// <summary>The log lines that one more word adds.</summary>
    public static string[] Next(Host host, string word)
    {
        // Records the log length before the word, so Skip keeps only the new lines. A log that
        // grows from 3 to 5 lines yields its last 2.
        int seen = host.World.Log.Count;
        host.Word(word);
        return host.World.Log.Skip(seen).ToArray();
    }

    /// <summary>Distance in the horizontal plane.</summary>
    public static double Across(double x1, double y1, double x2, double y2) => Math.Sqrt(Math.Pow(x1 - x2, 2) + Math.Pow(y1 - y2, 2));

    public static string Linked(int link, string msg) => $"llMessageLinked({link}, 0, \"{msg}\", \"{Null}\")";
}
