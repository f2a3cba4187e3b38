/*
 * Places the upper and lower curved HUD canvases and the oxygen, vitals and equip-slot containers
 * in one of two fixed layouts, chosen by whether the player's control type is VR. Both branches
 * assign the same properties with absolute values. Calling SetCurvedUI again after the control
 * type changes therefore replaces the previous layout completely instead of adding to it.
 */
using UnityEngine;
using CurvedUI;

public class CurvedUIManager : MonoBehaviour 
{
	public CurvedUI.CurvedUISettings upperCurvedUI;
	public CurvedUI.CurvedUISettings lowerCurvedUI;

	public RectTransform oxygenContainer;
	public RectTransform vitalsContainer;
	public RectTransform equipSlots;
	
	public void SetCurvedUI()
	{
		// In VR the canvases curve more, at 60 and 80 degrees against 30 for both. They are also
		// tilted around the X axis, the upper one by -15 degrees and the lower one by 35.
		if (Player.ControlType == ControlType.VR)
		{
			// upper curved UI
			upperCurvedUI.Angle = 60;
			upperCurvedUI.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0, -1.1f, 7.67f);
			upperCurvedUI.transform.localEulerAngles = new Vector3(-15, 0, 0);
			upperCurvedUI.transform.localScale = new Vector3(0.0055f, 0.0065f, 0.0055f);
			// lower curved UI
			lowerCurvedUI.Angle = 80;
			lowerCurvedUI.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0, -0.5f, 7.42f);
			lowerCurvedUI.transform.localEulerAngles = new Vector3(35f, 0, 0);
			lowerCurvedUI.transform.localScale = new Vector3(0.0065f, 0.006f, 0.0065f);
			// oxygenUI
			oxygenContainer.anchoredPosition3D = new Vector3(0, -485, 0);
			// vitals UI
			vitalsContainer.anchoredPosition3D = new Vector3(-426f, -455f, -124f);
			// A yaw of 334 degrees equals -26, which mirrors the 26-degree yaw of the equip slots
			// so the two side containers angle symmetrically.
			vitalsContainer.transform.localEulerAngles = new Vector3(0, 334, 0);
			vitalsContainer.transform.localScale = new Vector3(0.85f, 0.85f, 0.85f);
			// equipslots
			equipSlots.anchoredPosition3D = new Vector3(409, -415, -107);
			equipSlots.transform.localEulerAngles = new Vector3(0, 26, 0);
			equipSlots.transform.localScale = new Vector3(1f, 1f, 1f);
		}
		else
		{
			// upper curved UI
			upperCurvedUI.Angle = 30;
            upperCurvedUI.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0, -1.52f, 6.13f);
			upperCurvedUI.transform.localEulerAngles = new Vector3(0f, 0, 0);
			upperCurvedUI.transform.localScale = new Vector3(0.0055f, 0.0065f, 0.0055f);
			// lower curved UI
			lowerCurvedUI.Angle = 30;
            lowerCurvedUI.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0f, 1.27f, 5.65f);
            lowerCurvedUI.transform.localEulerAngles = new Vector3(0, 0, 0);
			lowerCurvedUI.transform.localScale = new Vector3(0.0065f, 0.0075f, 0.0065f);
			// oxygenUI
			oxygenContainer.anchoredPosition3D = new Vector3(0, -540, 0);
			// vitals UI
			vitalsContainer.anchoredPosition3D = new Vector3(-436.6f, -456.6f, -48.9f);
			// The flat layout mirrors the side containers in the same way but by smaller angles,
			// with 355 (that is, -5) against the equip slots' 9.
			vitalsContainer.transform.localEulerAngles = new Vector3(0, 355, 0);
			vitalsContainer.transform.localScale = new Vector3(0.85f, 0.78f, 0.85f);
			// equipslots
			equipSlots.anchoredPosition3D = new Vector3(398, -420, -9f);
			equipSlots.transform.localEulerAngles = new Vector3(0, 9, 0);
			equipSlots.transform.localScale = new Vector3(1.15f, 1f, 1f);
		}
	}
}
