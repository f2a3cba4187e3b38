/*
 * A component whose only data is a public icon sprite.
 */
using UnityEngine;

public class StructureObject : MonoBehaviour
{
    public Sprite icon;
}
