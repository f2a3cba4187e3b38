/*
 * Shows Photon's detailed connection state in a text field, refreshed every frame.
 */
using UnityEngine;

using UnityEngine.UI;

public class DisplayNetworkState : MonoBehaviour 
{
	public Text Text_Debug;

	void Update ()
	{
		Text_Debug.text = PhotonNetwork.connectionStateDetailed.ToString();
	}
}
