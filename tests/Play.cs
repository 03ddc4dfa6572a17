/*
 * Boots the game on a given or fresh temporary save folder and drives it through GameHost: clicks
 * by object name, waits in game time, and a text dump of the screen that every failed assertion
 * carries. Stage adds starting a normal stage from the lobby, skipping its narration, and polling
 * a condition until a time limit.
 */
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
        // The game reads its save folder from this variable, so passing the same folder again
        // restarts on the saved data.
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
            // true includes inactive objects, and the first name match across the roots wins.
            foreach (Transform t in root.GetComponentsInChildren<Transform>(true))
            {
                if (t.gameObject.name == name) return t.gameObject;
            }
        }
        throw new Exception(name + " not shown\n" + GameHost.Screen());
    }
}

// A stage from the lobby, as a player starts it.
static class Stage
{
    public static void Until(Func<bool> condition, float seconds = 200f)
    {
        // Polls every 0.5 s of game time, so a 5 s limit allows at most 10 waits. The final check
        // reports the screen on failure.
        for (float t = 0f; t < seconds && !condition(); t += 0.5f) GameHost.Wait(0.5f);
        Assert.True(condition(), GameHost.Screen());
    }

    public static bool Shows(string text) { return GameHost.Screen().Contains(text); }

    public static void Start(bool is_auto = true)
    {
        Play.Click("btn_stage_start");
        Play.Click("btn_normal_stage_start");
        SkipNarration();
        if (!is_auto) Play.Click("btn_lobby_auto");
        Play.Wait(0.3f);
    }

    public static void SkipNarration()
    {
        Play.Wait(0.5f);
        while (Shows("villein_back") || Shows("character_back")) Play.Click(Shows("villein_back") ? "villein_back" : "character_back");
    }

    public static MonsterBase Near()
    {
        Until(() => MonsterSpawnManager.Inst.NearestMonster != null
            && Mathf.Abs(MonsterSpawnManager.Inst.NearestMonster.TransformRef.position.x - MainGame.Inst.HeroMain.TransformRef.position.x) < 2f);
        return MonsterSpawnManager.Inst.NearestMonster;
    }
}
