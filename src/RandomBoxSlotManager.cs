/*
 * Keeps up to four box kinds in memory and mirrors them to a text file, one enum name per line.
 * The file is loaded in Awake, and the whole file is rewritten on each insert.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

// 랜덤 박스 슬롯 (최대 4개), 한 줄에 박스 하나
public class RandomBoxSlotManager : MonoBehaviour
{
    public static RandomBoxSlotManager Inst { get; private set; }

    const int MAX_SLOT = 4;
    List<SlotBoxKind> _list_slot = new List<SlotBoxKind>();
    string _path;

    void Awake()
    {
        Inst = this;
        _path = Application.persistentDataPath + "/random_box_slot.txt";
        if (File.Exists(_path))
        {
            foreach (string line in File.ReadAllLines(_path))
            {
                _list_slot.Add((SlotBoxKind)System.Enum.Parse(typeof(SlotBoxKind), line));
            }
        }
    }

    public void InsertSlotInfo(SlotBoxKind kind)
    {
        // A fifth box is dropped silently, without touching the file.
        if (_list_slot.Count >= MAX_SLOT)
        {
            return;
        }
        _list_slot.Add(kind);
        File.WriteAllLines(_path, _list_slot.ConvertAll(k => k.ToString()));
    }

    public void ClearSaveFile()
    {
        // Clears both the in-memory slots and the saved file.
        _list_slot.Clear();
        File.Delete(_path);
    }
}
