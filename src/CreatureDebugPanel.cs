/*
 * Debug panel that shows a creature's name and the current health of each of its segments. Setting
 * creatureTarget stores the health component and points the inherited target at its transform, so
 * the value must not be null.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class CreatureDebugPanel : CharacterDebugPanel
{
	public Text textName;
    public Text textHealth;
	
	private CreatureHealth m_targetHealth;
	
	public CreatureHealth creatureTarget
	{
		set {
			m_targetHealth = value;
            target = value.transform;
        }
	}
	
	void Start()
	{
		if(m_targetHealth != null)
			UpdateDetails();
	}
	
	protected override void UpdateDetails()
	{
		textName.text = target.name;
		
        textHealth.text = GetCreatureHealth();
	}
		
	/// <summary>
	/// Builds one line per segment, so segments at 40 and 25 give "S0: 40\nS1: 25\n", and a
	/// creature with no segments gives an empty string.
	/// </summary>
	private string GetCreatureHealth()
	{
		string finalString = string.Empty;
		
		// display each health segment
		for(int i = 0; i < m_targetHealth.segments.Length; i++)
			finalString += "S"+ i + ": "+ m_targetHealth.segments[i].m_currentHealth + "\n";
		
		return finalString;
	}
}
