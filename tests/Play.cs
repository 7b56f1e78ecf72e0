/*
 * Test helpers that start the player on a throwaway content folder, run its text commands, look up
 * scene objects by path and capture console output. Start stores the content URI in Content, which
 * later calls and other tests reuse to restart on the same folder.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
    // Starts the player on a content folder of the test's own, with a fresh persistentDataPath.
    public static string Start(string version = "1")
    {
        string dir = Directory.CreateTempSubdirectory().FullName;
        Application.persistentDataPath = Path.Combine(dir, "data");
        Directory.CreateDirectory(Path.Combine(dir, "AssetBundles"));
        File.WriteAllText(Path.Combine(dir, "AssetBundles", "version.txt"), version);
        Content = new Uri(dir).AbsoluteUri;
        return Player.Start(Content);
    }

    public static string Content;

    public static string Do(params string[] commands)
    {
        // string.Join enumerates the lazy Select in order, so the commands run one after another
        // and their results come back newline-separated.
        return string.Join("\n", commands.Select(Player.Do));
    }

    public static GameObject Find(string path)
    {
        return Engine.Find(path, true);
    }

    public static bool On(string path)
    {
        // activeInHierarchy is false when the object or any of its parents is inactive.
        return Find(path).activeInHierarchy;
    }

    public static T Get<T>(string path)
    {
        return Find(path).GetComponent<T>();
    }

    public static string Printed(Action action)
    {
        TextWriter before = Console.Out;
        StringWriter writer = new StringWriter();
        Console.SetOut(writer);
        try
        {
            action();
        }
        finally
        {
            // Restoring in finally keeps later output going to the console even when the action
            // throws.
            Console.SetOut(before);
        }
        return writer.ToString();
    }
}
