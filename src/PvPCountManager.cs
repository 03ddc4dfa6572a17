using System;
using UnityEngine;

// 하루 PvP 입장 횟수: 10회에서 시작해 날짜가 바뀌면 다시 채운다 (PlayerPrefs 에 날짜와 함께 저장)
public class PvPCountManager : MonoBehaviour
{
    public static PvPCountManager Inst { get; private set; }

    private const int MAX_COUNT = 10;

    void Awake()
    {
        Inst = this;
    }

    public int GetCount()
    {
        string today = DateTime.Now.ToString("yyyyMMdd");
        if (PlayerPrefs.GetString("pvp_count_date") != today)
        {
            PlayerPrefs.SetString("pvp_count_date", today);
            PlayerPrefs.SetInt("pvp_count", MAX_COUNT);
        }
        return PlayerPrefs.GetInt("pvp_count");
    }

    public void ConsumCount()
    {
        PlayerPrefs.SetInt("pvp_count", Mathf.Max(0, GetCount() - 1));
    }
}
