/*
 * Runs the debug overlay, which is a Canvas on this GameObject plus a dedicated camera, both
 * hidden at start and shown together with F12. It also creates one panel per player, creature or
 * droid under that canvas. The last instance to run Awake is the one reachable through Me.
 */
using UnityEngine;

public class DebugUIManager : MonoBehaviour 
{
    public static DebugUIManager Me;
    public Camera m_debugCamera;

    // prefabs for each debug panel type
    public PlayerDebugPanel playerDebugPanelPrefab;
    public CreatureDebugPanel creatureDebugPanelPrefab;
    public DroidDebugPanel droidDebugPanelPrefab;

    private Canvas m_canvas;

    void Awake()
    {
        Me = this;
        m_canvas = GetComponent<Canvas>();
        // Both start disabled, and F12 flips each of them, so the camera and canvas stay in step.
        m_debugCamera.enabled = false;
        m_canvas.enabled = false;
    }

    // toggle UI with F12 key
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.F12))
        {
            m_canvas.enabled = !m_canvas.enabled;
            m_debugCamera.enabled = !m_debugCamera.enabled;
        }
    }

    // tied to events on a player instantiation
    public void SpawnPlayerDebugUIPanel(PlayerHealth health, PlayerControl control)
    {
        PlayerDebugPanel debugPanel = Instantiate(playerDebugPanelPrefab, Vector3.zero, Quaternion.identity);

        debugPanel.SetPlayerTargets(health, control);
        // With worldPositionStays false the panel keeps its prefab-local position, rotation and
        // scale, so it lays out relative to this canvas.
        debugPanel.transform.SetParent(transform, false);
    }

    public void SpawnCreatureDebugUIPanel(CreatureHealth creature)
    {
        CreatureDebugPanel debugPanel = Instantiate(creatureDebugPanelPrefab, Vector3.zero, Quaternion.identity);

        // The target is assigned straight after Instantiate, before the panel's Start runs, so
        // Start's null check sees it.
        debugPanel.creatureTarget = creature;
        debugPanel.transform.SetParent(transform, false);
    }

    public void SpawnDroidDebugUIPanel(RepairDroidController droid)
    {
        DroidDebugPanel debugPanel = Instantiate(droidDebugPanelPrefab, Vector3.zero, Quaternion.identity);

        debugPanel.droidTarget = droid;
        debugPanel.transform.SetParent(transform, false);
    }
}
