/// <summary>
/// The settings of a hosted universe, as its server hands them out.
/// </summary>
public class PrivateServerInfo
{
    public string universeName;
    public string ownerName;
    public int alienAmount;
    public int alienAttack;
    public int alienHealth;
    public int resourceModifier;
    public int resourceRecharge;
    public int specialDrop;
    public int playerXPModifier;
    public int playerProficiencyModifier;
    public int playerLevelPoints;
}
