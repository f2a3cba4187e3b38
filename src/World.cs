/*
 * On Awake sets itself as the static CurrentWorld, so the last one to wake wins, and holds a
 * location name.
 */
using UnityEngine;

public class World : MonoBehaviour
{
    public static World CurrentWorld;

    public string locationName;

    void Awake()
    {
        CurrentWorld = this;
    }
}
