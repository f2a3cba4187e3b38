/*
 * A singleton published as PlayerInput.Me in Awake, holding the mouse-look invert setting.
 */
using UnityEngine;

public class PlayerInput : MonoBehaviour
{
    public static PlayerInput Me;

    public bool MouseLookInvert;

    void Awake()
    {
        Me = this;
    }
}
