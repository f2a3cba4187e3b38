/*
 * Names four leg movement states; NONE is zero, so it is the default.
 */
using UnityEngine;

public enum ELegMoveState 
{
    NONE,
    IN_PLACE,
    WALK,
    RUN
}
