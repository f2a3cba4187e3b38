/// <summary>
/// The three avatar factions, each given a display name and a part tint.
/// </summary>
public enum AvatarFaction
{
    FEDERATION,
    SYNDICATE,
    NOMADS
}
