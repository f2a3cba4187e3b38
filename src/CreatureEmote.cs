/*
 * Names five creature emotional or physical states, from calm through tense and attack to hurt and
 * death.
 */
using UnityEngine;

public enum CreatureEmote 
{
    CALM,
    TENSE,
    ATTACK,
    HURT,
    DIE
}
