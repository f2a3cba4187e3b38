using System;

/// <summary>
/// One avatar. Its string form is one line of fields joined by ':' in a fixed order, as the save
/// files and the persistent-data server keep it.
/// </summary>
[Serializable]
public class AvatarSettings
{
    public ulong ID;
    public string name = string.Empty;
    public string gender = string.Empty;
    public AvatarFaction faction;
    public AvatarClass avatarClass;
    public string planetName = string.Empty;
    public string universeName = string.Empty;
    public uint colonyID;
    public string colonyName = string.Empty;
    public AvatarProfile profile = new AvatarProfile();

    public string colonyDisplayName
    {
        get { return colonyID > 0u ? colonyName : "无"; }
    }

    /// <summary>
    /// A new colony takes its creator's ID, so the creator owns the colony of that ID.
    /// </summary>
    public bool ownsCurrentColony
    {
        get { return colonyID == (uint)ID; }
    }

    public void SetNewColony(uint newColonyID, string newColonyName)
    {
        colonyID = newColonyID;
        colonyName = newColonyName;
    }

    /// <summary>
    /// Throws on a line that does not hold every field in its form.
    /// </summary>
    public static AvatarSettings StringToAvatar(string line)
    {
        string[] parts = line.Trim().Split(':');
        if (parts.Length != 13)
        {
            throw new FormatException("An avatar line has 13 fields, not " + parts.Length + ": " + line);
        }
        AvatarSettings avatar = new AvatarSettings();
        avatar.ID = ulong.Parse(parts[0]);
        avatar.name = parts[1];
        avatar.gender = parts[2];
        avatar.faction = (AvatarFaction)Enum.Parse(typeof(AvatarFaction), parts[3]);
        avatar.avatarClass = (AvatarClass)Enum.Parse(typeof(AvatarClass), parts[4]);
        avatar.planetName = parts[5];
        avatar.universeName = parts[6];
        avatar.colonyID = uint.Parse(parts[7]);
        avatar.colonyName = parts[8];
        avatar.profile.daysSurvived = int.Parse(parts[9]);
        avatar.profile.credits = int.Parse(parts[10]);
        avatar.profile.playerLevel = int.Parse(parts[11]);
        avatar.profile.xp = int.Parse(parts[12]);
        return avatar;
    }

    public override string ToString()
    {
        return ID + ":" + name + ":" + gender + ":" + faction + ":" + avatarClass + ":" + planetName + ":" +
            universeName + ":" + colonyID + ":" + colonyName + ":" + profile.daysSurvived + ":" +
            profile.credits + ":" + profile.playerLevel + ":" + profile.xp;
    }
}
