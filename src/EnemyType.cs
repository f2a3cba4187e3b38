/*
 * Names eleven enemy kinds, numbered by position, so reordering changes their integer values.
 */
using UnityEngine;

public enum EnemyType 
{
    BEETLE,
    CRAB,
    GNAT,
    HYBRID,
    GIANTBEETLE,
    MINOTAUR,
    TURTLE,
    SPIDER,
    OSTRICH,
    SNAKE,
    PARASYTE
}
