/// <summary>
/// Fills a header panel from the local player's avatar settings and runs a small colony menu that
/// can leave the current colony (after a confirm box) or create one named after the avatar ID.
/// OnEnable closes the menu and refreshes every label, and each action ends by calling it so the
/// header redraws. ToggleColonyMenu opens or closes the menu, and OnActivateColonyOption acts on
/// whichever option was chosen when the menu opened.
/// </summary>
public class AvatarNameHeader : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// Chosen each time the colony menu opens and read back when its action button is pressed.
	/// </summary>
	private enum ColonyOption
	{
		UPDATE,
		LEAVE,
		CREATE
	}
	public UnityEngine.UI.Text name;
	public UnityEngine.UI.Text textDescription;
	public UnityEngine.UI.Text textColony;
	public UnityEngine.UI.Text textCredits;
	public UnityEngine.GameObject colonyMenu;
	public UnityEngine.UI.Text textColonyAction;
	public UnityEngine.UI.InputField inputColonyName;
	private AvatarNameHeader.ColonyOption colonyOption
	{
		get;
		set;
	}
	/// <summary>
	/// Closes the colony menu first, so re-calling it after an action also resets the panel; with
	/// no local player it stops there and the labels stay as they were.
	/// </summary>
	private void OnEnable()
	{
		this.OnDeactivateColonyMenu();
		if (PlayerControl.Me == null)
		{
			return;
		}
		this.name.text = PlayerControl.Me.avatarSettings.name;
		this.textDescription.text = string.Concat(new object[]
		{
			"势力: ",
			PlayerControl.Me.avatarSettings.faction,
			"\n职业: ",
			PlayerControl.Me.avatarSettings.avatarClass,
			"\n生存天数: ",
			PlayerControl.Me.avatarSettings.profile.daysSurvived
		});
		// A pending invite takes priority over membership, and colonyID 0 means no colony.
		if (PlayerControl.Me.hasColonyInvite)
		{
			this.textColony.text = "回应邀请";
		}
		else if (PlayerControl.Me.avatarSettings.colonyID > 0u)
		{
			this.textColony.text = PlayerControl.Me.avatarSettings.colonyDisplayName;
		}
		else
		{
			this.textColony.text = "创建";
		}
		this.textCredits.text = "Credits: " + PlayerControl.Me.avatarSettings.profile.credits;
	}
	public void ToggleColonyMenu()
	{
		if (this.colonyMenu.activeSelf)
		{
			this.OnDeactivateColonyMenu();
		}
		else
		{
			this.OnActivateColonyMenu();
		}
	}
	/// <summary>
	/// An invite opens the response dialog instead of this menu, and a colony owner also returns
	/// early, so the menu stays closed for owners.
	/// </summary>
	public void OnActivateColonyMenu()
	{
		if (PlayerControl.Me.hasColonyInvite)
		{
			PlayerControl.Me.ActivateRespondToInviteDialog();
			return;
		}
		if (PlayerControl.Me.avatarSettings.colonyID > 0u)
		{
			this.inputColonyName.text = PlayerControl.Me.avatarSettings.colonyDisplayName;
			if (PlayerControl.Me.avatarSettings.ownsCurrentColony)
			{
				return;
			}
			this.colonyOption = AvatarNameHeader.ColonyOption.LEAVE;
			this.inputColonyName.interactable = false;
			this.textColonyAction.text = "离开殖民地";
		}
		else
		{
			this.colonyOption = AvatarNameHeader.ColonyOption.CREATE;
			// Proposes a default name from the avatar ID, e.g. ID 42 gives the prefix followed by
			// 42; the field is locked, so that name is the one used.
			this.inputColonyName.text = "殖民地 " + PlayerControl.Me.avatarSettings.ID;
			this.inputColonyName.interactable = false;
			this.textColonyAction.text = "创建";
		}
		this.colonyMenu.SetActive(true);
	}
	public void OnDeactivateColonyMenu()
	{
		this.colonyMenu.SetActive(false);
	}
	public void OnActivateColonyOption()
	{
		switch (this.colonyOption)
		{
		case AvatarNameHeader.ColonyOption.UPDATE:
			PlayerControl.Me.avatarSettings.colonyName = this.inputColonyName.text;
			break;
		case AvatarNameHeader.ColonyOption.LEAVE:
			// Leaving waits on the confirm box, which calls OnConfirmLeaveColony on this object by
			// name, so this branch returns without refreshing.
			PlayerGUI.Me.ActivateConfirmBox(base.gameObject, "OnConfirmLeaveColony", string.Empty, "Are you sure you want to leave " + PlayerControl.Me.avatarSettings.colonyDisplayName + "? You will lose access to all colony owned objects.", "Yes", "No");
			return;
		case AvatarNameHeader.ColonyOption.CREATE:
			// The new colony's ID is the avatar ID cast to uint.
			PlayerControl.Me.avatarSettings.SetNewColony((uint)PlayerControl.Me.avatarSettings.ID, this.inputColonyName.text);
			PlayerControl.Me.SaveNewPlayerColony();
			break;
		}
		this.OnEnable();
	}
	/// <summary>
	/// Colony ID 0 with an empty name clears membership; saving and then refreshing redraws the
	/// header.
	/// </summary>
	public void OnConfirmLeaveColony()
	{
		PlayerControl.Me.avatarSettings.SetNewColony(0u, string.Empty);
		PlayerControl.Me.SaveNewPlayerColony();
		this.OnEnable();
	}
}
