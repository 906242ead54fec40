// Stand-in for the GUIAnimator plug-in: keeps whether each animation has moved in or out, and its scale loop.
using UnityEngine;

public class GUIAnim : MonoBehaviour
{
    public struct ScaleLoop { public bool Enable; }
    public ScaleLoop m_ScaleLoop;
    internal bool movedIn, looping;

    public void MoveIn()
    {
        movedIn = true;
        looping = m_ScaleLoop.Enable;
    }
    public void MoveOut() => movedIn = looping = false;
    public bool IsAnimating() => looping;
    public void Anim_Idle_StopScaleLoop() => looping = false;
}

public class GUIAnimSystem
{
    public static GUIAnimSystem Instance { get; } = new GUIAnimSystem();

    public void MoveIn(Transform trans, bool moveInChildren)
    {
        foreach (GUIAnim anim in trans.GetComponentsInChildren<GUIAnim>()) anim.MoveIn();
    }
    public void MoveOut(Transform trans, bool moveInChildren)
    {
        foreach (GUIAnim anim in trans.GetComponentsInChildren<GUIAnim>()) anim.MoveOut();
    }
}
