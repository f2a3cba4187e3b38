public static class PlayerXP
{
    /// <summary>
    /// Adds to the player's xp, times the universe's XP multiplier.
    /// </summary>
    public static void AddXP(int amount)
    {
        PlayerControl.Me.avatarSettings.profile.xp += (int)(amount * UniverseOptionsManager.PlayerXPMultiplier);
    }
}
