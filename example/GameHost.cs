// The Unity player's part, and no more: builds the scene that Unity would load (the MainGame object with
// its inspector fields, the UI roots with the scene's own nodes, the camera, the states and the managers),
// drives frames at 1/27 s of game time and performs the typed commands (click, key, wait, screen, quit).
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public static class GameHost
{
    /// <summary>
    /// Game time per frame. Wait turns seconds into whole frames of this length, so one second is
    /// 27 steps.
    /// </summary>
    public const float FRAME = 1f / 27f;

    /// <summary>
    /// Build adds these component types, in this order, to its single "Managers" object. Several of
    /// them, such as GameClient, PVPClient, HeadUI and MonsterManager, store themselves in a static
    /// Inst from Awake.
    /// </summary>
    static readonly Type[] s_managers =
    {
        typeof(DevelopeCommon.DelayFunCallScale), typeof(DevelopeCommon.DelayFunCallTimeChange), typeof(FxEffectManager),
        typeof(AssetBundleInstance), typeof(BossSpawnManager), typeof(MonsterManager), typeof(GimmickManager),
        typeof(MonsterSpawnManager), typeof(HeadUI), typeof(ComboChainManager), typeof(CoinCreator), typeof(GameClient),
        typeof(PVPClient), typeof(PvPCountManager), typeof(PlaymakerManager), typeof(AchievementManager),
        typeof(HeartChargeManager), typeof(NewCheckManager), typeof(RandomBoxSlotManager), typeof(StageStarSaveManager),
        typeof(NarrationManager), typeof(ProjectileManager), typeof(Camera_Move), typeof(DebuffManager),
    };

    /// <summary>
    /// Makes the camera, UI roots, placed views, states and managers before MainGame, so all exist
    /// when MainGame is switched on at the end. The same server_addr feeds the PvP setting (when
    /// unset) and every server field of MainGame.
    /// </summary>
    public static MainGame Build(string server_addr = "127.0.0.1")
    {
        // The PvP menu names a fixed address; the setting PVP_SERVER_ADDR points the PvP client at this machine.
        if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("PVP_SERVER_ADDR")))
        {
            // A value already set outside is kept. PVPClient.Connect reads this variable in place
            // of the address it is given.
            Environment.SetEnvironmentVariable("PVP_SERVER_ADDR", server_addr);
        }
        Engine.Reset();
        Camera.main = new GameObject("Main Camera").AddComponent<Camera>();

        var layer_1 = new GameObject("UI Root_Layer1");
        var layer_2 = new GameObject("UI Root_Layer2");
        var layer_3 = new GameObject("UI Root_Layer3");
        AssetBundle scene = AssetBundle.LoadFromFile(Application.streamingAssetsPath + "/scene");
        AssetBundle ui = AssetBundle.LoadFromFile(Application.streamingAssetsPath + "/ab_inst_ui");
        place(scene, "ui_exp", layer_2);
        var combo = place(scene, "combo_back", layer_3).AddComponent<Menu_Game_NumericCombo>();
        // Transform.Find returns null when the view has no child of that name, so a changed view
        // fails here with an exception.
        combo.comboUI_Back = combo.transform.Find("combo_ui_back").gameObject;
        place(ui, "ui_toast", layer_3);
        place(ui, "ui_dialogue", layer_3);

        var state_login = new GameObject("StateLogin").AddComponent<StateLogin>();
        var state_main_menu = new GameObject("StateMainMenu").AddComponent<StateMainMenu>();
        var state_game = new GameObject("StateGame").AddComponent<StateGame>();
        var managers = new GameObject("Managers");
        foreach (Type type in s_managers) managers.AddComponent(type);

        var go = new GameObject("MainGame");
        // Unity defers Awake and OnEnable of components on an inactive object. MainGame and
        // SavedData therefore start only at SetActive(true), after the fields below are filled.
        go.SetActive(false);
        MainGame main = go.AddComponent<MainGame>();
        SavedData saved = go.AddComponent<SavedData>();
        go.AddComponent<UnityAds>();
        main._ui_root_layer_1 = layer_1;
        main._ui_root_layer_2 = layer_2;
        main._ui_root_layer_3 = layer_3;
        main._world_root = new GameObject("World");
        main._ngui_camera = Camera.main;
        main._state_login = state_login;
        main._state_main_menu = state_main_menu;
        main._state_game = state_game;
        main._server_type = SERVER_TYPE.SERVER_AWS;
        // All three address fields get server_addr, so the address is the same whichever field the
        // server type selects.
        main._server_amazon = main._server_test_1 = main._server_test_2 = server_addr;
        saved._saved_data_version = 1;
        saved._user_stat = new UserStat();
        saved._game_stat = new GameStat();
        saved._hero_stat_1 = new HeroStat { key = "pc_m_1_ab" };
        saved._hero_stat_2 = new HeroStat { key = "pc_f_1_ab" };
        go.SetActive(true);
        return main;
    }

    /// <summary>
    /// Instantiate appends "(Clone)" to the name. Renaming back keeps name lookups and the Screen
    /// listing matching the asset names.
    /// </summary>
    static GameObject place(AssetBundle bundle, string name, GameObject parent)
    {
        GameObject go = UnityEngine.Object.Instantiate(bundle.LoadAsset<GameObject>(name), parent.transform);
        go.name = name;
        return go;
    }

    public static void Wait(float seconds)
    {
        // At least one frame, even for zero or negative seconds. For example 0.15 s × 27 = 4.05,
        // which rounds to 4 frames.
        int frames = Math.Max(1, (int)Math.Round(seconds / FRAME));
        for (int i = 0; i < frames && !Engine.IsQuit; ++i)
        {
            Engine.Step(FRAME);
            System.Threading.Thread.Sleep(1); // lets the servers' replies arrive while game time runs
        }
    }

    // NGUI's camera sends OnClick to the button under the touch: the active, enabled one named so, topmost first.
    public static bool Click(string name)
    {
        // Each later match overwrites button, so when enabled buttons share a name, the last one
        // found in root and child order gets the click.
        UIButton button = null;
        foreach (GameObject root in Engine.Roots)
        {
            foreach (UIButton each in root.GetComponentsInChildren<UIButton>())
            {
                if (each.gameObject.name == name && each.isEnabled) button = each;
            }
        }
        bool is_found = button != null;
        if (is_found) button.SendMessage("OnClick");
        Wait(0.15f); // a finger's press and release, on an enabled button or not
        return is_found;
    }

    public static void Key(KeyCode key)
    {
        Engine.PressKey(key);
        Wait(0.15f);
    }

    public static string Screen()
    {
        // Lists, per active root, its enabled buttons, then its non-empty enabled labels and its
        // effects, and skips a root with none. A root X with button btn_ok and label lb_title
        // reading "Hi" gives "[X]", "  buttons: btn_ok", "  lb_title: Hi".
        var sb = new StringBuilder();
        foreach (GameObject root in Engine.Roots)
        {
            if (!root.activeInHierarchy) continue;
            var buttons = new List<string>();
            foreach (UIButton b in root.GetComponentsInChildren<UIButton>()) if (b.isEnabled) buttons.Add(b.gameObject.name);
            var labels = new List<string>();
            foreach (UILabel l in root.GetComponentsInChildren<UILabel>())
            {
                if (l.enabled && l.text.Length > 0) labels.Add("  " + l.gameObject.name + ": " + l.text.Replace("\n", " / "));
            }
            // Stopped effects are inactive and so not found. One parented below the root is shown
            // as "effect: NAME on PARENT".
            foreach (FxMakerController fx in root.GetComponentsInChildren<FxMakerController>())
            {
                Transform on = fx.transform.parent;
                labels.Add("  effect: " + fx.gameObject.name + (on != null && on != root.transform ? " on " + on.gameObject.name : string.Empty));
            }
            if (buttons.Count == 0 && labels.Count == 0) continue;
            sb.AppendLine("[" + root.name + "]");
            if (buttons.Count > 0) sb.AppendLine("  buttons: " + string.Join(", ", buttons));
            foreach (string l in labels) sb.AppendLine(l);
        }
        return sb.ToString();
    }

    // One typed command; returns what to print.
    public static string Command(string line)
    {
        // Splits into at most two parts: the command word and the rest. The rest is trimmed below,
        // so extra spaces before a name don't matter.
        string[] parts = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        if (parts.Length == 0) return string.Empty;
        string arg = parts.Length > 1 ? parts[1].Trim() : string.Empty;
        switch (parts[0])
        {
            case "click":
                return Click(arg) ? string.Empty : "no enabled button " + arg + "\n";
            case "key":
                // Key names ignore case, so "key escape" works. A name that doesn't parse falls to
                // the help text.
                if (!Enum.TryParse(arg, true, out KeyCode key)) goto default;
                Key(key);
                return string.Empty;
            case "wait":
                // The invariant culture makes "0.5" parse with a dot under any locale. A
                // non-number falls to the help text.
                if (!float.TryParse(arg, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float seconds)) goto default;
                Wait(seconds);
                return string.Empty;
            case "screen":
                return Screen();
            case "quit":
                Application.Quit();
                return string.Empty;
            default:
                // Also reached for an unknown or wrongly cased command word, since the switch
                // compares exactly.
                return "commands: click NAME | key Escape | wait SECONDS | screen | quit\n";
        }
    }
}
