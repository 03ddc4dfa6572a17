/*
 * Keeps a pool of effect objects. Prefabs are read once per name from a bundle in StreamingAssets
 * and cached. GetFx returns an inactive clone of that name, or instantiates a new inactive one
 * under this manager. The caller starts it with FxMakerController.Play. Its Stop deactivates it
 * and reparents it here, which makes it available to GetFx again. RecycleAll stops every live
 * pooled effect. Inst is assigned in Awake, so other objects must not use it before then.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// 이펙트 풀: 번들 ab_inst_fx 의 뷰를 "<이름>(Clone)" 으로 복제해 재사용한다
public class FxEffectManager : MonoBehaviour
{
    public static FxEffectManager Inst { get; private set; }

    Dictionary<string, GameObject> _dic_prefab = new Dictionary<string, GameObject>();
    List<FxMakerController> _list_fx = new List<FxMakerController>();

    void Awake()
    {
        Inst = this;
    }

    public IEnumerator Load(string asset_bundle_name, string fx_name, Action callback)
    {
        getPrefab(asset_bundle_name, fx_name);
        yield return null;
        if (callback != null)
            callback();
    }

    GameObject getPrefab(string asset_bundle_name, string fx_name)
    {
        GameObject prefab;
        // The cache key is fx_name alone, so the same name asked for from two bundles returns
        // whichever prefab was loaded first.
        if (_dic_prefab.TryGetValue(fx_name, out prefab) == false)
        {
            AssetBundle bundle = AssetBundle.LoadFromFile(Application.streamingAssetsPath + "/" + asset_bundle_name);
            prefab = bundle.LoadAsset<GameObject>(fx_name);
            bundle.Unload(false);
            _dic_prefab.Add(fx_name, prefab);
        }
        return prefab;
    }

    // 멈춰 있는 이펙트 하나 (Play 로 시작)
    public FxMakerController GetFx(string fx_name)
    {
        string clone_name = fx_name + "(Clone)";
        // "!x" uses Unity's null test to drop pooled effects whose objects were destroyed, before
        // the search touches them.
        _list_fx.RemoveAll(x => !x);
        FxMakerController fx = _list_fx.Find(x => x.name == clone_name && x.gameObject.activeSelf == false);
        if (fx == null)
        {
            GameObject go = Instantiate(getPrefab("ab_inst_fx", fx_name), transform);
            go.name = clone_name;
            go.SetActive(false);
            fx = go.GetComponent<FxMakerController>();
            if (fx == null)
                fx = go.AddComponent<FxMakerController>();
            _list_fx.Add(fx);
        }
        return fx;
    }

    public void RecycleAll()
    {
        _list_fx.RemoveAll(x => !x);
        foreach (FxMakerController fx in _list_fx)
            fx.Stop(true);
    }
}
