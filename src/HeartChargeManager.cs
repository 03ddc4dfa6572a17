/*
 * Spends and adds hearts in the saved user stats. ConsumHeart refuses with a toast when too few
 * remain, and saves after spending. AddHeart does not save; it only refreshes the heart display.
 */
using UnityEngine;

// 하트(스테미나): UserStat.heart
public class HeartChargeManager : MonoBehaviour
{
    public static HeartChargeManager Inst { get; private set; }

    void Awake()
    {
        Inst = this;
    }

    public bool ConsumHeart(int count)
    {
        if (SavedData.Inst._user_stat.heart < count)
        {
            ToastMessage.Inst.Open(string.Empty, HelperClass.GetText(ENUM_TEXT.id_text_msg_heat_lack), true);
            return false;
        }

        SavedData.Inst._user_stat.heart -= count;
        SavedData.Inst.SaveAll();
        HelperClass.Refresh_Get_Item(ITEM_TYPE.HEART);
        return true;
    }

    public void AddHeart(int count)
    {
        SavedData.Inst._user_stat.heart += count;
        HelperClass.Refresh_Get_Item(ITEM_TYPE.HEART);
    }
}
