/*
 * Names four game modes: three online variants and one local single-player mode.
 */
using UnityEngine;

public enum GameMode {
    ONLINE_CAMPAIGN,
    ONLINE_COLONYDEFENSE,
    LOCAL_SINGLEPLAYER,
    ONLINE_PRIVATEUNIVERSE,
}
