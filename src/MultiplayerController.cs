using MainMenu2DGUI;
using UnityEngine;

/// <summary>
/// Connects to Photon when the menu starts: offline for a local game, else with the game's version.
/// </summary>
public class MultiplayerController : MonoBehaviour
{
    public static MultiplayerController Me;

    public string gameVersion = "0.938";
    public string universe;

    void Awake()
    {
        Me = this;
    }

    void Start()
    {
        if (MainMenu.CurrentGameMode == GameMode.LOCAL_SINGLEPLAYER)
        {
            PhotonNetwork.offlineMode = true;
        }
        else
        {
            PhotonNetwork.ConnectUsingSettings(gameVersion);
        }
    }
}
