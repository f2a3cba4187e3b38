/// <summary>
/// Tells the renderer to try these graphics settings without saving them; constructing one sends it.
/// </summary>
public class MessageTestGraphicsSettings
{
    /// <summary>
    /// Static, so one subscription hears every message; the host subscribes before it builds any
    /// scene.
    /// </summary>
    public static event System.Action<MessageTestGraphicsSettings> Sent;

    public int postProcessing;
    public int dirtyLense;
    public int motionBlur;
    public int ambientOcclusion;
    public int terrainDetail;
    public int dof;
    public int antiAliasing;

    /// <summary>
    /// Sent fires last, after all seven fields are set, so handlers see the complete settings; with
    /// no subscriber, construction only stores them.
    /// </summary>
    public MessageTestGraphicsSettings(int postProcessing, int dirtyLense, int motionBlur, int ambientOcclusion, int terrainDetail, int dof, int antiAliasing)
    {
        this.postProcessing = postProcessing;
        this.dirtyLense = dirtyLense;
        this.motionBlur = motionBlur;
        this.ambientOcclusion = ambientOcclusion;
        this.terrainDetail = terrainDetail;
        this.dof = dof;
        this.antiAliasing = antiAliasing;
        if (Sent != null)
        {
            Sent(this);
        }
    }
}
