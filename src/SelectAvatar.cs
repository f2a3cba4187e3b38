/*
 * Builds the avatar selection screen: on enable it clears old rows, fills the list from local save
 * files, a web request or an inspector debug list, and selects a default row. Each row is an
 * AvatarSelection instance stacked down the container; selecting one moves the cursor, sets the
 * global player avatar and scene, fills the info panel and redraws the 3D viewer. Deleting goes
 * through a confirm panel, removes the save file or calls the server, then drops the current row,
 * restacks the rest and reselects. When no avatar remains, the main menu switches to character
 * customisation.
 */
using MainMenu2DGUI;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class SelectAvatar : MonoBehaviour
{
	public enum EDebugOption
	{
		NONE,
		EMPTY_LIST,
		DEBUG_LIST
	}
	public enum EActivationPreference
	{
		FIRST,
		LAST
	}
	[Header("Debug")]
	public SelectAvatar.EDebugOption eDebugOption;
	public AvatarSettings[] debugList;
	[Header("Main Menu")]
	public MainMenu mainMenu;
	[Header("References")]
	public RectTransform selectionContainer;
	public RectTransform cursorSelectedAvatar;
	public AvatarSelection avatarSelectionPrefab;
	public GameObject selectionOptionsContainer;
	public GameObject confirmDeletePanel;
	[Header("Detail Info")]
	public GameObject infoPanel;
	public Text textUniverse;
	public Text textPlanet;
	public Text textFaction;
	public Text textColony;
	public Text textCredits;
	[Header("Owned Objects")]
	public Image[] ownedDroidIcons;
	public Image[] ownedVehicleIcons;
	public Image[] ownedStructureIcons;
	[Header("Avatar")]
	public AvatarViewer avatarViewer;
	public CharacterRotate characterRotate;
	[Header("Settings")]
	public SelectAvatar.EActivationPreference eActivationPreference;
	/// <summary>
	/// Rows in display order; the index sets each row's vertical position and the FIRST/LAST
	/// default choice.
	/// </summary>
	private List<AvatarSelection> m_avatarSelections = new List<AvatarSelection>();
	private AvatarSelection m_currentSelection;
	/// <summary>
	/// Set when the last load or reselect found nothing; ShouldBypass reads it.
	/// </summary>
	private bool m_noAvatarsFound;
	[Header("3D Camera")]
	public Vector3 normalCamPosition = new Vector3(100f, 1.82f, -10.4f);
	private void OnEnable()
	{
		// Old rows are destroyed before any load, so re-enabling never duplicates entries.
		this.RemoveOldSelections();
		this.infoPanel.SetActive(false);
		switch (this.eDebugOption)
		{
		case SelectAvatar.EDebugOption.NONE:
			if (MainMenu.CurrentGameMode == GameMode.LOCAL_SINGLEPLAYER)
			{
				this.LoadLocalPlayerAvatars();
			}
			else
			{
				// Started by name; the list fills in later frames, after the request completes,
				// while the loader is shown.
				base.StartCoroutine("FetchPlayerAvatars");
			}
			break;
		case SelectAvatar.EDebugOption.EMPTY_LIST:
			this.mainMenu.BringInCustomizePlayer();
			break;
		case SelectAvatar.EDebugOption.DEBUG_LIST:
			// An empty debug list behaves like EMPTY_LIST.
			if (this.debugList.Length <= 0)
			{
				this.mainMenu.BringInCustomizePlayer();
			}
			else
			{
				for (int i = 0; i < this.debugList.Length; i++)
				{
					this.AddNewAvatarSelection(this.debugList[i], null, null);
				}
				this.SelectDefaultAvatar();
				this.avatarViewer.gameObject.SetActive(true);
				Camera.main.transform.position = this.normalCamPosition;
			}
			break;
		}
	}
	private void OnDisable()
	{
		if (this.avatarViewer != null)
		{
			this.avatarViewer.gameObject.SetActive(false);
		}
	}
	private void LoadLocalPlayerAvatars()
	{
		string[] savedAvatars;
		// A false return means nothing could be loaded, so the player goes straight to
		// customisation.
		if (LocalSaveLoadUtility.LoadAllLocalPlayers(out savedAvatars))
		{
			for (int i = 0; i < savedAvatars.Length; i++)
			{
				// Each save is parsed in its own try, so one bad entry is logged and skipped and
				// the loop goes on; empty strings are skipped without parsing.
				try
				{
					if (!string.IsNullOrEmpty(savedAvatars[i]))
					{
						AvatarSettings avatarSettings = AvatarSettings.StringToAvatar(savedAvatars[i]);
						this.AddNewAvatarSelection(avatarSettings, LocalSaveLoadUtility.GetOwnedVehicles(avatarSettings.name, avatarSettings.planetName), LocalSaveLoadUtility.GetOwnedStructures(avatarSettings.name, avatarSettings.planetName));
					}
				}
				catch (Exception ex)
				{
					UnityEngine.Debug.LogError("Error parsing data: " + ex);
				}
			}
			// Even if every entry failed to parse, SelectDefaultAvatar finds the list empty and
			// sets the flag back to true.
			this.m_noAvatarsFound = false;
			this.SelectDefaultAvatar();
		}
		else
		{
			this.m_noAvatarsFound = true;
			this.mainMenu.BringInCustomizePlayer();
		}
	}
	private IEnumerator FetchPlayerAvatars()
	{
		this.mainMenu.BringInLoader("Retrieving Avatars");
		string info = null;
		WWW info_get = null;
		string url = "http://www.gamestudio.example/osirisPersistantData/Osiris_GetAvatars.php/?userOwnerID=" + UserStats.ID;
		MonoBehaviour.print("Fetching avatars - " + url);
		info_get = new WWW(url);
		// Yielding the WWW waits until the download finishes or fails.
		yield return info_get;
		if (!string.IsNullOrEmpty(info_get.error))
		{
			MonoBehaviour.print("There was an error: " + info_get.error);
			// On a network error the player is warned and returned to the main menu with no rows
			// added.
			this.mainMenu.ShowWarning("There was an error connecting to the network. Please check your internet connection and try again");
			this.mainMenu.DismissLoader();
			this.mainMenu.BringInMain();
		}
		else
		{
			MonoBehaviour.print("Returned " + info_get.text);
			info = info_get.text;
			info = info.Trim();
			// After trimming, an empty reply means the user has no avatars.
			if (info.Length == 0)
			{
				this.m_noAvatarsFound = true;
				this.mainMenu.DismissLoader();
				this.mainMenu.BringInCustomizePlayer();
			}
			else
			{
				// One avatar per line; owned vehicles and structures are passed as null, so those
				// icons stay hidden for online avatars.
				string[] lines = info.Split(new char[]
				{
					'\n'
				});
				for (int i = 0; i < lines.Length; i++)
				{
					try
					{
						this.AddNewAvatarSelection(AvatarSettings.StringToAvatar(lines[i]), null, null);
					}
					catch (Exception ex)
					{
						UnityEngine.Debug.LogError("Error parsing data: " + ex);
					}
				}
				this.m_noAvatarsFound = false;
				this.SelectDefaultAvatar();
				this.mainMenu.DismissLoader();
			}
		}
		yield break;
	}
	private void DeleteLocalAvatar(string avatarName)
	{
		LocalSaveLoadUtility.DeleteSaveFile(avatarName, false);
		this.CleanUpAvatarSelectionUI();
	}
	private IEnumerator DeleteAvatar(ulong avatarID)
	{
		this.mainMenu.BringInLoader("Deleting Avatar");
		string info = null;
		WWW info_get = null;
		string url = "http://www.gamestudio.example/osirisPersistantData/Osiris_PostAvatarRemove.php/?ID=" + avatarID;
		MonoBehaviour.print("Deleting avatar - " + url);
		info_get = new WWW(url);
		yield return info_get;
		if (!string.IsNullOrEmpty(info_get.error))
		{
			MonoBehaviour.print("There was an error: " + info_get.error);
			// On a network error the loader closes and the main menu opens, leaving the row in
			// place.
			this.mainMenu.DismissLoader();
			this.mainMenu.BringInMain();
		}
		else
		{
			MonoBehaviour.print("Returned " + info_get.text);
			info = info_get.text;
			info = info.Trim();
			// Success is recognised only by this exact reply, e.g. ID 7 must return "AVATAR 7
			// removed!"; any other reply keeps the row.
			if (info == "AVATAR " + avatarID + " removed!")
			{
				MonoBehaviour.print("SUCCESSFULLY DELETED CHARACTER");
				this.CleanUpAvatarSelectionUI();
			}
			else
			{
				MonoBehaviour.print("DID NOT SUCCESSFULLY DELETE CHARACTER");
			}
			this.mainMenu.DismissLoader();
		}
		yield break;
	}
	private void SelectDefaultAvatar()
	{
		// FIRST gives index 0 and LAST gives Count-1; with an empty list LAST yields -1 and FIRST
		// yields 0, and the range check rejects both.
		int defaultIndex = (this.eActivationPreference != SelectAvatar.EActivationPreference.FIRST) ? (this.m_avatarSelections.Count - 1) : 0;
		if (defaultIndex >= 0 && defaultIndex < this.m_avatarSelections.Count)
		{
			this.SelectExistingAvatar(this.m_avatarSelections[defaultIndex]);
		}
		else
		{
			this.m_noAvatarsFound = true;
			this.mainMenu.BringInCustomizePlayer();
		}
	}
	private void RemoveOldSelections()
	{
		foreach (AvatarSelection selection in this.m_avatarSelections)
		{
			UnityEngine.Object.Destroy(selection.gameObject);
		}
		this.m_avatarSelections.Clear();
	}
	private void AddNewAvatarSelection(AvatarSettings newAvatar, List<string> ownedVehicles, List<string> ownedStructures)
	{
		// Rows are placed by count before being added: the first at y -90, the second at -190, and
		// so on.
		AvatarSelection avatarSelection = UnityEngine.Object.Instantiate(this.avatarSelectionPrefab, Vector3.zero, Quaternion.identity);
		avatarSelection.SetAvatarSettings(this, newAvatar, ownedVehicles, ownedStructures);
		RectTransform rectTransform = avatarSelection.GetComponent<RectTransform>();
		// Passing false keeps the prefab's local layout rather than its world position.
		rectTransform.SetParent(this.selectionContainer, false);
		rectTransform.anchoredPosition = new Vector2(rectTransform.anchoredPosition.x, -90f - 100f * this.m_avatarSelections.Count);
		this.m_avatarSelections.Add(avatarSelection);
	}
	/// <summary>
	/// Restacks with the same -90 - 100*i rule, closing the gap a removal leaves.
	/// </summary>
	private void RePositionAvatarSelections()
	{
		for (int i = 0; i < this.m_avatarSelections.Count; i++)
		{
			RectTransform rectTransform = this.m_avatarSelections[i].GetComponent<RectTransform>();
			rectTransform.anchoredPosition = new Vector2(rectTransform.anchoredPosition.x, -90f - 100f * i);
		}
	}
	/// <summary>
	/// Needs m_currentSelection to be the row just deleted; it removes and destroys it, restacks,
	/// then picks a new default, which may send the player to customisation.
	/// </summary>
	private void CleanUpAvatarSelectionUI()
	{
		this.m_avatarSelections.Remove(this.m_currentSelection);
		UnityEngine.Object.Destroy(this.m_currentSelection.gameObject);
		this.RePositionAvatarSelections();
		this.SelectDefaultAvatar();
	}
	public void BringInConfirmDeletePanel()
	{
		this.confirmDeletePanel.SetActive(true);
	}
	public void DismissConfirmDeletePanel()
	{
		this.confirmDeletePanel.SetActive(false);
	}
	public void SelectExistingAvatar(AvatarSelection selectedAvatar)
	{
		this.m_currentSelection = selectedAvatar;
		// The cursor and option buttons appear on the first selection, and the cursor follows the
		// row's world position.
		if (!this.cursorSelectedAvatar.gameObject.activeSelf)
		{
			this.cursorSelectedAvatar.gameObject.SetActive(true);
		}
		this.cursorSelectedAvatar.position = selectedAvatar.transform.position;
		if (!this.selectionOptionsContainer.activeSelf)
		{
			this.selectionOptionsContainer.SetActive(true);
		}
		// Selection alone sets the player's avatar and the scene to load, which is the avatar's
		// planet name.
		UserStats.PlayerAvatar = selectedAvatar.avatarSettings;
		MainMenu.SceneToLoad = selectedAvatar.avatarSettings.planetName;
		// The universe is set only in modes other than local single player.
		if (MainMenu.CurrentGameMode != GameMode.LOCAL_SINGLEPLAYER)
		{
			MultiplayerController.Me.universe = selectedAvatar.avatarSettings.universeName;
		}
		this.UpdateCharacterInfoPanel();
		if (this.avatarViewer != null)
		{
			if (!this.avatarViewer.gameObject.activeSelf)
			{
				this.avatarViewer.gameObject.SetActive(true);
			}
			this.avatarViewer.FullUpdate(selectedAvatar.avatarSettings);
			// FullUpdate has just started idle; this Play overrides it with the walk-stop clip.
			this.avatarViewer.animator.Play("WalkFwdStop_LU");
		}
	}
	private void UpdateCharacterInfoPanel()
	{
		this.infoPanel.SetActive(true);
		this.textUniverse.text = this.m_currentSelection.avatarSettings.universeName;
		this.textPlanet.text = this.m_currentSelection.avatarSettings.planetName;
		this.textFaction.text = CategoryConverter.FactionToString(this.m_currentSelection.avatarSettings.faction);
		this.textColony.text = this.m_currentSelection.avatarSettings.colonyDisplayName;
		this.textCredits.text = this.m_currentSelection.avatarSettings.profile.credits + " CP";
		this.UpdateOwnedDroids();
		this.UpdateOwnedVehicles();
		this.UpdateOwnedStructures();
	}
	private void UpdateOwnedDroids()
	{
		for (int i = 0; i < this.ownedDroidIcons.Length; i++)
		{
			// Only slot 0 can show a droid, the repair droid icon when that resource loads; every
			// other slot is hidden.
			if (i == 0)
			{
				RepairDroidController repairDroidController = Resources.Load<RepairDroidController>("Droids/RepairDroid");
				if (repairDroidController != null)
				{
					this.ownedDroidIcons[i].sprite = repairDroidController.icon;
					this.ownedDroidIcons[i].enabled = true;
					continue;
				}
			}
			this.ownedDroidIcons[i].enabled = false;
		}
	}
	private void UpdateOwnedVehicles()
	{
		for (int i = 0; i < this.ownedVehicleIcons.Length; i++)
		{
			// Slot i shows vehicle i when the list has one and its resource loads, e.g. two
			// vehicles with four slots leaves slots 2 and 3 hidden; a null list hides all slots.
			if (this.m_currentSelection.ownedVehicles != null && i < this.m_currentSelection.ownedVehicles.Count)
			{
				VehicleManager vehicleManager = Resources.Load<VehicleManager>("Vehicles/" + this.m_currentSelection.ownedVehicles[i]);
				if (vehicleManager != null)
				{
					this.ownedVehicleIcons[i].sprite = vehicleManager.icon;
					this.ownedVehicleIcons[i].enabled = true;
					continue;
				}
			}
			this.ownedVehicleIcons[i].enabled = false;
		}
	}
	private void UpdateOwnedStructures()
	{
		for (int i = 0; i < this.ownedStructureIcons.Length; i++)
		{
			// Same rule as vehicles, loading prefabs from the Structures folder.
			if (this.m_currentSelection.ownedStructures != null && i < this.m_currentSelection.ownedStructures.Count)
			{
				StructureObject structureObject = Resources.Load<StructureObject>("Structures/" + this.m_currentSelection.ownedStructures[i]);
				if (structureObject != null)
				{
					this.ownedStructureIcons[i].sprite = structureObject.icon;
					this.ownedStructureIcons[i].enabled = true;
					continue;
				}
			}
			this.ownedStructureIcons[i].enabled = false;
		}
	}
	public void DeleteCharacter()
	{
		this.BringInConfirmDeletePanel();
	}
	public void ConfirmDeleteCharacter()
	{
		this.DismissConfirmDeletePanel();
		// Locally the save file is deleted and the row removed at once; online the row goes only
		// after the server confirms; debug lists just drop the row.
		if (this.eDebugOption == SelectAvatar.EDebugOption.NONE)
		{
			if (MainMenu.CurrentGameMode == GameMode.LOCAL_SINGLEPLAYER)
			{
				this.DeleteLocalAvatar(this.m_currentSelection.avatarSettings.name);
			}
			else
			{
				base.StartCoroutine("DeleteAvatar", this.m_currentSelection.avatarSettings.ID);
			}
			return;
		}
		this.CleanUpAvatarSelectionUI();
	}
	/// <summary>
	/// In normal mode the screen is skipped only when not coming from the main menu and the last
	/// load found no avatars; EMPTY_LIST always skips, and DEBUG_LIST skips when its list is empty.
	/// </summary>
	public bool ShouldBypass(bool fromMainMenu)
	{
		switch (this.eDebugOption)
		{
		case SelectAvatar.EDebugOption.NONE:
			return !fromMainMenu && this.m_noAvatarsFound;
		case SelectAvatar.EDebugOption.EMPTY_LIST:
			return true;
		case SelectAvatar.EDebugOption.DEBUG_LIST:
			return this.debugList.Length <= 0;
		default:
			return true;
		}
	}
}
