// Stand-in for Photon networking (PUN), offline: no cloud is reached. The "server" is a room list
// that the host fills; the callbacks go to every MonoBehaviour, as PUN sends them.
using System.Collections.Generic;
using UnityEngine;

public enum ClientState { PeerCreated, ConnectedToMaster, JoinedLobby }

public class RoomInfo
{
    public string name;
    public int playerCount;
    public int maxPlayers;

    public RoomInfo(string name, int playerCount, int maxPlayers)
    {
        this.name = name;
        this.playerCount = playerCount;
        this.maxPlayers = maxPlayers;
    }
}

public static class PhotonNetwork
{
    /// <summary>The rooms open on the stand-in server.</summary>
    public static readonly List<RoomInfo> ServerRooms = new List<RoomInfo>();

    public static ClientState connectionStateDetailed = ClientState.PeerCreated;
    public static string gameVersion = string.Empty;

    /// <summary>Set true: connected offline at once, and OnConnectedToMaster is sent.</summary>
    public static bool offlineMode
    {
        set
        {
            connectionStateDetailed = value ? ClientState.ConnectedToMaster : ClientState.PeerCreated;
            if (value) SendToAll("OnConnectedToMaster");
        }
    }

    private static bool inLobby { get { return connectionStateDetailed == ClientState.JoinedLobby; } }

    public static bool ConnectUsingSettings(string version)
    {
        gameVersion = version;
        connectionStateDetailed = ClientState.JoinedLobby;
        SendToAll("OnConnectedToMaster");
        SendToAll("OnJoinedLobby");
        SendToAll("OnReceivedRoomListUpdate");
        return true;
    }

    public static RoomInfo[] GetRoomList() { return inLobby ? ServerRooms.ToArray() : new RoomInfo[0]; }

    /// <summary>The players in the server's rooms, plus this client.</summary>
    public static int countOfPlayers
    {
        get
        {
            if (!inLobby) return 0;
            int count = 1;
            foreach (RoomInfo room in ServerRooms) count += room.playerCount;
            return count;
        }
    }

    /// <summary>The stand-in server runs in this process, so no time passes on the way.</summary>
    public static int GetPing() { return 0; }

    private static void SendToAll(string message)
    {
        HashSet<GameObject> receivers = new HashSet<GameObject>();
        foreach (UnityEngine.MonoBehaviour mb in Object.FindObjectsOfType<UnityEngine.MonoBehaviour>())
            if (receivers.Add(mb.gameObject)) mb.gameObject.SendMessage(message, SendMessageOptions.DontRequireReceiver);
    }
}

public class PhotonView : UnityEngine.MonoBehaviour
{
    public int ownerId;
    public bool isMine;
}

namespace Photon
{
    public class MonoBehaviour : UnityEngine.MonoBehaviour
    {
        public PhotonView photonView { get { return GetComponent<PhotonView>(); } }
    }
}
