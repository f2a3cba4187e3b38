/*
 * Runs a local player's mission list. Missions are read from a text resource, the first
 * uncompleted one is shown on the HUD, and completing or skipping it advances to the next. Each
 * completion is also written to the static PreviousProgress array, which outlives this object, so
 * progress carries over into a later load until every mission is done. Only the instance under the
 * locally owned PhotonView survives Awake and becomes Me. A mission with a buildable is a scavenge
 * mission, and the player's inventory is checked for it a few seconds after it starts.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MissionSystem : MonoBehaviour {
    [Serializable]
    public class Mission {
        [Header("Description")]
        public string key;
        public string description;
        public string detailDescription;
        public int xpBonus;

        [Header("Scavenge Details")]
        public BuildableObject buildable;

        [Header("On Start Messages")]
        public string messageToPlayer;
        public string messageToGod;

        [Header("Runtime")]
        public bool completed;

        /// <summary>
        /// Called by ActivateNextMission when this becomes the current mission; an empty message is
        /// not sent.
        /// </summary>
        public void OnActivate() {
            if(!string.IsNullOrEmpty(messageToPlayer)) {
                PlayerControl.Me.SendMessage(messageToPlayer);
            }
            if (!string.IsNullOrEmpty(messageToGod)) {
                God.Me.SendMessage(messageToGod);
            }
        }
    }

    public static MissionSystem Me;
    /// <summary>
    /// Indexed like missions. Null means there is no carried-over progress, and it is set back to
    /// null when all missions finish.
    /// </summary>
    public static bool[] PreviousProgress;

    public Text textCurrentMission;
    public GameObject menuDetailsPanel;
    public Text textMissionDetails;
    public GameObject additionalInfo;
    public Text textAdditionalInfo;
    public List<Mission> missions;
    public int currentMissionIdx;

    public AudioClip missionCompleteAudioClip;
    public AudioClip allMissionsCompleteAudioClip;

    static Dictionary<string, int> asc;

    public bool isActive { get { return gameObject.activeSelf; } }
    public bool isCurrentMissionScavenge {
        // Reads the current mission, so currentMissionIdx must be a valid index and not the -1
        // left once all missions are done.
        get { return missions[currentMissionIdx].buildable != null; }
    }

    bool detailPreference {
        get; set;
    }
    string allMissionsStatusString {
        get {
            // Gives one line per mission: "[x] " plus the description for a completed mission, or
            // "[ ] " plus the description for an open one, each line ending in a newline.
            string ret = "";

            foreach(var mission in missions) {
                // Mission Status
                if (mission.completed) {
                    ret += "[x] ";
                } else {
                    ret += "[ ] ";
                }
                //Mission Description
                ret += mission.description + "\n";
            }

            return ret;
        }
    }

    void Awake() {

        PhotonView parentView = GetComponentInParent<PhotonView>();
        // Only the owning client keeps the mission UI; on every other client the object is
        // removed.
        if (parentView.isMine) {
            Me = this;
            detailPreference = false;
            DeactivateDetails();
        } else {
            
            // Destroy, because another player has this sytem
            Destroy(gameObject);
        }
        
    }

    public void ReactivateDetails() {
        if(menuDetailsPanel != null) { 
            menuDetailsPanel.SetActive(detailPreference);
        }
    }
    public void DeactivateDetails() {
        if (menuDetailsPanel != null) {
            menuDetailsPanel.SetActive(false);
        }
    }

    void Start() {
        // Missions are used only when entering at the crash site; otherwise the system hides
        // itself.
        if (God.Me.enterAtCrashSite) {
            LoadMissions("Missions/Startup");

            // The first time, the array is sized to the freshly loaded list. On later loads it is
            // copied back by index, which needs the loaded set to have at least as many missions
            // as the array.
            if (PreviousProgress == null) {
                PreviousProgress = new bool[missions.Count];
                //Clear Trnsferable progress
                for (int i = 0; i < PreviousProgress.Length; i++) {
                    PreviousProgress[i] = false;
                }
            } else {
                for (int i = 0; i < PreviousProgress.Length; i++) {
                    missions[i].completed = PreviousProgress[i];
                }
            }

            // Shows the first mission whose completed flag is still false.
            ActivateNextMission();
        } else {
            gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// The asset holds blocks of Header:value lines separated by blank lines, and each block
    /// becomes one Mission. If the asset is missing, the current list is kept.
    /// </summary>
    public void LoadMissions(string missionSet) {
        TextAsset missionAsset = Resources.Load(missionSet) as TextAsset;
        if (missionAsset == null) {
            return;
        }

        // Clear out old missions
        missions.Clear();

        string[] lines = missionAsset.text.Split('\n');
        List<string> parms = new List<string>();
        for (int i = 0; i < lines.Length; i++) {
            // Consecutive blank lines, or a trailing one, leave the list empty and add no mission.
            if (!string.IsNullOrEmpty(lines[i].Trim())) {
                parms.Add(lines[i].Trim());
                // A non-blank last line falls through to the parse below, because no blank line
                // follows to close its block.
                if (i < lines.Length - 1) {
                    continue;
                }
            }

            // Add the collected mission, if any lines were collected
            if (parms.Count > 0) {
                ParseMission(parms);

                parms.Clear();
            }
        }
    }
    void ParseMission(List<string> parms) {
        Mission mission = new Mission();

        foreach (string parm in parms) {
            // The text before the first colon picks the field, and only the text between the first
            // and second colon is kept, so "XP:50" gives an xpBonus of 50. Unknown headers are
            // ignored.
            string[] vals = parm.Split(':');
            // Header split
            switch (vals[0]) {
                // Mission Information
                case "Key":
                    mission.key = vals[1];
                    break;
                case "Description":
                    mission.description = vals[1];
                    break;
                case "Detail":
                    mission.detailDescription = vals[1];
                    break;
                case "XP":
                    mission.xpBonus = int.Parse(vals[1]);
                    break;
                // Messages
                case "Player":
                    mission.messageToPlayer = vals[1];
                    break;
                case "God":
                    mission.messageToGod = vals[1];
                    break;
                case "Buildable":
                    // The value is a Resources path to a BuildableObject.
                    mission.buildable = Resources.Load<BuildableObject>(vals[1]);
                    break;
            }
        }

        missions.Add(mission);
    }


    void Update() {
        // Keys are ignored while a menu or chat is open, so typing M or Q there does not toggle
        // the panel or skip a mission.
        if (!PlayerGUI.IsInMenu && !ChatPanel.IsChatActive) {
            GetInput();
        }
    }
    void GetInput() {
        if (Input.GetKeyDown(KeyCode.M)) {
            ToggleMenuDetails();
        } else if (menuDetailsPanel.activeSelf && Input.GetKeyDown(KeyCode.Q)) {
            SkipMission();
        }
    }
    void ToggleMenuDetails() {
        detailPreference = !detailPreference;
        menuDetailsPanel.SetActive(detailPreference);
    }

    void SkipMission() {
        // The index is saved because ActivateNextMission moves currentMissionIdx before the
        // message needs the finished mission.
        int skippedIdx = currentMissionIdx;
        missions[currentMissionIdx].completed = true;
        // A skip marks the mission done in both places but grants no XP, unlike OnCompleteMission.
        PreviousProgress[currentMissionIdx] = true;
        if (ActivateNextMission()) {
            // Notify player that they just finished
            PlayerGUI.Me.SpawnCenterMessage("Mission Complete", missions[skippedIdx].description);
            PlayerGUI.Me.PlayAudio(missionCompleteAudioClip);
            // Mission For Scavenging?
            if(isCurrentMissionScavenge) {
                // Waits three seconds before the one inventory check for the new scavenge mission;
                // if the player already holds the materials, the mission completes then.
                Invoke("TestScavengedMaterials", 3f);
            }
        } else {
            // All missions complete, remove system
            PlayerGUI.Me.SpawnCenterMessage("All Missions Completed", "Good Luck");
            PlayerGUI.Me.PlayAudio(allMissionsCompleteAudioClip);
        }
    }
    bool ActivateNextMission() {
        // Find any missions left
        currentMissionIdx = -1;
        for (int i = 0; i < missions.Count; i++) {
            if (!missions[i].completed) {
                currentMissionIdx = i;
                break;
            }
        }

        if (currentMissionIdx == -1) {
            // Mission complete
            gameObject.SetActive(false);
            menuDetailsPanel.SetActive(false);
            // Clearing the progress makes the next crash-site start build a fresh array.
            PreviousProgress = null;

            // End
            return false;
        }

        UpdateMissionText();
        // Clears the additional info so text from the previous mission is not shown for the new
        // one.
        additionalInfo.SetActive(false);
        textAdditionalInfo.text = "";

        missions[currentMissionIdx].OnActivate();

        return true;
    }

    void UpdateMissionText() {
        textMissionDetails.text = missions[currentMissionIdx].detailDescription;
        textCurrentMission.text = missions[currentMissionIdx].description;
    }
    public void UpdateAdditionalInfo(string msg) {
        additionalInfo.SetActive(true);
        textAdditionalInfo.text = msg;
    }

    /// <summary>
    /// Invoked three seconds after a scavenge mission starts; a failed check is not rescheduled
    /// here.
    /// </summary>
    public void TestScavengedMaterials() {
        if (!isCurrentMissionScavenge) {
            return;
        }

        var buildable = missions[currentMissionIdx].buildable;
        // Only check resources
        if (PlayerInventory.Me.HasBuildRequirement(ItemPair.CopyArray(buildable.build), false, "Not enough minerals")) {
            // Completes the mission through its key, so XP and advancing to the next mission
            // follow the same path as any other completion.
            OnCompleteMission(missions[currentMissionIdx].key);
        }
    }

    /// <summary>
    /// Finds the first mission with this key, and if it is still open, marks it done, awards its XP
    /// and moves on. An already completed match does nothing, so repeated calls grant the XP only
    /// once.
    /// </summary>
    public void OnCompleteMission(string missionKey) {
        for(int i = 0; i < missions.Count; i++) { 
            if(missions[i].key == missionKey) {
                // Button being clicked mutiple times?
                if(!missions[i].completed) {

                    // Mission from this key
                    missions[i].completed = true;
                    PreviousProgress[i] = true;
                    // Mission Bonus
                    PlayerXP.AddXP(missions[i].xpBonus);

                    if(ActivateNextMission()) {
                        // Notify the player
                        PlayerGUI.Me.SpawnCenterMessage("Mission Complete", missions[i].description);
                        PlayerGUI.Me.PlayAudio(missionCompleteAudioClip);
                        // Mission For Scavenging?
                        if (isCurrentMissionScavenge) {
                            Invoke("TestScavengedMaterials", 3f);
                        }
                    } else {
                        // Notify player of completion
                        // All missions complete, remove system
                        PlayerGUI.Me.SpawnCenterMessage("All Missions Completed", "Good Luck");
                        PlayerGUI.Me.PlayAudio(allMissionsCompleteAudioClip);
                    }
                }
                break;
            }
        }
    }
}
