/*
 * Acts as one row in the avatar picker: it keeps an avatar's settings and owned-object lists,
 * shows the name, class and level, and reports clicks back to the SelectAvatar controller that
 * created it.
 */
using System.Collections.Generic;
public class AvatarSelection : UnityEngine.MonoBehaviour
{
	public UnityEngine.UI.Text text_name;
	public UnityEngine.UI.Text text_class;
	public UnityEngine.UI.Text text_level;
	public AvatarSettings avatarSettings;
	private SelectAvatar m_selectionController;
	public List<string> ownedVehicles;
	public List<string> ownedStructures;
	/// <summary>
	/// Must run before SelectAvatar so the controller is set; the vehicle and structure lists may
	/// be null.
	/// </summary>
	public void SetAvatarSettings(SelectAvatar controller, AvatarSettings newSettings, List<string> vehicles, List<string> structures)
	{
		this.m_selectionController = controller;
		this.avatarSettings = newSettings;
		this.ownedVehicles = vehicles;
		this.ownedStructures = structures;
		this.text_name.text = this.avatarSettings.name;
		this.text_class.text = CategoryConverter.ClassToString(this.avatarSettings.avatarClass);
		this.text_level.text = "等级 " + this.avatarSettings.profile.playerLevel;
	}
	public void SelectAvatar()
	{
		this.m_selectionController.SelectExistingAvatar(this);
	}
}
