/*
 * Talks to the PvP server over a fresh TCP connection per request. Each request method calls Send
 * with its command and the user index. Send runs the exchange on a worker task and queues the
 * callback, and Update drains that queue on the main thread. Connect sets the host and port used
 * by the later requests, applying the PVP_SERVER_ADDR override there.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using UnityEngine;
using net_common;

// PvP 서버 클라이언트. 요청마다 TCP 로 JSON 한 줄을 보내고 한 줄을 받는다 (다른 스레드).
// 답은 큐에 넣었다가 Update(메인 스레드)에서 콜백을 부른다.
// 환경 변수 PVP_SERVER_ADDR (host 또는 host:port) 가 있으면 호출한 쪽의 주소(와 포트) 대신 쓴다.
public class PVPClient : MonoBehaviour
{
    public static PVPClient Inst { get; private set; }

    /// <summary>
    /// IncludeFields makes public fields take part in serialization, not only properties.
    /// GameClient uses the same options.
    /// </summary>
    public static readonly JsonSerializerOptions JSON = new JsonSerializerOptions { IncludeFields = true };

    private readonly Queue<Action> _callbacks = new Queue<Action>();
    private string _host = "127.0.0.1";
    /// <summary>
    /// Used by requests made before Connect.
    /// </summary>
    private int _port = 14003;

    void Awake()
    {
        Inst = this;
    }

    void Update()
    {
        RunCallbacks(_callbacks);
    }

    public void Connect(string ip, int port, string key, Action<bool> callback)
    {
        _host = ip;
        _port = port;
        string addr = Environment.GetEnvironmentVariable("PVP_SERVER_ADDR");
        if (!string.IsNullOrEmpty(addr))
        {
            // A value "h:15000" sets host h and port 15000. Without a colon only the host changes.
            // A port that isn't a number throws from int.Parse.
            string[] parts = addr.Split(':');
            _host = parts[0];
            if (parts.Length > 1)
            {
                _port = int.Parse(parts[1]);
            }
        }
        // The callback gets true only when the server answered with ok.
        Send(_host, _port, new { cmd = "connect", key }, _callbacks, reply => callback(reply != null));
    }

    public void ReqPVPInfo(Action<bool, ST_PvP_Info> callback)
    {
        // On failure the callback gets false and a null info, since reply?[...] skips
        // deserialization.
        Send(_host, _port, new { cmd = "pvp_info", user_index = SavedData.Inst._user_stat.user_index }, _callbacks,
            reply => callback(reply != null, reply?["pvp"].Deserialize<ST_PvP_Info>(JSON)));
    }

    public void ReqPVPEnter(Action<bool, ST_Hero_Info, ST_Hero_Info> callback)
    {
        Send(_host, _port, new { cmd = "pvp_enter", user_index = SavedData.Inst._user_stat.user_index }, _callbacks, reply =>
        {
            if (reply == null)
            {
                callback(false, null, null);
                return;
            }
            // The enemy's data lands in shared static fields before the callback runs. These casts
            // expect each key to be present with a matching type.
            StaticClass_InGame.PVP_ENEMY_USER_ID = (string)reply["user_id"];
            StaticClass_InGame.PVP_ENEMY_HERO_LEVEL = (int)reply["hero_level"];
            StaticClass_InGame.PVP_PET_INDEX = (int)reply["pet_index"];
            StaticClass_InGame.PVP_PET_LEVEL = (int)reply["pet_level"];
            callback(true, reply["fighter"].Deserialize<ST_Hero_Info>(JSON), reply["assassin"].Deserialize<ST_Hero_Info>(JSON));
        });
    }

    public void ReqPVPGameResult(bool is_win, Action<bool, ST_PvP_Info> callback)
    {
        Send(_host, _port, new { cmd = "pvp_result", user_index = SavedData.Inst._user_stat.user_index, win = is_win }, _callbacks,
            reply => callback(reply != null, reply?["pvp"].Deserialize<ST_PvP_Info>(JSON)));
    }

    // msg 를 보내고 답(ok 가 아니거나 연결 실패면 null)을 callbacks 큐로 넘긴다. GameClient 도 쓴다.
    public static void Send(string host, int port, object msg, Queue<Action> callbacks, Action<JsonNode> callback)
    {
        // Serialized on the caller's thread; only the network exchange runs on the worker.
        string line = JsonSerializer.Serialize(msg, JSON);
        Task.Run(() =>
        {
            JsonNode reply = null;
            string error = null;
            try
            {
                using (var tcp = new TcpClient())
                {
                    // Connecting gives up after 3 s and reading after 5 s. Either failure, like
                    // any exception, ends in a null reply, with its message kept for the log.
                    if (!tcp.ConnectAsync(host, port).Wait(3000))
                    {
                        throw new TimeoutException("connect " + host + ":" + port);
                    }
                    tcp.ReceiveTimeout = 5000;
                    var stream = tcp.GetStream();
                    var writer = new StreamWriter(stream);
                    writer.Write(line + "\n");
                    writer.Flush();
                    // Exactly one reply line is read. At end of stream ReadLine gives null and
                    // parsing that throws, which the catch turns into a failed reply.
                    reply = JsonNode.Parse(new StreamReader(stream).ReadLine());
                    // A reply whose ok is false becomes null, and the server's error text is kept
                    // for the warning.
                    if (!(bool)reply["ok"])
                    {
                        error = (string)reply["error"];
                        reply = null;
                    }
                }
            }
            catch (Exception e)
            {
                reply = null;
                error = e.GetBaseException().Message;
            }
            // The worker enqueues under the same lock that RunCallbacks takes, so the queue is
            // never changed from two threads at once.
            lock (callbacks)
            {
                callbacks.Enqueue(() =>
                {
                    if (error != null)
                    {
                        Debug.LogWarning("server " + host + ":" + port + ": " + error);
                    }
                    callback(reply);
                });
            }
        });
    }

    /// <summary>
    /// Each action is taken under the lock and run outside it. The loop repeats until the queue is
    /// empty, so replies that arrive meanwhile run in the same call, in arrival order rather than
    /// request order.
    /// </summary>
    public static void RunCallbacks(Queue<Action> callbacks)
    {
        while (true)
        {
            Action action;
            lock (callbacks)
            {
                if (callbacks.Count == 0)
                {
                    return;
                }
                action = callbacks.Dequeue();
            }
            action();
        }
    }
}
