using UnityEngine;

// HUD 의 panel_combo_chain 에 붙는 콤보 체인 UI
public class ComboChainUI : MonoBehaviour
{
}
