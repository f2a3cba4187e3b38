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
    /// <summary>The callback types of Unity's UI events.</summary>
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    /// <summary>A UI event with one argument: its listeners are called in the order they were added.</summary>
    public class UnityEvent<T0>
    {
        private readonly List<UnityAction<T0>> m_listeners = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call) { m_listeners.Add(call); }

        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> call in m_listeners.ToArray()) call(arg0);
        }
    }
}
