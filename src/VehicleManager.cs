/*
 * A component whose only data is a public icon sprite.
 */
using UnityEngine;

public class VehicleManager : MonoBehaviour
{
    public Sprite icon;
}
