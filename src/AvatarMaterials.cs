/*
 * Looks up an avatar part's material in Resources by class, part name and index; the seven getters
 * differ only in the part name they pass to Load. E.g. GetHelmet(AvatarClass.ENGINEER, 0) loads
 * Avatars/ENGINEER/Helmet/Material0.
 */
using UnityEngine;

/// <summary>
/// The avatar part materials in Resources, at Avatars/CLASS/PART/MaterialINDEX.
/// </summary>
public static class AvatarMaterials
{
    public static Material GetBody(AvatarClass avatarClass, int index) { return Load(avatarClass, "Body", index); }
    public static Material GetBackPack(AvatarClass avatarClass, int index) { return Load(avatarClass, "BackPack", index); }
    public static Material GetLegs(AvatarClass avatarClass, int index) { return Load(avatarClass, "Legs", index); }
    public static Material GetHelmet(AvatarClass avatarClass, int index) { return Load(avatarClass, "Helmet", index); }
    public static Material GetKneePads(AvatarClass avatarClass, int index) { return Load(avatarClass, "KneePads", index); }
    public static Material GetShoulderPads(AvatarClass avatarClass, int index) { return Load(avatarClass, "ShoulderPads", index); }
    public static Material GetGloves(AvatarClass avatarClass, int index) { return Load(avatarClass, "Gloves", index); }

    /// <summary>
    /// The enum member's name forms the folder, so renaming an AvatarClass member moves every path;
    /// a missing asset comes back as null from Resources.Load.
    /// </summary>
    private static Material Load(AvatarClass avatarClass, string part, int index)
    {
        return Resources.Load<Material>("Avatars/" + avatarClass + "/" + part + "/Material" + index);
    }
}
