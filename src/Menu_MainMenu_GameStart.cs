/*
 * Drives the popup shown before a normal stage, where the player picks consumable items to use.
 * Each show fills four slots in fixed order, and a slot offers use if the inventory holds its item
 * or buying if it does not. Pressing a slot's button toggles it between use and cancel by renaming
 * the button object. The chosen slot indices are kept so a refresh can restore them. Starting the
 * stage spends one heart; after a delay, it takes one of each chosen item from the inventory and
 * passes their ids on through a shared list.
 */
using UnityEngine;
using System;
using System.Linq;
using System.Collections.Generic;
using DevelopeCommon;

/// <summary>
/// One slot's icon, description and action button; the button type sets the slot's look and its
/// button's name, which the menu reads back in DoOnButtonUp.
/// </summary>
public class ItemInGameStart
{
	private UISprite		_item_icon;
	private UILabel 		_item_desc;
	private UIButton 		_btn_use;

	private string 			_consume_item_id;
	private ITEM_INGAME_BTN_TYPE _btn_type;

	public ItemInGameStart(Transform parent)
	{
		_item_icon	= DevCommon.FindHierachyTmByNameEquals(parent, "sp_icon").GetComponent<UISprite>();
		_item_desc	= DevCommon.FindHierachyTmByNameEquals(parent, "lb_item_desc").GetComponent<UILabel>();
		// Found by name prefix, because the button is renamed between btn_use_ and btn_cancel_ as
		// it is toggled.
		_btn_use	= DevCommon.FindHierachyTmByNameContains(parent, "btn_use_").GetComponent<UIButton>();

		_consume_item_id= string.Empty;
		_btn_type		= ITEM_INGAME_BTN_TYPE.NONE;
		Reset();
	}

	/// <summary>
	/// Hides icon and text but keeps the type and item id; SetData refills them on the next show.
	/// </summary>
	public void Reset()
	{
		_item_icon.enabled 		= false;
		_item_desc.enabled		= false;
		_btn_use.enabled		= true; //오브젝트는 비활성하고 언제나 enabled 해줘서 getcomponent로 모든 버튼 가지고와서 돌릴수있도록
	}

	public void SetData(Scriptable_Item_Element sc_item_element, ITEM_INGAME_BTN_TYPE btn_type)
	{
		_btn_type				= btn_type;
		ChangeBtnType(_btn_type);

		_item_icon.enabled 		= true;
		_item_desc.enabled		= true;
		_item_icon.spriteName	= sc_item_element.icon;
		_item_desc.text			= HelperClass.GetText(sc_item_element.description_key);

		_consume_item_id		= sc_item_element.id;
	}

	/// <summary>
	/// USE and CANCEL swap only the name prefix, so the digits stay, and toggle the glow; btn_use_2
	/// becomes btn_cancel_2 with its glow on. BUY disables the button component and dims the icon
	/// to 30 percent, without renaming.
	/// </summary>
	public void ChangeBtnType(ITEM_INGAME_BTN_TYPE btn_type)
	{
		_btn_type				= btn_type;
		if(_btn_type == ITEM_INGAME_BTN_TYPE.USE)
		{
			_btn_use.gameObject.name = _btn_use.gameObject.name.Replace("btn_cancel_", "btn_use_");
			_btn_use.gameObject.transform.Find("glow").gameObject.SetActive(false);
			_item_icon.color = new UnityEngine.Color(1f,1f,1f);
		}
		if(_btn_type == ITEM_INGAME_BTN_TYPE.CANCEL)
		{
			_btn_use.gameObject.name = _btn_use.gameObject.name.Replace("btn_use_", "btn_cancel_");
			_btn_use.gameObject.transform.Find("glow").gameObject.SetActive(true);
			_item_icon.color = new UnityEngine.Color(1f,1f,1f);
		}
		if(_btn_type == ITEM_INGAME_BTN_TYPE.BUY)
		{
			_btn_use.enabled = false;
			_item_icon.color = new UnityEngine.Color(0.3f,0.3f,0.3f);
		}
	}

	public ITEM_INGAME_BTN_TYPE GetBtnType() { return _btn_type;}
	public string GetConsumeItemID() {return _consume_item_id;}
}

public class Menu_MainMenu_GameStart : Menu
{
	/// <summary>
	/// Set in DoLinkStateToMenu; used to start the stage and open the shop.
	/// </summary>
	private StateMainMenu	_state_main_menu;
	private UILabel 		_stage_num;

	List<ItemInGameStart> 	_list_item_ingame_start = new List<ItemInGameStart>();
	/// <summary>
	/// Slot indices the player marked for use, with no duplicates; cleared on close and on stage
	/// start.
	/// </summary>
	List<int> _list_item_use_index = new List<int>();

	private UIButton 		_btn_free;

	protected override void DoAwake()
	{
		for(int i=0; i<4; i++)
		{
			string name 		= string.Format("item{0}", i);
			Transform tm  		= DevCommon.FindHierachyTmByNameEquals(_transform, name);

			ItemInGameStart item = new ItemInGameStart(tm);
			_list_item_ingame_start.Add(item);
		}

		_btn_free				= DevCommon.FindHierachyTmByNameEquals(_transform, "btn_heart_free").GetComponent<UIButton>();
	}

	private void Delayed_SetDragAmount(DelayParam obj)
	{
		
	}

	protected override void DoStart()
	{
		
	}

	/// <summary>
	/// DoShow resets every slot to USE or BUY, so the marked indices are set to CANCEL again
	/// afterward to keep the player's choices.
	/// </summary>
	protected override void DoRefreshUI(string event_name)
	{
		DoShow();
		for(var i=0; i<_list_item_use_index.Count; i++)
		{
			int index = _list_item_use_index[i];
			_list_item_ingame_start[index].ChangeBtnType(ITEM_INGAME_BTN_TYPE.CANCEL);
		}
	}

	public void BtnActive(bool active)
	{
		_btn_free.enabled = active;
		if(active)
		{
			_btn_free.state = UIButtonColor.State.Normal;
		}
		else
		{
			_btn_free.state = UIButtonColor.State.Disabled;
		}
	}

	protected override void DoShow()
	{
		// The free-heart button is offered only when the player has four hearts or fewer.
		if(SavedData.Inst._user_stat.heart <= 4)
		{
			_btn_free.enabled = true;
			_btn_free.state = UIButtonColor.State.Normal;
		}
		else
		{
			_btn_free.enabled = false;
			_btn_free.state = UIButtonColor.State.Disabled;
		}

		_stage_num		= DevCommon.FindHierachyTmByNameEquals(this.transform, "back").transform.Find("Label").gameObject.GetComponent<UILabel>();
		// STAGE_INDEX is shown one-based, so index 0 is displayed as 1.
		_stage_num.text	= (StaticClass_InGame.STAGE_INDEX + 1).ToString();

		for(var i=0; i<_list_item_ingame_start.Count; i++)
		{
			_list_item_ingame_start[i].Reset();
		}

		Scriptable_Item item 			= MainGame.Inst.GetScriptableObject("item") as Scriptable_Item;
		// Slots are filled in fixed order (exp, grinder, refine kit, spirit), so slot indices 0 to
		// 3 always map to those item types.
		var iIndex 						= 0;
		Scriptable_Item_Element sc_item_exp = item.GetElementByType(ITEM_TYPE.CONSUME_EXP);
	    Scriptable_Item_Element sc_item_grinder = item.GetElementByType(ITEM_TYPE.CONSUME_GRINDER);
	    Scriptable_Item_Element sc_item_refine_kit = item.GetElementByType(ITEM_TYPE.CONSUME_REFINE_KIT);
	    Scriptable_Item_Element sc_item_spirit = item.GetElementByType(ITEM_TYPE.CONSUME_SPIRIT);

		if(SavedData.Inst.GetInvenItemCount(ITEM_TYPE.CONSUME_EXP) > 0)
		{
			_list_item_ingame_start[iIndex++].SetData(sc_item_exp, ITEM_INGAME_BTN_TYPE.USE);
		}
		else
		{
			_list_item_ingame_start[iIndex++].SetData(sc_item_exp, ITEM_INGAME_BTN_TYPE.BUY);
		}

		if(SavedData.Inst.GetInvenItemCount(ITEM_TYPE.CONSUME_GRINDER) > 0)
		{
			_list_item_ingame_start[iIndex++].SetData(sc_item_grinder, ITEM_INGAME_BTN_TYPE.USE);
		}
		else
		{
			_list_item_ingame_start[iIndex++].SetData(sc_item_grinder, ITEM_INGAME_BTN_TYPE.BUY);
		}

		if(SavedData.Inst.GetInvenItemCount(ITEM_TYPE.CONSUME_REFINE_KIT) > 0)
		{
			_list_item_ingame_start[iIndex++].SetData(sc_item_refine_kit, ITEM_INGAME_BTN_TYPE.USE);
		}
		else
		{
			_list_item_ingame_start[iIndex++].SetData(sc_item_refine_kit, ITEM_INGAME_BTN_TYPE.BUY);
		}

		if(SavedData.Inst.GetInvenItemCount(ITEM_TYPE.CONSUME_SPIRIT) > 0)
		{
			_list_item_ingame_start[iIndex++].SetData(sc_item_spirit, ITEM_INGAME_BTN_TYPE.USE);
		}
		else
		{
			_list_item_ingame_start[iIndex++].SetData(sc_item_spirit, ITEM_INGAME_BTN_TYPE.BUY);
		}
	}

	protected override void DoUpdate()
	{

	}

	protected override void DoLinkStateToMenu()
	{
		_state_main_menu 	= _parent_state as StateMainMenu;
	}

	protected override void DoOnButtonUp(GameObject go)
	{
		if(go.name.Equals("btn_close"))
		{
			MainGame.Inst.RemovePopup();
			Show(false, 0.3f);
			_list_item_use_index.Clear();
		}
		else if(go.name.Equals("btn_heart_free"))
		{
			MainGame.Inst.gameObject.GetComponent<UnityAds>().ShowRewardedAd("heart");
		}
		else if(go.name.Equals("btn_normal_stage_start"))
		{
			// If no heart can be spent, the start is abandoned with nothing changed.
			if(!HeartChargeManager.Inst.ConsumHeart(1))
				return;
			HelperClass.PlayUIFx(go, "fx_situation_dark_dot");

			// The items are applied 0.3 seconds later, after the effect plays; that step reads the
			// slots' button types, not _list_item_use_index, so clearing the list right away does
			// not lose the choices.
			DelayFunCallScale.Inst.CallBack(0.3f, new DelayParam(),
			(DelayParam param)=>{
				setUsedConsumeItemList();
				_state_main_menu.Start_Normal_Stage_Game();
			});
			_list_item_use_index.Clear();
		}
		else if(go.name.Contains("btn_use_"))
		{
			// The slot index comes from the digits in the button name and must match the slot's
			// position in _list_item_ingame_start.
			var index = DevCommon.ParseDigit(go.name);
			_list_item_ingame_start[index].ChangeBtnType(ITEM_INGAME_BTN_TYPE.CANCEL);
			go.name = "btn_cancel_" + index;

			if(_list_item_use_index.Contains(index) == false)
				_list_item_use_index.Add(index);
		}
		else if(go.name.Contains("btn_cancel_"))
		{
			var index = DevCommon.ParseDigit(go.name);
			_list_item_ingame_start[index].ChangeBtnType(ITEM_INGAME_BTN_TYPE.USE);
			go.name = "btn_use_" + index;
			_list_item_use_index.Remove(index);
		}
		else if(go.name.Contains("btn_buy_"))
		{
			_state_main_menu.ShowShop(TAB_TYPE.CONSUME);
		}
	}

	/// <summary>
	/// Rebuilds the shared CONSUME_ITEM_LIST from every slot in CANCEL state. For each such slot it
	/// takes one of that item from the inventory. It also adds one count to the daily mission and
	/// one to the achievement for each item.
	/// </summary>
	private void setUsedConsumeItemList()
	{
		StaticClass_InGame.CONSUME_ITEM_LIST.Clear();
		for(var i=0; i<_list_item_ingame_start.Count; i++)
		{
			ItemInGameStart item 	= _list_item_ingame_start[i];
			if(item.GetBtnType() == ITEM_INGAME_BTN_TYPE.CANCEL)
			{
				var item_id 		= item.GetConsumeItemID();
				Scriptable_Item sc 	= MainGame.Inst.GetScriptableObject("item") as Scriptable_Item;
				SavedData.Inst.AddItem(sc.GetElement(item_id).item_type, -1);
				StaticClass_InGame.CONSUME_ITEM_LIST.Add(item_id);
				DailyMission.Inst.AddMissionCount(MISSION_TYPE.CONSUME_ITEM_USE, 1);
				AchievementManager.Inst.AddAchievementCount(MISSION_TYPE.CONSUME_ITEM_USE, 1);
			}
		}
	}
}
