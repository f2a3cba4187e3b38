/*
 * Keeps a pending copy of every menu option in private fields, fills it from PlayerPrefs or from
 * built-in defaults, and mirrors it into the labels, sliders and toggles. The UI handlers only
 * change those fields and labels. TestOptions pushes the pending values to the screen,
 * QualitySettings, player input and the glitch filter without saving. SaveOptions persists them,
 * and CancelOptions reloads whatever was last saved. Window and resolution settings take part only
 * in a built player in the scene named "MainMenu", and texture size only in "MainMenu". Awake must
 * fill the resolution list before Start runs InitializeOptions, because both the defaults and the
 * saved-index clamp read it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Audio;

public class OptionsMenu : MonoBehaviour
{
	public AudioMixer masterMixer;
	public CameraFilterPack_FX_Glitch1 cameraFilterPack_FX_Glitch;

	[Header("Options Text")]
	public Text Text_Resolution;
	public Text Text_GraphicsQuality;
	public Text Text_TerrainDetail;
	public Text Text_ViewDistance;
	public Text Text_PostProcessing;
	public Text Text_Shadows;
	public Text Text_Textures;

	[Header("Options Enums")]
	public string[] Enum_GraphicsQuality;
	public string[] Enum_TerrainDetail;
	public string[] Enum_ViewDistance;
	public string[] Enum_PostProcessing;
	public string[] Enum_Shadows;
	public string[] Enum_Textures;
	public string[] Enum_GroundDetail;
	public string[] Enum_NetworkBandwidth;

	[Header("Graphics Options Controls")]
	public Toggle Toggle_Windowed;
	public Slider Slider_Resolution;
	public Slider Slider_GraphicsQuality;
	public Slider Slider_TerrainDetail;
	public Slider Slider_ViewDistance;
	public Slider Slider_Shadows;
	public Slider Slider_Textures;
	public Toggle Toggle_DirtyLense;
	public Toggle Toggle_AmbientOcclusion;
	public Toggle Toggle_DOF;
	public Toggle Toggle_AntiAliasing;

	[Header("Sound Options Controls")]
	public Slider Slider_MasterVolume;
	public Slider Slider_MusicVolume;
	public Slider Slider_SFXVolume;
	public Slider Slider_VoiceVolume;
	
	[Header("Camera Options Controls")]
	public Slider Slider_CameraShake;
	public Slider Slider_SensitivityX;
	public Slider Slider_SensitivityY;
	public Toggle Toggle_CameraBob;
	public Toggle Toggle_InvertY;

	public Toggle Toggle_GlitchFX;

	/// <summary>
	/// On/off options are held as 1 or 0 so they can be stored with PlayerPrefs.SetInt, and slider
	/// options hold an index into the matching Enum_ array.
	/// </summary>
	int optionsWindowed;
	int optionsResolution;
	int optionsGraphicsQuality;
	int optionsTerrainDetail;
	int optionsViewDistance;
	int optionsPostProcessing;
	int optionsShadows;
	int optionsTextures;
	int optionsMotionBlur;
	int optionsDirtyLense;
	int optionsAmbientOcclusion;
	int optionsDOF;
	int optionsAntiAliasing;
	float optionsMasterVolume;
	float optionsMusicVolume;
	float optionsSFXVolume;
	float optionsVoiceVolume;
	int optionsInvertY;
	int optionsGlitchFX;

	/// <summary>
	/// Filled only in Awake, in a built player in "MainMenu"; otherwise it stays null, and every
	/// use of it is behind the same checks or a null test.
	/// </summary>
	Resolution[] resolutions;

	/// <summary>
	/// Caches the monitor's modes and caps the resolution slider at the last index, so any slider
	/// value is a valid index; for example, 12 modes give a range of 0 to 11.
	/// </summary>
	public void Awake()
	{
		if (!Application.isEditor)
		{
			if(SceneManager.GetActiveScene().name == "MainMenu")
			{
				resolutions = Screen.resolutions;

				foreach (var item in resolutions)
				{
					print (item.width + "x" + item.height);
				}
				print(resolutions.Length);

				if (Slider_Resolution)
				{
					Slider_Resolution.maxValue = resolutions.Length - 1;
				}
			}
		}
	}

	/// <summary>
	/// Runs after Awake, so resolutions is already set when InitializeOptions and GetDefaults read
	/// it.
	/// </summary>
	public void Start()
	{
		InitializeOptions();
	}

	/////////////////////////////////////////////////
	// Menu Update Functions
	/////////////////////////////////////////////////

	public void SetWindowed(bool value)
	{
		// TestOptions reads 1 as Screen.fullScreen = true.
		optionsWindowed = value?1:0;
	}

	/////////////////////////////
	// Graphics

	public void SetResolution(float value)
	{
		// The same guard as Awake keeps this from indexing resolutions while it is null.
		if (!Application.isEditor)
		{
			if(SceneManager.GetActiveScene().name == "MainMenu")
			{
				optionsResolution = (int)value;
				Text_Resolution.text = resolutions[(int)value].ToString();
			}
		}
	}

	/// <summary>
	/// Applies a preset for values 0 to 3 by calling the detail setters, then copies the resulting
	/// fields back into the detail sliders and toggles so the UI shows the preset. For example,
	/// value 2 gives terrain 1, shadows 2, textures 2 and depth of field off. Any other value
	/// changes only this label.
	/// </summary>
	public void SetGraphicsQuality(float value)
	{
		optionsGraphicsQuality = (int)value;		
		Text_GraphicsQuality.text = "图形质量: " + Enum_GraphicsQuality[(int)value];

		// Highest preset: it is the only one that turns depth of field on.
		if ((int)value == 3)
		{
			SetTerrainDetail(2);
			SetShadows(3);
			if(SceneManager.GetActiveScene().name == "MainMenu")	SetTextures(2);
			SetDirtyLense(true);
			SetAmbientOcclusion(true);
			SetDOF(true);
			SetAntiAliasing(true);
		}
		else if ((int)value == 2) // High
		{
			SetTerrainDetail(1);
			SetShadows(2);
			if(SceneManager.GetActiveScene().name == "MainMenu")
				SetTextures(2);
			SetDirtyLense(true);
			SetAmbientOcclusion(true);
			SetDOF(false);
			SetAntiAliasing(true);
		}
		else if ((int)value == 1) // Medium
		{
			SetTerrainDetail(0);
			SetShadows(1);
			if(SceneManager.GetActiveScene().name == "MainMenu")	SetTextures(1);
			SetDirtyLense(false);
			SetAmbientOcclusion(false);
			SetDOF(false);
			SetAntiAliasing(true);
		}
		else if ((int)value == 0) // Low
		{
			SetTerrainDetail(0);
			SetShadows(0);
			if(SceneManager.GetActiveScene().name == "MainMenu")	SetTextures(0);
			SetDirtyLense(false);
			SetAmbientOcclusion(false);
			SetDOF(false);
			SetAntiAliasing(false);
		}

		// Without this step the detail controls would keep their old positions while the fields
		// hold the preset.
		Slider_TerrainDetail.value = optionsTerrainDetail;
		Slider_Shadows.value = optionsShadows;
		if(SceneManager.GetActiveScene().name == "MainMenu")	Slider_Textures.value = optionsTextures;
		Toggle_DirtyLense.isOn = optionsDirtyLense == 1?true:false;
		Toggle_AmbientOcclusion.isOn = optionsAmbientOcclusion == 1?true:false;
		Toggle_DOF.isOn = optionsDOF == 1?true:false;
		Toggle_AntiAliasing.isOn = optionsAntiAliasing == 1?true:false;
	}

	public void SetTerrainDetail(float value)
	{
		// The float from the slider is truncated to an index, so Enum_TerrainDetail needs more
		// entries than the slider's maximum; the setters below work the same way.
		optionsTerrainDetail = (int)value;
		Text_TerrainDetail.text ="地面细节: " + Enum_TerrainDetail[(int)value];
	}

	public void SetViewDistance(float value)
	{
		optionsViewDistance = (int)value;
		Text_ViewDistance.text = "可视距离: " + Enum_ViewDistance[(int)value];
	}

	public void SetPostProcessing(float value)
	{
		optionsPostProcessing = (int)value;
		Text_PostProcessing.text = "画面FX: " + Enum_PostProcessing[(int)value];
	}

	public void SetShadows(float value)
	{
		optionsShadows = (int)value;
		Text_Shadows.text = "阴影距离: " + Enum_Shadows[(int)value];
	}

	public void SetTextures(float value)
	{
		optionsTextures = (int)value;
		Text_Textures.text = "材质大小: " + Enum_Textures[(int)value];
	}

	public void SetMotionBlur(bool value)
	{
		// Stored and saved, and passed on only by the TestOptions message.
		optionsMotionBlur = value?1:0;
	}

	public void SetDirtyLense(bool value)
	{
		optionsDirtyLense = value?1:0;
	}

	public void SetAmbientOcclusion(bool value)
	{
		optionsAmbientOcclusion = value?1:0;
	}

	public void SetDOF(bool value)
	{
		optionsDOF = value?1:0;
	}

	public void SetAntiAliasing(bool value)
	{
		optionsAntiAliasing = value?1:0;
	}

	public void Toggle_CameraY(bool value)
	{
		// Takes effect in TestOptions or SaveOptions, through PlayerInput.Me.
		optionsInvertY = (value) ? 1 : 0;
	}

	public void Toggle_GuiGlitchFX(bool value)
	{
		optionsGlitchFX = (value) ? 1 : 0;
	}

	/////////////////////////
	// --- Menu Setup --- //
	/////////////////////////

	public void InitializeOptions()
	{

		// "FullScreen" marks that options were saved before. On a first run GetDefaults also saves
		// them, but that key is written only in a built "MainMenu", so elsewhere the defaults are
		// used again each time.
		if (PlayerPrefs.HasKey("FullScreen"))
		{
			GetSavedOptionSettings();
		}
		else
		{
			GetDefaults();
		}

		// Window and resolution are restored only where Awake built the resolution list.
		if (!Application.isEditor)
		{
			if(SceneManager.GetActiveScene().name == "MainMenu")
			{
				SetWindowed((optionsWindowed == 1)? true : false);
				if (Toggle_Windowed)
				{
					Toggle_Windowed.isOn = (optionsWindowed == 1)? true : false;
				}

				SetResolution(optionsResolution);
				if (Slider_Resolution)
				{
					Slider_Resolution.value = optionsResolution;
				}
			}
		}

		// Text and slider are set without running SetGraphicsQuality, the slider's handler, which
		// would overwrite the saved detail settings with the preset's values.
		Text_GraphicsQuality.text = "图形质量: " + Enum_GraphicsQuality[optionsGraphicsQuality];
		Slider_GraphicsQuality.SetValueWithoutNotify(optionsGraphicsQuality);
		// Each detail option sets its label through its setter and then moves its control to
		// match.
		SetTerrainDetail(optionsTerrainDetail);
		Slider_TerrainDetail.value = optionsTerrainDetail;
		
		SetViewDistance(optionsViewDistance);
		SetShadows(optionsShadows);
		Slider_Shadows.value = optionsShadows;
		// Matches SaveOptions, which writes MasterTextureLimit only in this scene.
		if(SceneManager.GetActiveScene().name == "MainMenu")
		{
			SetTextures(optionsTextures);
			Slider_Textures.value = optionsTextures;
		}
		
		SetDirtyLense((optionsDirtyLense == 1)? true : false);
		Toggle_DirtyLense.isOn = (optionsDirtyLense == 1)? true : false;

		SetAmbientOcclusion((optionsAmbientOcclusion == 1)? true : false);
		Toggle_AmbientOcclusion.isOn = (optionsAmbientOcclusion == 1)? true : false;

		SetDOF((optionsDOF == 1)? true : false);
		Toggle_DOF.isOn = (optionsDOF == 1)? true : false;
		
		SetAntiAliasing((optionsAntiAliasing == 1)? true : false);
		Toggle_AntiAliasing.isOn = (optionsAntiAliasing == 1)? true : false;
		
		// Unlike the graphics setters, the volume setters change the mixer immediately.
		SetMasterVolume(optionsMasterVolume);
		Slider_MasterVolume.value = optionsMasterVolume;
		SetMusicVolume(optionsMusicVolume);
		Slider_MusicVolume.value = optionsMusicVolume;
		SetMasterSFXVolume(optionsSFXVolume);
		Slider_SFXVolume.value = optionsSFXVolume;
		SetMasterVoiceVolume(optionsVoiceVolume);
		Slider_VoiceVolume.value = optionsVoiceVolume;
		Toggle_InvertY.isOn = (optionsInvertY == 1) ? true : false;
		Toggle_GlitchFX.isOn = (optionsGlitchFX == 1) ? true : false;

	}

	public void GetSavedOptionSettings()
	{
		// GetInt and GetFloat return 0 for a missing key; only InvertY (0) and GlitchFX (1) name
		// their own fallback.
		optionsWindowed = PlayerPrefs.GetInt("FullScreen");
		optionsResolution = PlayerPrefs.GetInt("ResolutionSetting");
		// An index saved on a monitor with more modes falls back to this monitor's last one.
		if(resolutions != null)	optionsResolution = Mathf.Min(optionsResolution, resolutions.Length - 1);
		optionsGraphicsQuality = PlayerPrefs.GetInt("GraphicsQuality");
		optionsShadows = PlayerPrefs.GetInt("ShadowDistance");
		optionsTextures = PlayerPrefs.GetInt("MasterTextureLimit");
		optionsTerrainDetail = PlayerPrefs.GetInt("TerrainDetail");
		optionsViewDistance = PlayerPrefs.GetInt("ViewDistance");
		optionsPostProcessing = PlayerPrefs.GetInt("PostProcessing");
		optionsDirtyLense = PlayerPrefs.GetInt("DirtyLense");
		optionsMotionBlur = PlayerPrefs.GetInt("MotionBlur");
		optionsAmbientOcclusion = PlayerPrefs.GetInt("AO");
		optionsDOF = PlayerPrefs.GetInt("DOF");
		optionsAntiAliasing = PlayerPrefs.GetInt("AntiAliasing");
		optionsMasterVolume = PlayerPrefs.GetFloat("MasterVolume");
		optionsMusicVolume = PlayerPrefs.GetFloat("MusicVolume");
		optionsSFXVolume = PlayerPrefs.GetFloat("SFXVolume");
		optionsVoiceVolume = PlayerPrefs.GetFloat("VoiceVolume");
		optionsInvertY = PlayerPrefs.GetInt("InvertY", 0);
		optionsGlitchFX = PlayerPrefs.GetInt ("GlitchFX", 1);
		
	}

	/// <summary>
	/// The resolution default is the last entry of the list, or it is left unchanged when the list
	/// is null. Ends by saving, so the defaults are written right away.
	/// </summary>
	public void GetDefaults()
	{
		optionsWindowed = 1;
		if(resolutions != null)	optionsResolution = resolutions.Length - 1; 
		optionsGraphicsQuality = 2;
		optionsShadows = 1;
		optionsTextures = 2;
		optionsTerrainDetail = 1;
		optionsViewDistance = 1;
		optionsPostProcessing = 1;
		optionsDirtyLense = 1;
		optionsMotionBlur = 0;
		optionsAmbientOcclusion = 1;
		optionsDOF = 0;
		optionsAntiAliasing = 1;
		optionsMasterVolume = 1;
		optionsMusicVolume = 1;
		optionsSFXVolume = 1;
		optionsVoiceVolume = 1;
		optionsInvertY = 0;
		optionsGlitchFX = 1;

		SaveOptions();
	}	

	/// <summary>
	/// Writes the pending values, applies InvertY and the glitch state straight away, flushes with
	/// PlayerPrefs.Save and then builds a MessageApplyGraphicsSettings. That object is discarded,
	/// so anything it does happens in its constructor.
	/// </summary>
	public void SaveOptions()
	{
		if (!Application.isEditor)
		{
			if(SceneManager.GetActiveScene().name == "MainMenu")
			{
				PlayerPrefs.SetInt("FullScreen", optionsWindowed);
				PlayerPrefs.SetInt("ResolutionSetting", optionsResolution);
				// Indexes resolutions directly; GetSavedOptionSettings keeps a saved ResolutionSetting
				// within the current monitor's list.
				PlayerPrefs.SetInt("ScreenResWidth", resolutions[optionsResolution].width);
				PlayerPrefs.SetInt("ScreenResHeight", resolutions[optionsResolution].height);
			}
		}
		// Unlike the window settings, these keys are written in every scene.
		PlayerPrefs.SetInt("GraphicsQuality", optionsGraphicsQuality);
		PlayerPrefs.SetInt("ShadowDistance", optionsShadows);
		if(SceneManager.GetActiveScene().name == "MainMenu")	PlayerPrefs.SetInt("MasterTextureLimit",optionsTextures);
		PlayerPrefs.SetInt("TerrainDetail", optionsTerrainDetail);
		PlayerPrefs.SetInt("ViewDistance", optionsViewDistance);
		PlayerPrefs.SetInt("PostProcessing", optionsPostProcessing);
		PlayerPrefs.SetInt("DirtyLense", optionsDirtyLense);
		PlayerPrefs.SetInt("MotionBlur", optionsMotionBlur);
		PlayerPrefs.SetInt("AO", optionsAmbientOcclusion);
		PlayerPrefs.SetInt("DOF", optionsDOF);
		PlayerPrefs.SetInt("AntiAliasing", optionsAntiAliasing);
		PlayerPrefs.SetFloat("MasterVolume", optionsMasterVolume);
		PlayerPrefs.SetFloat("MusicVolume", optionsMusicVolume);	
		PlayerPrefs.SetFloat("SFXVolume", optionsSFXVolume);	
		PlayerPrefs.SetFloat("VoiceVolume", optionsVoiceVolume);
		PlayerPrefs.SetInt("InvertY", optionsInvertY);
		if (PlayerInput.Me != null)
			PlayerInput.Me.MouseLookInvert = (PlayerPrefs.GetInt("InvertY") == 0) ? false : true;
		PlayerPrefs.SetInt ("GlitchFX", optionsGlitchFX);
		// This is called in every scene, so the filter reference must be assigned wherever this
		// menu is used.
		cameraFilterPack_FX_Glitch.ToggleGlitch(optionsGlitchFX);

		
		PlayerPrefs.Save();	
		new MessageApplyGraphicsSettings();
	}	
	
	/// <summary>
	/// Applies the pending values for preview without saving; CancelOptions later restores the
	/// saved state.
	/// </summary>
	public void TestOptions()
	{
		if (!Application.isEditor)
		{
			if(SceneManager.GetActiveScene().name == "MainMenu")
			{
				Screen.fullScreen = (optionsWindowed == 1)? true : false;
				Screen.SetResolution(resolutions[optionsResolution].width, resolutions[optionsResolution].height, (optionsWindowed == 1)? true : false);
			}
		}
		// The unity level is offset by two from the preset, so preset 2 selects level 4, and true
		// applies the costly changes at once.
		QualitySettings.SetQualityLevel(optionsGraphicsQuality+2, true);
		// Shadow index times 50; for example, index 3 gives a distance of 150.
		QualitySettings.shadowDistance = optionsShadows * 50;
		// Reverses the texture index: 2 gives a limit of 0 and 0 gives a limit of 2.
		if(SceneManager.GetActiveScene().name == "MainMenu")	QualitySettings.masterTextureLimit = Mathf.Abs(optionsTextures-2);   
		if (PlayerInput.Me != null)
			PlayerInput.Me.MouseLookInvert = (optionsInvertY == 1) ? true : false;
		cameraFilterPack_FX_Glitch.ToggleGlitch(optionsGlitchFX);

		// The post-processing and detail flags reach their consumers only through this message.
		new MessageTestGraphicsSettings (optionsPostProcessing, optionsDirtyLense, optionsMotionBlur, optionsAmbientOcclusion, optionsTerrainDetail, optionsDOF, optionsAntiAliasing);
	}
	
	/// <summary>
	/// GetDefaults already saves, so this saves twice. InitializeOptions then reloads from prefs
	/// and refreshes the UI, and the apply message is built again.
	/// </summary>
	public void ResetOptions()
	{
		GetDefaults();
		SaveOptions();
		InitializeOptions();
		new MessageApplyGraphicsSettings();
	}
	
	/// <summary>
	/// Drops unsaved changes by reloading the stored values, or the defaults if none were saved,
	/// and then asks for the stored settings to be applied again.
	/// </summary>
	public void CancelOptions()
	{
		InitializeOptions();
		new MessageApplyGraphicsSettings();
	}

	/////////////////////////
	// Sound
	/////////////////////////

	public void InitializeSound()
	{
		print ("InitializeSound");
		if (PlayerPrefs.HasKey("MasterVolume"))
		{
			optionsMasterVolume = PlayerPrefs.GetFloat("MasterVolume");
			optionsMusicVolume = PlayerPrefs.GetFloat("MusicVolume");	
			optionsSFXVolume = PlayerPrefs.GetFloat("SFXVolume");	
			optionsVoiceVolume = PlayerPrefs.GetFloat("VoiceVolume");
		}
		else
		{
			optionsMasterVolume = 1;
			optionsMusicVolume = 1;
			optionsSFXVolume = 1;
			optionsVoiceVolume = 1;
		}

		SetMasterVolume(optionsMasterVolume);
		SetMusicVolume(optionsMusicVolume);
		SetMasterSFXVolume(optionsSFXVolume);
		SetMasterVoiceVolume(optionsVoiceVolume);
	}

	public void SetMasterVolume(float value)
	{
		// Below 0.01 the channel is set to -80 dB; above that, it maps linearly from -50 to 0 dB,
		// so 0.5 gives -25 and 0.01 gives -49.5. Mathf.Lerp clamps its factor, so values above 1
		// stay at 0 dB. The string must match a parameter exposed on the mixer.
		masterMixer.SetFloat("MasterVolume", ((value < .01f) ? -80f : (Mathf.Lerp(-50f, 0, value))));
		optionsMasterVolume = value;
	}

	public void SetMusicVolume(float value)
	{
		// Same mapping as the master volume, applied to the soundtrack parameter.
		masterMixer.SetFloat("MasterSoundTrackVolume", ((value < .01f) ? -80f : (Mathf.Lerp(-50f, 0, value))) );
		optionsMusicVolume = value;
	}

	public void SetMasterSFXVolume(float value)
	{
		// Same mapping, applied to the sound-effects parameter.
		masterMixer.SetFloat("MasterSFXVolume",  ((value < .01f) ? -80f : (Mathf.Lerp(-50f, 0, value)))  );
		optionsSFXVolume = value;
	}

	public void SetMasterVoiceVolume(float value)
	{
		// Same mapping, applied to the voice parameter.
		masterMixer.SetFloat("MasterVoiceVolume",  ((value < .01f) ? -80f : (Mathf.Lerp(-50f, 0, value)))  );
		optionsVoiceVolume = value;
	}
}
