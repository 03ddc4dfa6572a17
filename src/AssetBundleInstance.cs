using System;
using System.Collections;
using UnityEngine;

public class AssetBundleInstance : MonoBehaviour
{
    public static AssetBundleInstance Inst { get; private set; }

    void Awake()
    {
        // The last AssetBundleInstance to wake becomes Inst.
        Inst = this;
    }

    // 번들의 뷰를 복제한다 (parent 가 null 이면 씬 루트)
    public static GameObject Load(string asset_bundle_name, string asset_name, Transform parent)
    {
        AssetBundle bundle = AssetBundle.LoadFromFile(Application.streamingAssetsPath + "/" + asset_bundle_name);
        GameObject prefab = bundle.LoadAsset<GameObject>(asset_name);
        // Unload(false) keeps the loaded prefab, so it can still be instantiated. The bundle is
        // reloaded on every call.
        bundle.Unload(false);
        return UnityEngine.Object.Instantiate(prefab, parent);
    }

    // 다음 프레임에 만들어 바로 callback 에 넘긴다 (callback 이 붙이고 채우기 전의 팝업이 씬 루트에 보이지 않게)
    public IEnumerator InstantiateGameObjectAsync(string asset_bundle_name, string asset_name, Action<GameObject, string, string> callback)
    {
        yield return null;
        callback(Load(asset_bundle_name, asset_name, null), asset_bundle_name, asset_name);
    }
}
