/*
 * Login state. On the first Enter it loads every data table from the ab_scriptable bundle into
 * MainGame, initializes the helpers, and sets the sound table. Every Enter then calls
 * GameClient.Login, and the first Process switches to the lobby.
 */
using System;
using UnityEngine;

// 테이블을 읽고 게임 서버에 접속한 뒤 로비로 간다
public class StateLogin : State
{
    /// <summary>
    /// TABLE_NAMES and TABLE_TYPES are parallel arrays of 23 entries each. The asset at index i is
    /// loaded as the type at index i, so adding a name needs a type at the same position.
    /// </summary>
    static readonly string[] TABLE_NAMES =
    {
        "text", "sound", "item", "skill_lock", "hero_skill", "star_randombox", "stage", "stage_infinite", "stage_boss",
        "spawn_monsters", "stage_narration", "weapon_fighter", "weapon_assassin", "equip_fighter", "equip_assassin",
        "pet_upgrade_spirit", "pet", "projectile", "status_effect_property", "monster", "boss", "stat_graph", "level",
    };
    static readonly Type[] TABLE_TYPES =
    {
        typeof(Scriptable_Text), typeof(Scriptable_Sound), typeof(Scriptable_Item), typeof(Scriptable_Skill_lock), typeof(Scriptable_HeroSkill),
        typeof(Scriptable_Star_randombox), typeof(Scriptable_Stage), typeof(Scriptable_Stage_Infinite), typeof(Scriptable_Stage_Boss),
        typeof(Scriptable_Spawn_Monsters), typeof(Scriptable_Stage_Narration), typeof(Scriptable_Weapon_Parts), typeof(Scriptable_Weapon_Parts),
        typeof(Scriptable_Equip_Parts), typeof(Scriptable_Equip_Parts), typeof(Scriptable_Pet_Upgrade_Spirit), typeof(Scriptable_Pet),
        typeof(Scriptable_Projectile), typeof(Scriptable_StatusEffect_Property), typeof(Scriptable_Monster), typeof(Scriptable_Boss),
        typeof(Scriptable_Stat_Graph), typeof(Scriptable_Level),
    };

    /// <summary>
    /// This stays true for the life of the state object, so re-entering login reloads nothing but
    /// still calls Login again.
    /// </summary>
    bool _is_loaded;

    public override string GetStateStr()
    {
        return CONSTANT.STATE_LOGIN;
    }

    public override void Enter()
    {
        if (_is_loaded == false)
        {
            AssetBundle bundle = AssetBundle.LoadFromFile(Application.streamingAssetsPath + "/ab_scriptable");
            for (int i = 0; i < TABLE_NAMES.Length; ++i)
            {
                MainGame.Inst.AddScriptableObject(TABLE_NAMES[i], bundle.LoadAsset(TABLE_NAMES[i], TABLE_TYPES[i]) as ScriptableObject);
            }
            // Unload(false) releases the bundle but keeps the assets already loaded from it, which
            // MainGame now holds.
            bundle.Unload(false);
            _is_loaded = true;

            // These calls read from the tables just registered, so they must run after the loop.
            HelperClass.Init();
            MainGame.Inst.SetSound(MainGame.Inst.GetScriptableObject("sound") as Scriptable_Sound);
        }

        GameClient.Inst.Login();
    }

    public override void Process()
    {
        // Nothing here waits for Login to finish; the first Process call moves to the lobby.
        MainGame.Inst.ChangeState(CONSTANT.STATE_MAIN_MENU);
    }

    public GameObject GetLoginObject()
    {
        return null;
    }
}
