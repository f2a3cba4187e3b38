/*
 * Unity component that holds a reference to a droid, vehicle or other object, a tag for its kind,
 * and an enabled flag for player interaction.
 */
using UnityEngine;

public class PlayerInteractTrigger : MonoBehaviour {
    public enum EInteractObjectType {
        DROID,
        VEHICLE,
        OTHER,
    }

    public DroidHealth droid;
    public DatabaseVehicle vehicle;
    public GameObject otherGO;
    public EInteractObjectType eInteractObjectType;

    /// <summary>
    /// Defaults to true, so the trigger starts enabled until another component or script clears it.
    /// </summary>
    [Tooltip("Will be refreshed by PlayerInteractPrompt component, and also can be manually set by other sources.")]
    public bool isEnabled = true;
}
