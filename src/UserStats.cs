/// <summary>
/// The signed-in user and the avatar chosen for play.
/// </summary>
public static class UserStats
{
    public static string Username = string.Empty;
    public static ulong ID;
    public static AvatarSettings PlayerAvatar;

    /// <summary>
    /// The chosen avatar's save folder.
    /// </summary>
    public static string Name
    {
        get { return PlayerAvatar.name; }
    }
}
