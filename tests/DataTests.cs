/*
 * Checks the local save store and the plain data types. SaveStoreTests runs on a SceneTest scene,
 * so LocalSaveLoadUtility has a current avatar and planet to file its lists under. DataTests needs
 * no scene and checks avatar lines, noise, item descriptions and packet copies. Every stored list
 * is read back as one entry per line, each ending in a newline, and the uids handed out by the Add
 * calls are what later updates and removals address.
 */
using System;
using System.IO;
using System.Linq;
using ErosionBrushPlugin;
using UnityEngine;
using Xunit;

public class SaveStoreTests : SceneTest
{
    /// <summary>
    /// Sets UserStats.PlayerAvatar to a saved avatar whose sixth field is the planet, makes a World
    /// on that planet and runs a frame. It then clears the loaded lists, so each test's first Add
    /// call gets uid 1.
    /// </summary>
    void PlayOnPlanet(string planet)
    {
        UserStats.PlayerAvatar = SaveAvatar("11:Ava:F:SYNDICATE:ENGINEER:" + planet + ":Vela:0::12:340:3:50");
        Host.Make<World>("World").locationName = planet;
        Frames();
        LocalSaveLoadUtility.ClearLoadedLists();
    }

    [Fact]
    public void PlayersAndUniverseOptionsAreSavedLoadedAndDeleted()
    {
        Host.LoadScene("Test");
        Assert.False(LocalSaveLoadUtility.HasSaveFiles());
        // This is saved before Ava has a player line. The load further down expects it to have
        // been dropped, which the later save with "Vela:3" then shows is not the normal case.
        LocalSaveLoadUtility.SaveUniverseOptions("Ava", "dropped");
        LocalSaveLoadUtility.SaveLocalPlayer("Ava", "line of Ava");
        string[] players;
        Assert.True(LocalSaveLoadUtility.LoadAllLocalPlayers(out players));
        Assert.Equal(new[] { "line of Ava" }, players);
        string universe;
        Assert.False(LocalSaveLoadUtility.LoadUniverseOptions("Ava", out universe));
        LocalSaveLoadUtility.SaveUniverseOptions("Ava", "Vela:3");
        Assert.True(LocalSaveLoadUtility.LoadUniverseOptions("Ava", out universe));
        Assert.Equal("Vela:3", universe);

        // Deleting Ava's save leaves no save files. The debug file written next goes to
        // debugDirectory, which sits outside the checks made by HasSaveFiles.
        LocalSaveLoadUtility.DeleteSaveFile("Ava");
        Assert.False(LocalSaveLoadUtility.HasSaveFiles());
        LocalSaveLoadUtility.WriteDebugFile("trace", "frame 1");
        Assert.Equal("frame 1", File.ReadAllText(Path.Combine(LocalSaveLoadUtility.debugDirectory, "trace.txt")));
        // The random name must be one whole line of Resources/RandomNames.txt, found beside the
        // test binaries.
        Assert.Contains(LocalSaveLoadUtility.LoadRandomCharacterName(), File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Resources", "RandomNames.txt")));
    }

    [Fact]
    public void PlanetListsKeepTheirUidsWhenOneIsRemoved()
    {
        PlayOnPlanet("Crater");
        // Uids count up from 1. Removing uid 1 does not renumber the others, so the update below
        // still reaches the third entry, and the saved text becomes "Generator:b" then
        // "Shelter:d".
        Assert.Equal(1ul, LocalSaveLoadUtility.AddNewStructure("Shelter:a", true));
        Assert.Equal(2ul, LocalSaveLoadUtility.AddNewStructure("Generator:b", true));
        Assert.Equal(3ul, LocalSaveLoadUtility.AddNewStructure("Shelter:c", true));
        LocalSaveLoadUtility.RemoveStructure(1);
        LocalSaveLoadUtility.UpdateStructure(3, "Shelter:d");
        string saved;
        Assert.True(LocalSaveLoadUtility.LoadStructures(out saved));
        Assert.Equal("Generator:b\nShelter:d\n", saved);
        // The owned list is the part before the colon of each stored entry, in stored order.
        Assert.Equal(new[] { "Generator", "Shelter" }, LocalSaveLoadUtility.GetOwnedStructures("Ava", "Crater"));

        LocalSaveLoadUtility.AddNewVehicle("Rover:1", true);
        LocalSaveLoadUtility.AddNewUtility("Pump:1", true);
        LocalSaveLoadUtility.AddNewFurniture("Bed:1", true);
        Assert.Equal(new[] { "Rover" }, LocalSaveLoadUtility.GetOwnedVehicles("Ava", "Crater"));
        // An empty planet name gives null rather than an empty array.
        Assert.Null(LocalSaveLoadUtility.GetOwnedVehicles("Ava", string.Empty));
        Assert.True(LocalSaveLoadUtility.LoadUtilities(out saved) && saved == "Pump:1\n");
        Assert.True(LocalSaveLoadUtility.LoadFurniture(out saved) && saved == "Bed:1\n");
    }

    [Fact]
    public void DynamicUpdateItemAddsUpdatesOrRefuses()
    {
        PlayOnPlanet("Crater");
        // Uid 0 adds an entry and returns its new uid, and an existing uid replaces that entry and
        // returns the same uid. Uid 9, which was never handed out, returns 0 and adds nothing, so
        // only Iron|5 and Copper|2 are saved.
        Assert.Equal(1ul, LocalSaveLoadUtility.DynamicUpdateItem(0, "Iron|1"));
        Assert.Equal(2ul, LocalSaveLoadUtility.DynamicUpdateItem(0, "Copper|2"));
        Assert.Equal(1ul, LocalSaveLoadUtility.DynamicUpdateItem(1, "Iron|5"));
        Assert.Equal(0ul, LocalSaveLoadUtility.DynamicUpdateItem(9, "Gold|1"));
        string saved;
        Assert.True(LocalSaveLoadUtility.LoadItems(out saved));
        Assert.Equal("Iron|5\nCopper|2\n", saved);
    }
}

public class DataTests
{
    [Fact]
    public void AnAvatarLineReadsBackAndAMalformedOneIsRefused()
    {
        // The line has 13 colon-separated fields, and ToString writes them back unchanged. Reading
        // the asserts, the class sits in the fifth field, the colony name in the ninth and the XP
        // in the last.
        AvatarSettings avatar = AvatarSettings.StringToAvatar("13:Bo:M:FEDERATION:SOLDIER:Dune:Vela:12:Rangers:3:40:2:70");
        Assert.Equal("13:Bo:M:FEDERATION:SOLDIER:Dune:Vela:12:Rangers:3:40:2:70", avatar.ToString());
        Assert.Equal(AvatarClass.SOLDIER, avatar.avatarClass);
        Assert.Equal(70, avatar.profile.xp);
        Assert.Equal("Rangers", avatar.colonyDisplayName);
        // Bo's own id is 13 while the colony id is 12, and the test expects this not to count as
        // owning the colony.
        Assert.False(avatar.ownsCurrentColony);
        // Four fields are too few and must throw. A non-numeric first field must throw as well.
        Assert.ThrowsAny<Exception>(() => AvatarSettings.StringToAvatar("13:Bo:M:FEDERATION"));
        Assert.ThrowsAny<Exception>(() => AvatarSettings.StringToAvatar("x:Bo:M:FEDERATION:SOLDIER:Dune:Vela:12:Rangers:3:40:2:70"));
    }

    [Fact]
    public void NoiseIsInRangeFollowsItsSeedsAndDetailAndIsSmooth()
    {
        // The sample points are i*7 for i from 0 to 63, so x runs 0 to 441 with y at three times
        // x.
        Noise noise = new Noise(10f, 512, 3, 4);
        int[] points = Enumerable.Range(0, 64).Select(i => i * 7).ToArray();
        float[] values = points.Select(i => noise.Fractal(i, i * 3)).ToArray();
        Assert.All(values, v => Assert.InRange(v, 0f, 1f));
        // The overlay blend of layers centred on 0.5 stays centred on 0.5.
        Assert.InRange(values.Average(), 0.4f, 0.6f);
        // Changing the third or the fourth constructor argument must change the values. So must
        // passing 0.9 as the extra Fractal argument.
        Assert.NotEqual(values, points.Select(i => new Noise(10f, 512, 500, 4).Fractal(i, i * 3)));
        Assert.NotEqual(values, points.Select(i => new Noise(10f, 512, 3, 900).Fractal(i, i * 3)));
        Assert.NotEqual(values, points.Select(i => noise.Fractal(i, i * 3, 0.9f)));
        // For smooth noise, points one unit apart differ less on average than points 60 units
        // apart.
        double near = points.Average(i => Math.Abs(noise.Fractal(i, i) - noise.Fractal(i + 1, i)));
        double far = points.Average(i => Math.Abs(noise.Fractal(i, i) - noise.Fractal(i + 60, i)));
        Assert.True(near < far);
    }

    [Fact]
    public void AnItemDescriptionShowsTotalWeightOnlyForMoreThanOne()
    {
        // Each iron ore weighs 2.5 kg, so 4 of them give the total weight of 10. The amount line
        // shows a stack limit of 50.
        ItemInfo stack = ItemInterface.CreateItem(new ItemPacket("Iron", 4, 1f, string.Empty));
        Assert.Equal("Iron Ore", stack.displayName);
        Assert.Equal("<color=silver>Class: </color><color=white>Mineral</color>\n<color=silver>Amount: </color><color=white>4/50</color>\n" +
            "<color=silver>Weight: </color><color=white>2.5</color><color=lime> kgs</color>\n<color=silver>Total Weight: </color><color=white>10</color><color=lime> kgs</color>" +
            "\n\n<color=white>Raw iron, smelted into plates.</color>", stack.description);
        ItemInfo one = ItemInterface.CreateItem(new ItemPacket("Medkit", 9, 1f, string.Empty));
        // Asking for 9 medkits must give a count of 5.
        Assert.Equal(5, one.count);
        one.count = 1;
        Assert.DoesNotContain("Total Weight", one.description);
        one.specialDisplayName = "Lucky Kit";
        Assert.Equal("Lucky Kit", one.displayName);
        // An item name that is not known gives null instead of an ItemInfo.
        Assert.Null(ItemInterface.CreateItem(new ItemPacket("Unknown", 1, 1f, string.Empty)));
    }

    [Fact]
    public void PacketArraysCopyDeeplyAndEmptyGivesNull()
    {
        ItemPacket[] packets = { new ItemPacket("Iron", 3, 0.5f, "bag") };
        // The copy must be deep: changing the copy's amount leaves the original's "Iron|3|0.5|bag"
        // untouched.
        ItemPacket[] copy = ItemPacket.CopyArray(packets);
        copy[0].amount = 9;
        Assert.Equal("Iron|3|0.5|bag", packets[0].ToString());
        // Empty arrays of either packet type copy to null, not to empty arrays.
        Assert.Null(ItemPacket.CopyArray(new ItemPacket[0]));
        Assert.Null(ItemPair.CopyArray(new ItemPair[0]));
    }
}
