// Stand-in for Unity's scene manager, audio mixer and events namespaces.
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get { return Host.sceneName; } }

        public GameObject[] GetRootGameObjects() { return Host.roots.ToArray(); }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() { return new Scene(); }
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        private readonly Dictionary<string, float> m_parameters = new Dictionary<string, float>();

        public bool SetFloat(string name, float value)
        {
            m_parameters[name] = value;
            return true;
        }

        public bool GetFloat(string name, out float value) { return m_parameters.TryGetValue(name, out value); }
    }
}

namespace UnityEngine.Events
{
    /// <summary>The callback type of Unity's UI events; the scripts only name this namespace.</summary>
    public delegate void UnityAction();
}
