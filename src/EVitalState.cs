/*
 * Names vital states; DEAD is zero, so uninitialized values read as DEAD, not NULL.
 */
using UnityEngine;

public enum EVitalState {
    
    DEAD,
    RELAXED,
    NORMAL,
    TENSE,
    PANIC,
    NULL,
    
}
