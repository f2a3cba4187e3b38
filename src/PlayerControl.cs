using UnityEngine;

/// <summary>
/// The local player's avatar, its pending colony invite and its save.
/// </summary>
public class PlayerControl : MonoBehaviour
{
    public static PlayerControl Me;

    public AvatarSettings avatarSettings;

    /// <summary>
    /// The colony that invited the player, while the invite waits for an answer.
    /// </summary>
    public uint invitedColonyID;
    public string invitedColonyName;

    public bool hasColonyInvite
    {
        get { return invitedColonyID > 0u; }
    }

    void Awake()
    {
        Me = this;
        avatarSettings = UserStats.PlayerAvatar;
    }

    void Start()
    {
        DebugUIManager.Me.SpawnPlayerDebugUIPanel(GetComponent<PlayerHealth>(), this);
    }

    /// <summary>
    /// A colony invites the player, as the network's message calls it; the header then offers the answer.
    /// </summary>
    public void ReceiveColonyInvite(uint colonyID, string colonyName)
    {
        invitedColonyID = colonyID;
        invitedColonyName = colonyName;
    }

    public void ActivateRespondToInviteDialog()
    {
        PlayerGUI.Me.ActivateConfirmBox(gameObject, "OnAcceptColonyInvite", "OnDeclineColonyInvite", "Join " + invitedColonyName + "?", "Yes", "No");
    }

    void OnAcceptColonyInvite()
    {
        avatarSettings.SetNewColony(invitedColonyID, invitedColonyName);
        SaveNewPlayerColony();
        OnDeclineColonyInvite();
    }

    void OnDeclineColonyInvite()
    {
        invitedColonyID = 0u;
        invitedColonyName = string.Empty;
    }

    public void SaveNewPlayerColony()
    {
        LocalSaveLoadUtility.SaveLocalPlayer(UserStats.Name, avatarSettings.ToString());
    }
}
