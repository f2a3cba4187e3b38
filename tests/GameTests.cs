/*
 * Plays the game scene for a saved avatar and drives its HUD: the avatar header and colony menu,
 * the mission chain, the reticle, the F12 debug overlay, the curved VR/desktop HUD, damage numbers
 * and pickup labels. Each test saves an avatar line before calling Game(), so the scene reads that
 * avatar as it starts. Results are checked through UI text and through the player line re-read
 * from SaveFolder.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests : SceneTest
{
    /// <summary>
    /// Ava has id 11 and no colony (colony id 0, empty colony name), 12 days, 340 credits, level 3
    /// and 50 XP, going by what the header and the mission tests read back.
    /// </summary>
    const string Ava = "11:Ava:F:SYNDICATE:ENGINEER:Crater:Vela:0::12:340:3:50";

    /// <summary>
    /// Reads back the whole saved avatar line from SaveFolder/&lt;name&gt;/Player.txt.
    /// </summary>
    string SavedLine(string name) { return File.ReadAllText(Path.Combine(SaveFolder, name, "Player.txt")); }

    [Fact]
    public void TheHeaderShowsThePlayerAndCreatesAColony()
    {
        SaveAvatar(Ava);
        Game();
        AvatarNameHeader header = Find<AvatarNameHeader>("AvatarNameHeader");
        Assert.Equal("Ava", header.name.text);
        Assert.Equal("势力: SYNDICATE\n职业: ENGINEER\n生存天数: 12", header.textDescription.text);
        // An avatar with no colony is offered the create option.
        Assert.Equal("创建", header.textColony.text);
        Assert.Equal("Credits: 340", header.textCredits.text);

        header.ToggleColonyMenu();
        Assert.True(header.colonyMenu.activeSelf);
        // The default colony name carries the avatar's id, 11 here.
        Assert.Equal("殖民地 11", header.inputColonyName.text);
        header.OnActivateColonyOption();
        Assert.Equal("殖民地 11", header.textColony.text);
        // The created colony's id equals the avatar's own id 11, and the player line is saved at
        // once.
        Assert.Contains(":11:殖民地 11:", SavedLine("Ava"));
        // The colony's owner gets no menu to leave it.
        header.ToggleColonyMenu();
        Assert.False(header.colonyMenu.activeSelf);
    }

    [Fact]
    public void LeavingAColonyAsksFirstThenClearsAndSavesIt()
    {
        // Bo belongs to colony 12, "Rangers", which is not his own, so the menu offers to leave it
        // instead.
        SaveAvatar("13:Bo:M:FEDERATION:SOLDIER:Dune:Vela:12:Rangers:3:40:1:0");
        Game();
        AvatarNameHeader header = Find<AvatarNameHeader>("AvatarNameHeader");
        header.ToggleColonyMenu();
        Assert.Equal("离开殖民地", header.textColonyAction.text);
        header.OnActivateColonyOption();
        Assert.True(PlayerGUI.Me.confirmBox.activeSelf);
        // Answering No leaves colony 12 in place. Yes, below, clears both the id and the name,
        // which saves as ":0::".
        PlayerGUI.Me.OnConfirmBoxNo();
        Assert.Equal(12u, PlayerControl.Me.avatarSettings.colonyID);

        header.OnActivateColonyOption();
        PlayerGUI.Me.OnConfirmBoxYes();
        Assert.False(PlayerGUI.Me.confirmBox.activeSelf);
        Assert.Equal("创建", header.textColony.text);
        Assert.Contains(":0::", SavedLine("Bo"));
    }

    [Fact]
    public void AnInviteIsAnsweredThroughTheConfirmBox()
    {
        SaveAvatar(Ava);
        Game();
        AvatarNameHeader header = Find<AvatarNameHeader>("AvatarNameHeader");
        PlayerControl.Me.ReceiveColonyInvite(5, "Rangers");
        // Turning the header off and on makes it read the pending invite, so its colony text
        // switches to the reply prompt.
        header.gameObject.SetActive(false);
        header.gameObject.SetActive(true);
        Assert.Equal("回应邀请", header.textColony.text);
        header.ToggleColonyMenu();
        Assert.Equal("Join Rangers?", PlayerGUI.Me.textConfirmMessage.text);
        PlayerGUI.Me.OnConfirmBoxYes();
        Assert.False(PlayerControl.Me.hasColonyInvite);
        // Accepting saves colony 5 "Rangers" and clears the invite.
        Assert.Contains(":5:Rangers:", SavedLine("Ava"));

        PlayerControl.Me.ReceiveColonyInvite(6, "Dust");
        // Declining a second invite also clears it, but the colony stays 5.
        PlayerControl.Me.ActivateRespondToInviteDialog();
        PlayerGUI.Me.OnConfirmBoxNo();
        Assert.False(PlayerControl.Me.hasColonyInvite);
        Assert.Equal(5u, PlayerControl.Me.avatarSettings.colonyID);
    }

    [Fact]
    public void MissionsAdvanceBySkipScavengeAndCompletion()
    {
        SaveAvatar(Ava);
        Game();
        MissionSystem missions = MissionSystem.Me;
        Assert.Equal(new[] { "look", "scavenge", "build" }, missions.missions.Select(m => m.key));
        Assert.Equal("Look around the crash site", missions.textCurrentMission.text);
        // Keys are read in the frame after the press, so every PressKey is followed by Frames.
        Host.PressKey(KeyCode.M);
        Frames();
        Assert.True(missions.menuDetailsPanel.activeSelf);

        // Skipping with Q moves on and shows the completion title, yet the expected XP stays at
        // Ava's starting 50.
        Host.PressKey(KeyCode.Q);
        Frames();
        Assert.Equal("Gather materials for a shelter", missions.textCurrentMission.text);
        Assert.Equal("Mission Complete", PlayerGUI.Me.textCenterTitle.text);
        Assert.Equal(50, PlayerControl.Me.avatarSettings.profile.xp);

        // After 62 frames the title must report the shortage. Two copper in the inventory then let
        // the scavenge check pass, which raises XP by 100 to 150.
        Frames(62);
        Assert.Equal("Not enough minerals", PlayerGUI.Me.textCenterTitle.text);
        PlayerInventory.Me.items.Add(new ItemPacket("Copper", 2, 1f, string.Empty));
        missions.TestScavengedMaterials();
        Assert.Equal("Build a shelter", missions.textCurrentMission.text);
        Assert.Equal(150, PlayerControl.Me.avatarSettings.profile.xp);

        missions.OnCompleteMission("build");
        // Completing the last mission hides the mission system and clears PreviousProgress.
        Assert.Equal("All Missions Completed", PlayerGUI.Me.textCenterTitle.text);
        Assert.False(missions.gameObject.activeSelf);
        Assert.Null(MissionSystem.PreviousProgress);
    }

    [Fact]
    public void MissionXPIsMultipliedAndNoKeysWorkInAMenu()
    {
        SaveAvatar(Ava);
        Game();
        UniverseOptionsManager.PlayerXPModifier = 2;
        // With the modifier at 2, these two completions of the same key must take XP from 50 to
        // 150.
        MissionSystem.Me.OnCompleteMission("look");
        MissionSystem.Me.OnCompleteMission("look");
        Assert.Equal(150, PlayerControl.Me.avatarSettings.profile.xp);

        // While IsInMenu is set, the M key must not open the details panel.
        PlayerGUI.IsInMenu = true;
        Host.PressKey(KeyCode.M);
        Frames();
        Assert.False(MissionSystem.Me.menuDetailsPanel.activeSelf);
    }

    [Fact]
    public void BlankLinesBetweenAndAfterMissionsAddNone()
    {
        SaveAvatar(Ava);
        Game();
        // A Key: line starts a mission, and blank lines only separate missions. Several blank
        // lines in a row, or blank lines at the end, create no empty mission.
        Host.RegisterAsset("Missions/Test", new TextAsset { text = "Key:a\nXP:5\n\n\nKey:b\nDescription:B\n\n" });
        MissionSystem.Me.LoadMissions("Missions/Test");
        Assert.Equal(new[] { "a", "b" }, MissionSystem.Me.missions.Select(m => m.key));
        Assert.Equal(5, MissionSystem.Me.missions[0].xpBonus);
    }

    [Fact]
    public void TheReticleShowsRunsSizesAndHides()
    {
        SaveAvatar(Ava);
        Game();
        PlayerRedicleController reticle = Find<PlayerRedicleController>("Reticle");
        Assert.True(reticle.gameObject.activeSelf);
        // The reticle starts transparent and is fully opaque after two frames.
        Assert.Equal(0f, reticle.mainImage.color.a);
        Frames(2);
        Assert.Equal(1f, reticle.mainImage.color.a);

        reticle.SetToRunMode(true);
        Assert.Equal("RunRedicle", reticle.mainImage.sprite.name);
        Assert.False(reticle.crossHairTopImage.enabled);
        // Leaving run mode with 0.5 must give a main image 210 wide and cross-hair alpha 0.75.
        reticle.SetToRunMode(false, 0.5f);
        Assert.Equal("Redicle", reticle.mainImage.sprite.name);
        Assert.Equal(210f, reticle.mainImage.GetComponent<RectTransform>().sizeDelta.x);
        Assert.Equal(0.75f, reticle.crossHairLeftImage.color.a);

        reticle.Hide();
        Assert.False(reticle.gameObject.activeSelf);
        reticle.Show();
        Assert.True(reticle.gameObject.activeSelf);
        // With no run sprite, run mode hides the whole reticle instead of switching its sprite.
        reticle.info.runRedicleSprite = null;
        reticle.SetToRunMode(true);
        Assert.False(reticle.gameObject.activeSelf);
    }

    [Fact]
    public void F12TogglesTheOverlayAndEachPanelFollowsItsCharacter()
    {
        SaveAvatar(Ava);
        Game();
        DebugUIManager debug = DebugUIManager.Me;
        // The debug canvas stays off until F12. The next F12 turns both it and the debug camera
        // off again.
        Assert.False(debug.GetComponent<Canvas>().enabled);
        Host.PressKey(KeyCode.F12);
        Frames();
        Assert.True(debug.GetComponent<Canvas>().enabled && debug.m_debugCamera.enabled);

        PlayerDebugPanel player = debug.gameObject.GetComponentsInChildren<PlayerDebugPanel>().Single();
        Assert.Equal(new[] { "Ava", "性别:F", "持有人ID: 1", "生命值: 100" }, new[] { player.textName, player.textGender, player.textPhotonOwnerId, player.textHealth }.Select(t => t.text));
        Object.FindObjectsOfType<PlayerHealth>()[0].hitPoints = 60f;
        // With no avatar settings the player panel falls back to "Player" and an N/A gender. Its
        // health follows hitPoints, now 60.
        PlayerControl.Me.avatarSettings = null;
        Frames();
        Assert.Equal(new[] { "Player", "性别: N/A", "生命值: 60" }, new[] { player.textName, player.textGender, player.textHealth }.Select(t => t.text));
        Assert.Equal("S0: 40\nS1: 15\n", debug.gameObject.GetComponentsInChildren<CreatureDebugPanel>().Single().textHealth.text);
        Assert.Equal("State: IDLE", debug.gameObject.GetComponentsInChildren<DroidDebugPanel>().Single().textState.text);

        // Destroying the creature removes its panel by the next frame.
        Object.Destroy(Program.Find("Creature"));
        Frames();
        Assert.Empty(debug.gameObject.GetComponentsInChildren<CreatureDebugPanel>());
        Host.PressKey(KeyCode.F12);
        Frames();
        Assert.False(debug.GetComponent<Canvas>().enabled || debug.m_debugCamera.enabled);
    }

    [Fact]
    public void TheCurvedHudTakesTheVROrDesktopLayout()
    {
        SaveAvatar(Ava);
        Game();
        CurvedUIManager curved = Find<CurvedUIManager>("CurvedUI");
        // VR gives curve angles 60 and 80, the oxygen bar at y -485 and a -15 tilt. Desktop gives
        // 30 and 30, y -540 and equip slots scaled 1.15.
        Player.ControlType = ControlType.VR;
        curved.SetCurvedUI();
        Assert.Equal(new[] { 60, 80 }, new[] { curved.upperCurvedUI.Angle, curved.lowerCurvedUI.Angle });
        Assert.Equal(-485f, curved.oxygenContainer.anchoredPosition3D.y);
        Assert.Equal(-15f, curved.upperCurvedUI.transform.localEulerAngles.x);
        Player.ControlType = ControlType.DESKTOP;
        curved.SetCurvedUI();
        Assert.Equal(new[] { 30, 30 }, new[] { curved.upperCurvedUI.Angle, curved.lowerCurvedUI.Angle });
        Assert.Equal(-540f, curved.oxygenContainer.anchoredPosition3D.y);
        Assert.Equal(1.15f, curved.equipSlots.localScale.x);
    }

    [Fact]
    public void ADamageNumberRisesSlowingFadesAndGoes()
    {
        SaveAvatar(Ava);
        Game();
        // The scene's damage number starts as a red "25".
        DamageUI damage = Find<DamageUI>("DamageNumber");
        Assert.Equal("25", damage.textDamage.text);
        Assert.Equal(Color.red.r, damage.textDamage.color.r);
        Frames();
        float y0 = damage.transform.position.y;
        Frames(10);
        float y1 = damage.transform.position.y;
        Frames(10);
        float y2 = damage.transform.position.y;
        // Over two 10-frame spans the number rises but gains less height in the second span. By
        // then its alpha is about half, and within 20 more frames the object is destroyed, so it
        // compares equal to null.
        Assert.True(y1 > y0 && y2 - y1 < y1 - y0);
        Assert.InRange(damage.textDamage.color.a, 0.4f, 0.6f);
        Frames(20);
        Assert.True(damage == null);
    }

    [Fact]
    public void ALabelFollowsItsTargetFacesTheCameraAndShrinksWithDistance()
    {
        SaveAvatar(Ava);
        Game();
        PickupCanvas pickup = Find<PickupCanvas>("PickupCanvas");
        Frames();
        Transform item = pickup.target;
        // After a frame the label sits 0.5 from target position plus offset and on the lower-z
        // side of the item. It faces +z, at a scale between 0.95 and 0.96.
        Assert.Equal(0.5f, (pickup.transform.position - (item.position + pickup.offset)).magnitude, 3);
        Assert.True(pickup.transform.position.z < item.position.z);
        Assert.Equal(1f, pickup.transform.forward.z, 3);
        Assert.InRange(pickup.transform.localScale.x, 0.95f, 0.96f);
        // Moving the item to z 150, and then to z -5, must shrink the label's scale to 0 both
        // times.
        item.position = new Vector3(0f, 0f, 150f);
        Frames();
        Assert.Equal(0f, pickup.transform.localScale.x);
        item.position = new Vector3(0f, 0f, -5f);
        Frames();
        Assert.Equal(Vector3.zero.x, pickup.transform.localScale.y);
        Assert.Equal("Iron Ore", pickup.title.text);

        // Once the player camera is destroyed, the label destroys itself on the next frame.
        Object.Destroy(Program.Find("Player Camera"));
        Frames();
        Assert.True(pickup == null);
    }
}
