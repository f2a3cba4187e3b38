/*
 * Keeps the universe settings chosen on a menu screen in static fields, which gameplay reads
 * through derived getters, and keeps nine sliders, their description labels and a name field in
 * step with them. When enabled in local mode, it restores the settings from a colon-separated save
 * string and falls back to defaults if that fails. A hosted server's settings arrive through the
 * public InitializeSettings instead. Both paths end in the private InitializeSettings, which
 * clamps each level, moves its slider and calls the matching setter. Slider handlers write the
 * statics directly, and Launch saves the current string before handing over to the server flow.
 */
using MainMenu2DGUI;
using UnityEngine;
using UnityEngine.UI;

public class UniverseOptionsManager : MonoBehaviour
{
    /// <summary>
    /// Default slider levels for when there is no save or server data. Each is a level index, not a
    /// multiplier: alien attack level 2, for example, maps to 1x in AlienAttackMultiplier.
    /// </summary>
    public const int DEFAULT_ALIEN_AMOUNT = 3;
    public const int DEFAULT_ALIEN_ATTACK = 2;
    public const int DEFAULT_ALIEN_HEALTH = 2;
    public const int DEFAULT_RESOURCE_MODIFIER = 2;
    public const int DEFAULT_RESOURCE_RECHARGE = 2;
    public const int DEFAULT_SPECIAL_DROP = 2;
    public const int DEFAULT_PLAYER_XP_MODIFIER = 1;
    public const int DEFAULT_PLAYER_PROFICIENCY_MODIFIER = 1;
    public const int DEFAULT_PLAYER_LEVEL_POINTS = 1;

    public InputField inputFieldUniverseName;

    public Slider sliderAlienAmount;
    public Slider sliderAlienAttack;
    public Slider sliderAlienHealth;
    public Slider sliderResourceModifier;
    public Slider sliderResourceRecharge;
    public Slider sliderSpecialDrop;
    public Slider sliderPlayerXPModifier;
    public Slider sliderPlayerProficiencyModifier;
    public Slider sliderPlayerLevelPoints;

    public Text textAlienAmountDescription;
    public Text textAlienAttackDescription;
    public Text textAlienHealthDescription;
    public Text textResourceModifierDescription;
    public Text textResourceRechargeDescription;
    public Text textSpecialDropDescription;
    public Text textPlayerXPModifierDescription;
    public Text textPlayerProficiencyModifierDescription;
    public Text textPlayerLevelPointsDescription;

    /// <summary>
    /// When false, OnEnable skips the local save and leaves setup to
    /// InitializeSettings(PrivateServerInfo).
    /// </summary>
    public bool isLocal = true;

    /// <summary>
    /// Static, so the chosen settings outlive this component and any code can read them.
    /// </summary>
    public static string UniverseName = string.Empty;

    /// <summary>
    /// -1 marks a level that no setter has written yet, and each getter below maps it to a
    /// fallback.
    /// </summary>
    public static int AlienAmount = -1;
    public static int AlienAttack = -1;
    public static int AlienHealth = -1;
    public static int ResourceModifier = -1;
    public static int ResourceRecharge = -1;
    public static int SpecialDrop = -1;
    public static int PlayerXPModifier = -1;
    public static int PlayerProficiencyModifier = -1;
    public static int PlayerLevelPoints = -1;

    public static string UniverseOptionsSaveString
    {
        get
        {
            // Ten fields are joined by ':' in a fixed order, and OnEnable reads them back by
            // index. With default levels and the name Osiris this yields
            // "Osiris:3:2:2:2:2:2:1:1:1".
            return UniverseName + ":" + AlienAmount + ":" + AlienAttack + ":" + AlienHealth + ":" +
            ResourceModifier + ":" + ResourceRecharge + ":" + SpecialDrop + ":" + PlayerXPModifier + ":" +
            PlayerProficiencyModifier + ":" + PlayerLevelPoints;
        }
    }

    public static bool CanSpawnCreatures
    {
        get
        {
            // An unset level (-1) counts as allowed here, so only level 0 turns creatures off.
            return AlienAmount != 0;
        }
    }

    public static bool CanSpawnNightHunters
    {
        get
        {
            // Needs level 2 or more, or an unset level; level 1 allows creatures but not these.
            return AlienAmount == -1 || AlienAmount > 1;
        }
    }

    public static bool CanSpawnTraps
    {
        get
        {
            // Only level 3, the highest value the clamp allows, or an unset level enables traps.
            return AlienAmount == -1 || AlienAmount > 2;
        }
    }

    public static float AlienAttackMultiplier
    {
        get
        {
            // Maps the level to a damage factor. -1 and any level outside 0–4 fall through to 1x,
            // the same as the default level 2.
            switch (AlienAttack)
            {
                case 0: return 0.4f;
                case 1: return 0.75f;
                case 2: return 1f;
                case 3: return 1.25f;
                case 4: return 1.75f;
            }

            return 1f;
        }
    }

    public static float AlienHealthMultiplier
    {
        get
        {
            // Same scheme as attack: anything outside 0–4 gives 1x.
            switch (AlienHealth)
            {
                case 0: return 0.5f;
                case 1: return 0.75f;
                case 2: return 1.00f;
                case 3: return 1.50f;
                case 4: return 2.00f;
            }

            return 1f;
        }
    }

    /// <summary>
    /// reward carries a minimum in x and a maximum in y. For reward (2,5): level 0 returns 2 and
    /// level 4 returns 5. Level 1 draws a float from 2 to 5, level 2 from 2 to 6 and level 3 from 3
    /// to 5. The cast truncates toward zero, so the top of each range comes up only when the draw
    /// lands exactly on that endpoint.
    /// </summary>
    public static int ResourceRewardModifier(Vector2 reward)
    {
        switch (ResourceModifier)
        {
            case 0: return (int)reward.x;
            case 1: return (int)Random.Range(reward.x, reward.y);
            case 2: return (int)Random.Range(reward.x, reward.y + 1);
            case 3: return (int)Random.Range(reward.x + 1, reward.y);
            case 4: return (int)reward.y;
        }

        // Unset or out-of-range levels behave like level 2.
        return (int)Random.Range(reward.x, reward.y + 1);
    }

    public static float ResourceRechargeMultiplier
    {
        get
        {
            // Runs opposite to the level: the multiplier shrinks from 2x at level 0 to 0.5x at
            // level 4, and anything outside 0–4 gives 1x.
            switch (ResourceRecharge)
            {
                case 0: return 2f;
                case 1: return 1.5f;
                case 2: return 1f;
                case 3: return 0.75f;
                case 4: return 0.5f;
            }

            return 1f;
        }
    }

    public static float ChanceOfRareDrop
    {
        get
        {
            // Returns a probability between 0 and 1; an out-of-range level falls back to 0.5, the
            // same as level 2.
            switch (SpecialDrop)
            {
                case 0: return 0.20f;
                case 1: return 0.35f;
                case 2: return 0.50f;
                case 3: return 0.75f;
                case 4: return 0.95f;
            }

            return 0.5f;
        }
    }

    public static float PlayerXPMultiplier
    {
        get
        {
            // Level 1 is the 1x default, and an out-of-range level also gives 1x.
            switch (PlayerXPModifier)
            {
                case 0: return 0.5f;
                case 1: return 1f;
                case 2: return 2f;
                case 3: return 3f;
                case 4: return 4f;
            }

            return 1f;
        }
    }

    public static float PlayerProficiencyMultiplier
    {
        get
        {
            // Same table as PlayerXPMultiplier, and it also falls back to 1x.
            switch (PlayerProficiencyModifier)
            {
                case 0: return 0.5f;
                case 1: return 1f;
                case 2: return 2f;
                case 3: return 3f;
                case 4: return 4f;
            }

            return 1f;
        }
    }

    public static int AmountPlayerLevelPoints
    {
        get
        {
            // Returns the level plus one for 0–4; an out-of-range level returns 2, the same as the
            // default level 1.
            switch (PlayerLevelPoints)
            {
                case 0: return 1;
                case 1: return 2;
                case 2: return 3;
                case 3: return 4;
                case 4: return 5;
            }

            return 2;
        }
    }

    void OnEnable()
    {
        // Hosted worlds are set up through InitializeSettings(PrivateServerInfo), so the local
        // save is not read here.
        if (!isLocal)
        {
            return;
        }

        string saveString;

        // The return value tells whether a saved string exists for this user; without one, every
        // level takes its default.
        if (LocalSaveLoadUtility.LoadUniverseOptions(UserStats.Name, out saveString))
        {
            var parts = saveString.Split(':');

            try
            {
                // The name field is locked before parsing so that a restored universe keeps its
                // name; the catch unlocks it again.
                inputFieldUniverseName.interactable = false;
                // Fewer than ten fields throw IndexOutOfRangeException and a non-numeric field
                // throws FormatException. Both land in the catch, which replaces everything with
                // defaults. Fields beyond the tenth are ignored.
                InitializeSettings(parts[0],
                int.Parse(parts[1]),
                int.Parse(parts[2]),
                int.Parse(parts[3]),
                int.Parse(parts[4]),
                int.Parse(parts[5]),
                int.Parse(parts[6]),
                int.Parse(parts[7]),
                int.Parse(parts[8]),
                int.Parse(parts[9]));
            }
            catch (System.Exception ex)
            {
                print("Exception reading data: " + ex);
                inputFieldUniverseName.interactable = true;
                // Only the name is passed, so every level takes its DEFAULT_ constant.
                InitializeSettings("Osiris");
            }
        }
        else
        {
            inputFieldUniverseName.interactable = true;
            InitializeSettings("Osiris");
        }
    }

    /// <summary>
    /// Null stands for no server: defaults are used and the name stays editable. Otherwise the
    /// server's values are shown with the name locked.
    /// </summary>
    public void InitializeSettings(PrivateServerInfo serverInfo)
    {
        if (serverInfo == null)
        {
            inputFieldUniverseName.interactable = true;
            InitializeSettings("Osiris");
        }
        else
        {
            inputFieldUniverseName.interactable = false;
            InitializeSettings(serverInfo.universeName,
                serverInfo.alienAmount,
                serverInfo.alienAttack,
                serverInfo.alienHealth,
                serverInfo.resourceModifier,
                serverInfo.resourceRecharge,
                serverInfo.specialDrop,
                serverInfo.playerXPModifier,
                serverInfo.playerProficiencyModifier,
                serverInfo.playerLevelPoints);

            // Must run after the call above, because the private InitializeSettings re-enables
            // every slider. The levels stay editable only when the server's owner name matches
            // this player's username.
            if (serverInfo.ownerName != UserStats.Username)
            {
                sliderAlienAmount.interactable = false;
                sliderAlienAttack.interactable = false;
                sliderAlienHealth.interactable = false;
                sliderResourceModifier.interactable = false;
                sliderResourceRecharge.interactable = false;
                sliderSpecialDrop.interactable = false;
                sliderPlayerXPModifier.interactable = false;
                sliderPlayerProficiencyModifier.interactable = false;
                sliderPlayerLevelPoints.interactable = false;
            }
            else
            {
                sliderAlienAmount.interactable = true;
                sliderAlienAttack.interactable = true;
                sliderAlienHealth.interactable = true;
                sliderResourceModifier.interactable = true;
                sliderResourceRecharge.interactable = true;
                sliderSpecialDrop.interactable = true;
                sliderPlayerXPModifier.interactable = true;
                sliderPlayerProficiencyModifier.interactable = true;
                sliderPlayerLevelPoints.interactable = true;
            }
        }
    }

    /// <summary>
    /// All setup paths end here; any argument left out takes its DEFAULT_ constant.
    /// </summary>
    private void InitializeSettings(string name,
                                    int alienAmount = DEFAULT_ALIEN_AMOUNT,
                                    int alienAttack = DEFAULT_ALIEN_ATTACK,
                                    int alienHealth = DEFAULT_ALIEN_HEALTH,
                                    int resourceModifier = DEFAULT_RESOURCE_MODIFIER,
                                    int resourceRecharge = DEFAULT_RESOURCE_RECHARGE,
                                    int specialDrop = DEFAULT_SPECIAL_DROP,
                                    int playerXPModifier = DEFAULT_PLAYER_XP_MODIFIER,
                                    int playerProficiencyModifier = DEFAULT_PLAYER_PROFICIENCY_MODIFIER,
                                    int playerLevelPoints = DEFAULT_PLAYER_LEVEL_POINTS)
    {
        inputFieldUniverseName.text = name;
        // Goes through the setter, so ':' is removed from the stored name even though the field
        // shows it unchanged.
        SetUniverseName(name);

        // Editable until a hosted world that this player does not own locks them again, so a lock
        // from a server viewed before does not carry over.
        sliderAlienAmount.interactable = true;
        sliderAlienAttack.interactable = true;
        sliderAlienHealth.interactable = true;
        sliderResourceModifier.interactable = true;
        sliderResourceRecharge.interactable = true;
        sliderSpecialDrop.interactable = true;
        sliderPlayerXPModifier.interactable = true;
        sliderPlayerProficiencyModifier.interactable = true;
        sliderPlayerLevelPoints.interactable = true;

        // Alien amount has four levels, hence the upper bound of 3; a saved 7, for example,
        // becomes 3.
        alienAmount = Mathf.Clamp(alienAmount, 0, 3);
        // Setting a slider's value notifies its listeners only when the value changes. The
        // explicit setter call keeps the static field and the label current even when the slider
        // already sat at this level.
        sliderAlienAmount.value = alienAmount;
        SetAlienAmount(alienAmount);

        // The remaining settings have five steps, 0 to 4.
        alienAttack = Mathf.Clamp(alienAttack, 0, 4);
        sliderAlienAttack.value = alienAttack;
        SetAlienAttack(alienAttack);

        alienHealth = Mathf.Clamp(alienHealth, 0, 4);
        sliderAlienHealth.value = alienHealth;
        SetAlienHealth(alienHealth);

        resourceModifier = Mathf.Clamp(resourceModifier, 0, 4);
        sliderResourceModifier.value = resourceModifier;
        SetResourceModifier(resourceModifier);

        resourceRecharge = Mathf.Clamp(resourceRecharge, 0, 4);
        sliderResourceRecharge.value = resourceRecharge;
        SetResourceRecharge(resourceRecharge);

        specialDrop = Mathf.Clamp(specialDrop, 0, 4);
        sliderSpecialDrop.value = specialDrop;
        SetSpecialDrop(specialDrop);

        playerXPModifier = Mathf.Clamp(playerXPModifier, 0, 4);
        sliderPlayerXPModifier.value = playerXPModifier;
        SetPlayerXPModifier(playerXPModifier);

        playerProficiencyModifier = Mathf.Clamp(playerProficiencyModifier, 0, 4);
        sliderPlayerProficiencyModifier.value = playerProficiencyModifier;
        SetPlayerProficiencyModifier(playerProficiencyModifier);

        playerLevelPoints = Mathf.Clamp(playerLevelPoints, 0, 4);
        sliderPlayerLevelPoints.value = playerLevelPoints;
        SetPlayerLevelPoints(playerLevelPoints);
    }

    /// <summary>
    /// "A:B" is stored as "AB", which keeps UniverseOptionsSaveString at exactly ten fields. A null
    /// name throws here.
    /// </summary>
    public void SetUniverseName(string name)
    {
        // ':' separates the saved fields, so it is left out of the name.
        UniverseName = name.Replace(":", string.Empty);
    }

    /// <summary>
    /// Slider callback: the float is truncated to a level. A level with no matching case still
    /// updates the static field but leaves the label's previous text.
    /// </summary>
    public void SetAlienAmount(float value)
    {
        AlienAmount = (int)value;

        switch (AlienAmount)
        {
            case 0:
                textAlienAmountDescription.text = "无";
                break;

            case 1:
                textAlienAmountDescription.text = "休闲";
                break;

            case 2:
                textAlienAmountDescription.text = "危险";
                break;

            case 3:
                textAlienAmountDescription.text = "受感染";
                break;
        }
    }

    /// <summary>
    /// Same pattern as SetAlienAmount, over levels 0 to 4.
    /// </summary>
    public void SetAlienAttack(float value)
    {
        AlienAttack = (int)value;

        switch (AlienAttack)
        {
            case 0:
                textAlienAttackDescription.text = "可怜";
                break;

            case 1:
                textAlienAttackDescription.text = "虚弱";
                break;

            case 2:
                textAlienAttackDescription.text = "普通";
                break;

            case 3:
                textAlienAttackDescription.text = "强有力";
                break;

            case 4:
                textAlienAttackDescription.text = "邪恶";
                break;
        }
    }

    /// <summary>
    /// Same pattern; AlienHealthMultiplier reads the stored level.
    /// </summary>
    public void SetAlienHealth(float value)
    {
        AlienHealth = (int)value;

        switch (AlienHealth)
        {
            case 0:
                textAlienHealthDescription.text = "脆弱";
                break;

            case 1:
                textAlienHealthDescription.text = "柔软";
                break;

            case 2:
                textAlienHealthDescription.text = "普通";
                break;

            case 3:
                textAlienHealthDescription.text = "强韧";
                break;

            case 4:
                textAlienHealthDescription.text = "要塞";
                break;
        }
    }

    /// <summary>
    /// Stores the level that ResourceRewardModifier reads when it picks a reward.
    /// </summary>
    public void SetResourceModifier(float value)
    {
        ResourceModifier = (int)value;

        switch (ResourceModifier)
        {
            case 0:
                textResourceModifierDescription.text = "最低";
                break;

            case 1:
                textResourceModifierDescription.text = "低";
                break;

            case 2:
                textResourceModifierDescription.text = "普通";
                break;

            case 3:
                textResourceModifierDescription.text = "高";
                break;

            case 4:
                textResourceModifierDescription.text = "最高";
                break;
        }
    }

    /// <summary>
    /// Stores the level behind ResourceRechargeMultiplier; the labels run from level 0 to level 4
    /// in the same order.
    /// </summary>
    public void SetResourceRecharge(float value)
    {
        ResourceRecharge = (int)value;

        switch (ResourceRecharge)
        {
            case 0:
                textResourceRechargeDescription.text = "非常缓慢";
                break;

            case 1:
                textResourceRechargeDescription.text = "缓慢";
                break;

            case 2:
                textResourceRechargeDescription.text = "普通";
                break;

            case 3:
                textResourceRechargeDescription.text = "快速";
                break;

            case 4:
                textResourceRechargeDescription.text = "非常迅速";
                break;
        }
    }

    /// <summary>
    /// Stores the level that ChanceOfRareDrop turns into a probability.
    /// </summary>
    public void SetSpecialDrop(float value)
    {
        SpecialDrop = (int)value;

        switch (SpecialDrop)
        {
            case 0:
                textSpecialDropDescription.text = "超级稀有";
                break;

            case 1:
                textSpecialDropDescription.text = "稀有";
                break;

            case 2:
                textSpecialDropDescription.text = "普通";
                break;

            case 3:
                textSpecialDropDescription.text = "常见";
                break;

            case 4:
                textSpecialDropDescription.text = "普遍";
                break;
        }
    }

    /// <summary>
    /// The labels show the factor from PlayerXPMultiplier, except at level 1, which shows a word
    /// for the 1x default.
    /// </summary>
    public void SetPlayerXPModifier(float value)
    {
        PlayerXPModifier = (int)value;

        switch (PlayerXPModifier)
        {
            case 0:
                textPlayerXPModifierDescription.text = "x0.5";
                break;

            case 1:
                textPlayerXPModifierDescription.text = "普通";
                break;

            case 2:
                textPlayerXPModifierDescription.text = "x2";
                break;

            case 3:
                textPlayerXPModifierDescription.text = "x3";
                break;

            case 4:
                textPlayerXPModifierDescription.text = "x4";
                break;
        }
    }

    /// <summary>
    /// Mirrors SetPlayerXPModifier, with the same labels and levels.
    /// </summary>
    public void SetPlayerProficiencyModifier(float value)
    {
        PlayerProficiencyModifier = (int)value;

        switch (PlayerProficiencyModifier)
        {
            case 0:
                textPlayerProficiencyModifierDescription.text = "x0.5";
                break;

            case 1:
                textPlayerProficiencyModifierDescription.text = "普通";
                break;

            case 2:
                textPlayerProficiencyModifierDescription.text = "x2";
                break;

            case 3:
                textPlayerProficiencyModifierDescription.text = "x3";
                break;

            case 4:
                textPlayerProficiencyModifierDescription.text = "x4";
                break;
        }
    }

    /// <summary>
    /// Each label follows AmountPlayerLevelPoints, which is the level plus one.
    /// </summary>
    public void SetPlayerLevelPoints(float value)
    {
        PlayerLevelPoints = (int)value;

        switch (PlayerLevelPoints)
        {
            case 0:
                textPlayerLevelPointsDescription.text = "+1/1级";
                break;

            case 1:
                textPlayerLevelPointsDescription.text = "+2/级";
                break;

            case 2:
                textPlayerLevelPointsDescription.text = "+3/级";
                break;

            case 3:
                textPlayerLevelPointsDescription.text = "+4/级";
                break;

            case 4:
                textPlayerLevelPointsDescription.text = "+5/级";
                break;
        }
    }

    public void Launch()
    {
        // Filling in the name first means neither the saved string nor the universe sent to the
        // server ever carries an empty name.
        if (string.IsNullOrEmpty(UniverseName))
        {
            UniverseName = "Osiris";
        }

        // Saved under UserStats.Name, the same key OnEnable loads with, so the next local visit
        // restores these levels.
        LocalSaveLoadUtility.SaveUniverseOptions(UserStats.Name, UniverseOptionsSaveString);

        // The scene to load comes from the player's avatar, not from these options.
        MainMenu.SceneToLoad = UserStats.PlayerAvatar.planetName;

        // The universe name is handed to MultiplayerController before BringInServer runs.
        MultiplayerController.Me.universe = UniverseName;
        MainMenu.Me.BringInServer();
    }
}
