/*
 * Tests the main menu scene: avatar selection from local saves, from debug lists and from an
 * AvatarServer process, the server browser with its favourites and player counts, the options
 * menu, and the universe options. Menu() builds the offline menu, and Menu(true) builds the online
 * one, which fetches avatars over the network. Options persist through PlayerPrefs, and universe
 * settings persist in each avatar's Universe.txt under SaveFolder.
 */
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using MainMenu2DGUI;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;
using Xunit;

public class AvatarSelectionTests : SceneTest
{
    const string Ava = "11:Ava:F:SYNDICATE:ENGINEER:Crater:Vela:0::12:340:3:50";
    /// <summary>
    /// Bo has id 12 and belongs to colony 12, "Bo Colony".
    /// </summary>
    const string Bo = "12:Bo:M:FEDERATION:SOLDIER:Dune:Vela:12:Bo Colony:3:40:1:0";

    [Fact]
    public void LocalAvatarsAreListedAndTheSelectedOneDetailed()
    {
        SaveAvatar(Ava);
        // Vehicle and structure lists go under the folder of Ava's planet, Crater, which is where
        // the selection panel looks for owned items.
        Directory.CreateDirectory(Path.Combine(SaveFolder, "Ava", "Crater"));
        File.WriteAllText(Path.Combine(SaveFolder, "Ava", "Crater", "Vehicles.txt"), "Rover:1\nTank:0\n");
        File.WriteAllText(Path.Combine(SaveFolder, "Ava", "Crater", "Structures.txt"), "Shelter:a\n");
        Menu();
        SelectAvatar select = Find<SelectAvatar>("SelectAvatar");

        // The only save is selected on its own, and its planet becomes the scene to load.
        Assert.Equal("Ava", UserStats.PlayerAvatar.name);
        Assert.Equal("Crater", MainMenu.SceneToLoad);
        Assert.Equal("工程师", Find<Text>("text_class").text);
        Assert.Equal("等级 3", Find<Text>("text_level").text);
        Assert.Equal(new[] { "Vela", "Crater", "集团", "无", "340 CP" }, new[] { select.textUniverse, select.textPlanet, select.textFaction, select.textColony, select.textCredits }.Select(t => t.text));
        Assert.Equal("RepairDroid", select.ownedDroidIcons[0].sprite.name);
        // Tank has no registered prefab, so only the Rover shows.
        Assert.Equal(new[] { true, false, false }, select.ownedVehicleIcons.Select(i => i.enabled));
        // Only the first structure slot is used, for the single Shelter entry.
        Assert.Equal(new[] { true, false, false }, select.ownedStructureIcons.Select(i => i.enabled));
        Assert.Equal("Shelter", select.ownedStructureIcons[0].sprite.name);
    }

    [Fact]
    public void DeletingRemovesTheSaveAndSelectsTheNext()
    {
        SaveAvatar(Ava);
        SaveAvatar(Bo);
        // A player saved with a blank line must not be listed, and the test expects no folder
        // named Empty once the menu is up.
        LocalSaveLoadUtility.SaveLocalPlayer("Empty", " ");
        Menu();
        SelectAvatar select = Find<SelectAvatar>("SelectAvatar");
        Assert.False(Directory.Exists(Path.Combine(SaveFolder, "Empty")));
        string first = UserStats.PlayerAvatar.name;

        // DeleteCharacter only opens the confirm panel. ConfirmDeleteCharacter deletes the
        // selected save's folder and selects the avatar that remains.
        select.DeleteCharacter();
        Assert.True(select.confirmDeletePanel.activeSelf);
        select.ConfirmDeleteCharacter();

        Assert.False(Directory.Exists(Path.Combine(SaveFolder, first)));
        Assert.NotEqual(first, UserStats.PlayerAvatar.name);
        Assert.Single(ListedNames(select));
    }

    [Fact]
    public void WithNoSavesTheCustomizePanelComesIn()
    {
        Menu();
        // With no saves the customize panel replaces the main panel. ShouldBypass is true only
        // when called with false.
        Assert.True(MainMenu.Me.panelCustomizePlayer.activeSelf);
        Assert.False(MainMenu.Me.panelMain.activeSelf);
        Assert.True(Find<SelectAvatar>("SelectAvatar").ShouldBypass(false));
        Assert.False(Find<SelectAvatar>("SelectAvatar").ShouldBypass(true));
    }

    [Fact]
    public void DebugModesListTheirOwnAvatars()
    {
        Menu();
        SelectAvatar select = Find<SelectAvatar>("SelectAvatar");
        // The panel is turned off while its debug fields change, so turning it on again rebuilds
        // the list from them.
        select.gameObject.SetActive(false);
        select.eDebugOption = SelectAvatar.EDebugOption.DEBUG_LIST;
        select.eActivationPreference = SelectAvatar.EActivationPreference.LAST;
        select.debugList = new[] { AvatarSettings.StringToAvatar(Ava), AvatarSettings.StringToAvatar(Bo) };
        select.gameObject.SetActive(true);
        Assert.Equal(new[] { "Ava", "Bo" }, ListedNames(select));
        // With the LAST preference the second entry, Bo, is selected, and the camera is expected
        // at x 100.
        Assert.Equal("Bo", UserStats.PlayerAvatar.name);
        Assert.Equal(100f, Camera.main.transform.position.x);
        Assert.False(select.ShouldBypass(false));

        select.gameObject.SetActive(false);
        select.eDebugOption = SelectAvatar.EDebugOption.EMPTY_LIST;
        select.gameObject.SetActive(true);
        Assert.Empty(ListedNames(select));
        Assert.True(MainMenu.Me.panelCustomizePlayer.activeSelf);
        // An empty debug list also opens the customize panel. Here ShouldBypass(true) is true, the
        // reverse of the no-save case.
        Assert.True(select.ShouldBypass(true));
    }

    [Fact]
    public void ViewerShowsTheClassPartsInFactionColourAndActsOnThem()
    {
        SaveAvatar(Ava);
        Menu();
        AvatarViewer viewer = Find<AvatarViewer>("AvatarViewer");
        Renderer[] parts = viewer.modelRoot.gameObject.GetComponentsInChildren<Renderer>();
        // Seven renderers carry materials named after the class and are tinted (1, 0.25, 0.2) for
        // the syndicate. Switching the faction to the federation changes the tint to (0.2, 0.4,
        // 1).
        Assert.Equal(7, parts.Length);
        Assert.All(parts, p => Assert.StartsWith("ENGINEER ", p.material.name));
        Assert.All(parts, p => Assert.Equal(new Color(1f, 0.25f, 0.2f), p.material.color));

        // SetMaterial puts one material on every part, and RevertMaterial brings back the class
        // materials.
        viewer.SetMaterial(new Material { name = "Ghost" });
        Assert.All(parts, p => Assert.Equal("Ghost", p.material.name));
        viewer.RevertMaterial();
        Assert.Equal("ENGINEER Body", parts[0].material.name);
        viewer.UpdateFaction(AvatarFaction.FEDERATION);
        Assert.Equal(new Color(0.2f, 0.4f, 1f), parts[6].material.color);

        viewer.SetHighlighterActive(true, Color.red);
        Assert.True(viewer.GetComponent<HighlightingSystem.Highlighter>().constantOn);
        viewer.SetHighlighterActive(false);
        Assert.False(viewer.GetComponent<HighlightingSystem.Highlighter>().constantOn);
        viewer.SetNamePlate("Ava");
        Assert.Equal("Ava", viewer.namePlateText.text);
        RuntimeAnimatorController controller = new RuntimeAnimatorController();
        viewer.SetAnimatorController(controller);
        Assert.Same(controller, viewer.animator.runtimeAnimatorController);
        // Setting a controller must also put the animator in the Idle state.
        Assert.Equal("Idle", viewer.animator.stateName);
    }

    [Fact]
    public void ViewerBuildsItsOwnClassAndFactionOnStart()
    {
        Menu();
        // The fields are set before the first frame, so Start builds the soldier model in nomad
        // colours.
        AvatarViewer viewer = Host.Make<AvatarViewer>("Preview");
        viewer.setCharacterModelOnStart = true;
        viewer.avatarClass = AvatarClass.SOLDIER;
        viewer.avatarFaction = AvatarFaction.NOMADS;
        Frames();
        Renderer[] parts = viewer.modelRoot.gameObject.GetComponentsInChildren<Renderer>();
        Assert.Equal(7, parts.Length);
        Assert.All(parts, p => Assert.StartsWith("SOLDIER ", p.material.name));
        Assert.All(parts, p => Assert.Equal(new Color(0.9f, 0.75f, 0.2f), p.material.color));
    }
}

public class OnlineAvatarTests : SceneTest
{
    [Fact]
    public void OnlineAvatarsAreListedAndDeletedThroughTheServer()
    {
        // Each row holds an avatar id, a number and an avatar line. Only the rows with 1001 in the
        // second column must be listed, not the one with 77.
        string file = Path.Combine(dataPath, "avatars.tsv");
        File.WriteAllText(file, "21\t1001\t21:Nova:F:NOMADS:SCIENTIST:Dune:Vela:0::4:90:2:10\n" +
            "22\t1001\t22:Rex:M:FEDERATION:SOLDIER:Crater:Vela:0::1:10:1:0\n23\t77\t23:Other:M:FEDERATION:SOLDIER:Crater:Vela:0::1:10:1:0\n");
        // The server runs as a separate dotnet process on ServerPort, reading this file. The
        // finally block kills it with its process tree and waits, so a failed assert does not
        // leave it holding the port.
        Process server = Process.Start("dotnet", "AvatarServer.dll " + ServerPort + " " + file);
        try
        {
            // Frames run until a TCP connection to the port is accepted, which shows the server is
            // listening.
            FramesUntil(() => { try { new TcpClient("127.0.0.1", ServerPort).Dispose(); return true; } catch (SocketException) { return false; } });
            Menu(true);
            Assert.Equal("Retrieving Avatars", MainMenu.Me.textLoader.text);
            FramesUntil(() => !MainMenu.Me.loader.activeSelf);
            SelectAvatar select = Find<SelectAvatar>("SelectAvatar");
            Assert.Equal(new[] { "Nova", "Rex" }, ListedNames(select));
            Assert.Equal("Vela", MultiplayerController.Me.universe);

            // Deleting goes through the server. The selected Nova is removed from the file, and
            // Rex becomes the selection.
            select.ConfirmDeleteCharacter();
            FramesUntil(() => !MainMenu.Me.loader.activeSelf);
            Assert.Equal(new[] { "Rex" }, ListedNames(select));
            Assert.Equal("Rex", UserStats.PlayerAvatar.name);
            Assert.DoesNotContain("Nova", File.ReadAllText(file));
        }
        finally
        {
            server.Kill(true);
            server.WaitForExit();
        }
    }

    [Fact]
    public void AFailedConnectionShowsTheWarningAndReturnsToTheMainPanel()
    {
        // The server panel comes in before the first frame, so before the fetch's answer is seen.
        Program.BuildMenu(true)();
        MainMenu.Me.BringInServer();
        // With no server the fetch fails, brings back the main panel and shows the warning.
        FramesUntil(() => MainMenu.Me.warning.activeSelf);
        Assert.StartsWith("There was an error connecting to the network", MainMenu.Me.textWarning.text);
        Assert.True(MainMenu.Me.panelMain.activeSelf);
        Assert.False(MainMenu.Me.loader.activeSelf);
    }
}

public class ServerBrowserTests : SceneTest
{
    [Fact]
    public void StatusLabelsShowTheConnection()
    {
        Menu();
        // The offline menu shows the master connection, the offline label and the version.
        Assert.Equal("ConnectedToMaster", Find<Text>("Text_Debug").text);
        Assert.Equal("离线模式", Find<Text>("TotalPlayers").text);
        Assert.Equal("版本 0.938", Find<Text>("Version").text);
    }

    [Fact]
    public void OnlineThePlayerCountIsRefreshedEveryFiveSeconds()
    {
        Menu(true);
        Frames();
        Assert.Equal("JoinedLobby", Find<Text>("Text_Debug").text);
        // Raising room 0 from 3 to 4 players adds 1 to the total of 21. The new total is still not
        // shown after 90 frames but is shown within 12 more, when the periodic refresh runs.
        Assert.Equal("0/0 殖民地成员在线    |    21 在线玩家", Find<Text>("TotalPlayers").text);
        PhotonNetwork.ServerRooms[0].playerCount = 4;
        Frames(90);
        Assert.Equal("0/0 殖民地成员在线    |    21 在线玩家", Find<Text>("TotalPlayers").text);
        Frames(12);
        Assert.Equal("0/0 殖民地成员在线    |    22 在线玩家", Find<Text>("TotalPlayers").text);
    }

    /// <summary>The server panel, once the avatar fetch has failed and brought the main panel back.</summary>
    static void OpenServers()
    {
        Menu(true);
        // No avatar server runs here, so the fetch fails and returns to the main panel before the
        // server panel opens.
        FramesUntil(() => MainMenu.Me.warning.activeSelf);
        MainMenu.Me.BringInServer();
        Frames();
    }

    /// <summary>
    /// Room button names, in the order they stand in the server list.
    /// </summary>
    static string[] Rows() { return ServerManager.Me.serverListContainer.GetComponentsInChildren<NetworkRoomButton>().Select(b => b.name).ToArray(); }

    [Fact]
    public void FavouritesComeFirstAndSelectingEnablesJoinAndFavourite()
    {
        // The preference ServerFav:<room name> set to 1 marks a favourite, so Server3 sorts first.
        PlayerPrefs.SetInt("ServerFav:Server3", 1);
        OpenServers();
        Assert.Equal(new[] { "Server3", "Server1", "Server2" }, Rows());
        Assert.Equal(new[] { "Server 1", "0.938", "3/12" }, new[] { "Text ServerName", "Text Build", "Text Players" }.Select(n => Program.Find("Server1").transform.Find(n).GetComponent<Text>().text));
        Assert.False(ServerManager.Me.Btn_Join.interactable);

        // Selecting a room that is not full enables joining and favouriting. It also sets the
        // universe and the scene to load.
        Find<NetworkRoomButton>("Server1").SelectRoom();
        Assert.True(ServerManager.Me.Btn_Join.interactable);
        Assert.Equal(Color.white, ServerManager.Me.Text_Join.color);
        Assert.True(ServerManager.Me.Btn_Favorite.interactable);
        Assert.Equal("收藏", ServerManager.Me.Text_Favorite.text);
        Assert.Equal("Server1", MultiplayerController.Me.universe);
        Assert.Equal("Debug_PlanetSurface", MainMenu.SceneToLoad);

        // Favourites keep their list order among themselves ahead of the rest, so Server1 now
        // comes before Server3.
        ServerManager.Me.ToggleFavorite();
        Assert.Equal("取消收藏", ServerManager.Me.Text_Favorite.text);
        Assert.Equal(new[] { "Server1", "Server3", "Server2" }, Rows());
        Assert.True(Program.Find("Server1").transform.Find("Image Favorite").gameObject.activeSelf);

        // RefreshServers rewrites each row's player count from the rooms.
        PhotonNetwork.ServerRooms[0].playerCount = 7;
        ServerManager.Me.RefreshServers();
        Assert.Equal("7/12", Program.Find("Server1").transform.Find("Text Players").GetComponent<Text>().text);

        // A new run keeps the favourite.
        OpenServers();
        Assert.Equal(new[] { "Server1", "Server3", "Server2" }, Rows());
    }

    [Fact]
    public void AFullRoomKeepsJoinOff()
    {
        OpenServers();
        // Server2 is full, so Join stays off with the inactive text colour, but it can still be
        // favourited.
        Find<NetworkRoomButton>("Server2").SelectRoom();
        Assert.False(ServerManager.Me.Btn_Join.interactable);
        Assert.Equal(ServerManager.Me.inactiveTextColor, ServerManager.Me.Text_Join.color);
        Assert.True(ServerManager.Me.Btn_Favorite.interactable);
    }
}

public class OptionsTests : SceneTest
{
    static OptionsMenu OpenOptions()
    {
        // The menu is activated and given a frame, so it loads its values from PlayerPrefs before
        // the test reads them.
        OptionsMenu options = Find<OptionsMenu>("Options");
        options.gameObject.SetActive(true);
        Frames();
        return options;
    }

    [Fact]
    public void OptionsStartFromDefaultsAndSaveTestAndCancel()
    {
        Menu();
        OptionsMenu options = OpenOptions();
        // Opening with no saved preferences writes the default preset 2.
        Assert.Equal(2, PlayerPrefs.GetInt("GraphicsQuality"));
        Assert.Equal("图形质量: 高", options.Text_GraphicsQuality.text);
        Assert.Equal("1920 x 1080", options.Text_Resolution.text);

        // Preset 0 turns shadows and anti-aliasing off and textures low. CancelOptions goes back
        // to the values in place when the menu was opened.
        options.SetGraphicsQuality(0);
        Assert.Equal("阴影距离: 关", options.Text_Shadows.text);
        Assert.Equal("材质大小: 低", options.Text_Textures.text);
        Assert.False(options.Toggle_AntiAliasing.isOn);
        options.CancelOptions();
        Assert.Equal("图形质量: 高", options.Text_GraphicsQuality.text);
        Assert.True(options.Toggle_AntiAliasing.isOn);

        MessageTestGraphicsSettings tested = null;
        // The event is static, so the listener is removed again to keep it from catching messages
        // in other tests.
        System.Action<MessageTestGraphicsSettings> listener = m => tested = m;
        MessageTestGraphicsSettings.Sent += listener;
        options.SetGraphicsQuality(3);
        options.TestOptions();
        MessageTestGraphicsSettings.Sent -= listener;
        // Testing preset 3 applies quality level 5, a shadow distance of 150 and texture limit 0,
        // and it sends dof 1.
        Assert.Equal(5, QualitySettings.GetQualityLevel());
        Assert.Equal(150f, QualitySettings.shadowDistance);
        Assert.Equal(0, QualitySettings.masterTextureLimit);
        Assert.Equal(1, tested.dof);

        // The saved preset survives a new menu, and ResetOptions returns to preset 2.
        options.SaveOptions();
        Menu();
        Assert.Equal("图形质量: 极高", OpenOptions().Text_GraphicsQuality.text);
        Find<OptionsMenu>("Options").ResetOptions();
        Assert.Equal("图形质量: 高", Find<OptionsMenu>("Options").Text_GraphicsQuality.text);
    }

    [Fact]
    public void SavedDetailsAndAResolutionSavedOnABiggerMonitorAreKept()
    {
        PlayerPrefs.SetInt("FullScreen", 1);
        // Resolution setting 3 stands for a size this monitor lacks. It must be shown as 1920 x
        // 1080 and saved back with width 1920.
        PlayerPrefs.SetInt("ResolutionSetting", 3);
        PlayerPrefs.SetInt("GraphicsQuality", 3);
        Menu();
        OptionsMenu options = OpenOptions();
        Assert.Equal("图形质量: 极高", options.Text_GraphicsQuality.text);
        // Only the preset was saved here, yet shadows must read as off instead of taking the
        // preset's value.
        Assert.Equal("阴影距离: 关", options.Text_Shadows.text);
        Assert.Equal("1920 x 1080", options.Text_Resolution.text);
        options.SaveOptions();
        Assert.Equal(1920, PlayerPrefs.GetInt("ScreenResWidth"));
    }

    [Fact]
    public void PresetsSetTheirDetailValues()
    {
        Menu();
        OptionsMenu options = OpenOptions();
        options.SetGraphicsQuality(1);
        Assert.Equal(new[] { 0f, 1f, 1f }, new[] { options.Slider_TerrainDetail.value, options.Slider_Shadows.value, options.Slider_Textures.value });
        Assert.Equal(new[] { false, false, false, true }, new[] { options.Toggle_DirtyLense, options.Toggle_AmbientOcclusion, options.Toggle_DOF, options.Toggle_AntiAliasing }.Select(t => t.isOn));
    }

    [Fact]
    public void VolumesReachTheMixerInDecibels()
    {
        Menu();
        OptionsMenu options = OpenOptions();
        float db;
        options.SetMasterVolume(0f);
        options.masterMixer.GetFloat("MasterVolume", out db);
        // The volume sliders map 0 to -80 dB, 0.5 to -25 dB and 1 to 0 dB.
        Assert.Equal(-80f, db);
        options.SetMusicVolume(0.5f);
        options.masterMixer.GetFloat("MasterSoundTrackVolume", out db);
        Assert.Equal(-25f, db);
        options.SetMasterSFXVolume(1f);
        options.masterMixer.GetFloat("MasterSFXVolume", out db);
        Assert.Equal(0f, db);
    }

    [Fact]
    public void InvertYAndGlitchAreApplied()
    {
        Menu();
        // The PlayerInput exists before TestOptions runs, so the invert setting reaches it.
        PlayerInput input = Host.Make<PlayerInput>("PlayerInput");
        OptionsMenu options = OpenOptions();
        Assert.True(options.cameraFilterPack_FX_Glitch.enabled);
        options.Toggle_CameraY(true);
        options.Toggle_GuiGlitchFX(false);
        options.TestOptions();
        Assert.True(input.MouseLookInvert);
        Assert.False(options.cameraFilterPack_FX_Glitch.enabled);
    }
}

public class UniverseOptionsTests : SceneTest
{
    UniverseOptionsManager Open()
    {
        // Saves Ava, builds the menu and turns the universe options panel on, so it reads Ava's
        // Universe.txt.
        SaveAvatar("11:Ava:F:SYNDICATE:ENGINEER:Crater:Vela:0::12:340:3:50");
        Menu();
        UniverseOptionsManager universe = Find<UniverseOptionsManager>("UniverseOptions");
        universe.gameObject.SetActive(true);
        return universe;
    }

    [Fact]
    public void LaunchSavesTheOptionsAndTheyReopenLocked()
    {
        UniverseOptionsManager universe = Open();
        Assert.True(universe.inputFieldUniverseName.interactable);
        string universeName = universe.inputFieldUniverseName.text;
        Assert.False(string.IsNullOrEmpty(universeName));
        // With no saved universe, the alien amount starts at 3 and the name field is editable.
        Assert.Equal(3f, universe.sliderAlienAmount.value);
        Assert.Equal("受感染", universe.textAlienAmountDescription.text);

        universe.SetAlienAmount(1);
        universe.SetPlayerXPModifier(2);
        Assert.Equal("休闲", universe.textAlienAmountDescription.text);
        Assert.Equal(2f, UniverseOptionsManager.PlayerXPMultiplier);
        universe.Launch();
        // Universe.txt holds the name and then nine colon-separated settings, among them the
        // chosen 1 and 2.
        Assert.Equal(universeName + ":1:2:2:2:2:2:2:1:1", File.ReadAllText(Path.Combine(SaveFolder, "Ava", "Universe.txt")));
        Assert.Equal("Crater", MainMenu.SceneToLoad);
        Assert.Equal(universeName, MultiplayerController.Me.universe);
        Assert.True(MainMenu.Me.panelServer.activeSelf);

        universe.gameObject.SetActive(false);
        // The static is set to -1 before reopening, so the 1 that follows can only come from the
        // saved file. A saved universe also locks its name.
        UniverseOptionsManager.AlienAmount = -1;
        universe.gameObject.SetActive(true);
        Assert.False(universe.inputFieldUniverseName.interactable);
        Assert.Equal(1, UniverseOptionsManager.AlienAmount);
        Assert.Equal(1f, universe.sliderAlienAmount.value);
    }

    [Fact]
    public void AMalformedFileGivesTheDefaults()
    {
        UniverseOptionsManager universe = Open();
        universe.gameObject.SetActive(false);
        // A file with too few fields and a non-numeric value is ignored, so the defaults return.
        File.WriteAllText(Path.Combine(SaveFolder, "Ava", "Universe.txt"), "Vela:1:x");
        universe.gameObject.SetActive(true);
        Assert.True(universe.inputFieldUniverseName.interactable);
        Assert.Equal(3, UniverseOptionsManager.AlienAmount);
    }

    [Fact]
    public void AHostedWorldLocksTheSlidersUnlessOwnedAndClampsItsValues()
    {
        UniverseOptionsManager universe = Open();
        // Another owner's world locks the controls. Its values are clamped, so 9 aliens become 3
        // and an attack of -2 becomes 0, while an XP modifier of 4 is kept.
        PrivateServerInfo info = new PrivateServerInfo { universeName = "Far", ownerName = "someone", alienAmount = 9, alienAttack = -2, playerXPModifier = 4 };
        universe.InitializeSettings(info);
        Assert.False(universe.sliderAlienAmount.interactable);
        Assert.False(universe.inputFieldUniverseName.interactable);
        Assert.Equal(new[] { 3, 0, 4 }, new[] { UniverseOptionsManager.AlienAmount, UniverseOptionsManager.AlienAttack, UniverseOptionsManager.PlayerXPModifier });
        Assert.Equal("Far", UniverseOptionsManager.UniverseName);

        info.ownerName = "player";
        // With "player" as owner, the sliders unlock.
        universe.InitializeSettings(info);
        Assert.True(universe.sliderPlayerLevelPoints.interactable);

        info.ownerName = "someone";
        universe.InitializeSettings(info);
        // Passing null restores the editable sliders after another owner's world had locked them.
        universe.InitializeSettings(null);
        Assert.True(universe.sliderAlienAmount.interactable);
    }
}
