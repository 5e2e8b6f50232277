using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Plays the example's level from commands, as a player would through standard input.
static class Game
{
    static StringWriter output;

    static Dictionary<FieldInfo, object> first;

    // Every static of the scripts and of the stand-in engine goes back to its first value, and its
    // collections are emptied, so that no test leans on another's leftovers.
    public static string Play(int level, string commands)
    {
        first ??= typeof(player_cont).Assembly.GetTypes().Concat(typeof(Engine).Assembly.GetTypes()).Where(t => !t.Name.StartsWith("<"))
            .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)).Where(f => !f.IsLiteral && !f.IsInitOnly)
            .ToDictionary(f => f, f => f.GetValue(null));
        foreach (var (f, value) in first)
        {
            f.SetValue(null, value);
            value?.GetType().GetMethod("Clear", Type.EmptyTypes)?.Invoke(value, null);
        }
        output = new StringWriter();
        Program.Run(level, new StringReader(commands), output);
        return output.ToString();
    }

    // More commands in the same game; returns only what they print.
    public static string Then(string commands)
    {
        int start = output.GetStringBuilder().Length;
        Program.Commands(new StringReader(commands));
        return output.ToString().Substring(start);
    }
}
