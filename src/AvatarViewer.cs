/// <summary>
/// Shows a 3D preview of an avatar by loading variant-0 models and materials for its class into
/// characterParts under modelRoot, then recolouring them from the stored settings. Init runs only
/// once, from Start or from the first public call that needs it, and starts the idle animation at a
/// random point. Start builds a model only when setCharacterModelOnStart is set, using the
/// inspector class and faction, while FullUpdate rebuilds from given settings. A temporary material
/// can replace the parts' materials until RevertMaterial restores them and reapplies faction
/// colours.
/// </summary>
public class AvatarViewer : UnityEngine.MonoBehaviour
{
	public UnityEngine.Transform modelRoot;
	public UnityEngine.Animator animator;
	public UnityEngine.UI.Text namePlateText;
	public PlayerMaterialManager.CharacterParts characterParts;
	private AvatarSettings m_currentSettings;
	public bool setCharacterModelOnStart;
	public AvatarClass avatarClass;
	public AvatarFaction avatarFaction;
	/// <summary>
	/// Guards Init so characterParts.Init and the idle start happen once, however many entry points
	/// call it.
	/// </summary>
	private bool m_init;
	private void Init()
	{
		if (this.m_init)
		{
			return;
		}
		this.m_init = true;
		this.characterParts.Init();
		// A random normalized time from 0 to 1 starts the clip partway, so viewers created
		// together do not animate in step.
		this.animator.Play("Idle", 0, UnityEngine.Random.value);
	}
	private void Start()
	{
		this.Init();
		if (!this.setCharacterModelOnStart)
		{
			return;
		}
		// This fresh settings object carries only the faction, which the colours applied later are
		// taken from.
		this.m_currentSettings = new AvatarSettings();
		this.m_currentSettings.faction = this.avatarFaction;
		this.characterParts.SetBody(AvatarModels.GetBody(this.avatarClass, 0), AvatarMaterials.GetBody(this.avatarClass, 0), this.modelRoot);
		this.characterParts.SetBackPack(AvatarModels.GetBackPack(this.avatarClass, 0), AvatarMaterials.GetBackPack(this.avatarClass, 0), this.modelRoot);
		this.characterParts.SetLegs(AvatarModels.GetLegs(this.avatarClass, 0), AvatarMaterials.GetLegs(this.avatarClass, 0), this.modelRoot);
		this.characterParts.SetHelmet(AvatarModels.GetHelmet(this.avatarClass, 0), AvatarMaterials.GetHelmet(this.avatarClass, 0), this.modelRoot);
		this.characterParts.SetKneePads(AvatarModels.GetKneePads(this.avatarClass, 0), AvatarMaterials.GetKneePads(this.avatarClass, 0), this.modelRoot);
		this.characterParts.SetShoulderPads(AvatarModels.GetShoulderPads(this.avatarClass, 0), AvatarMaterials.GetShoulderPads(this.avatarClass, 0), this.modelRoot);
		this.characterParts.SetGloves(AvatarModels.GetGloves(this.avatarClass, 0), AvatarMaterials.GetGloves(this.avatarClass, 0), this.modelRoot);
		// RevertMaterial also applies faction colours, so it must come after every part is set.
		this.RevertMaterial();
	}
	public void FullUpdate(AvatarSettings newSettings)
	{
		this.Init();
		this.m_currentSettings = newSettings;
		this.characterParts.SetBody(AvatarModels.GetBody(this.m_currentSettings.avatarClass, 0), AvatarMaterials.GetBody(this.m_currentSettings.avatarClass, 0), this.modelRoot);
		this.characterParts.SetBackPack(AvatarModels.GetBackPack(this.m_currentSettings.avatarClass, 0), AvatarMaterials.GetBackPack(this.m_currentSettings.avatarClass, 0), this.modelRoot);
		this.characterParts.SetLegs(AvatarModels.GetLegs(this.m_currentSettings.avatarClass, 0), AvatarMaterials.GetLegs(this.m_currentSettings.avatarClass, 0), this.modelRoot);
		this.characterParts.SetHelmet(AvatarModels.GetHelmet(this.m_currentSettings.avatarClass, 0), AvatarMaterials.GetHelmet(this.m_currentSettings.avatarClass, 0), this.modelRoot);
		this.characterParts.SetKneePads(AvatarModels.GetKneePads(this.m_currentSettings.avatarClass, 0), AvatarMaterials.GetKneePads(this.m_currentSettings.avatarClass, 0), this.modelRoot);
		this.characterParts.SetShoulderPads(AvatarModels.GetShoulderPads(this.m_currentSettings.avatarClass, 0), AvatarMaterials.GetShoulderPads(this.m_currentSettings.avatarClass, 0), this.modelRoot);
		this.characterParts.SetGloves(AvatarModels.GetGloves(this.m_currentSettings.avatarClass, 0), AvatarMaterials.GetGloves(this.m_currentSettings.avatarClass, 0), this.modelRoot);
		this.RevertMaterial();
	}
	public void SetColors(AvatarSettings newSettings)
	{
		this.m_currentSettings = newSettings;
		this.SetFactionColor();
	}
	private void SetFactionColor()
	{
		this.characterParts.SetMaterialColors(this.m_currentSettings);
	}
	/// <summary>
	/// Writes into the stored settings, so Start with setCharacterModelOnStart, FullUpdate or
	/// SetColors must have set them first.
	/// </summary>
	public void UpdateFaction(AvatarFaction newFaction)
	{
		this.Init();
		this.m_currentSettings.faction = newFaction;
		this.SetFactionColor();
	}
	public void SetAnimatorController(UnityEngine.RuntimeAnimatorController newController)
	{
		this.animator.runtimeAnimatorController = newController;
		// Swapping the controller resets its state, so idle is replayed at a random offset as in
		// Init.
		this.animator.Play("Idle", 0, UnityEngine.Random.value);
	}
	public void SetMaterial(UnityEngine.Material newMat)
	{
		this.characterParts.SetTempMaterial(newMat);
	}
	public void RevertMaterial()
	{
		this.characterParts.RevertMaterial();
		this.SetFactionColor();
	}
	/// <summary>
	/// Without a Highlighter component on this object the call does nothing; the default colour is
	/// transparent black.
	/// </summary>
	public void SetHighlighterActive(bool value, UnityEngine.Color color = default(UnityEngine.Color))
	{
		HighlightingSystem.Highlighter highlighter = base.GetComponent<HighlightingSystem.Highlighter>();
		if (highlighter != null)
		{
			if (value)
			{
				highlighter.ConstantOn(color, 0.25f);
			}
			else
			{
				highlighter.ConstantOff(0.25f);
			}
		}
	}
	public void SetNamePlate(string newName)
	{
		if (this.namePlateText != null)
		{
			this.namePlateText.text = newName;
		}
	}
}
