/*
 * Builds the daily event popup. On wake it finds its widgets and registers a single tab. It then
 * marks the current weekday by hiding that day's dark overlay and showing that day's description.
 * Each show rebuilds five list entries cloned from a template row, then lays out the grid and
 * resets the scroll after short delays. Day buttons swap the description text, and the close
 * button removes the popup.
 */
using UnityEngine;
using System;
using System.Linq;
using System.Collections.Generic;
using DevelopeCommon;

public class Menu_MainMenu_Event : Menu
{

	private UIScrollView	_scroll_view;
	private UIGrid			_grid;
	/// <summary>
	/// Template row that DoShow clones; its parent receives the clones, and it is hidden once they
	/// are made.
	/// </summary>
	private Transform		_scroll_companion_item;
	private UILabel			_event_desc;

	/// <summary>
	/// Dark overlays for days one to seven, Monday first; the one left hidden marks today.
	/// </summary>
	private UISprite		_sp_1_day_dark;
	private UISprite		_sp_2_day_dark;
	private UISprite		_sp_3_day_dark;
	private UISprite		_sp_4_day_dark;
	private UISprite		_sp_5_day_dark;
	private UISprite		_sp_6_day_dark;
	private UISprite		_sp_7_day_dark;

	/// <summary>
	/// Clones made by the last DoShow, kept so the next DoShow can destroy them before making new
	/// ones.
	/// </summary>
	List<GameObject> 		_scroll_list_item = new List<GameObject>();
	/// <summary>
	/// Tabs toggled by ShowTab; DoAwake adds only one, so that one is always the selected tab.
	/// </summary>
	List<Menu_Event_Tab> 	_list_menu_event_tab = new List<Menu_Event_Tab>();
	

	protected override void DoAwake()
	{
		_scroll_view 		= DevCommon.FindHierachyTmByNameEquals(_transform, "scroll_view").GetComponent<UIScrollView>();
		_grid 				= DevCommon.FindHierachyTmByNameEquals(_transform, "grid").GetComponent<UIGrid>();
		_scroll_companion_item	= DevCommon.FindHierachyTmByNameEquals(_scroll_view.transform, "item_root");
		_event_desc			= DevCommon.FindHierachyTmByNameEquals(_transform, "event_desc").GetComponent<UILabel>();

		_sp_1_day_dark		= DevCommon.FindHierachyTmByNameEquals(_transform, "btn_1_day_dark").GetComponent<UISprite>();
		_sp_2_day_dark		= DevCommon.FindHierachyTmByNameEquals(_transform, "btn_2_day_dark").GetComponent<UISprite>();
		_sp_3_day_dark		= DevCommon.FindHierachyTmByNameEquals(_transform, "btn_3_day_dark").GetComponent<UISprite>();
		_sp_4_day_dark		= DevCommon.FindHierachyTmByNameEquals(_transform, "btn_4_day_dark").GetComponent<UISprite>();
		_sp_5_day_dark		= DevCommon.FindHierachyTmByNameEquals(_transform, "btn_5_day_dark").GetComponent<UISprite>();
		_sp_6_day_dark		= DevCommon.FindHierachyTmByNameEquals(_transform, "btn_6_day_dark").GetComponent<UISprite>();
		_sp_7_day_dark		= DevCommon.FindHierachyTmByNameEquals(_transform, "btn_7_day_dark").GetComponent<UISprite>();

		// The tab reports its own object to OnTabclick when pressed, which passes it on to
		// ShowTab.
		_list_menu_event_tab.Add(new Menu_Event_Tab(DevCommon.FindHierachyTmByNameEquals(_transform, "btn_day_event"),
												   DevCommon.FindHierachyTmByNameEquals(_transform, "tab_day_event"),
												   OnTabclick));
		ShowTab(_list_menu_event_tab[0].GetGameObject());

		// Every overlay is turned on first so that only today's is off afterward; on a Wednesday,
		// for example, only _sp_3_day_dark is hidden and the daily03 text is shown.
		_sp_1_day_dark.gameObject.SetActive(true);
		_sp_2_day_dark.gameObject.SetActive(true);
		_sp_3_day_dark.gameObject.SetActive(true);
		_sp_4_day_dark.gameObject.SetActive(true);
		_sp_5_day_dark.gameObject.SetActive(true);
		_sp_6_day_dark.gameObject.SetActive(true);
		_sp_7_day_dark.gameObject.SetActive(true);
		// DateTime.Now is the device's local time, and the day is read only here at wake, so later
		// shows keep the same highlighted day.
		DateTime date = DateTime.Now;
		switch(date.DayOfWeek)
		{
		case DayOfWeek.Monday:	
			_sp_1_day_dark.gameObject.SetActive(false); 
			_event_desc.text = HelperClass.GetText(ENUM_TEXT.id_text_daily01_desc);
			break;
		case DayOfWeek.Tuesday:	
			_sp_2_day_dark.gameObject.SetActive(false); 
			_event_desc.text = HelperClass.GetText(ENUM_TEXT.id_text_daily02_desc);
			break;
		case DayOfWeek.Wednesday:	
			_sp_3_day_dark.gameObject.SetActive(false); 
			_event_desc.text = HelperClass.GetText(ENUM_TEXT.id_text_daily03_desc);
			break;
		case DayOfWeek.Thursday:	
			_sp_4_day_dark.gameObject.SetActive(false); 
			_event_desc.text = HelperClass.GetText(ENUM_TEXT.id_text_daily04_desc);
			break;
		case DayOfWeek.Friday:		
			_sp_5_day_dark.gameObject.SetActive(false); 
			_event_desc.text = HelperClass.GetText(ENUM_TEXT.id_text_daily05_desc);
			break;
		case DayOfWeek.Saturday:	
			_sp_6_day_dark.gameObject.SetActive(false); 
			_event_desc.text = HelperClass.GetText(ENUM_TEXT.id_text_daily06_desc);
			break;
		case DayOfWeek.Sunday:		
			_sp_7_day_dark.gameObject.SetActive(false); 
			_event_desc.text = HelperClass.GetText(ENUM_TEXT.id_text_daily07_desc);
			break;
		}
	}

	private void Delayed_SetDragAmount(DelayParam obj)
	{
	}

	protected override void DoShow()
	{
		// Unity's Destroy takes effect at the end of the frame, so the old clones can still sit
		// under the grid until then; the delayed Reposition below runs after they are gone.
		for(int i=0; i<_scroll_list_item.Count; i++)
			Destroy(_scroll_list_item[i]);
		_scroll_list_item.Clear();

		// Clones are named scroll_item0 to scroll_item4 and parented beside the template, with
		// their scale reset to one.
		for(int i=0; i<5; i++)
		{
			Transform item_trans = DevCommon.InstantiateFromMemory(_scroll_companion_item, 
															string.Format("scroll_item{0}",i),
															Vector3.zero, Quaternion.identity, 
															_scroll_companion_item.parent);
			item_trans.localScale = Vector3.one;
			_scroll_list_item.Add(item_trans.gameObject);
		}
		_scroll_companion_item.gameObject.SetActive(false);

		DelayFunCallScale.Inst.CallBack(0.01f, new DelayParam(),
		(DelayParam param)=>{
			_grid.Reposition();
		});
		// The 0.1 second delay comes after the 0.01 second reposition, so the scroll is reset
		// against the laid-out grid.
		DelayFunCallScale.Inst.CallBack(0.1f, new DelayParam(),
		(DelayParam param)=>{
			_scroll_view.SetDragAmount(0f, 0f, false);
		});
	}

	protected override void DoStart()
	{
		
	}

	protected override void DoUpdate()
	{

	}

	private void OnTabclick(GameObject obj)
	{
		ShowTab(obj);
	}
	
	/// <summary>
	/// Selects the tab whose object equals obj and deselects every other; an obj that matches no
	/// tab leaves all of them deselected.
	/// </summary>
	private void ShowTab(GameObject obj)
	{
		for(var i=0; i<_list_menu_event_tab.Count; i++)
		{
			if(_list_menu_event_tab[i].GetGameObject() == obj)
			{
				_list_menu_event_tab[i].Select(true);
			}
			else
			{
				_list_menu_event_tab[i].Select(false);
			}
		}
	}

	/// <summary>
	/// Buttons are matched by object name; the day buttons change only the description and leave
	/// the overlays as DoAwake set them.
	/// </summary>
	protected override void DoOnButtonUp(GameObject go)
	{
		if(go.name.Equals("btn_close"))
		{
			MainGame.Inst.RemovePopup();
			Show(false, 0.3f);
		}
		if(go.name.Equals("btn_1_day"))		_event_desc.text = HelperClass.GetText(ENUM_TEXT.id_text_daily01_desc);
		if(go.name.Equals("btn_2_day"))		_event_desc.text = HelperClass.GetText(ENUM_TEXT.id_text_daily02_desc);
		if(go.name.Equals("btn_3_day"))		_event_desc.text = HelperClass.GetText(ENUM_TEXT.id_text_daily03_desc);
		if(go.name.Equals("btn_4_day"))		_event_desc.text = HelperClass.GetText(ENUM_TEXT.id_text_daily04_desc);
		if(go.name.Equals("btn_5_day"))		_event_desc.text = HelperClass.GetText(ENUM_TEXT.id_text_daily05_desc);
		if(go.name.Equals("btn_6_day"))		_event_desc.text = HelperClass.GetText(ENUM_TEXT.id_text_daily06_desc);
		if(go.name.Equals("btn_7_day"))		_event_desc.text = HelperClass.GetText(ENUM_TEXT.id_text_daily07_desc);
	}
}
