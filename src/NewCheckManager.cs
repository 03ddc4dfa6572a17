/*
 * Keeps two lobby 'new' flags in memory only, set and read by other code through the shared
 * instance.
 */
using UnityEngine;

// 로비의 'new' 표시
public class NewCheckManager : MonoBehaviour
{
    public static NewCheckManager Inst { get; private set; }

    public bool IsNewBag { get; set; }
    public bool IsNewRandomBox { get; set; }

    void Awake()
    {
        Inst = this;
    }
}
