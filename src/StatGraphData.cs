// 몬스터 스탯 곡선 ("stat_graph" 테이블)
public class StatGraphData
{
    static StatGraphData _inst;
    /// <summary>
    /// Created on first access, with no scene object behind it.
    /// </summary>
    public static StatGraphData Inst => _inst ??= new StatGraphData();

    public float GetGraphValue(string graph_key, STAT_TYPE stat_type, int stage_index, CREATURE_TYPE creature_type, ATTDEF_TYPE attdef_type)
    {
        Scriptable_Stat_Graph table = MainGame.Inst.GetScriptableObject("stat_graph") as Scriptable_Stat_Graph;
        // Takes the first row that matches both the key and the stat type.
        Scriptable_Stat_Graph_Element element = table._list.Find(e => e.graph_key == graph_key && e.stat_type == stat_type);
        // No match gives 0; otherwise the value is linear, so base 10, growth 2 and stage 3 give
        // 16.
        return element == null ? 0f : element.base_value + element.growth * stage_index;
    }
}
