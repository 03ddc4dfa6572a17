/*
 * Shows the player-versus-player menu: each time it is shown it connects to the PvP server,
 * requests the weekly ranking data and fills labels and a scrolling rank list from the reply.
 * DoAwake caches the widgets, DoShow starts the network requests, and refreshUI rebuilds the list
 * from the result. When the start button is pressed, the class connects again and asks to enter a
 * match. On success it stores both returned hero infos, switches the game mode to PvP and uses up
 * one PvP attempt.
 */
using UnityEngine;

using System;
using System.Collections.Generic;

public class Menu_MainMenu_PvP : Menu
{

	private StateMainMenu _state_main_menu;
	private UIScrollView _scroll_view;
	private UIGrid _grid;

	/// <summary>
	/// Template row found under the scroll view. It is hidden in DoAwake and cloned once for each
	/// ranking entry.
	/// </summary>
	private Transform _scroll_companion_item;

	/// <summary>
	/// Rows built by the last refreshUI. They are deleted and cleared at the start of the next
	/// refresh so that rows never pile up.
	/// </summary>
	private List<Rank_Item> _list_rank_item = new List<Rank_Item>();

	/// <summary>
	/// Static, so it belongs to the type rather than this menu instance. It is refilled on each
	/// refreshUI.
	/// </summary>
	public static List<net_common.ST_PvP_Info.ST_PvP_Reward> _list_pvp_reward = new List<net_common.ST_PvP_Info.ST_PvP_Reward>();

	private UILabel _lb_my_level;
	private UILabel _lb_my_id;
	private UILabel _lb_my_point;

	private UILabel _lb_my_rank;

	private UISprite _sp_my_rank;

	private UILabel _lb_win_lose;

	private UILabel _lb_pvp_point;

	private UILabel _lb_pvp_count;

	protected override void DoAwake()
	{

		_scroll_view = DevelopeCommon.DevCommon.FindHierachyTmByNameEquals(_transform, "scroll_view").GetComponent<UIScrollView>();
		_grid = DevelopeCommon.DevCommon.FindHierachyTmByNameEquals(_transform, "grid").GetComponent<UIGrid>();
		_scroll_companion_item = DevelopeCommon.DevCommon.FindHierachyTmByNameEquals(_scroll_view.transform, "item_root");
		_scroll_companion_item.gameObject.SetActive(false);

		_lb_my_level = base.transform.Find("rank/item/lb_my_level").gameObject.GetComponent<UILabel>();
		_lb_my_id = base.transform.Find("rank/item/lb_my_id").gameObject.GetComponent<UILabel>();
		_lb_my_point = base.transform.Find("rank/item/lb_my_point").gameObject.GetComponent<UILabel>();

		// The rank number label sits under the rank sprite. The switch in refreshUI hides or shows
		// it depending on the player's ranking.
		_lb_my_rank = base.transform.Find("rank/item/rank/Sprite/Label").gameObject.GetComponent<UILabel>();
		_sp_my_rank = base.transform.Find("rank/item/rank/Sprite").gameObject.GetComponent<UISprite>();

		_lb_pvp_point = base.transform.Find("Text_Box/Point").gameObject.GetComponent<UILabel>();
		_lb_win_lose = base.transform.Find("Text_Box/Count").gameObject.GetComponent<UILabel>();
		_lb_pvp_count = base.transform.Find("Text_Box2/Count").gameObject.GetComponent<UILabel>();
	}

	protected override void DoStart()
	{
	}

	protected override void DoShow()
	{
		// The connection result and the info request both arrive in callbacks. The UI is only
		// filled once both succeed, and either failure shows the same entry-error toast.
		PVPClient.Inst.Connect("203.0.113.10", 14003, "PVP_SERVER_KEY", delegate (bool ret_bool)
		{
			if (ret_bool)
			{
				PVPClient.Inst.ReqPVPInfo(delegate (bool ret_bool2, net_common.ST_PvP_Info result_pvp_info)
				{
					if (ret_bool2)
					{
						DevelopeCommon.DevDebug.LogDevice("PVP 정보");
						refreshUI(result_pvp_info);
					}
					else
					{
						ToastMessage.Inst.Open(string.Empty, HelperClass.GetText(ENUM_TEXT.id_text_pvp_enter_error), true);
						DevelopeCommon.DevDebug.LogDevice("PVP 정보 실패");
					}
				});
			}
			else
			{
				ToastMessage.Inst.Open(string.Empty, HelperClass.GetText(ENUM_TEXT.id_text_pvp_enter_error), true);
				DevelopeCommon.DevDebug.LogDevice("PVP 서버 연결 실패");
			}
		});
	}

	/// <summary>
	/// Rebuilds the whole screen from one server reply: remaining attempts, the player's own weekly
	/// rank, points and record, the ranking rows, and the reward list.
	/// </summary>
	private void refreshUI(net_common.ST_PvP_Info result_pvp_info)
	{
		// Shows the remaining attempts against a fixed 10, e.g. "3/10".
		_lb_pvp_count.text = PvPCountManager.Inst.GetCount().ToString() + "/10";

		for (int ii = 0; ii < _list_rank_item.Count; ii++)
		{
			_list_rank_item[ii].Delete();
		}
		_list_rank_item.Clear();

		_lb_my_level.text = "Lv." + result_pvp_info.week_my_rank.max_level.ToString();
		_lb_my_id.text = result_pvp_info.week_my_rank.user_id;
		_lb_my_point.text = result_pvp_info.week_my_rank.pvp_point.ToString();
		_lb_my_rank.text = result_pvp_info.week_my_rank.ranking.ToString();
		// Rankings 1 to 3 swap in a medal sprite and hide the number. Any other value, e.g. 7,
		// uses the box sprite with "7" shown.
		switch (result_pvp_info.week_my_rank.ranking)
		{
			case 1:
				_sp_my_rank.spriteName = "rank1";
				_lb_my_rank.gameObject.SetActive(false);
				break;
			case 2:
				_sp_my_rank.spriteName = "rank2";
				_lb_my_rank.gameObject.SetActive(false);
				break;
			case 3:
				_sp_my_rank.spriteName = "rank3";
				_lb_my_rank.gameObject.SetActive(false);
				break;
			default:
				_sp_my_rank.spriteName = "Popup_Inventory_02_box";
				_lb_my_rank.gameObject.SetActive(true);
				break;
		}

		var pvp_point = result_pvp_info.pvp_point;
		var win = result_pvp_info.win;
		var lose = result_pvp_info.lose;

		_lb_pvp_point.text = pvp_point.ToString();
		_lb_win_lose.text = string.Format(HelperClass.GetText(ENUM_TEXT.id_text_pvp_menu_record), win, lose);

		// The row count comes from RankCount, not from the ranklist length.
		int count = result_pvp_info.RankCount;
		for (int ii = 0; ii < count; ii++)
		{
			var rank = result_pvp_info.ranklist[ii].ranking;
			var rank_pvp_point = result_pvp_info.ranklist[ii].pvp_point;
			var id = result_pvp_info.ranklist[ii].user_id;
			var level = result_pvp_info.ranklist[ii].max_level;

			// Each clone is named scroll_item0, scroll_item1 and so on. It is given the template's
			// parent so that the grid lays it out.
			Transform item_trans = DevelopeCommon.DevCommon.InstantiateFromMemory(_scroll_companion_item, string.Format("scroll_item{0}", ii), Vector3.zero, Quaternion.identity, _scroll_companion_item.parent);
			item_trans.localScale = Vector3.one;
			Rank_Item rank_item = new Rank_Item(item_trans, this);
			rank_item.SetData(level.ToString(), id, rank_pvp_point.ToString(), rank);

			_list_rank_item.Add(rank_item);
		}

		_list_pvp_reward.Clear();

		// Copies exactly eight rewards field by field into the static list, whatever the size of
		// rewardlist.
		for (int ii = 0; ii < 8; ii++)
		{
			net_common.ST_PvP_Info.ST_PvP_Reward reward = new net_common.ST_PvP_Info.ST_PvP_Reward();
			reward.id = result_pvp_info.rewardlist[ii].id;
			reward.reward_count = result_pvp_info.rewardlist[ii].reward_count;
			reward.reward_type = result_pvp_info.rewardlist[ii].reward_type;
			reward.value = result_pvp_info.rewardlist[ii].value;
			reward.value_type = result_pvp_info.rewardlist[ii].value_type;

			_list_pvp_reward.Add(reward);
		}

		// Reposition lays out the new rows. Resetting the drag amount to zero, which moves the
		// view back to its start, is queued through a short delayed callback rather than done
		// straight away.
		_grid.Reposition();
		DevelopeCommon.DelayFunCallScale.Inst.CallBack(0.001f, default(DevelopeCommon.DelayParam), delegate (DevelopeCommon.DelayParam param)
		{
			_scroll_view.SetDragAmount(0.0f, 0.0f, false);
		}
			);
	}


	protected override void DoUpdate()
	{
	}

	protected override void DoLinkStateToMenu()
	{
		// Binds the owning state so the reward button can open its popup; it is null if the parent
		// is not a StateMainMenu.
		_state_main_menu = _parent_state as StateMainMenu;
	}

	/// <summary>
	/// Buttons are told apart by their GameObject name.
	/// </summary>
	protected override void DoOnButtonUp(GameObject go)
	{
		if (go.name.Equals("btn_close"))
		{
			MainGame.Inst.RemovePopup();
			Show(false, 0.3f);
		}
		else if (go.name.Equals("btn_reward"))
		{
			_state_main_menu.PvPRewardPopup();
		}
		else if (go.name.Equals("btn_pvp_start"))
		{
			AudioController.Play(MainGame.Inst.GetSound("SOUND_EVENT_BTN"));
			ToastMessage.Inst.Open(string.Empty, HelperClass.GetText(ENUM_TEXT.id_text_pvp_enter_start), true);

			// The entering toast is shown before this check. So when offline, a disconnected toast
			// follows it and no PvP connection is tried.
			if (!StaticClass.IS_GAME_SERVER_CONNECTED)
			{
				ToastMessage.Inst.Open(string.Empty, HelperClass.GetText(ENUM_TEXT.id_text_disconnected), true);
				return;
			}

			PVPClient.Inst.Connect("203.0.113.10", 14003, "PVP_SERVER_KEY", delegate (bool ret_bool)
			{
				if (ret_bool)
				{
					PVPClient.Inst.ReqPVPEnter(delegate (bool ret_bool2, net_common.ST_Hero_Info ret_fighter_info, net_common.ST_Hero_Info ret_assassin_info)
					{
						if (ret_bool2)
						{
							// Stores both hero infos from the entry reply for the game state to
							// read after the state change.
							StaticClass_InGame.PVP_FIGHTER_INFO = ret_fighter_info;
							StaticClass_InGame.PVP_ASSASSIN_INFO = ret_assassin_info;

							MainGame.Inst.Game_Mode = GAME_MODE.PVP;
							MainGame.Inst.ChangeState(CONSTANT.STATE_GAME);

							// An attempt is used up only after entry succeeds and the state has
							// changed.
							PvPCountManager.Inst.ConsumCount();
						}
						else
						{
							ToastMessage.Inst.Open(string.Empty, HelperClass.GetText(ENUM_TEXT.id_text_pvp_enter_error), true);
							DevelopeCommon.DevDebug.LogDevice("PVP 입장 실패");
						}
					});
				}
				else
				{
					ToastMessage.Inst.Open(string.Empty, HelperClass.GetText(ENUM_TEXT.id_text_pvp_enter_error), true);
					DevelopeCommon.DevDebug.LogDevice("PVP 서버 연결 실패");
				}
			});

			// The menu hides right away, without waiting for the connection or entry callbacks to
			// return.
			Show(false, 0.3f);
		}
	}

}
