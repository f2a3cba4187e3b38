/*
 * Debug panel that shows a repair droid's name, the owner id of its PhotonView and its behaviour
 * state. Setting droidTarget stores the controller and points the inherited target at its
 * transform, so the value must not be null.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class DroidDebugPanel : CharacterDebugPanel
{
	public Text textName;
	public Text textPhotonOwnerId;
	public Text textState;
	
	private RepairDroidController m_targetDroidCtrl;
	
	public RepairDroidController droidTarget
	{
		set {
            m_targetDroidCtrl = value;
            target = value.transform;
        }
	}
	
	void Start()
	{
		if(m_targetDroidCtrl != null)
			UpdateDetails();
	}
	
	protected override void UpdateDetails()
	{
		textName.text = target.name;
		textPhotonOwnerId.text = "OwnerId: "+ m_targetDroidCtrl.GetComponent<PhotonView>().ownerId;
		textState.text = "State: "+ m_targetDroidCtrl.eBehaviourState;
	}
}
