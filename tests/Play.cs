using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game as the example does, on a fresh save folder, and plays it with the example's commands.
static class Play
{
    public static MainGame Start(string data_dir = null)
    {
        data_dir = data_dir ?? Path.Combine(Path.GetTempPath(), "game_test_" + Guid.NewGuid().ToString("N"));
        Environment.SetEnvironmentVariable("GAME_DATA_DIR", data_dir);
        Debug.s_quiet = true;
        MainGame main = GameHost.Build();
        GameHost.Wait(1f);
        return main;
    }

    public static void Click(string name) { Assert.True(GameHost.Click(name), "no enabled button " + name + "\n" + GameHost.Screen()); }
    public static void Wait(float seconds) { GameHost.Wait(seconds); }
    public static string Screen() { return GameHost.Screen(); }
    public static UILabel Label(string name) { return Find(name).GetComponent<UILabel>(); }

    public static GameObject Find(string name)
    {
        foreach (GameObject root in Engine.Roots)
        {
            foreach (Transform t in root.GetComponentsInChildren<Transform>())
            {
                if (t.gameObject.name == name) return t.gameObject;
            }
        }
        throw new Exception(name + " not shown\n" + GameHost.Screen());
    }
}
