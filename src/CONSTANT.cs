// State.GetStateStr() 이 돌려주는 상태 이름
public static class CONSTANT
{
    /// <summary>
    /// Being const, these strings are compiled into each use site, so changing a value needs all
    /// users rebuilt.
    /// </summary>
    public const string STATE_LOGIN = "StateLogin";
    public const string STATE_MAIN_MENU = "StateMainMenu";
    public const string STATE_GAME = "StateGame";
    public const string STATE_GAME_P2P = "StateGameP2P";
}
