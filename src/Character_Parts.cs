using UnityEngine;

// 영웅 모델의 부위 이름 (번들 ab_inst_pc): 무기와 그 이펙트, 상의, 하의, 머리
public class Character_Parts : MonoBehaviour
{
    public string _asset_bundle_name;
    public string _ab_name_weapon;
    public string _ab_weapon_effect_name;
    public string _ab_name_up;
    public string _ab_name_down;
    public string _ab_name_hair;
}
