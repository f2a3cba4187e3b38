/// <summary>
/// Names of the avatar categories in the screens' language.
/// </summary>
public static class CategoryConverter
{
    /// <summary>
    /// Gives each class's display name; an undefined value, such as a cast integer, falls back to
    /// the enum's own name.
    /// </summary>
    public static string ClassToString(AvatarClass avatarClass)
    {
        switch (avatarClass)
        {
            case AvatarClass.SOLDIER: return "士兵";
            case AvatarClass.ENGINEER: return "工程师";
            case AvatarClass.SCIENTIST: return "科学家";
        }
        return avatarClass.ToString();
    }

    /// <summary>
    /// The same rule for factions: only the three named members get a translated label.
    /// </summary>
    public static string FactionToString(AvatarFaction faction)
    {
        switch (faction)
        {
            case AvatarFaction.FEDERATION: return "联邦";
            case AvatarFaction.SYNDICATE: return "集团";
            case AvatarFaction.NOMADS: return "游民";
        }
        return faction.ToString();
    }
}
