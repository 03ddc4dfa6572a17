/*
 * Pools monsters per obj_id. Spawn reuses a resting instance with that id or instantiates a new
 * one under "World", then places it, activates it and tracks it as active. Recycle deactivates it
 * and moves it back to the pool.
 */
using System.Collections.Generic;
using UnityEngine;

// 몬스터 풀: obj_id 별로 쉬고 있는 인스턴스를 다시 쓴다
public class MonsterManager : MonoBehaviour
{
	public static MonsterManager Inst { get; private set; }

	List<MonsterBase> _list_active = new List<MonsterBase>();
	List<MonsterBase> _list_pool = new List<MonsterBase>();
	Dictionary<string, GameObject> _dic_prefab = new Dictionary<string, GameObject>();
	AssetBundle _bundle;

	void Awake()
	{
		Inst = this;
	}

	// 살아 있는 몬스터
	public List<MonsterBase> GetActiveMonsters()
	{
		return _list_active.FindAll(m => false == m.IsDead());
	}

	public MonsterBase Spawn(string obj_id, Vector3 pos)
	{
		// Takes the first pooled instance with that id. Init ran when it was made, so reuse skips
		// Init.
		MonsterBase monster = _list_pool.Find(m => m.Obj_Id == obj_id);
		if (monster != null)
		{
			_list_pool.Remove(monster);
			monster.gameObject.SetActive(true);
		}
		else
		{
			GameObject prefab;
			// Prefabs are cached per id, from one monster bundle loaded on first need.
			if (false == _dic_prefab.TryGetValue(obj_id, out prefab))
			{
				if (_bundle == null)
				{
					_bundle = AssetBundle.LoadFromFile(Application.streamingAssetsPath + "/ab_inst_monster");
				}
				prefab = _bundle.LoadAsset<GameObject>(obj_id);
				_dic_prefab.Add(obj_id, prefab);
			}
			GameObject world = GameObject.Find("World") ?? new GameObject("World");
			GameObject obj = Object.Instantiate(prefab, world.transform);
			obj.name = obj_id;
			obj.SetActive(true);
			// The monster table decides between MonsterBoss and MonsterNormal.
			bool is_boss = (MainGame.Inst.GetScriptableObject("monster") as Scriptable_Monster).GetElement(obj_id).is_boss;
			monster = is_boss ? obj.AddComponent<MonsterBoss>() : obj.AddComponent<MonsterNormal>();
			monster.Init(obj_id);
		}
		monster.SetPos(pos);
		monster.SetInstanceStatus(INSTANCE_STATUS.ACTIVE);
		_list_active.Add(monster);
		return monster;
	}

	public void Recycle(MonsterBase monster)
	{
		// Only active monsters are pooled, so recycling one twice adds it to the pool once.
		if (false == _list_active.Remove(monster))
		{
			return;
		}
		monster.SetInstanceStatus(INSTANCE_STATUS.INACTIVE);
		monster.gameObject.SetActive(false);
		_list_pool.Add(monster);
	}

	public void RecycleAll()
	{
		// Iterates a copy because Recycle removes from _list_active.
		foreach (MonsterBase monster in _list_active.ToArray())
		{
			Recycle(monster);
		}
	}
}
