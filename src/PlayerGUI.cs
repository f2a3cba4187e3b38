/*
 * Runs the in-game confirm box and centre message and plays one-shot interface sounds.
 * ActivateConfirmBox remembers a target and two method names; OnConfirmBoxYes or OnConfirmBoxNo
 * then sends the matching name to that target through SendMessage and hides the box, so
 * ActivateConfirmBox must come first. Awake publishes the instance as PlayerGUI.Me.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The in-game confirm box, centre messages and interface sounds.
/// </summary>
public class PlayerGUI : MonoBehaviour
{
    public static PlayerGUI Me;
    public static bool IsInMenu;

    public GameObject confirmBox;
    public Text textConfirmMessage;
    public Text textConfirmYes;
    public Text textConfirmNo;
    public GameObject centerMessage;
    public Text textCenterTitle;
    public Text textCenterMessage;

    /// <summary>
    /// Hold whatever the last ActivateConfirmBox call set; a second call before the box closes
    /// replaces the first.
    /// </summary>
    private GameObject m_confirmTarget;
    private string m_confirmMethod;
    private string m_cancelMethod;

    void Awake()
    {
        Me = this;
    }

    /// <summary>
    /// Yes sends confirmMethod to target and No sends cancelMethod; an empty name sends nothing.
    /// </summary>
    public void ActivateConfirmBox(GameObject target, string confirmMethod, string cancelMethod, string message, string yesText, string noText)
    {
        m_confirmTarget = target;
        m_confirmMethod = confirmMethod;
        m_cancelMethod = cancelMethod;
        textConfirmMessage.text = message;
        textConfirmYes.text = yesText;
        textConfirmNo.text = noText;
        confirmBox.SetActive(true);
    }

    public void OnConfirmBoxYes()
    {
        CloseConfirmBox(m_confirmMethod);
    }

    public void OnConfirmBoxNo()
    {
        CloseConfirmBox(m_cancelMethod);
    }

    private void CloseConfirmBox(string method)
    {
        // The box closes in every case, after any message has been sent.
        if (!string.IsNullOrEmpty(method))
        {
            m_confirmTarget.SendMessage(method);
        }
        confirmBox.SetActive(false);
    }

    public void SpawnCenterMessage(string title, string message)
    {
        textCenterTitle.text = title;
        textCenterMessage.text = message;
        centerMessage.SetActive(true);
    }

    public void PlayAudio(AudioClip clip)
    {
        // Needs an AudioSource on the same object; the host adds one.
        GetComponent<AudioSource>().PlayOneShot(clip);
    }
}
