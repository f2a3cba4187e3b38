// Stand-in for the Unity player loop, and the host's part that a scene file and the editor play:
// loading a scene, running frames, pressing keys and registering Resources assets.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        internal sealed class Invocation
        {
            public readonly MonoBehaviour target;
            public readonly string method;
            public float due;
            public readonly float repeatRate;

            public Invocation(MonoBehaviour target, string method, float due, float repeatRate)
            {
                this.target = target;
                this.method = method;
                this.due = due;
                this.repeatRate = repeatRate;
            }
        }

        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<KeyValuePair<MonoBehaviour, IEnumerator>> coroutines = new List<KeyValuePair<MonoBehaviour, IEnumerator>>();
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
        internal static string sceneName = string.Empty;
        private static bool s_loading;

        /// <summary>
        /// Starts a new, empty scene of that name. The objects made until the first frame are the
        /// scene file's: they wake up together when the first frame runs.
        /// </summary>
        public static void LoadScene(string name)
        {
            foreach (GameObject root in roots.ToArray()) DestroyGameObject(root);
            roots.Clear();
            invokes.Clear();
            coroutines.Clear();
            keysDown.Clear();
            assets.Clear();
            sceneName = name;
            Time.time = 0f;
            s_loading = true;
        }

        public static void RegisterAsset(string path, Object asset) { assets[path] = asset; }

        public static void PressKey(KeyCode key) { keysDown.Add(key); }

        /// <summary>
        /// Makes a GameObject with a component of type T and, as a scene file would, fills each unset
        /// public field that T itself declares: engine and UI references get a new child named after
        /// the field; strings, serializable classes, lists and arrays a new empty value. An asset is kept out
        /// of the scene, like a prefab.
        /// </summary>
        public static T Make<T>(string name, Transform parent = null, bool asset = false) where T : Component
        {
            GameObject go = new GameObject(name);
            go.isAsset = asset;
            if (asset) roots.Remove(go);
            go.SetActive(false);
            T component = go.AddComponent<T>();
            foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
            {
                if (field.GetValue(component) == null) field.SetValue(component, SceneValue(field.FieldType, field.Name, go));
            }
            if (parent != null) go.transform.SetParent(parent);
            go.SetActive(true);
            return component;
        }

        private static readonly Type[] s_sceneChildTypes =
        {
            typeof(UI.Text), typeof(UI.Image), typeof(UI.Slider), typeof(UI.Toggle), typeof(UI.Button), typeof(UI.InputField),
            typeof(GameObject), typeof(Transform), typeof(RectTransform), typeof(Camera), typeof(Canvas), typeof(Animator)
        };

        private static object SceneValue(Type type, string name, GameObject owner)
        {
            if (Array.IndexOf(s_sceneChildTypes, type) >= 0)
            {
                GameObject child = new GameObject(name);
                child.transform.SetParent(owner.transform);
                if (type == typeof(GameObject)) return child;
                return type == typeof(Transform) ? child.transform : child.AddComponent(type);
            }
            if (type == typeof(string)) return string.Empty;
            if (type.IsArray) return Array.CreateInstance(type.GetElementType(), 0);
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) return Activator.CreateInstance(type);
            if (type.IsClass && type.IsDefined(typeof(SerializableAttribute), false) && !type.IsAbstract)
            {
                object value = Activator.CreateInstance(type);
                foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
                {
                    if (field.GetValue(value) == null && !typeof(Object).IsAssignableFrom(field.FieldType))
                        field.SetValue(value, SceneValue(field.FieldType, field.Name, owner));
                }
                return value;
            }
            return null;
        }

        /// <summary>Runs that many frames, each deltaTime seconds long.</summary>
        public static void RunFrames(int count, float deltaTime)
        {
            for (int frame = 0; frame < count; frame++)
            {
                if (s_loading)
                {
                    s_loading = false;
                    foreach (GameObject root in roots.ToArray()) Refresh(root);
                }
                Time.deltaTime = deltaTime;
                Time.time += deltaTime;
                List<MonoBehaviour> behaviours = LiveBehaviours();
                foreach (MonoBehaviour mb in behaviours)
                {
                    if (mb.live && !mb.started)
                    {
                        mb.started = true;
                        Call(mb, "Start");
                    }
                }
                foreach (MonoBehaviour mb in behaviours) if (mb.live && mb.started) Call(mb, "Update");
                foreach (MonoBehaviour mb in behaviours) if (mb.live && mb.started) Call(mb, "LateUpdate");
                foreach (Invocation invocation in invokes.ToArray())
                {
                    if (invocation.target.destroyed) invokes.Remove(invocation);
                    else if (Time.time >= invocation.due)
                    {
                        if (invocation.repeatRate > 0f) invocation.due += invocation.repeatRate;
                        else invokes.Remove(invocation);
                        if (invocation.target.live) Call(invocation.target, invocation.method);
                    }
                }
                // Coroutines resume here after LateUpdate and the invokes, while Unity resumes one
                // that yielded null or a WWW after Update and before LateUpdate. Only an
                // unfinished WWW holds a coroutine back, so any other yielded value, a wait for
                // seconds included, resumes on the next frame, where Unity would keep it waiting.
                foreach (KeyValuePair<MonoBehaviour, IEnumerator> routine in coroutines.ToArray())
                {
                    coroutines.Remove(routine);
                    if (routine.Key.live && !(routine.Value.Current is WWW www && !www.isDone)) StepCoroutine(routine.Key, routine.Value);
                    else if (routine.Key.live) coroutines.Add(routine);
                }
                keysDown.Clear();
            }
        }

        internal static void StepCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            try
            {
                if (routine.MoveNext()) coroutines.Add(new KeyValuePair<MonoBehaviour, IEnumerator>(owner, routine));
            }
            catch (Exception ex)
            {
                Debug.LogError(ex);
            }
        }

        private static List<MonoBehaviour> LiveBehaviours()
        {
            List<MonoBehaviour> found = new List<MonoBehaviour>();
            foreach (GameObject root in roots.ToArray()) found.AddRange(root.GetComponentsInChildren<MonoBehaviour>());
            return found;
        }

        /// <summary>Sends Awake, OnEnable and OnDisable where the activation of go and its children changed.</summary>
        internal static void Refresh(GameObject go)
        {
            if (s_loading || go.isAsset && go.transform.parent == null) return;
            foreach (Component c in go.components.ToArray())
            {
                if (!(c is MonoBehaviour mb) || mb.destroyed) continue;
                if (go.activeInHierarchy && !mb.awoken)
                {
                    mb.awoken = true;
                    Call(mb, "Awake");
                }
                bool live = go.activeInHierarchy && mb.enabled && !mb.destroyed;
                if (live != mb.live)
                {
                    mb.live = live;
                    Call(mb, live ? "OnEnable" : "OnDisable");
                }
            }
            foreach (Transform child in go.transform) Refresh(child.gameObject);
        }

        internal static void DestroyGameObject(GameObject go)
        {
            if (go.destroyed) return;
            go.SetActive(false);
            foreach (Transform child in go.transform) DestroyGameObject(child.gameObject);
            if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
            roots.Remove(go);
            // No OnDestroy message is sent to these behaviours, whereas Unity sends OnDestroy to
            // destroyed behaviours whose object had been active.
            foreach (Component c in go.components) c.destroyed = true;
            go.transform.destroyed = true;
            go.destroyed = true;
        }

        internal static void DestroyComponent(Component c)
        {
            if (c is MonoBehaviour mb && mb.live)
            {
                mb.live = false;
                Call(mb, "OnDisable");
            }
            // As with whole objects, no OnDestroy is sent here, unlike Unity.
            c.destroyed = true;
            c.gameObject.components.Remove(c);
        }

        /// <summary>
        /// Copies the original's GameObject with its children and components; each public field and
        /// each reference into the original hierarchy points at its clone.
        /// </summary>
        internal static T Clone<T>(T original, Transform parent, Vector3? position = null) where T : Object
        {
            GameObject source = (original as Component)?.gameObject ?? (GameObject)(Object)original;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = CloneTree(source, map);
            copy.name = source.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (!(pair.Key is Component from) || from is Transform) continue;
                for (Type type = from.GetType(); type != typeof(Component); type = type.BaseType)
                {
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                    {
                        object value = field.GetValue(from);
                        // Every public field is copied, whatever its type, and a value that is not
                        // a mapped Object is shared as the same reference, so lists and
                        // serializable class objects are shared by original and clone; private
                        // fields keep what the new instance's constructor gave them. Unity's
                        // Instantiate copies each serialized field instead, private ones marked
                        // for serialization included, and gives the clone its own lists and
                        // objects.
                        field.SetValue(pair.Value, value is Object o && o != null && map.ContainsKey(o) ? map[o] : value);
                    }
                }
                if (from is Behaviour behaviour) ((Behaviour)pair.Value).enabled = behaviour.enabled;
            }
            copy.transform.position = position ?? copy.transform.position;
            copy.isAsset = false;
            roots.Add(copy);
            if (parent != null) copy.transform.SetParent(parent);
            Refresh(copy);
            return (T)map[original];
        }

        private static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.name);
            roots.Remove(copy);
            copy.isAsset = true;
            copy.SetActive(source.activeSelf);
            if (source.transform is RectTransform rect)
            {
                RectTransform copyRect = (RectTransform)copy.AddComponent(typeof(RectTransform));
                copyRect.anchoredPosition3D = rect.anchoredPosition3D;
                copyRect.sizeDelta = rect.sizeDelta;
            }
            copy.transform.position = source.transform.position;
            copy.transform.localScale = source.transform.localScale;
            copy.transform.localEulerAngles = source.transform.localEulerAngles;
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component c in source.components)
            {
                Component cc = (Component)Activator.CreateInstance(c.GetType(), true);
                cc.gameObject = copy;
                copy.components.Add(cc);
                map[c] = cc;
            }
            foreach (Transform child in source.transform)
            {
                GameObject childCopy = CloneTree(child.gameObject, map);
                childCopy.isAsset = false;
                childCopy.transform.SetParent(copy.transform);
            }
            return copy;
        }

        /// <summary>Calls a message method if the behaviour has one; an exception is logged, as Unity does.</summary>
        internal static bool Call(MonoBehaviour mb, string methodName)
        {
            if (FindMethod(mb.GetType(), methodName) == null) return false;
            Invoke(mb, methodName, new object[0]);
            return true;
        }

        internal static object Invoke(MonoBehaviour mb, string methodName, object[] args)
        {
            MethodInfo method = FindMethod(mb.GetType(), methodName);
            try
            {
                return method.Invoke(mb, method.GetParameters().Length == 0 ? null : args);
            }
            catch (TargetInvocationException ex)
            {
                Debug.LogError(ex.InnerException);
                return null;
            }
        }

        private static MethodInfo FindMethod(Type type, string methodName)
        {
            for (; type != null; type = type.BaseType)
            {
                MethodInfo method = type.GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (method != null) return method;
            }
            return null;
        }
    }
}
