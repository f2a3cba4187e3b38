// The host's part: plays Unity for the game scripts. It builds the scene named on the command line
// in code, as a scene file would, makes the calls that the rest of the game makes, runs frames and
// passes on the commands read from standard input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using MainMenu2DGUI;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Program
{
    /// <summary>
    /// Seconds per simulated frame; every RunFrames call here advances one frame of this length,
    /// and wait turns seconds into frames with it, e.g. wait 1 gives round(1 / 0.05) = 20 frames.
    /// </summary>
    const float FrameTime = 0.05f;
    /// <summary>
    /// The seven part names, spelled as AvatarModels and AvatarMaterials put them into their
    /// Resources paths; BuildMenu registers one model and one material for each class and part.
    /// </summary>
    static readonly string[] AvatarParts = { "Body", "BackPack", "Legs", "Helmet", "KneePads", "ShoulderPads", "Gloves" };

    static int Main(string[] args)
    {
        // Arguments are rejoined with spaces, so "menu local" arrives as two words and still
        // matches; anything else prints usage and exits with code 2 before anything is built.
        string scene = string.Join(" ", args);
        if (scene != "menu local" && scene != "menu online" && scene != "game")
        {
            Console.WriteLine("usage: dotnet run --project example -- menu local | menu online | game");
            return 2;
        }
        // The sign-in's part.
        UserStats.Username = "player";
        UserStats.ID = 1001;
        // Handlers go on before any scene exists, because a MessageTestGraphicsSettings raises
        // Sent while it is being constructed, and one sent with no subscriber goes unseen.
        MessageApplyGraphicsSettings.Sent += message => Console.WriteLine("[renderer] applies the saved graphics settings");
        MessageTestGraphicsSettings.Sent += m => Console.WriteLine("[renderer] tests post processing " + m.postProcessing + ", dirty lense " + m.dirtyLense +
            ", motion blur " + m.motionBlur + ", ambient occlusion " + m.ambientOcclusion + ", terrain detail " + m.terrainDetail + ", DOF " + m.dof + ", anti-aliasing " + m.antiAliasing);
        Console.WriteLine("Data path: " + Application.dataPath);

        // Each builder makes its scene's objects and returns work that must wait until one frame
        // has run; the menu's is empty, the game's initializes the damage number, pickup label,
        // curved UI and reticle.
        Action afterFirstFrame = scene == "game" ? BuildGame() : BuildMenu(scene == "menu online");
        Host.RunFrames(1, FrameTime);
        afterFirstFrame();

        string line;
        // Reads commands until standard input ends; every line, even an unknown command, is
        // followed by one frame, so its effects are settled before the next line is read.
        while ((line = Console.ReadLine()) != null)
        {
            RunCommand(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
            Host.RunFrames(1, FrameTime);
        }
        // The final scene is printed once more when input ends.
        Show();
        // Unity writes the preferences when the application quits.
        PlayerPrefs.Save();
        return 0;
    }

    /// <summary>
    /// A sprite carrying only a name, which is what Show prints for an Image.
    /// </summary>
    static Sprite Blank(string name) { return new Sprite { name = name }; }

    /// <summary>
    /// Makes the component on an object named after path, passing true as Make's third argument,
    /// and registers that object under path; the component is returned so callers can set its
    /// fields.
    /// </summary>
    static T Asset<T>(string path) where T : Component
    {
        T asset = Host.Make<T>(path, null, true);
        Host.RegisterAsset(path, asset.gameObject);
        return asset;
    }

    /// <summary>
    /// Returns the new GameObject rather than the T, so callers GetComponent it or add further
    /// components; a null parent leaves it at the scene root.
    /// </summary>
    static GameObject Child<T>(string name, Transform parent) where T : Component
    {
        GameObject go = new GameObject(name);
        go.AddComponent<T>();
        go.transform.SetParent(parent);
        return go;
    }

    public static Action BuildMenu(bool online)
    {
        Host.LoadScene("MainMenu");
        // Set before any menu object is made, so every menu object is created with the mode
        // already in place.
        MainMenu.CurrentGameMode = online ? GameMode.ONLINE_CAMPAIGN : GameMode.LOCAL_SINGLEPLAYER;
        if (online)
        {
            // Only the online menu lists rooms; the local menu leaves ServerRooms untouched.
            PhotonNetwork.ServerRooms.Add(new RoomInfo("Server1_Debug_PlanetSurface", 3, 12));
            PhotonNetwork.ServerRooms.Add(new RoomInfo("Server2_Debug_PlanetSurface", 12, 12));
            PhotonNetwork.ServerRooms.Add(new RoomInfo("Server3_Debug_PlanetSurface", 5, 8));
        }
        // Three classes times seven parts gives 21 models and 21 materials, all at index 0; e.g.
        // SOLDIER and Helmet register Avatars/SOLDIER/Helmet/Model0 and a material named "SOLDIER
        // Helmet".
        foreach (AvatarClass avatarClass in Enum.GetValues(typeof(AvatarClass)))
        {
            foreach (string part in AvatarParts)
            {
                string path = "Avatars/" + avatarClass + "/" + part + "/";
                Asset<Renderer>(path + "Model0");
                Host.RegisterAsset(path + "Material0", new Material { name = avatarClass + " " + part });
            }
        }
        // Each owned-item asset gets a blank icon named after it, so Show reveals which icon an
        // Image is displaying.
        Asset<RepairDroidController>("Droids/RepairDroid").icon = Blank("RepairDroid");
        Asset<VehicleManager>("Vehicles/Rover").icon = Blank("Rover");
        Asset<VehicleManager>("Vehicles/Hauler").icon = Blank("Hauler");
        Asset<StructureObject>("Structures/Shelter").icon = Blank("Shelter");
        Asset<StructureObject>("Structures/Generator").icon = Blank("Generator");

        Camera camera = Host.Make<Camera>("Main Camera");
        MainMenu menu = Host.Make<MainMenu>("MainMenu");
        // The texts move under their panels so that deactivating the loader or warning hides its
        // text too: Show skips an inactive object together with everything below it.
        menu.textLoader.transform.SetParent(menu.loader.transform);
        menu.textWarning.transform.SetParent(menu.warning.transform);
        // The main panel is left active, so the menu opens on it.
        menu.panelCustomizePlayer.SetActive(false);
        menu.panelServer.SetActive(false);
        menu.loader.SetActive(false);
        menu.warning.SetActive(false);

        Host.Make<DisplayNetworkState>("NetworkState");
        // Child gives back the GameObject, so the display script is added beside its Text
        // component.
        Child<Text>("TotalPlayers", null).AddComponent<DisplayTotalPlayers>();
        Child<Text>("Version", null).AddComponent<DisplayVersionNumber>();

        AvatarViewer viewer = Host.Make<AvatarViewer>("AvatarViewer");
        viewer.gameObject.AddComponent<HighlightingSystem.Highlighter>();
        // Built inactive like the hidden panels; SelectAvatar still receives it and the
        // CharacterRotate added to it.
        viewer.gameObject.SetActive(false);
        AvatarSelection selectionPrefab = Host.Make<AvatarSelection>("AvatarSelection", null, true);
        selectionPrefab.gameObject.AddComponent<Button>();
        SelectAvatar select = Host.Make<SelectAvatar>("SelectAvatar");
        select.mainMenu = menu;
        select.avatarSelectionPrefab = selectionPrefab;
        select.avatarViewer = viewer;
        select.characterRotate = viewer.gameObject.AddComponent<CharacterRotate>();
        // One droid icon and three each for vehicles and structures, children of the info panel,
        // e.g. "Vehicle Icon 0" to "Vehicle Icon 2".
        select.ownedDroidIcons = Icons("Droid", 1, select.infoPanel.transform);
        select.ownedVehicleIcons = Icons("Vehicle", 3, select.infoPanel.transform);
        select.ownedStructureIcons = Icons("Structure", 3, select.infoPanel.transform);
        select.cursorSelectedAvatar.gameObject.SetActive(false);
        select.selectionOptionsContainer.SetActive(false);
        select.confirmDeletePanel.SetActive(false);

        Host.Make<UniverseOptionsManager>("UniverseOptions").gameObject.SetActive(false);

        OptionsMenu options = Host.Make<OptionsMenu>("Options");
        options.gameObject.SetActive(false);
        // As the scene wires it: a new value on the quality slider runs that preset.
        options.Slider_GraphicsQuality.onValueChanged.AddListener(options.SetGraphicsQuality);
        options.masterMixer = new AudioMixer { name = "Master" };
        options.cameraFilterPack_FX_Glitch = camera.gameObject.AddComponent<CameraFilterPack_FX_Glitch1>();
        // The labels for each option: four for quality and shadows, three for the others.
        options.Enum_GraphicsQuality = new[] { "低", "中", "高", "极高" };
        options.Enum_TerrainDetail = new[] { "低", "中", "高" };
        options.Enum_ViewDistance = new[] { "近", "中", "远" };
        options.Enum_PostProcessing = new[] { "关", "低", "高" };
        options.Enum_Shadows = new[] { "关", "近", "中", "远" };
        options.Enum_Textures = new[] { "低", "中", "高" };

        // Parented to the server panel, so the list stays hidden with it until that panel is
        // brought in.
        ServerManager servers = Host.Make<ServerManager>("ServerManager", menu.panelServer.transform);
        for (int i = 1; i <= 3; i++)
        {
            // Three room buttons, each with four Text children and a favourite image; e.g. i = 2
            // gives object Server2 with displayName "Server 2" and roomName "Server2".
            GameObject room = Child<Button>("Server" + i, servers.serverListContainer.transform);
            foreach (string text in new[] { "Text ServerName", "Text Build", "Text Players", "Text Ping" }) Child<Text>(text, room.transform);
            Child<Image>("Image Favorite", room.transform).GetComponent<Image>().sprite = Blank("Favorite");
            NetworkRoomButton button = room.AddComponent<NetworkRoomButton>();
            button.displayName = "Server " + i;
            button.roomName = "Server" + i;
        }

        Host.Make<MultiplayerController>("MultiplayerController");
        return () => { };
    }

    /// <summary>
    /// Children are named NAME Icon 0 up to count - 1, and the array holds their Image components
    /// in that order.
    /// </summary>
    static Image[] Icons(string name, int count, Transform parent)
    {
        Image[] icons = new Image[count];
        for (int i = 0; i < count; i++) icons[i] = Child<Image>(name + " Icon " + i, parent).GetComponent<Image>();
        return icons;
    }

    /// <summary>The first avatar saved under the data path, or, as character creation would, a new one.</summary>
    static AvatarSettings ChosenAvatar()
    {
        string[] saved;
        // When no saves load, the loop is skipped and a new avatar is made below.
        if (LocalSaveLoadUtility.LoadAllLocalPlayers(out saved))
        {
            // Blank lines are skipped, and the first line that parses wins even when later lines
            // hold other avatars.
            foreach (string line in saved.Where(s => !string.IsNullOrEmpty(s)))
            {
                // As the menu does: a save that doesn't parse is logged and skipped.
                try
                {
                    return AvatarSettings.StringToAvatar(line);
                }
                catch (Exception ex)
                {
                    Debug.LogError("Error parsing data: " + ex);
                }
            }
        }
        // Reached only without a usable save; its planet is Debug_PlanetSurface, the scene
        // BuildGame loads, and it is saved under its name in its string form.
        AvatarSettings avatar = new AvatarSettings { ID = 7, name = LocalSaveLoadUtility.LoadRandomCharacterName(), gender = "F", planetName = "Debug_PlanetSurface", universeName = "Vela" };
        LocalSaveLoadUtility.SaveLocalPlayer(avatar.name, avatar.ToString());
        return avatar;
    }

    public static Action BuildGame()
    {
        Host.LoadScene("Debug_PlanetSurface");
        // Chosen before World is made, because World's location is read from this avatar's planet
        // name.
        UserStats.PlayerAvatar = ChosenAvatar();
        // Shelter costs 8 Iron and 4 Copper; the inventory below holds 10 Iron and 2 Copper.
        Asset<BuildableObject>("Buildables/Shelter").build = new[] { new ItemPair("Iron", 8), new ItemPair("Copper", 4) };

        Host.Make<World>("World").locationName = UserStats.PlayerAvatar.planetName;
        Host.Make<God>("God").enterAtCrashSite = true;
        Camera playerCamera = Host.Make<Camera>("Player Camera");
        playerCamera.transform.position = new Vector3(0f, 1.8f, 0f);
        Player.Camera = playerCamera;

        PlayerControl player = Host.Make<PlayerControl>("Player");
        // ownerId 1 with isMine true marks this view as owned by the local client; the droid's
        // view below uses the same owner.
        PhotonView view = player.gameObject.AddComponent<PhotonView>();
        view.ownerId = 1;
        view.isMine = true;
        player.gameObject.AddComponent<PlayerHealth>();
        player.gameObject.AddComponent<PlayerInventory>().items = new List<ItemPacket> { new ItemPacket("Iron", 10, 1f, string.Empty), new ItemPacket("Copper", 2, 1f, string.Empty) };
        player.gameObject.AddComponent<PlayerInput>();
        // Parented to the player, so it appears under Player in Show's paths.
        MissionSystem missions = Host.Make<MissionSystem>("MissionSystem", player.transform);
        missions.textMissionDetails.transform.SetParent(missions.menuDetailsPanel.transform);
        missions.textAdditionalInfo.transform.SetParent(missions.additionalInfo.transform);
        missions.missionCompleteAudioClip = new AudioClip { name = "MissionComplete" };
        missions.allMissionsCompleteAudioClip = new AudioClip { name = "AllMissionsComplete" };

        PlayerGUI gui = Host.Make<PlayerGUI>("PlayerGUI");
        gui.gameObject.AddComponent<AudioSource>();
        // The texts move under their boxes so hiding a box hides its text in Show; both boxes then
        // start hidden.
        foreach (Text text in new[] { gui.textConfirmMessage, gui.textConfirmYes, gui.textConfirmNo }) text.transform.SetParent(gui.confirmBox.transform);
        gui.textCenterTitle.transform.SetParent(gui.centerMessage.transform);
        gui.textCenterMessage.transform.SetParent(gui.centerMessage.transform);
        gui.confirmBox.SetActive(false);
        gui.centerMessage.SetActive(false);
        AvatarNameHeader header = Host.Make<AvatarNameHeader>("AvatarNameHeader");
        header.textColonyAction.transform.SetParent(header.colonyMenu.transform);
        header.inputColonyName.transform.SetParent(header.colonyMenu.transform);
        PlayerRedicleController reticle = Host.Make<PlayerRedicleController>("Reticle");
        CurvedUIManager curved = Host.Make<CurvedUIManager>("CurvedUI");
        // The upper and lower settings live on their own children of the CurvedUI object.
        curved.upperCurvedUI = Child<RectTransform>("UpperCurvedUI", curved.transform).AddComponent<CurvedUI.CurvedUISettings>();
        curved.lowerCurvedUI = Child<RectTransform>("LowerCurvedUI", curved.transform).AddComponent<CurvedUI.CurvedUISettings>();

        DebugUIManager debug = Host.Make<DebugUIManager>("DebugUI");
        // Each debug canvas gets a Canvas, which Show treats as hidden while that Canvas is
        // disabled.
        debug.gameObject.AddComponent<Canvas>();
        debug.playerDebugPanelPrefab = Host.Make<PlayerDebugPanel>("PlayerDebugPanel", null, true);
        debug.creatureDebugPanelPrefab = Host.Make<CreatureDebugPanel>("CreatureDebugPanel", null, true);
        debug.droidDebugPanelPrefab = Host.Make<DroidDebugPanel>("DroidDebugPanel", null, true);
        foreach (WorldSpaceUI panel in new WorldSpaceUI[] { debug.playerDebugPanelPrefab, debug.creatureDebugPanelPrefab, debug.droidDebugPanelPrefab })
            panel.gameObject.AddComponent<Canvas>();

        // CreatureHealth.Start calls DebugUIManager.Me, which is why the DebugUI object is made
        // first; the two segments hold 40 and 15 health.
        CreatureHealth creature = Host.Make<CreatureHealth>("Creature");
        creature.transform.position = new Vector3(3f, 0f, 8f);
        creature.segments = new[] { new CreatureHealth.Segment { m_currentHealth = 40f }, new CreatureHealth.Segment { m_currentHealth = 15f } };
        RepairDroidController droid = Host.Make<RepairDroidController>("RepairDroid");
        droid.transform.position = new Vector3(-2f, 0.5f, 4f);
        droid.gameObject.AddComponent<PhotonView>().ownerId = 1;

        // Placed one unit above the creature at (3, 0, 8).
        DamageUI damage = Host.Make<DamageUI>("DamageNumber");
        damage.gameObject.AddComponent<Canvas>();
        damage.transform.position = new Vector3(3f, 1f, 8f);
        GameObject item = new GameObject("Iron Ore");
        item.transform.position = new Vector3(1f, 0f, 5f);
        // The label follows the ore item at (1, 0, 5), offset half a unit above it.
        PickupCanvas pickup = Host.Make<PickupCanvas>("PickupCanvas");
        pickup.gameObject.AddComponent<Canvas>();
        pickup.target = item.transform;
        pickup.offset = new Vector3(0f, 0.5f, 0f);

        // Main runs this after the first frame: a red "25", a pickup label for 5 Iron, the curved
        // UI, and reticle sprites named for each part.
        return () =>
        {
            damage.Initialize("25", Color.red, 1f, 1f);
            pickup.SetInfo(ItemInterface.CreateItem(new ItemPacket("Iron", 5, 1f, string.Empty)));
            curved.SetCurvedUI();
            PlayerRedicleController.RedicleInfo info = new PlayerRedicleController.RedicleInfo();
            info.mainRedicleSprite = Blank("Redicle");
            info.runRedicleSprite = Blank("RunRedicle");
            info.crossHairSprite = new PlayerRedicleController.CrossHair { top = Blank("Top"), right = Blank("Right"), bottom = Blank("Bottom"), left = Blank("Left") };
            reticle.SetInfo(info);
        };
    }

    /// <summary>
    /// Words come from splitting on spaces, so no argument can contain a space; a blank line yields
    /// no words and does nothing.
    /// </summary>
    static void RunCommand(string[] words)
    {
        if (words.Length == 0) return;
        switch (words[0])
        {
            case "show":
                Show();
                break;
            // E.g. wait 0.12: 0.12 / 0.05 = 2.4 rounds to 2 frames and 100 ms of sleep; zero or a
            // negative time runs no frames.
            case "wait" when words.Length == 2:
                // Frames take their real time, so that network answers can arrive meanwhile.
                for (int frames = (int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) / FrameTime); frames > 0; frames--)
                {
                    Host.RunFrames(1, FrameTime);
                    System.Threading.Thread.Sleep((int)(FrameTime * 1000));
                }
                break;
            case "key" when words.Length == 2:
                KeyCode key;
                // Key names match case-insensitively, so key escape finds KeyCode.Escape.
                if (Enum.TryParse(words[1], true, out key)) Host.PressKey(key);
                else Console.WriteLine("No key " + words[1]);
                break;
            case "call" when words.Length >= 3:
                Call(words[1], words[2], words.Skip(3).ToArray());
                break;
            // Unknown words and wrong argument counts end here, e.g. wait with no time.
            default:
                Console.WriteLine("Commands: call OBJECT METHOD [ARG...] | key KEYCODE | wait SECONDS | show");
                break;
        }
    }

    /// <summary>As a button, slider, toggle or input field calls it: a public method of the object, one of its components, or a class.</summary>
    static void Call(string objectName, string methodName, string[] args)
    {
        // A scene object is tried before any class: first the GameObject, then each of its
        // components, and only for instance methods, so a class sharing that object's name can't
        // be reached.
        GameObject go = Find(objectName);
        List<object> targets = new List<object>();
        Type type = null;
        if (go != null)
        {
            targets.Add(go);
            targets.AddRange(go.GetComponents<Component>());
        }
        else
        {
            // Searched among the public types of the game, Unity and Photon assemblies by simple
            // name; the first match wins, and a null target marks a static call.
            type = new[] { typeof(UserStats).Assembly, typeof(Object).Assembly, typeof(PhotonNetwork).Assembly }.SelectMany(a => a.GetTypes()).FirstOrDefault(t => t.IsPublic && t.Name == objectName);
            if (type == null)
            {
                Console.WriteLine("No object or class named " + objectName);
                return;
            }
            targets.Add(null);
        }
        foreach (object target in targets)
        {
            BindingFlags flags = BindingFlags.Public | (target == null ? BindingFlags.Static : BindingFlags.Instance);
            // Overloads are tried in reflection order; the first whose parameters accept the words
            // is invoked and ends the search even if it throws. E.g. call MainMenu ShowWarning hi:
            // the GameObject has no ShowWarning, so the MainMenu component's ShowWarning(string)
            // gets "hi".
            foreach (MethodInfo method in (type ?? target.GetType()).GetMethods(flags).Where(m => m.Name == methodName))
            {
                object[] values;
                if (!TryConvert(method.GetParameters(), args, out values)) continue;
                try
                {
                    object result = method.Invoke(target, values);
                    if (method.ReturnType != typeof(void)) Console.WriteLine(methodName + " returned " + result);
                }
                catch (TargetInvocationException ex)
                {
                    // An exception from inside the method is unwrapped and logged, and the host
                    // keeps running.
                    Debug.LogError(ex.InnerException);
                }
                return;
            }
        }
        // Reached only when no method of that name, on any target, took the arguments.
        Console.WriteLine(objectName + " has no public method " + methodName + " that takes " + string.Join(" ", args));
    }

    static bool TryConvert(ParameterInfo[] parameters, string[] args, out object[] values)
    {
        values = new object[parameters.Length];
        // More words than parameters fails at once; fewer succeed only when every missing trailing
        // parameter has a default value.
        if (args.Length > parameters.Length) return false;
        for (int i = 0; i < parameters.Length; i++)
        {
            Type type = parameters[i].ParameterType;
            if (i >= args.Length)
            {
                if (!parameters[i].HasDefaultValue) return false;
                values[i] = parameters[i].DefaultValue;
            }
            else if (typeof(Object).IsAssignableFrom(type))
            {
                // A Unity object parameter is named by a scene object: that object if it fits the
                // type, else its first component of the type; no match rejects this overload.
                GameObject go = Find(args[i]);
                values[i] = go == null ? null : type.IsInstanceOfType(go) ? go : (object)go.GetComponents<Component>().FirstOrDefault(type.IsInstanceOfType);
                if (values[i] == null) return false;
            }
            else
            {
                try
                {
                    // Enums parse by name, case-insensitively; other types go through
                    // Convert.ChangeType with the invariant culture, so "0.5" reads as a half on
                    // any locale. A failed conversion just rejects this overload.
                    values[i] = type.IsEnum ? Enum.Parse(type, args[i], true) : Convert.ChangeType(args[i], type, CultureInfo.InvariantCulture);
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }
        return true;
    }

    /// <summary>The first object of that name in the scene, active or not.</summary>
    public static GameObject Find(string name)
    {
        // Roots are searched in scene order, each depth-first, so only the first object of a
        // duplicated name can be found.
        foreach (GameObject root in SceneManager.GetActiveScene().GetRootGameObjects())
        {
            Transform found = Find(root.transform, name);
            if (found != null) return found.gameObject;
        }
        return null;
    }

    /// <summary>
    /// A node is checked before its children, so a parent beats a same-named child; inactive
    /// objects are searched as well.
    /// </summary>
    static Transform Find(Transform transform, string name)
    {
        if (transform.name == name) return transform;
        foreach (Transform child in transform)
        {
            Transform found = Find(child, name);
            if (found != null) return found;
        }
        return null;
    }

    /// <summary>Prints each active object that shows something, by its path; a disabled canvas shows nothing.</summary>
    static void Show()
    {
        Console.WriteLine("--- " + SceneManager.GetActiveScene().name + " ---");
        foreach (GameObject root in SceneManager.GetActiveScene().GetRootGameObjects()) Show(root.transform, string.Empty);
    }

    static void Show(Transform transform, string path)
    {
        GameObject go = transform.gameObject;
        Canvas canvas = go.GetComponent<Canvas>();
        // An inactive object, or one whose Canvas is disabled, ends the walk there and hides its
        // whole subtree.
        if (!go.activeSelf || canvas != null && !canvas.enabled) return;
        path += go.name;
        List<string> shown = new List<string>();
        Text text = go.GetComponent<Text>();
        // Newlines are escaped so each object stays on one output line.
        if (text != null && text.enabled) shown.Add("\"" + text.text.Replace("\n", "\\n") + "\"");
        Image image = go.GetComponent<Image>();
        if (image != null && image.enabled) shown.Add("sprite " + (image.sprite != null ? image.sprite.name : "none"));
        Selectable selectable = go.GetComponent<Selectable>();
        InputField field = go.GetComponent<InputField>();
        // An input field's text and a Selectable's interactable state are listed even without a
        // Text or Image on the same object.
        if (field != null) shown.Add("\"" + field.text + "\"");
        if (selectable != null) shown.Add(selectable.interactable ? "interactable" : "not interactable");
        Renderer renderer = go.GetComponent<Renderer>();
        if (renderer != null && renderer.material != null) shown.Add("material " + renderer.material.name + " " + renderer.material.color);
        // Objects with nothing to list print no line, but their children are still visited.
        if (shown.Count > 0) Console.WriteLine(path + ": " + string.Join(", ", shown));
        foreach (Transform child in transform) Show(child, path + "/");
    }
}
