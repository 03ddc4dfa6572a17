/*
 * Wraps the child sprite named "icon" under the given parent. The icon starts hidden, and SetIcon
 * shows it using the sprite name looked up from the item table by id.
 */
using UnityEngine;

using DevelopeCommon;

public class ItemIcon
{
    private GameObject _gameobject;

    private UISprite _item_icon;

    public ItemIcon(Transform parent)
    {
        _gameobject = parent.gameObject;

        _item_icon = DevCommon.FindHierachyTmByNameEquals(
            parent, "icon").GetComponent<UISprite>();

        Reset();
    }
    
    private void Reset()
    {
        _item_icon.enabled = false;
    }
    
    public void SetIcon(string item_id)
    {
        _item_icon.enabled = true;

        // The item table is fetched from MainGame on every call. The element's icon field is used
        // directly as the sprite name.
        Scriptable_Item scriptable_item = MainGame.Inst.GetScriptableObject("item") as Scriptable_Item;
        Scriptable_Item_Element element = scriptable_item.GetElement(item_id);        
        _item_icon.spriteName = element.icon;
    }
}
