/*
 * Looks up an avatar part's model in Resources by class, part name and index; the seven getters
 * differ only in the part name they pass to Load. E.g. GetGloves(AvatarClass.SOLDIER, 0) loads
 * Avatars/SOLDIER/Gloves/Model0.
 */
using UnityEngine;

/// <summary>
/// The avatar part models in Resources, at Avatars/CLASS/PART/ModelINDEX.
/// </summary>
public static class AvatarModels
{
    public static GameObject GetBody(AvatarClass avatarClass, int index) { return Load(avatarClass, "Body", index); }
    public static GameObject GetBackPack(AvatarClass avatarClass, int index) { return Load(avatarClass, "BackPack", index); }
    public static GameObject GetLegs(AvatarClass avatarClass, int index) { return Load(avatarClass, "Legs", index); }
    public static GameObject GetHelmet(AvatarClass avatarClass, int index) { return Load(avatarClass, "Helmet", index); }
    public static GameObject GetKneePads(AvatarClass avatarClass, int index) { return Load(avatarClass, "KneePads", index); }
    public static GameObject GetShoulderPads(AvatarClass avatarClass, int index) { return Load(avatarClass, "ShoulderPads", index); }
    public static GameObject GetGloves(AvatarClass avatarClass, int index) { return Load(avatarClass, "Gloves", index); }

    /// <summary>
    /// Hands back the loaded asset itself, which callers clone before placing, as
    /// CharacterParts.SetPart does; a missing model is null.
    /// </summary>
    private static GameObject Load(AvatarClass avatarClass, string part, int index)
    {
        return Resources.Load<GameObject>("Avatars/" + avatarClass + "/" + part + "/Model" + index);
    }
}
