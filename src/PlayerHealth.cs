/// <summary>
/// A Photon component holding player hit points, starting at 100.
/// </summary>
public class PlayerHealth : Photon.MonoBehaviour
{
    public float hitPoints = 100f;
}
