using System;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

// The scripts keep static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts with its own data folder and the game's static state as a fresh start has it,
/// and builds its scene as the example does.
/// </summary>
public abstract class SceneTest : IDisposable
{
    /// <summary>Where the avatar server stand-in listens; the game reaches it as its http proxy.</summary>
    protected static readonly int ServerPort = FreePort();
    protected readonly string dataPath = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));

    protected SceneTest()
    {
        Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + ServerPort);
        Directory.CreateDirectory(dataPath);
        Application.dataPath = dataPath;
        UserStats.Username = "player";
        UserStats.ID = 1001;
        UserStats.PlayerAvatar = null;
        PhotonNetwork.ServerRooms.Clear();
        PhotonNetwork.offlineMode = false;
        PhotonNetwork.gameVersion = string.Empty;
        MissionSystem.PreviousProgress = null;
        NetworkRoomButton.SelectedServer = null;
        UniverseOptionsManager.PlayerXPModifier = -1;
        PlayerGUI.IsInMenu = false;
        Player.ControlType = ControlType.DESKTOP;
        Host.LoadScene("Test");
    }

    public void Dispose()
    {
        Host.LoadScene(string.Empty);
        Directory.Delete(dataPath, true);
    }

    protected string SaveFolder { get { return LocalSaveLoadUtility.saveDirectory; } }

    protected static void Frames(int count = 1) { Host.RunFrames(count, 0.05f); }

    protected static T Find<T>(string name) { return Program.Find(name).GetComponent<T>(); }

    protected static AvatarSettings SaveAvatar(string line)
    {
        AvatarSettings avatar = AvatarSettings.StringToAvatar(line);
        LocalSaveLoadUtility.SaveLocalPlayer(avatar.name, line);
        return avatar;
    }

    protected static void Menu(bool online = false)
    {
        Program.BuildMenu(online)();
        Frames();
    }

    protected static void Game()
    {
        Action afterFirstFrame = Program.BuildGame();
        Frames();
        afterFirstFrame();
    }

    /// <summary>Runs frames in real time until the condition holds, for ten seconds at most.</summary>
    protected static void FramesUntil(Func<bool> condition)
    {
        for (int i = 0; i < 500 && !condition(); i++)
        {
            Frames();
            System.Threading.Thread.Sleep(20);
        }
        Assert.True(condition());
    }

    private static int FreePort()
    {
        TcpListener listener = new TcpListener(System.Net.IPAddress.Loopback, 0);
        listener.Start();
        int port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    protected static string[] ListedNames(SelectAvatar select)
    {
        return select.selectionContainer.gameObject.GetComponentsInChildren<AvatarSelection>().Select(s => s.text_name.text).ToArray();
    }
}
