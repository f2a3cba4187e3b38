using UnityEngine;

public class BuildableObject : MonoBehaviour
{
    /// <summary>
    /// The materials it takes to build.
    /// </summary>
    public ItemPair[] build;
}
