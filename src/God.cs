/*
 * A singleton published as God.Me in Awake, carrying one enterAtCrashSite flag.
 */
using UnityEngine;

public class God : MonoBehaviour
{
    public static God Me;

    public bool enterAtCrashSite;

    void Awake()
    {
        Me = this;
    }
}
