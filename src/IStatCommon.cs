// 캐릭터의 float 능력치
public interface IStatCommon
{
    // is_reset_cur : HP 처럼 현재값도 함께 채울 때 true
    void SetFloatStat(STAT_TYPE stat_type, float value, bool is_reset_cur = false);
    float GetFloatStat(STAT_TYPE stat_type);
    void AddFloatStat(STAT_TYPE stat_type, float value);
}
