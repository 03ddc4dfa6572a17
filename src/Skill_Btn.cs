/*
 * Skill button built from a hero skill element. It shows the skill icon in every button state and
 * an elemental icon chosen by type. If a "label" child exists, the button tracks a per-battle
 * budget of elementals of that type; otherwise it is an action button with no cost tracking. Use
 * spends the cost from the budget and disables the button once another use would not fit.
 * MinusUsedElemental later deducts what was spent from saved inventory. The fill methods expose
 * the button sprite's fill so the caller can show cooldown progress.
 */
using UnityEngine;

using DevelopeCommon;

public class Skill_Btn
{
    private GameObject _gameobject;
        
    private ITEM_TYPE _elemental_type;    
    private UIButton _btn;
    private UISprite _sp_btn;
    private UISprite _sp_btn_back;    
    private UISprite _sp_lock;
    private UISprite _sp_elemental_icon;

    private UILabel _lb_elemental_count;

    /// <summary>
    /// Budget for this battle: the inventory count capped at 99, or exactly one cost in PVP.
    /// _used_elemental grows by _cost_elemental on each Use.
    /// </summary>
    private int _init_elemental;
    private int _used_elemental;
    private int _cost_elemental;

    private bool _is_action_skill_btn;

    public Skill_Btn(Transform parent, Scriptable_HeroSkill_Element element)
    {
        _gameobject = parent.gameObject;
        _elemental_type = element.elemental_type;

        _btn = parent.GetComponent<UIButton>();
        _sp_btn = parent.GetComponent<UISprite>();
        _sp_btn_back = DevCommon.FindHierachyTmByNameEquals(
            parent, "back").GetComponent<UISprite>();
            
        _sp_lock = DevCommon.FindHierachyTmByNameEquals(
                _sp_btn_back.transform, "lock").GetComponent<UISprite>();

        // The elemental icon child is optional.
        if (DevCommon.FindHierachyTmByNameEquals(parent, "elemental") != null)
        {
            _sp_elemental_icon = DevCommon.FindHierachyTmByNameEquals(
                parent, "elemental").GetComponent<UISprite>();
        }

        if (_elemental_type == ITEM_TYPE.ELEMENTAL_EARTH)
        {
            _sp_elemental_icon.spriteName = "icon_elemental_earth";
        }
        else if (_elemental_type == ITEM_TYPE.ELEMENTAL_FIRE)
        {
            _sp_elemental_icon.spriteName = "icon_elemental_fire";
        }
        else if (_elemental_type == ITEM_TYPE.ELEMENTAL_WATER)
        {
            _sp_elemental_icon.spriteName = "icon_elemental_water";
        }
        else if (_elemental_type == ITEM_TYPE.ELEMENTAL_WIND)
        {
            _sp_elemental_icon.spriteName = "icon_elemental_wind";
        }

        _sp_btn.spriteName = element.icon;
        _sp_btn_back.spriteName = element.icon;
        _btn.normalSprite = element.icon;
        _btn.hoverSprite = element.icon;
        _btn.pressedSprite = element.icon;
        _btn.disabledSprite = element.icon;

        if (DevCommon.FindHierachyTmByNameEquals(parent, "label") != null)
        {
            _lb_elemental_count = DevCommon.FindHierachyTmByNameEquals(
                parent, "label").GetComponent<UILabel>();
        }
    
        if (_lb_elemental_count != null)
        {
            // InGame
            _init_elemental = SavedData.Inst.GetInvenItemCount(_elemental_type);
            _cost_elemental = element.elemental_cost;

            // For example, an inventory of 150 is shown and usable as 99, so at most 99 can be
            // spent and later deducted.
            if (_init_elemental > 99)
            {
                _init_elemental = 99;
            }

            _lb_elemental_count.text = _init_elemental.ToString();

            if (_init_elemental < _cost_elemental)
            {
                _btn.isEnabled = false;            
            }
            // In PVP the budget equals one cost, so the button is enabled whatever the inventory
            // holds. For a positive cost, this allows exactly one use.
            if( MainGame.Inst.Game_Mode == GAME_MODE.PVP)
            {
                _init_elemental = _cost_elemental;
                _btn.isEnabled = true;
                _lb_elemental_count.text = _init_elemental.ToString();
            }
        }
        else
        {
            // Action
            _is_action_skill_btn = true;
        }
    }

    public void EnableButton(bool is_enable)
    {
        // Once the budget cannot cover another use, the button stays disabled whatever the caller
        // asks.
        if (_used_elemental + _cost_elemental > _init_elemental)
        {
            _btn.isEnabled = false;            
        }
        else
        {
            _btn.isEnabled = is_enable;
        }
    }

    public void SkillLock(bool is_lock)
    {
        _sp_lock.gameObject.SetActive(is_lock);
    }

    public void FillAmount(float fill_amount)
    {
        _sp_btn.fillAmount = fill_amount;
    }
    
    public void AddFillAmount(float fill_amount)
    {
        _sp_btn.fillAmount += fill_amount;
    }

    public float GetFillAmount()
    {
        return _sp_btn.fillAmount;
    }

    public void Use()
    {
        if (_is_action_skill_btn == false)
        {
            // Example: budget 10 and cost 3. Uses take _used_elemental 0→3→6→9, and after the
            // third, 9+3 > 10 disables the button with the label showing 1.
            if (_used_elemental + _cost_elemental <= _init_elemental)
            {
                _used_elemental += _cost_elemental;
            }

            if (_used_elemental + _cost_elemental > _init_elemental)
            {
                _btn.isEnabled = false;
            }

            // The label shows the remaining budget, not the raw inventory count.
            _lb_elemental_count.text = (_init_elemental - _used_elemental).ToString();
        }
    }

    /// <summary>
    /// Same test as EnableButton. For action buttons all three counts stay 0, so this always
    /// returns true.
    /// </summary>
    public bool IsOperation()
    {
        if (_used_elemental + _cost_elemental > _init_elemental)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Spending is written to saved inventory as a negative AddItem, and only outside PVP, where
    /// the budget came from inventory.
    /// </summary>
    public void MinusUsedElemental()
    {
        if( MainGame.Inst.Game_Mode != GAME_MODE.PVP)
            SavedData.Inst.AddItem(_elemental_type, -_used_elemental);
    }
}
