/*
 * Each frame, finds the first effect in PROPERTIES that the living main hero has. Only when that
 * index changes does it switch the previous warning off and the new one on. PROPERTIES and TYPES
 * are parallel arrays, so DISARM at index 2 shows the silence warning.
 */
using System;
using UnityEngine;

// HeroMain 이 디버프에 걸려 있는 동안 HUD 경고(Menu_Game.Debuff_Warning)를 켠다
public class DebuffManager : MonoBehaviour
{
    public enum debuff_type
    {
        invinc,
        poison,
        fire,
        silence,
        slow,
        stun,
    }

    static readonly STATUS_EFFECT_PROPERTY[] PROPERTIES = { STATUS_EFFECT_PROPERTY.STUN, STATUS_EFFECT_PROPERTY.POISON, STATUS_EFFECT_PROPERTY.DISARM, STATUS_EFFECT_PROPERTY.SLOW };
    static readonly debuff_type[] TYPES = { debuff_type.stun, debuff_type.poison, debuff_type.silence, debuff_type.slow };

    public static DebuffManager Inst { get; private set; }

    int _cur_index = -1;

    void Awake()
    {
        Inst = this;
    }

    void Update()
    {
        Menu_Game menu = MainGame.Inst && MainGame.Inst._state_game ? MainGame.Inst._state_game.GetMenuGame() : null;
        Hero hero = menu ? MainGame.Inst.HeroMain : null;
        // Array order sets priority, so a stunned and poisoned hero shows only stun. With no menu
        // or hero, or a dead hero, the index is -1, which clears the warning.
        int index = hero && hero.GetHeroState() != HERO_STATE.DIE ? Array.FindIndex(PROPERTIES, p => hero.IsStatusEffect(p)) : -1;
        if (index == _cur_index)
            return;
        if (menu && _cur_index >= 0)
            menu.Debuff_Warning(TYPES[_cur_index], false);
        if (menu && index >= 0)
            menu.Debuff_Warning(TYPES[index], true);
        _cur_index = index;
    }
}
