/*
 * Keeps a creature's health per body segment and registers the creature with the debug UI when it
 * starts.
 */
using UnityEngine;

public class CreatureHealth : MonoBehaviour
{
    /// <summary>
    /// One body part's health.
    /// </summary>
    [System.Serializable]
    public class Segment
    {
        public float m_currentHealth;
    }

    public Segment[] segments;

    void Start()
    {
        // DebugUIManager.Me must already be set when this Start runs.
        DebugUIManager.Me.SpawnCreatureDebugUIPanel(this);
    }
}
