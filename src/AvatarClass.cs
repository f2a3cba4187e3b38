/// <summary>
/// The three avatar classes; their names also form the Resources folder paths for avatar parts.
/// </summary>
public enum AvatarClass
{
    SOLDIER,
    ENGINEER,
    SCIENTIST
}
