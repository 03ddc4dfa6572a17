// 앱 전체 세션 값
public static class StaticClass
{
    public static bool IS_GAME_SERVER_CONNECTED = false;
    public static string GCM_REGISTRATION_ID = string.Empty;

    /// <summary>
    /// Puts both fields back to their declared starting values.
    /// </summary>
    public static void Reset()
    {
        IS_GAME_SERVER_CONNECTED = false;
        GCM_REGISTRATION_ID = string.Empty;
    }
}
