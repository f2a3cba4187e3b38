/*
 * On Start, hands itself to DebugUIManager.Me.SpawnDroidDebugUIPanel, and otherwise keeps a
 * droid's icon and its idle, follow or repair state.
 */
using UnityEngine;

public class RepairDroidController : MonoBehaviour
{
    public enum EBehaviourState
    {
        IDLE,
        FOLLOW,
        REPAIR
    }

    public Sprite icon;
    public EBehaviourState eBehaviourState;

    void Start()
    {
        DebugUIManager.Me.SpawnDroidDebugUIPanel(this);
    }
}
