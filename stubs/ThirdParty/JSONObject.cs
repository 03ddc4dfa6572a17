// Stand-in for the "JSONObject" Unity asset: parses the text it is given (through System.Text.Json) into
// a tree of typed nodes with keys/list/str/n/b as the asset exposes them.
using System.Collections.Generic;
using System.Text.Json;

public class JSONObject
{
    public enum Type { NULL, STRING, NUMBER, OBJECT, ARRAY, BOOL }

    public Type type;
    public List<JSONObject> list = new List<JSONObject>();
    public List<string> keys = new List<string>();
    public string str;
    public float n;
    public bool b;

    public JSONObject(string str)
    {
        using (var doc = JsonDocument.Parse(str)) read(doc.RootElement);
    }

    JSONObject(JsonElement e) { read(e); }

    void read(JsonElement e)
    {
        switch (e.ValueKind)
        {
            case JsonValueKind.Object:
                type = Type.OBJECT;
                foreach (var p in e.EnumerateObject())
                {
                    keys.Add(p.Name);
                    list.Add(new JSONObject(p.Value));
                }
                break;
            case JsonValueKind.Array:
                type = Type.ARRAY;
                foreach (var item in e.EnumerateArray()) list.Add(new JSONObject(item));
                break;
            case JsonValueKind.String:
                type = Type.STRING;
                str = e.GetString();
                break;
            case JsonValueKind.Number:
                type = Type.NUMBER;
                n = e.GetSingle();
                break;
            case JsonValueKind.True:
            case JsonValueKind.False:
                type = Type.BOOL;
                b = e.GetBoolean();
                break;
            default:
                type = Type.NULL;
                break;
        }
    }
}
