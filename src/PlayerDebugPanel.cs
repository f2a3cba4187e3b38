/*
 * Debug panel for a player, filled in from the health and control components passed to
 * SetPlayerTargets. The inherited target is set to the health component's transform.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class PlayerDebugPanel : CharacterDebugPanel
{
	public Text textName;
    public Text textPhotonOwnerId;
    public Text textHealth;
    public Text textGender;
    public Text textFaction;
    public Text textClass;

	private PlayerHealth m_targetHealth;
    private PlayerControl m_targetControl;
	
	/// <summary>
	/// Unlike the creature and droid panels, Start does not fill in any details here.
	/// </summary>
	void Start()
	{
	}
	
	/// <summary>
	/// Needs both targets to be set. When avatar settings exist they supply name, gender, faction
	/// and class. Otherwise the control object's name is used, and the other three fields show N/A.
	/// Owner id and hit points always come from the health component.
	/// </summary>
	protected override void UpdateDetails()
	{
        // make sure we grabbed the avatar settings
        if (m_targetControl.avatarSettings != null)
        {
            textName.text = m_targetControl.avatarSettings.name;
            textGender.text = "性别:" + m_targetControl.avatarSettings.gender;
            textFaction.text = "势力: " + m_targetControl.avatarSettings.faction;
            textClass.text = "职业: " + m_targetControl.avatarSettings.avatarClass;
        }
        else // just use the object name as the player name
        {
            textName.text = m_targetControl.name;
            textGender.text = "性别: N/A";
            textFaction.text = "势力: N/A";
            textClass.text = "职业: N/A";
        }

        textPhotonOwnerId.text = "持有人ID: " + m_targetHealth.photonView.ownerId;
        textHealth.text = "生命值: " + m_targetHealth.hitPoints;
    }

    public void SetPlayerTargets(PlayerHealth health, PlayerControl control)
    {
        m_targetHealth = health;
        m_targetControl = control;
        target = health.transform;
    }
}
