/*
 * Parses the assigned JSON TextAsset into a JSONObject tree at startup and walks the entries under
 * the first child of its first child. accessData is a depth-first walker that logs every key and
 * leaf value of a tree.
 */
using UnityEngine;
using LitJson;
using System;
using UnityEngine.Networking;

public class JsonTest : MonoBehaviour
{
    public TextAsset json_data;

    // Start is called before the first frame update
    void Start()
    {
        JSONObject jsonObject = new JSONObject(json_data.text);

        JSONObject non_skill_data = jsonObject.list[0];
        // The root and its first child must each hold at least one element, or the [0] index
        // throws.
        JSONObject non_skill_level_data = non_skill_data.list[0];

        for (int i = 0; i < non_skill_level_data.list.Count; ++i)
        {
            // Each level entry is read as an object, and only its first key and the string of its
            // first value are taken.
            JSONObject level_data = non_skill_level_data.list[i];
            string key = level_data.keys[0];
            string value = level_data.list[0].str;
        }
    }

    private void accessData(JSONObject obj)
    {
        // An object logs each key before recursing into its value, an array recurses without
        // logging, and each leaf logs its string, number, bool or the word NULL.
        switch (obj.type)
        {
            case JSONObject.Type.OBJECT:
                for (int i = 0; i < obj.list.Count; i++)
                {
                    string key = obj.keys[i];
                    JSONObject j = obj.list[i];
                    Debug.Log(key);
                    accessData(j);
                }
                break;
            case JSONObject.Type.ARRAY:
                foreach (JSONObject j in obj.list)
                {
                    accessData(j);
                }
                break;
            case JSONObject.Type.STRING:
                Debug.Log(obj.str);
                break;
            case JSONObject.Type.NUMBER:
                Debug.Log(obj.n);
                break;
            case JSONObject.Type.BOOL:
                Debug.Log(obj.b);
                break;
            case JSONObject.Type.NULL:
                Debug.Log("NULL");
                break;
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
