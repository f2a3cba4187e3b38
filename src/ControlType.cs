/// <summary>
/// The two control schemes: desktop or VR.
/// </summary>
public enum ControlType
{
    DESKTOP,
    VR
}
