/*
 * One entry in the server list menu, showing a Photon room's name, game version, ping and player
 * count, and remembering in PlayerPrefs whether the player favourited it. Selecting it makes it
 * the single static SelectedServer, tells ServerManager whether it can be joined, and sets the
 * scene and universe to join. Counts are updated when Photon reports a new room list or when
 * ServerManager broadcasts Refresh.
 */
using MainMenu2DGUI;
using UnityEngine;
using UnityEngine.UI;

public class NetworkRoomButton : MonoBehaviour {
    public static NetworkRoomButton SelectedServer;
    public bool isFavorite { get { return m_isFavorite; } }

    public string displayName = "Server 1";
    public string roomName = "Server1";
    // Load first scene when joining
    public string sceneName = "Debug_PlanetSurface";

    public Text Text_RoomName;
    public Text Text_GameVersion;
    public Text Text_Players;
    public Text Text_Ping;

    public GameObject FavoriteImg; 
    // DEBUG
    public bool debugTestFull;

    Button m_btn;

    bool m_isFavorite;

    int m_numPlayers, m_numMaxPlayers;

    void Awake() {
        // Find OUr Components
        m_btn = GetComponent<Button>();
        // Child objects are looked up by fixed names, so renaming them in the prefab breaks Awake.
        Text_RoomName = transform.Find("Text ServerName").GetComponent<Text>();
        Text_GameVersion = transform.Find("Text Build").GetComponent<Text>();
        Text_Players = transform.Find("Text Players").GetComponent<Text>();
        Text_Ping = transform.Find("Text Ping").GetComponent<Text>();
        FavoriteImg = transform.Find("Image Favorite").gameObject;

        // Loaded in Awake so that ServerManager.Start can already sort favourites first by
        // isFavorite.
        LoadFavorite();
    }
    void Start() {
        Text_RoomName.text = displayName;
        if (debugTestFull) {
            // Debug mode shows the room as full at 12/12, and GetRoomInfo then leaves those
            // numbers alone.
            m_numPlayers = 12;
            m_numMaxPlayers = 12;
        } else {
            m_numPlayers = 0;
            m_numMaxPlayers = 12;
        }
        Text_Players.text = m_numPlayers + "/" + m_numMaxPlayers;

        FavoriteImg.SetActive(m_isFavorite);

        Refresh();
    }

    public void GetRoomInfo() {
        if(debugTestFull) {
            return;
        }
        RoomInfo[] rooms = PhotonNetwork.GetRoomList();
        // A room that is no longer listed has no players left.
        m_numPlayers = 0;
        Text_Players.text = m_numPlayers + "/" + m_numMaxPlayers;
        for(int i = 0; i < rooms.Length; i++) {
            // Photon room names are roomName and sceneName joined by an underscore, giving
            // Server1_Debug_PlanetSurface for the defaults.
            if(rooms[i].name == roomName + "_" + sceneName) {
                m_numPlayers = rooms[i].playerCount;
                m_numMaxPlayers = rooms[i].maxPlayers;
                Text_Players.text = m_numPlayers + "/" + m_numMaxPlayers;
            }
        }
    }

    void LoadFavorite() {
        // The key is "ServerFav:" plus roomName; a missing key reads as 0, so rooms start
        // unfavourited.
        m_isFavorite = PlayerPrefs.GetInt("ServerFav:" + roomName) == 1 ? true : false ;
    }
    void SaveFavorite() {
        PlayerPrefs.SetInt("ServerFav:" + roomName, m_isFavorite ? 1 : 0);
    }
    public void ToggleFavorite() {
        m_isFavorite = !m_isFavorite;
        ServerManager.Me.UpdateFavorite(m_isFavorite);
        SaveFavorite();
        FavoriteImg.SetActive(m_isFavorite);
    }

    public void Refresh() {
        Text_GameVersion.text = PhotonNetwork.gameVersion;
        Text_Ping.text = PhotonNetwork.GetPing().ToString();
        GetRoomInfo();
    }

    /// <summary>
    /// Photon callback found by name and run when the lobby's room list changes.
    /// </summary>
    void OnReceivedRoomListUpdate() {
        Refresh();
    }

    // UI
    public void DeactivateSelection() {
        SelectedServer = null;
        m_btn.interactable = true;
    }
    public void ActivateSelection() {
        SelectedServer = this;
        m_btn.interactable = false;
    }
    public void SelectRoom() {
        if(SelectedServer != null) {
            SelectedServer.DeactivateSelection();
        }
        ActivateSelection();
        // Join is disabled when the room is at or over capacity, for example 12 players of 12.
        ServerManager.Me.SelectedNewServer(m_isFavorite, m_numPlayers >= m_numMaxPlayers);

        // Assign Scene
        MainMenu.SceneToLoad = sceneName;

        MultiplayerController.Me.universe = roomName;
    }
}
