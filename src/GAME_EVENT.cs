// Broadcaster 이벤트 이름
public static class GAME_EVENT
{
    public const string REFRESH_UI_ALL = "REFRESH_UI_ALL";
    public const string CROWN = "CROWN";
    public const string SPIRIT = "SPIRIT";
    public const string HEART = "HEART";
    public const string BOSS_DEAD = "BOSS_DEAD";
    /// <summary>
    /// Hero.OnDamaged sends PVP_WIN when the opponent hero dies and PVP_LOSE when the player's hero
    /// dies.
    /// </summary>
    public const string PVP_WIN = "PVP_WIN";
    public const string PVP_LOSE = "PVP_LOSE";
}
