/*
 * Shows one line of stage narration at a time, typing it into a speaker panel one character every
 * 0.07 seconds. StartNarration runs on enable and after each click. It reads the current element
 * from NarrationManager's list for STAGE_NORMAL, shows the player or monster panel, and resets the
 * typing state that DoUpdate advances. The narration buttons stay hidden until the whole line has
 * been typed. Clicking either panel moves NarrationManager to the next index, and once it reports
 * the end the menu closes and the stage starts through MonsterSpawnManager.
 */
using System.Collections.Generic;
using UnityEngine;

public class Menu_Game_Narration : Menu
{
    GameObject _player_back;
    GameObject _monster_back;
    UISprite _sp_player;
    UILabel _lb_player_name;
    UISprite _sp_monster;
    UILabel _lb_monster_name;
    UILabel _lb_player_narration;
    UILabel _lb_monster_narration;

    /// <summary>
    /// Typing state: cur_str_idx counts revealed characters, total_length is the line length, and
    /// word_time is when the last character was revealed.
    /// </summary>
    int cur_str_idx = 0;
    int total_length = 0;
    float word_time = 0.0f;

    TweenScale _player_ts1;
    TweenAlpha _player_ta1;
    TweenScale _monster_ts1;
    TweenAlpha _monster_ta1;

    string cur_word = string.Empty;
    /// <summary>
    /// Points at the narration label of whichever panel StartNarration made visible; DoUpdate
    /// writes into it, so StartNarration must run before the first update.
    /// </summary>
    UILabel cur_lb_narration;

    protected override void DoAwake()
    {
        _player_back = transform.Find("character_back").gameObject;
        _monster_back = transform.Find("villein_back").gameObject;

        _sp_player = transform.Find("character_back/character").GetComponent<UISprite>();
        _lb_player_name = transform.Find("character_back/Label").GetComponent<UILabel>();
        _lb_player_narration = transform.Find("character_back/narration_label").GetComponent<UILabel>();

        _sp_monster = transform.Find("villein_back/villein").GetComponent<UISprite>();
        _lb_monster_name = transform.Find("villein_back/Label").GetComponent<UILabel>();
        _lb_monster_narration = transform.Find("villein_back/narration_label").GetComponent<UILabel>();

        _player_ts1 = transform.Find("character_back/narration_button").GetComponent<TweenScale>();
        _player_ta1 = transform.Find("character_back/narration_button").GetComponent<TweenAlpha>();
        _monster_ts1 = transform.Find("villein_back/narration_button").GetComponent<TweenScale>();
        _monster_ta1 = transform.Find("villein_back/narration_button").GetComponent<TweenAlpha>();
    }

    void Delayed_SetDragAmount(DevelopeCommon.DelayParam obj)
    {
    }

    protected override void DoStart()
    {
    }

    protected override void DoUpdate()
    {
        // One step every 0.07 seconds of Time.time. For a two-letter line, steps 1 and 2 show one
        // and two letters, step 3 shows the buttons, and later steps change nothing because the
        // index only keeps climbing.
        if (word_time + 0.07f < Time.time)
        {
            cur_str_idx++;
            if (cur_str_idx > total_length)
            {
                // Only the first step past the end shows the buttons, so they are activated once
                // per line.
                if (cur_str_idx == total_length + 1)
                {
                    _player_ts1.gameObject.SetActive(true);
                    _player_ta1.gameObject.SetActive(true);
                    _monster_ts1.gameObject.SetActive(true);
                    _monster_ta1.gameObject.SetActive(true);
                }
            }
            else
            {
                cur_lb_narration.text = cur_word.Substring(0, cur_str_idx);
            }

            word_time = Time.time;
        }
    }

    private void OnEnable()
    {
        StartNarration();
    }

    void StartNarration()
    {
        _player_ts1.gameObject.SetActive(false);
        _player_ta1.gameObject.SetActive(false);
        _monster_ts1.gameObject.SetActive(false);
        _monster_ta1.gameObject.SetActive(false);

        List<Scriptable_Stage_narration_Element> list_narration = NarrationManager.Inst.GetNarration_ElementList(StaticClass_InGame.STAGE_NORMAL);
        int narration_index = NarrationManager.Inst.GetNarrationIndex();
        Scriptable_Stage_narration_Element ele = list_narration[narration_index];

        if (ele.is_character == true)
        {
            _player_back.SetActive(true);
            _monster_back.SetActive(false);

            _sp_player.spriteName = ele.character_icon;
            _lb_player_name.text = HelperClass.GetText(ele.character_narration);
            cur_lb_narration = _lb_player_narration;
        }
        else
        {
            _player_back.SetActive(false);
            _monster_back.SetActive(true);

            _sp_monster.spriteName = ele.character_icon;
            _lb_monster_name.text = HelperClass.GetText(ele.character_narration);
            cur_lb_narration = _lb_monster_narration;
        }

        cur_word = HelperClass.GetText(ele.narration);
        total_length = cur_word.Length;
        cur_str_idx = 0;
        // Substring(0, 0) is empty, so the label starts blank and fills in as DoUpdate raises the
        // index.
        cur_lb_narration.text = cur_word.Substring(0, cur_str_idx);
        word_time = Time.time;
    }

    public GameObject Back_Btn_Narration()
    {
        // Advance first, then ask whether narration has ended, so the check is about the line
        // after the one just shown.
        NarrationManager.Inst.SetNextNarrationIndex();
        if (NarrationManager.Inst.IsNarrationEnd() == true)
        {
            this.gameObject.SetActive(false);
            MainGame.Inst._state_game.SetNarration(false);

            MonsterSpawnManager.Inst.Play_Stage(StaticClass_InGame.STAGE_NORMAL);
        }
        else
        {
            _player_ts1.gameObject.SetActive(false);
            _player_ta1.gameObject.SetActive(false);
            _monster_ts1.gameObject.SetActive(false);
            _monster_ta1.gameObject.SetActive(false);

            StartNarration();
        }

        return this.gameObject;
    }

    protected override void DoOnButtonUp(GameObject go)
    {
        // Either panel advances, even while the line is still typing, because only the clicked
        // object's name is checked.
        if (go.name.Equals("character_back") == true)
        {
            Back_Btn_Narration();
        }
        else if (go.name.Equals("villein_back") == true)
        {
            Back_Btn_Narration();
        }
    }
}
