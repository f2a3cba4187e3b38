/// <summary>
/// One static flag for whether chat is active; it starts false.
/// </summary>
public static class ChatPanel
{
    public static bool IsChatActive;
}
