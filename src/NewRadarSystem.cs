/*
 * An empty MonoBehaviour with no fields or methods to run.
 */
using UnityEngine;
using UnityEngine.UI;

public class NewRadarSystem : MonoBehaviour {

}
