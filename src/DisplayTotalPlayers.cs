/*
 * Shows fixed status text on start and when connected to master. After a lobby join it shows
 * Photon's total player count every 5 seconds, starting at once, while the colony figure stays
 * fixed at 0/0.
 */
using UnityEngine;

public class DisplayTotalPlayers : MonoBehaviour {

	public int playerCount;

	void Start(){
		GetComponent<UnityEngine.UI.Text> ().text = "正在接入玩家....";
	}

	public void OnJoinedLobby(){
		InvokeRepeating ("ShowPlayerCount", 0.0f, 5.0f);
	}

	void OnConnectedToMaster(){
		GetComponent<UnityEngine.UI.Text> ().text = "离线模式";
	}

	public void ShowPlayerCount(){
		GetComponent<UnityEngine.UI.Text> ().text = "0/0 殖民地成员在线    |    " + PhotonNetwork.countOfPlayers + " 在线玩家";
	}
}
