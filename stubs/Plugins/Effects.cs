// Stand-ins for the UI and camera effect packages the scripts call (CurvedUI, HighlightingSystem,
// CameraFilterPack, iTween): they keep the effect's state; nothing is drawn.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace CurvedUI
{
    public class CurvedUISettings : MonoBehaviour
    {
        /// <summary>How many degrees of a cylinder the canvas is bent around.</summary>
        public int Angle = 90;
    }
}

namespace HighlightingSystem
{
    public class Highlighter : MonoBehaviour
    {
        public bool constantOn;

        public void ConstantOn(Color color, float time) { constantOn = true; }

        public void ConstantOff(float time) { constantOn = false; }
    }
}

public class CameraFilterPack_FX_Glitch1 : MonoBehaviour
{
    /// <summary>1 turns the effect on, 0 off.</summary>
    public void ToggleGlitch(int value) { enabled = value == 1; }
}

/// <summary>Tweens added to an object; FadeFrom starts its graphics at an alpha and returns them to their own.</summary>
public class iTween : MonoBehaviour
{
    private readonly Dictionary<Graphic, float> m_alphas = new Dictionary<Graphic, float>();
    private float m_from, m_time, m_elapsed;

    public static void FadeFrom(GameObject target, float alpha, float time)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.m_from = alpha;
        tween.m_time = time;
        foreach (Graphic graphic in target.GetComponentsInChildren<Graphic>())
        {
            tween.m_alphas[graphic] = graphic.color.a;
            graphic.color.a = alpha;
        }
    }

    void Update()
    {
        m_elapsed += Time.deltaTime;
        float t = Mathf.Clamp01(m_elapsed / m_time);
        foreach (KeyValuePair<Graphic, float> pair in m_alphas)
            if (pair.Key != null) pair.Key.color.a = Mathf.Lerp(m_from, pair.Value, t);
        if (t >= 1f) Destroy(this);
    }
}
