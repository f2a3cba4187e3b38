/// <summary>
/// An avatar's serializable progress; level starts at 1, the other counters at 0.
/// </summary>
[System.Serializable]
public class AvatarProfile
{
    public int daysSurvived;
    public int credits;
    public int playerLevel = 1;
    public int xp;
}
