/*
 * Pools projectiles per view id. GetProjectile reuses an inactive clone with the matching name;
 * otherwise it loads the prefab from the bundle once, caches it and adds a new inactive clone. A
 * fired projectile stays out of reuse while active and becomes available again when it hides
 * itself.
 */
using System.Collections.Generic;
using UnityEngine;

// 투사체 풀: 번들 ab_inst_projectile 의 뷰(resource_object_id)를 복제해 재사용한다
public class ProjectileManager : MonoBehaviour
{
    public static ProjectileManager Inst { get; private set; }

    Dictionary<string, GameObject> _dic_prefab = new Dictionary<string, GameObject>();
    List<Projectile> _list_projectile = new List<Projectile>();

    void Awake()
    {
        Inst = this;
    }

    // 멈춰 있는 투사체 하나 (Fire 로 발사)
    public Projectile GetProjectile(string resource_object_id)
    {
        string clone_name = resource_object_id + "(Clone)";
        // Drops pool entries whose objects were destroyed.
        _list_projectile.RemoveAll(x => !x);
        Projectile projectile = _list_projectile.Find(x => x.name == clone_name && x.gameObject.activeSelf == false);
        if (projectile != null)
            return projectile;

        GameObject prefab;
        if (_dic_prefab.TryGetValue(resource_object_id, out prefab) == false)
        {
            AssetBundle bundle = AssetBundle.LoadFromFile(Application.streamingAssetsPath + "/ab_inst_projectile");
            prefab = bundle.LoadAsset<GameObject>(resource_object_id);
            // Unloading with false keeps the loaded prefab usable for later clones.
            bundle.Unload(false);
            _dic_prefab.Add(resource_object_id, prefab);
        }
        GameObject go = Instantiate(prefab, transform);
        go.name = clone_name;
        go.SetActive(false);
        projectile = go.GetComponent<Projectile>();
        if (projectile == null)
            projectile = go.AddComponent<Projectile>();
        _list_projectile.Add(projectile);
        return projectile;
    }
}
