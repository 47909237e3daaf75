using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs a level as the host program builds it.</summary>
public static class Play
{
    public static void Level(int level)
    {
        Engine.Reset();
        Levels.Start(level);
    }

    /// <summary>Holds the keys for that many frames.</summary>
    public static void Frames(int count, params KeyCode[] keys)
    {
        Input.held.Clear();
        Input.held.UnionWith(keys);
        for (int i = 0; i < count; i++) Engine.Step();
    }

    public static T Find<T>() where T : Component =>
        Engine.Objects().Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null);

    public static GameObject Player => GameObject.FindGameObjectWithTag("Player");

    /// <summary>How many objects in the scene have a name starting so.</summary>
    public static int Count(string name) => Engine.Objects().Count(g => g.name.StartsWith(name));
}
