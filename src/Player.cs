/// <summary>
/// The local player's camera and how the player controls the game.
/// </summary>
public static class Player
{
    public static UnityEngine.Camera Camera;
    public static ControlType ControlType;
}
