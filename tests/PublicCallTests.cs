/*
 * Calls helper, save-data and menu methods directly, on values set in the test instead of ones
 * reached through screens. Most tests start the game first so SavedData.Inst and the UI exist,
 * then set fields and check return values or components. node builds small GameObject trees for
 * the menu-button wrappers.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// Public calls and components that no screen reaches, on data made for them.
public class PublicCallTests
{
    static Transform node(string name, Transform parent, params Type[] components)
    {
        var go = new GameObject(name);
        foreach (Type t in components) go.AddComponent(t);
        if (parent != null) go.transform.SetParent(parent);
        return go.transform;
    }

    [Fact]
    public void HelperClass_mail_string_round_trips_with_two_mails()
    {
        Play.Start();
        // Each mail is a title followed by type,count pairs and ends with '/'. Here that is a gift
        // with SPIRIT 100 and HEART 5, then an event with CROWN 3.
        SavedData.Inst._user_stat.mail = "gift,SPIRIT,100,HEART,5/event,CROWN,3/";
        Data_Mail[] mails = HelperClass.GetDataMail_ToArray();
        Assert.Equal(2, mails.Length);
        Assert.Equal(new[] { "SPIRIT,100", "HEART,5" }, mails[0].item_list);
        // Writing the parsed mails back must give the same string, trailing slashes included.
        Assert.Equal("gift,SPIRIT,100,HEART,5/event,CROWN,3/", HelperClass.GetDataMail_ToString(new List<Data_Mail>(mails)));
    }

    [Fact]
    public void HelperClass_week_number_counts_from_the_first_monday()
    {
        // The first date falls in the week of its month's first Monday, which is week 1. The
        // second comes before that Monday and counts as week 5, the last week begun in the month
        // before.
        Assert.Equal(1, HelperClass.GetWeekNumberOfMonth(new DateTime(2026, 12, 11)));
        Assert.Equal(5, HelperClass.GetWeekNumberOfMonth(new DateTime(2026, 12, 3)));
    }

    [Fact]
    public void HelperClass_daily_reward_is_possible_on_another_day_only()
    {
        Play.Start();
        Assert.True(HelperClass.IsDailyRewardPossible());
        DateTime now = DateTime.Now;
        SavedData.Inst.SaveDayOfWeek(now.Day, HelperClass.GetWeekNumberOfMonth(now), now.DayOfWeek);
        // Saving today's day and week marks the reward as taken.
        Assert.False(HelperClass.IsDailyRewardPossible());
        SavedData.Inst.SaveDayOfWeek(now.AddDays(-1).Day, 0, now.AddDays(-1).DayOfWeek);
        // A saved yesterday makes the reward possible again and resets daily_reward_count from 3
        // to 0.
        SavedData.Inst._game_stat.daily_reward_count = 3;
        Assert.True(HelperClass.IsDailyRewardPossible());
        Assert.Equal(0, SavedData.Inst._game_stat.daily_reward_count);
        // The same weekday a week earlier still counts as another day, because the day number
        // differs.
        SavedData.Inst.SaveDayOfWeek(now.AddDays(-7).Day, 0, now.DayOfWeek);
        Assert.True(HelperClass.IsDailyRewardPossible());
    }

    [Fact]
    public void HelperClass_part_names_follow_the_upgrade_count()
    {
        Play.Start();
        HeroStat hero = SavedData.Inst.GetCurSelectedHeroStat();
        hero.weapon_stat_point = 3;
        // For weapons and armor, 3 and 5 points give tier 1, 6 gives tier 2 and 99 gives tier 3.
        // For a PVP enemy, 11 gives tier 3 and 0 gives tier 1.
        Assert.Equal("fighter_sword_1", HelperClass.GetWeaponPartsName("weapon_fighter"));
        hero.weapon_stat_point = 5;
        Assert.Equal("fx_fighter_sword_1", HelperClass.GetWeaponPartsEffectName("weapon_fighter"));
        hero.weapon_stat_point = 6;
        Assert.Equal("fighter_sword_2", HelperClass.GetWeaponPartsName("weapon_fighter"));
        hero.armor_stat_point = 99;
        Assert.Equal("fighter_hair_3", HelperClass.GetArmorPartsName("equip_fighter", EQUIP_PART_TYPE.HAIR));
        var enemy = new net_common.ST_Hero_Info { weapon_stat_point = 11, armor_stat_point = 0 };
        Assert.Equal("fighter_sword_3", HelperClass.GetPVPWeaponPartsName("weapon_fighter", enemy));
        Assert.Equal("fighter_up_1", HelperClass.GetPVPArmorPartsName("equip_fighter", EQUIP_PART_TYPE.UP, enemy));
    }

    [Fact]
    public void HelperClass_pet_cost_stage_indexes_and_texts()
    {
        Play.Start();
        Assert.Equal(300, HelperClass.GetPetCost(3));
        StaticClass_InGame.DIFFICULTY_INDEX = 1;
        StaticClass_InGame.MAP_INDEX = 2;
        // Worked: difficulty 1 × 600 + map 2 × 100 + stage 7 = 807.
        Assert.Equal(1 * 600 + 200 + 7, HelperClass.GetSelectedStageByStageInput(7));
        SavedData.Inst._game_stat.current_difficulty_index = 2;
        SavedData.Inst._game_stat.current_map_index_h = 1;
        SavedData.Inst._game_stat.current_stage_index_h = 4;
        // The same scale applies to the saved indexes: 2 × 600 + 1 × 100 + 4 = 1304, and the
        // by-input form agrees.
        Assert.Equal(1304, HelperClass.GetCurrentStageToConvertedTotalStageIndex());
        Assert.Equal(1304, HelperClass.GetCurrentStageToConvertedTotalStageIndexByInput(2, 1, 4));
        Assert.Equal(HelperClass.GetText(ENUM_TEXT.id_text_game_win), HelperClass.GetText("id_text_game_win"));
        SavedData.Inst._user_stat.spirit_count = 777;
        // Refreshes the lobby's spirit label from the saved count.
        HelperClass.Refresh_Get_Item(ITEM_TYPE.SPIRIT);
        Assert.Equal("777", Play.Label("lb_spirit").text);
    }

    [Fact]
    public void SavedData_level_up_at_index_4_grants_100_spirit_with_a_toast()
    {
        Play.Start();
        // Going from index 3 to 4 pays 100 spirit with a toast. The next level-up, 4 to 5, pays
        // nothing, so the bonus belongs to reaching index 4.
        SavedData.Inst._cur_selected_hero.level_index = 3;
        SavedData.Inst._cur_selected_hero.exp = 50;
        int spirit = SavedData.Inst._user_stat.spirit_count;
        SavedData.Inst.LevelUp();
        Assert.Equal(4, SavedData.Inst._cur_selected_hero.level_index);
        Assert.Equal(0, SavedData.Inst._cur_selected_hero.exp);
        Assert.Equal(spirit + 100, SavedData.Inst._user_stat.spirit_count);
        Assert.Contains("100", Play.Label("lb_toast").text);
        SavedData.Inst.LevelUp();
        Assert.Equal(spirit + 100, SavedData.Inst._user_stat.spirit_count);
    }

    [Fact]
    public void SavedData_items_enchant_boss_counts()
    {
        Play.Start();
        foreach (ITEM_TYPE type in new[] { ITEM_TYPE.ELEMENTAL_FIRE, ITEM_TYPE.ELEMENTAL_WIND, ITEM_TYPE.ELEMENTAL_EARTH, ITEM_TYPE.ELEMENTAL_WATER })
        {
            // Cleared before each add, so the check shows that every elemental type sets the
            // new-bag flag.
            NewCheckManager.Inst.IsNewBag = false;
            SavedData.Inst.AddItem(type, 2);
            Assert.Equal(2, SavedData.Inst.GetInvenItemCount(type));
            Assert.True(NewCheckManager.Inst.IsNewBag);
        }
        SavedData.Inst.AddItem(ITEM_TYPE.PET_3, 1);
        // Adding a pet item raises its level rather than an inventory count.
        Assert.Equal(1, SavedData.Inst._user_stat.pet_3_level);

        SavedData.Inst.AddStatEnchantCount(1);
        SavedData.Inst.MinusStatEnchantCount();
        // One add and two subtractions end at 0, not -1.
        SavedData.Inst.MinusStatEnchantCount();
        Assert.Equal(0, SavedData.Inst._hero_stat_1.stat_enchant_count);

        StaticClass_InGame.BOSS_STAGE_NUM = 4;
        SavedData.Inst.BossStageChallenge();
        SavedData.Inst.BossStageChallenge();
        SavedData.Inst.BossStageClear();
        // Counts are kept per boss stage: two challenges and one clear on stage 4, none on stage
        // 5.
        Assert.Equal(2, SavedData.Inst.GetBossChallengeCount());
        Assert.Equal(1, SavedData.Inst.GetBossClearCount());
        StaticClass_InGame.BOSS_STAGE_NUM = 5;
        Assert.Equal(0, SavedData.Inst.GetBossClearCount());
    }

    [Fact]
    public void Hero_menu_buttons_select_and_enable()
    {
        Play.Start();
        Transform skill = node("btn_skill", null, typeof(UISprite), typeof(UIButton));
        node("halo", skill, typeof(UISprite));
        var skill_btn = new Menu_Hero_SkillBtn(skill);
        // Select toggles only the halo child's sprite, while ChangeNguiButtonSprite sets the
        // sprite on the button node itself.
        skill_btn.Select(false);
        Assert.False(skill.Find("halo").GetComponent<UISprite>().enabled);
        skill_btn.Select(true);
        Assert.True(skill.Find("halo").GetComponent<UISprite>().enabled);
        skill_btn.ChangeNguiButtonSprite("skill_icon_2");
        Assert.Equal("skill_icon_2", skill.GetComponent<UISprite>().spriteName);

        Transform stat = node("btn_stat", null, typeof(UISprite), typeof(UIButton));
        UISprite arrow = node("arrow", stat, typeof(UISprite), typeof(TweenScale)).GetComponent<UISprite>();
        var stat_btn = new Menu_Hero_Stat_Btn(stat);
        // EnableBtn switches the UIButton and the arrow sprite together; enabling also sets the
        // arrow to arrow_gold.
        stat_btn.EnableBtn(false);
        Assert.False(stat.GetComponent<UIButton>().isEnabled);
        Assert.False(arrow.enabled);
        stat_btn.EnableBtn(true);
        Assert.True(stat.GetComponent<UIButton>().isEnabled);
        Assert.True(arrow.enabled);
        Assert.Equal("arrow_gold", arrow.spriteName);
    }

    [Fact]
    public void Outline_width_follows_the_camera_size()
    {
        Play.Start();
        var go = new GameObject("outlined");
        Renderer renderer = go.AddComponent<Renderer>();
        go.AddComponent<OrthgralOutline>();
        // The outline width is 0.2 times the orthographic size: 10 gives 2 and 5 gives 1, checked
        // to three decimals after a short wait.
        Camera.main.orthographicSize = 10f;
        Play.Wait(0.1f);
        Assert.Equal(2f, renderer.material.GetFloat("_Outline"), 3);
        Camera.main.orthographicSize = 5f;
        Play.Wait(0.1f);
        Assert.Equal(1f, renderer.material.GetFloat("_Outline"), 3);
    }
}
