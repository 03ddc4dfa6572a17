using System;
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;
using net_common;

// 게임 서버 클라이언트. 로그인하며 내 기록을 보내고, 서버의 답을 적용한다.
// 대역 서버(stubs/GameServer)는 게임 서버와 PvP 서버를 한 포트에서 받으므로 기본 포트는 PvP 와 같은 14003,
// 환경 변수 GAME_SERVER_PORT 가 있으면 그 포트를 쓴다. 연결에 실패하면 IS_GAME_SERVER_CONNECTED 는 false 로 남는다.
public class GameClient : MonoBehaviour
{
    public static GameClient Inst { get; private set; }

    private const int DEFAULT_PORT = 14003;

    private readonly Queue<Action> _callbacks = new Queue<Action>();

    void Awake()
    {
        Inst = this;
    }

    void Update()
    {
        // Uses PVPClient's queue runner, so login replies run on the main thread during Update.
        PVPClient.RunCallbacks(_callbacks);
    }

    public void Login()
    {
        string port = Environment.GetEnvironmentVariable("GAME_SERVER_PORT");
        var msg = new
        {
            cmd = "login",
            user = HelperClass.GetUserInfoStruct(),
            fighter = HelperClass.GetHeroInfoStruct(HERO_TYPE.FIGHTER),
            assassin = HelperClass.GetHeroInfoStruct(HERO_TYPE.ASSASSIN)
        };
        // The message is serialized inside Send before it returns, so it holds the user and hero
        // info as of this call.
        PVPClient.Send(MainGame.Inst.GetServerAddr(), string.IsNullOrEmpty(port) ? DEFAULT_PORT : int.Parse(port), msg, _callbacks, reply =>
        {
            // Set on every reply, so a failed login sets it false even after an earlier success.
            StaticClass.IS_GAME_SERVER_CONNECTED = reply != null;
            if (reply == null)
            {
                return;
            }
            var user_info = reply["user"].Deserialize<ST_User_Info>(PVPClient.JSON);

            // 게스트는 서버의 기록을 받지 않지만 서버가 정해 준 번호는 간직한다 (PvP 에서 나를 구별하는 번호)
            if (SavedData.Inst._user_stat.user_index < 0)
            {
                SavedData.Inst._user_stat.user_index = user_info.user_index;
                SavedData.Inst.SaveAll();
            }
            // The guest index is stored before the server's user info is applied.
            HelperClass.UpdateLocalSavedUserInfoFromServer(user_info);
            HelperClass.UpdateLocalSavedHeroInfoFromServer(reply["fighter"].Deserialize<ST_Hero_Info>(PVPClient.JSON), reply["assassin"].Deserialize<ST_Hero_Info>(PVPClient.JSON));
        });
    }
}
