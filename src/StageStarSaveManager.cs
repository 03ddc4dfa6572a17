/*
 * Keeps a star count per stage in a dictionary mirrored to a text file. Awake sets the singleton
 * and loads the file, so other calls must come after it, and each accepted save rewrites the whole
 * file.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

// 스테이지별 별점, 한 줄에 "map,stage,star"
public class StageStarSaveManager : MonoBehaviour
{
    public static StageStarSaveManager Inst { get; private set; }

    Dictionary<int, int> _dic_star = new Dictionary<int, int>();
    string _path;

    void Awake()
    {
        Inst = this;
        _path = Application.persistentDataPath + "/stage_star.txt";
        if (File.Exists(_path))
        {
            foreach (string line in File.ReadAllLines(_path))
            {
                string[] v = line.Split(',');
                // The key is map*1000+stage, so map 2 stage 15 gives 2015; a malformed line throws
                // here.
                _dic_star[int.Parse(v[0]) * 1000 + int.Parse(v[1])] = int.Parse(v[2]);
            }
        }
    }

    public void SetStageSaveStar(int map_index, int stage_index, int star)
    {
        int key = map_index * 1000 + stage_index;
        int old_star;
        // A lower star count is ignored; an equal or higher one is stored and written.
        if (_dic_star.TryGetValue(key, out old_star) && old_star > star)
        {
            return;
        }
        _dic_star[key] = star;

        List<string> lines = new List<string>();
        foreach (var pair in _dic_star)
        {
            lines.Add(string.Format("{0},{1},{2}", pair.Key / 1000, pair.Key % 1000, pair.Value));
        }
        File.WriteAllLines(_path, lines);
    }

    public bool GetStagePlay(int map_index, int stage_index)
    {
        return _dic_star.ContainsKey(map_index * 1000 + stage_index);
    }

    public void ClearSaveFile()
    {
        _dic_star.Clear();
        File.Delete(_path);
    }
}
