using UnityEngine;

/// <summary>
/// A debug panel that follows its character and lists its details while the character lives.
/// </summary>
public abstract class CharacterDebugPanel : WorldSpaceUI
{
	protected abstract void UpdateDetails();

	void Update()
	{
		if (target == null)
		{
			Destroy(gameObject);
			return;
		}
		UpdateDetails();
	}
}
