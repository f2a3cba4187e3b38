using UnityEngine;

namespace Utilities
{
    public static class Helpers
    {
        /// <summary>
        /// A random direction of length one in the horizontal (x, z) plane.
        /// </summary>
        public static Vector3 RandomOnUnitCircle()
        {
            float angle = Random.value * 2f * Mathf.PI;
            return new Vector3(Mathf.Cos(angle), 0f, Mathf.Sin(angle));
        }
    }
}
