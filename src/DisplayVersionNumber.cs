/*
 * Shows a fixed version label, formatted to three decimals.
 */
using UnityEngine;

public class DisplayVersionNumber : MonoBehaviour 
{
	void Start()
	{
		GetComponent<UnityEngine.UI.Text> ().text = "版本 " + 0.938f.ToString("F3");
	}
}
