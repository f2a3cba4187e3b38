/*
 * Runs the server list menu. At start it orders the NetworkRoomButton children so favourites come
 * first, and it moves a button whenever that button's favourite state changes. It also enables the
 * Join and Favourite buttons, sets their text colours for the room picked through
 * NetworkRoomButton.SelectRoom, and relabels the favourite button.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ServerManager : MonoBehaviour {
    public static ServerManager Me;

    public GameObject serverListContainer;
    public Button Btn_Join;
    public Text Text_Join;
    public Button Btn_Favorite;
    public Text Text_Favorite;

    public Color inactiveTextColor = Color.gray;

    List<NetworkRoomButton> m_serverList = new List<NetworkRoomButton>();

    void Awake() {
        Me = this;
    }
    void Start() {
        // Favourites are collected first and then the rest, each group keeping its child order.
        NetworkRoomButton[] servers = serverListContainer.GetComponentsInChildren<NetworkRoomButton>();
        // Get favorites
        for (int i = 0; i < servers.Length; i++) {
            if (servers[i].isFavorite) {
                m_serverList.Add(servers[i]);
            }
        }
        // Get Unfavorites
        for (int i = 0; i < servers.Length; i++) {
            if (!m_serverList.Contains(servers[i])) {
                m_serverList.Add(servers[i]);
            }
        }

        RepositionServerList();
    }

    /// <summary>
    /// Each time the menu opens, any earlier selection is cleared and both buttons are disabled
    /// until a room is picked.
    /// </summary>
    void OnEnable() {
        if (NetworkRoomButton.SelectedServer != null) {
            NetworkRoomButton.SelectedServer.DeactivateSelection();
        }
        Btn_Join.interactable = false;
        Text_Join.color = inactiveTextColor;
        Btn_Favorite.interactable = false;
        Text_Favorite.color = inactiveTextColor;
    }

    void RepositionServerList() {
        for (int i = 0; i < m_serverList.Count; i++) {
            // Detaching and re-adding a child moves it to the end of the container, so doing this
            // in list order makes the sibling order match m_serverList.
            m_serverList[i].transform.SetParent(null);
            m_serverList[i].transform.SetParent(serverListContainer.transform);
        }
    }
    void UpdateServerPositions(NetworkRoomButton changedServer) {
        // Remove from list
        m_serverList.Remove(changedServer);

        // Move to front
        if (changedServer.isFavorite) {
            m_serverList.Insert(0, changedServer);
        } else {
            // Add to front of Non-Favorited servers
            for (int i = 0; i < m_serverList.Count; i++) {
                if (!m_serverList[i].isFavorite) {
                    m_serverList.Insert(i, changedServer);
                    break;
                }
            }
            if (!m_serverList.Contains(changedServer)) {
                m_serverList.Add(changedServer);
            }
        }

        // Reposition
        RepositionServerList();
    }

    public void SelectedNewServer(bool isFavorited, bool isFull) {
        // A full room can still be selected and favourited, but not joined.
        Btn_Join.interactable = !isFull;
        Text_Join.color = isFull ? inactiveTextColor : Color.white;

        Btn_Favorite.interactable = true;
        Text_Favorite.color = Color.white;

        UpdateFavorite(isFavorited);
    }
    public void UpdateFavorite(bool isFavorited) {
        if(isFavorited) {
            // The label switches between two texts, one for a favourited room and one for an
            // unfavourited room.
            Text_Favorite.text = "取消收藏";
        } else {
            Text_Favorite.text = "收藏";
        }
    }

    public void RefreshServers() {
        // Calls Refresh on every NetworkRoomButton under the container, which updates ping,
        // version and player counts.
        serverListContainer.BroadcastMessage("Refresh");
    }

    public void ToggleFavorite() {
        if (NetworkRoomButton.SelectedServer != null) {
            NetworkRoomButton.SelectedServer.ToggleFavorite();
        }

        UpdateServerPositions(NetworkRoomButton.SelectedServer);
    }
}
