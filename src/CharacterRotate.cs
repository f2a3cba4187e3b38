/*
 * An empty component; the host adds one to the avatar viewer for SelectAvatar to reference.
 */
using UnityEngine;

public class CharacterRotate : MonoBehaviour
{
}
