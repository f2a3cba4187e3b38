using UnityEngine;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// Static, process-wide store of the current planet's save lines. Each list holds one entry per
/// object, and an object's uid is its 1-based position in the list.
/// </summary>
public static class LocalSaveLoadUtility
{
    // for an easier way to store data on planets
    public static List<string> CurrentStructuresData = new List<string>();
    public static List<string> CurrentUtilitiesData = new List<string>();
    public static List<string> CurrentFurnitureData = new List<string>();
    public static List<string> CurrentVehiclesData = new List<string>();
    public static List<string> CurrentItemsData = new List<string>();

    /// <summary>
    /// Each user name gets its own folder under the data path, and each save is a subfolder below
    /// that.
    /// </summary>
    public static string saveDirectory
    {
        get
        {
            return UnityEngine.Application.dataPath + "/OsirisNewDawnSave/" + UserStats.Username;
        }
    }

    public static string debugDirectory
    {
        get
        {
            return UnityEngine.Application.dataPath + "/OsirisNewDawnDebug";
        }
    }

    /// <summary>
    /// Only subfolders count as saves here; loose files in the user folder do not.
    /// </summary>
    public static bool HasSaveFiles()
    {
        if (!Directory.Exists(saveDirectory))
            return false;

        // searching for files
        if (Directory.GetDirectories(saveDirectory).Length > 0)
            return true;

        // otherwise none were found, return false
        return false;
    }

    public static void WriteDebugFile(string debugFileName, string debugString)
    {
        if (!Directory.Exists(debugDirectory))
            Directory.CreateDirectory(debugDirectory);

        // save file holds the save info
        File.WriteAllText(debugDirectory + "/" + debugFileName + ".txt", debugString);
    }

    /// <summary>
    /// Clears the in-memory lists only; nothing on disk changes.
    /// </summary>
    public static void ClearLoadedLists()
    {
        CurrentStructuresData.Clear();
        CurrentUtilitiesData.Clear();
        CurrentFurnitureData.Clear();
        CurrentFurnitureData.Clear();
        CurrentVehiclesData.Clear();
        CurrentItemsData.Clear();
    }

    #region Player
    public static void SaveLocalPlayer(string saveFile, string saveString)
    {
        // first we need to get the directory which we stored our save folders
        if (!Directory.Exists(saveDirectory))
            Directory.CreateDirectory(saveDirectory);

        // next we need to verify that the save file exists, if it doesnt then we make it
        if (!Directory.Exists(saveDirectory + "/" + saveFile))
            Directory.CreateDirectory(saveDirectory + "/" + saveFile);

        // save file holds the save info
        File.WriteAllText(saveDirectory + "/" + saveFile + "/Player.txt", saveString);
    }

    /// <summary>
    /// With isPath set, saveFile must be a full folder path, as Directory.GetDirectories returns.
    /// Otherwise it is a save name joined to saveDirectory. The folder is removed recursively.
    /// </summary>
    public static void DeleteSaveFile(string saveFile, bool isPath = false)
    {
        var path = isPath ? saveFile : (saveDirectory + "/" + saveFile);

        // check if exists
        if(Directory.Exists(path))
        {
            Directory.Delete(path, true);
            // also remove the meta file
            if(File.Exists(path + ".meta"))
                File.Delete(path + ".meta");
        }
    }

    /// <summary>
    /// Returns true whenever save folders exist, even if every one was empty and got deleted. In
    /// that case every slot is empty.
    /// </summary>
    public static bool LoadAllLocalPlayers(out string[] loadedPlayers)
    {
        // nothing to load if there are no save folders
        if (!HasSaveFiles())
        {
            loadedPlayers = null;
            return false;
        }

        // loadedPlayers lines up index-for-index with these folders, so a failed slot stays as an
        // empty string rather than being dropped.
        var playerDirs = Directory.GetDirectories(saveDirectory);
        loadedPlayers = new string[playerDirs.Length];


        string loadString = string.Empty;
        for(int i = 0; i < playerDirs.Length; i++)
        {
            if (LoadLocalPlayer(playerDirs[i], out loadString))
                loadedPlayers[i] = loadString;
            else
                loadedPlayers[i] = string.Empty;

            // if the player didnt actually load
            if(string.IsNullOrEmpty(loadedPlayers[i]))
            {
                // delete it!
                LocalSaveLoadUtility.DeleteSaveFile(playerDirs[i], true);
            }
        }
        return true;
    }

    static bool LoadLocalPlayer(string savePath, out string loadString)
    {
        // player save only, we can just load straight from here
        if (File.Exists(savePath + "/Player.txt"))
        {
            // Trimmed so that a file holding only whitespace counts as empty and the folder gets
            // deleted by the caller.
            loadString = File.ReadAllText(savePath + "/Player.txt").Trim();
            return true;
        }

        loadString = null;
        // if we made it this far, the file doesnt exist
        return false;
    }
    #endregion

    #region Save / Load universe
    public static bool LoadUniverseOptions(string saveFile, out string loadString)
    {
        // save file holds the save info
        if (File.Exists(saveDirectory + "/" + saveFile + "/Universe.txt"))
        {
            loadString = File.ReadAllText(saveDirectory + "/" + saveFile + "/Universe.txt");
            return true;
        }

        loadString = null;
        // if we made it this far, the file doesnt exist
        return false;
    }

    /// <summary>
    /// Unlike SaveLocalPlayer, this never creates the save folder. If the player has not been saved
    /// yet, the options are dropped silently.
    /// </summary>
    public static void SaveUniverseOptions(string saveFile, string saveString)
    {
        if (!Directory.Exists(saveDirectory + "/" + saveFile))
            return;
        
        // save file holds the save info
        File.WriteAllText(saveDirectory + "/" + saveFile + "/Universe.txt", saveString);
    }
    #endregion

    #region Structure
    /// <summary>
    /// Returns the uid (1-based index) of the new structure
    /// </summary>
    public static ulong AddNewStructure(string saveString, bool save = false)
    {
        // Entries are never removed from the list, only blanked, so earlier uids keep pointing at
        // the same slot.
        CurrentStructuresData.Add(saveString); // add it to the list
        if(save)
            SaveStructuresToFile();
        return (ulong)CurrentStructuresData.Count;
    }

    public static void UpdateStructure(ulong uid, string saveString)
    {
        // The cast to int turns very large uids negative, so the range check rejects them. A uid
        // of 0 is never valid.
        int i = (int)uid;
        if (i > 0 && i <= CurrentStructuresData.Count)
        {
            CurrentStructuresData[i - 1] = saveString;
            SaveStructuresToFile();
        }
    }

    public static void RemoveStructure(ulong uid)
    {
        int i = (int)uid;
        Debug.Log("Remove Structure " + i);
        if (i > 0 && i <= CurrentStructuresData.Count)
        {
            // Blanked rather than removed so later uids do not shift. Blank slots are skipped when
            // the file is written.
            CurrentStructuresData[i - 1] = string.Empty;
            SaveStructuresToFile();

        }
    }

    /// <summary>
    /// The file is rewritten from the whole list each time. Blank slots are left out, so line
    /// numbers in the file can differ from uids once anything has been removed.
    /// </summary>
    public static void SaveStructuresToFile()
    {
        // this is a silent failure, we dont want to write to the file if we dont need to
        if (!Directory.Exists(saveDirectory + "/" + UserStats.Name))
            return;

        // check if target planet exists
        if(!Directory.Exists(saveDirectory + "/" + UserStats.Name + "/" + World.CurrentWorld.locationName))
            Directory.CreateDirectory(saveDirectory + "/" + UserStats.Name + "/" + World.CurrentWorld.locationName);


        string saveString = string.Empty;
        foreach(string s in CurrentStructuresData)
        {
            if (!string.IsNullOrEmpty(s))
                saveString += s + "\n";
        }

        Debug.Log(saveString);

        // save file holds the save info
        File.WriteAllText(saveDirectory + "/" + UserStats.Name + "/" + World.CurrentWorld.locationName + "/" + "Structures.txt", saveString);
    }

    public static bool LoadStructures(out string loadString)
    {
        if (File.Exists(saveDirectory + "/" + UserStats.Name + "/" + World.CurrentWorld.locationName + "/" + "Structures.txt"))
        {
            loadString = File.ReadAllText(saveDirectory + "/" + UserStats.Name + "/" + World.CurrentWorld.locationName + "/" + "Structures.txt");
            return true;
        }

        loadString = null;
        return false;
    }

    /// <summary>
    /// Gets all structures the user currently owns
    /// </summary>
    public static List<string> GetOwnedStructures(string saveFile, string planet)
    {
        if (!string.IsNullOrEmpty(planet) && File.Exists(saveDirectory + "/" + saveFile + "/" + planet + "/" + "Structures.txt"))
        {
            string strucData = File.ReadAllText(saveDirectory + "/" + saveFile + "/" + planet + "/" + "Structures.txt");
            string[] data = strucData.Split('\n');
            List<string> finalData = new List<string>();
            foreach (string s in data)
            {
                if(!string.IsNullOrEmpty(s))
                    finalData.Add(s.Split(':')[0]);
            }
            return finalData;
        }

        return null;
    }
    #endregion

    #region Utility
    /// <summary>
    /// Returns the uid (1-based index) of the new utility
    /// </summary>
    public static ulong AddNewUtility(string saveString, bool save = false)
    {
        CurrentUtilitiesData.Add(saveString); // add it to the list
        if(save)
            SaveUtilitiesToFile();
        return (ulong)CurrentUtilitiesData.Count;
    }

    public static void UpdateUtility(ulong uid, string saveString)
    {
        int i = (int)uid;
        if (i > 0 && i <= CurrentUtilitiesData.Count)
        {
            CurrentUtilitiesData[i - 1] = saveString;
            SaveUtilitiesToFile();
        }
    }

    public static void RemoveUtility(ulong uid)
    {
        int i = (int)uid;
        if (i > 0 && i <= CurrentUtilitiesData.Count)
        {
            // A blank slot keeps the remaining uids stable; it is skipped when the file is
            // written.
            CurrentUtilitiesData[i - 1] = string.Empty;

            SaveUtilitiesToFile();
        }
    }

    public static void SaveUtilitiesToFile()
    {
        // this is a silent failure, we dont want to write to the file if we dont need to
        if (!Directory.Exists(saveDirectory + "/" + UserStats.Name))
            return;

        // check if target planet exists
        if (!Directory.Exists(saveDirectory + "/" + UserStats.Name + "/" + World.CurrentWorld.locationName))
            Directory.CreateDirectory(saveDirectory + "/" + UserStats.Name + "/" + World.CurrentWorld.locationName);


        string saveString = string.Empty;
        foreach (string s in CurrentUtilitiesData)
        {
            if (!string.IsNullOrEmpty(s))
                saveString += s + "\n";
        }

        // save file holds the save info
        File.WriteAllText(saveDirectory + "/" + UserStats.Name + "/" + World.CurrentWorld.locationName + "/" + "Utilities.txt", saveString);
    }

    public static bool LoadUtilities(out string loadString)
    {
        if (File.Exists(saveDirectory + "/" + UserStats.Name + "/" + World.CurrentWorld.locationName + "/" + "Utilities.txt"))
        {
            loadString = File.ReadAllText(saveDirectory + "/" + UserStats.Name + "/" + World.CurrentWorld.locationName + "/" + "Utilities.txt");
            return true;
        }

        loadString = null;
        return false;
    }
    #endregion

    #region Furniture
    /// <summary>
    /// Returns the uid (1-based index) of the new furniture
    /// </summary>
    public static ulong AddNewFurniture(string saveString, bool save = false)
    {
        CurrentFurnitureData.Add(saveString); // add it to the list
        if (save)
            SaveFurnitureToFile();
        return (ulong)CurrentFurnitureData.Count;
    }

    public static void UpdateFurniture(ulong uid, string saveString)
    {
        int i = (int)uid;
        if (i > 0 && i <= CurrentFurnitureData.Count)
        {
            CurrentFurnitureData[i - 1] = saveString;
            SaveFurnitureToFile();
        }
    }

    public static void RemoveFurniture(ulong uid)
    {
        int i = (int)uid;
        if (i > 0 && i <= CurrentFurnitureData.Count)
        {
            // Blanking, not removing, keeps the other furniture uids valid.
            CurrentFurnitureData[i - 1] = string.Empty;
            SaveFurnitureToFile();
        }
    }

    public static void SaveFurnitureToFile()
    {
        // this is a silent failure, we dont want to write to the file if we dont need to
        if (!Directory.Exists(saveDirectory + "/" + UserStats.Name))
            return;

        // check if target planet exists
        if (!Directory.Exists(saveDirectory + "/" + UserStats.Name + "/" + World.CurrentWorld.locationName))
            Directory.CreateDirectory(saveDirectory + "/" + UserStats.Name + "/" + World.CurrentWorld.locationName);


        string saveString = string.Empty;
        foreach (string s in CurrentFurnitureData)
        {
            if (!string.IsNullOrEmpty(s))
                saveString += s + "\n";
        }

        // save file holds the save info
        File.WriteAllText(saveDirectory + "/" + UserStats.Name + "/" + World.CurrentWorld.locationName + "/" + "Furniture.txt", saveString);
    }

    public static bool LoadFurniture(out string loadString)
    {
        if (File.Exists(saveDirectory + "/" + UserStats.Name + "/" + World.CurrentWorld.locationName + "/" + "Furniture.txt"))
        {
            loadString = File.ReadAllText(saveDirectory + "/" + UserStats.Name + "/" + World.CurrentWorld.locationName + "/" + "Furniture.txt");
            return true;
        }

        loadString = null;
        return false;
    }
    #endregion

    #region Vehicles
    /// <summary>
    /// Returns the uid (1-based index) of the new vehicle
    /// </summary>
    public static ulong AddNewVehicle(string saveString, bool save = false)
    {
        CurrentVehiclesData.Add(saveString); // add it to the list
        if (save)
            SaveVehiclesToFile();
        return (ulong)CurrentVehiclesData.Count;
    }

    public static void UpdateVehicle(ulong uid, string saveString)
    {
        int i = (int)uid;
        if (i > 0 && i <= CurrentVehiclesData.Count)
        {
            CurrentVehiclesData[i - 1] = saveString;
            SaveVehiclesToFile();
        }
    }

    public static void RemoveVehicle(ulong uid)
    {
        int i = (int)uid;
        if (i > 0 && i <= CurrentVehiclesData.Count)
        {
            // Blanking, not removing, keeps the other vehicle uids valid.
            CurrentVehiclesData[i - 1] = string.Empty;
            SaveVehiclesToFile();
        }
    }

    public static void SaveVehiclesToFile()
    {
        // this is a silent failure, we dont want to write to the file if we dont need to
        if (!Directory.Exists(saveDirectory + "/" + UserStats.Name))
            return;

        // check if target planet exists
        if (!Directory.Exists(saveDirectory + "/" + UserStats.Name + "/" + World.CurrentWorld.locationName))
            Directory.CreateDirectory(saveDirectory + "/" + UserStats.Name + "/" + World.CurrentWorld.locationName);


        string saveString = string.Empty;
        foreach (string s in CurrentVehiclesData)
        {
            if (!string.IsNullOrEmpty(s))
                saveString += s + "\n";
        }

        // save file holds the save info
        File.WriteAllText(saveDirectory + "/" + UserStats.Name + "/" + World.CurrentWorld.locationName + "/" + "Vehicles.txt", saveString);
    }

    public static bool LoadVehicles(out string loadString)
    {
        if (File.Exists(saveDirectory + "/" + UserStats.Name + "/" + World.CurrentWorld.locationName + "/" + "Vehicles.txt"))
        {
            loadString = File.ReadAllText(saveDirectory + "/" + UserStats.Name + "/" + World.CurrentWorld.locationName + "/" + "Vehicles.txt");
            return true;
        }

        loadString = null;
        return false;
    }

    /// <summary>
    /// Same format as GetOwnedStructures: the part of each line before the first ':', or null when
    /// there is no planet or no file.
    /// </summary>
    public static List<string> GetOwnedVehicles(string saveFile, string planet)
    {
        if (!string.IsNullOrEmpty(planet) && File.Exists(saveDirectory + "/" + saveFile + "/" + planet + "/" + "Vehicles.txt"))
        {
            string vehicleData = File.ReadAllText(saveDirectory + "/" + saveFile + "/" + planet + "/" + "Vehicles.txt");
            string[] data = vehicleData.Split('\n');
            List<string> finalData = new List<string>();
            foreach (string s in data)
            {
                if(!string.IsNullOrEmpty(s))
                    finalData.Add(s.Split(':')[0]);
            }
            return finalData;
        }

        return null;
    }
    #endregion

    #region Items
    /// <summary>
    /// Returns the uid (1-based index) of the new item
    /// </summary>
    public static ulong AddNewItem(string saveString)
    {
        CurrentItemsData.Add(saveString); // add it to the list
        return (ulong)CurrentItemsData.Count;
    }

    /// <summary>
    /// A uid of 0 adds a new item and returns its uid, and a uid within range overwrites that slot.
    /// A uid past the end returns 0 without saving. Example: with 3 items, uid 0 gives 4, uid 2
    /// updates and returns 2, uid 9 returns 0.
    /// </summary>
    public static ulong DynamicUpdateItem(ulong uid, string saveString)
    {
        int i = (int)uid;
        if (i > CurrentItemsData.Count) return 0;

        if(i <= 0)
        {
            uid = AddNewItem(saveString);
        }
        else
        {
            CurrentItemsData[i - 1] = saveString;
        }

        SaveItemsToFile();
        return uid;
    }

    public static void RemoveItem(ulong uid)
    {
        int i = (int)uid;
        if (i > 0 && i <= CurrentItemsData.Count)
        {
            CurrentItemsData[i - 1] = string.Empty;
            SaveItemsToFile();
        }
    }

    public static void SaveItemsToFile()
    {
        // this is a silent failure, we dont want to write to the file if we dont need to
        if (!Directory.Exists(saveDirectory + "/" + UserStats.Name))
            return;

        // check if target planet exists
        if (!Directory.Exists(saveDirectory + "/" + UserStats.Name + "/" + World.CurrentWorld.locationName))
            Directory.CreateDirectory(saveDirectory + "/" + UserStats.Name + "/" + World.CurrentWorld.locationName);


        string saveString = string.Empty;
        foreach (string s in CurrentItemsData)
        {
            if (!string.IsNullOrEmpty(s))
                saveString += s + "\n";
        }

        // save file holds the save info
        File.WriteAllText(saveDirectory + "/" + UserStats.Name + "/" + World.CurrentWorld.locationName + "/" + "Items.txt", saveString);
    }

    public static bool LoadItems(out string loadString)
    {
        if (File.Exists(saveDirectory + "/" + UserStats.Name + "/" + World.CurrentWorld.locationName + "/" + "Items.txt"))
        {
            loadString = File.ReadAllText(saveDirectory + "/" + UserStats.Name + "/" + World.CurrentWorld.locationName + "/" + "Items.txt");
            return true;
        }

        loadString = null;
        return false;
    }
    #endregion

    /// <summary>
    /// Needs a Resources text asset called RandomNames. Trim removes the '\r' left on each line by
    /// CRLF files.
    /// </summary>
    public static string LoadRandomCharacterName()
    {
        // open the text
        TextAsset textFile = (TextAsset)Resources.Load("RandomNames");
        // split lines
        string[] lines = textFile.text.Split(new char[] { '\n' }, System.StringSplitOptions.RemoveEmptyEntries);
        return lines[Random.Range(0, lines.Length)].Trim();
    }
}
