/*
 * Creates head UI objects from the ui_head view under UI layer 2 and tracks them in a list that
 * Remove shrinks. RecycleAll recycles every tracked one.
 */
using System.Collections.Generic;
using UnityEngine;

// 머리 위 UI 를 ui_head 뷰로 만들어 UI Root_Layer2 아래에 둔다
public class HeadUI : MonoBehaviour
{
	public static HeadUI Inst { get; private set; }

	GameObject _prefab;
	List<HeadUIObj> _list_obj = new List<HeadUIObj>();

	void Awake()
	{
		Inst = this;
	}

	public HeadUIObj GetAvailable(Transform target_tm, HeadUI_Type type)
	{
		// The view is loaded once and kept. Unload(false) frees the bundle but keeps the loaded
		// prefab.
		if (_prefab == null)
		{
			AssetBundle bundle = AssetBundle.LoadFromFile(Application.streamingAssetsPath + "/ab_inst_ui");
			_prefab = bundle.LoadAsset<GameObject>("ui_head");
			bundle.Unload(false);
		}
		GameObject obj = Object.Instantiate(_prefab, MainGame.Inst._ui_root_layer_2.transform);
		Transform owner_tm = target_tm;
		// Climbs to the nearest ancestor with a MonsterBase, or to the top, so the name reads
		// "head_{type}_{owner name}".
		while (owner_tm.parent != null && owner_tm.GetComponent<MonsterBase>() == null)
		{
			owner_tm = owner_tm.parent;
		}
		obj.name = string.Format("head_{0}_{1}", type, owner_tm.name);
		obj.SetActive(true);
		HeadUIObj head_ui_obj = obj.AddComponent<HeadUIObj>();
		head_ui_obj.Set(target_tm, type);
		_list_obj.Add(head_ui_obj);
		return head_ui_obj;
	}

	public void Remove(HeadUIObj head_ui_obj)
	{
		_list_obj.Remove(head_ui_obj);
	}

	public void RecycleAll()
	{
		// Iterates a copy, so the loop stays valid if recycling removes entries through Remove.
		foreach (HeadUIObj head_ui_obj in _list_obj.ToArray())
		{
			head_ui_obj.Recycle();
		}
	}
}
