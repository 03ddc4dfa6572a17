/*
 * Every hook is virtual with an empty body, so a subclass overrides only the calls it needs;
 * GetStateStr returns an empty string unless overridden.
 */
using UnityEngine;

// MainGame 의 상태 머신 노드
public class State : MonoBehaviour
{
    public virtual void Init() { }
    public virtual string GetStateStr() { return string.Empty; }
    public virtual void Enter() { }
    public virtual void Exit() { }
    public virtual void Process() { }
    public virtual void OnButtonUp(GameObject go) { }
    public virtual void OnInputSubmit(GameObject go, string str_input) { }
    public virtual void OnInputChanged(GameObject go) { }
}
