/// <summary>
/// Tells the renderer to apply the saved graphics settings; constructing one sends it.
/// </summary>
public class MessageApplyGraphicsSettings
{
    public static event System.Action<MessageApplyGraphicsSettings> Sent;

    public MessageApplyGraphicsSettings()
    {
        if (Sent != null)
        {
            Sent(this);
        }
    }
}
