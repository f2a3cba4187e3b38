// Stand-in for Unity's Transform and RectTransform: ordered children and plain world-space values
// (a parent's move does not carry its children).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 position;
        public Vector3 localScale = Vector3.one;
        public Vector3 localEulerAngles;

        public Transform parent { get; private set; }

        /// <summary>Follows localEulerAngles (pitch about x, then yaw about y).</summary>
        public Vector3 forward
        {
            get
            {
                float pitch = localEulerAngles.x * Mathf.Deg2Rad, yaw = localEulerAngles.y * Mathf.Deg2Rad;
                return new Vector3(Mathf.Cos(pitch) * Mathf.Sin(yaw), -Mathf.Sin(pitch), Mathf.Cos(pitch) * Mathf.Cos(yaw));
            }
            set
            {
                Vector3 dir = value.normalized;
                localEulerAngles = new Vector3(-Mathf.Asin(dir.y) * Mathf.Rad2Deg, Mathf.Atan2(dir.x, dir.z) * Mathf.Rad2Deg, localEulerAngles.z);
            }
        }

        /// <summary>
        /// worldPositionStays is ignored, since positions here are world-space only.
        /// </summary>
        public void SetParent(Transform newParent, bool worldPositionStays = true)
        {
            if (parent != null) parent.children.Remove(this);
            else Host.roots.Remove(gameObject);
            parent = newParent;
            if (parent != null) parent.children.Add(this);
            else if (!gameObject.isAsset) Host.roots.Add(gameObject);
            Host.Refresh(gameObject);
        }

        /// <summary>
        /// Only direct children with this exact name match. Unity's Find also follows paths
        /// separated by '/'.
        /// </summary>
        public Transform Find(string childName)
        {
            foreach (Transform child in children)
                if (child.name == childName) return child;
            return null;
        }

        public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

        internal Transform ReplaceWith(Transform replacement)
        {
            replacement.gameObject = gameObject;
            replacement.position = position;
            replacement.localScale = localScale;
            replacement.localEulerAngles = localEulerAngles;
            replacement.parent = parent;
            if (parent != null) parent.children[parent.children.IndexOf(this)] = replacement;
            replacement.children.AddRange(children);
            foreach (Transform child in children) child.parent = replacement;
            return replacement;
        }
    }

    public class RectTransform : Transform
    {
        public Vector3 anchoredPosition3D;
        public Vector2 sizeDelta;

        public Vector2 anchoredPosition
        {
            get { return new Vector2(anchoredPosition3D.x, anchoredPosition3D.y); }
            set { anchoredPosition3D = new Vector3(value.x, value.y, anchoredPosition3D.z); }
        }
    }
}
