// Stand-in for the game server and the PvP server (the real servers are not part of this project).
// One TCP program on 127.0.0.1 answers both protocols on one port (default 14003):
// each request is one JSON object on one line, each answer is one JSON object on one line ("ok": true/false).
// It keeps players, their heroes and their PvP records in memory and answers only from them.
//   login      {user, fighter, assassin}  -> registers/updates the player, returns the stored records
//   connect    {key}                      -> ok
//   pvp_info   {user_index}               -> {pvp: my record, my rank row, all rank rows by points, 8 reward rows}
//   pvp_enter  {user_index}               -> the closest-points other player's {fighter, assassin, user_id, hero_level, pet_index, pet_level}
//   pvp_result {user_index, win}          -> +20 points and a win, or -10 (not below 0) and a loss; returns {pvp}
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.Json.Nodes;
using System.Threading;
using System.Threading.Tasks;

public class GameServerHost
{
    class Player
    {
        public int index;
        public JsonObject user, fighter, assassin;
        public int point, win, lose;
        public int MaxLevel => Math.Max((int)fighter["level_index"], (int)assassin["level_index"]);
    }

    // 순위 보상표: 순위 value 까지 reward_type(1 = CROWN) 을 reward_count 개
    static readonly int[] REWARD_RANK = { 1, 2, 3, 10, 30, 50, 100, 1000 };
    static readonly int[] REWARD_COUNT = { 100, 80, 60, 40, 30, 20, 10, 5 };

    readonly TcpListener _listener;
    readonly Dictionary<int, Player> _players = new Dictionary<int, Player>();
    int _next_index = 1;

    public int Port { get; }

    GameServerHost(int port)
    {
        _listener = new TcpListener(IPAddress.Loopback, port);
        _listener.Start();
        Port = ((IPEndPoint)_listener.LocalEndpoint).Port;
    }

    public static GameServerHost Start(int port)
    {
        var host = new GameServerHost(port);
        Task.Run(host.AcceptLoop);
        return host;
    }

    public void Stop()
    {
        _listener.Stop();
    }

    public static void Main(string[] args)
    {
        var host = Start(args.Length > 0 ? int.Parse(args[0]) : 14003);
        Console.WriteLine("GameServer stand-in listening on 127.0.0.1:" + host.Port);
        Thread.Sleep(Timeout.Infinite);
    }

    async Task AcceptLoop()
    {
        while (true)
        {
            TcpClient client;
            try
            {
                client = await _listener.AcceptTcpClientAsync();
            }
            catch (Exception)
            {
                return; // stopped
            }
            _ = Task.Run(() => Serve(client));
        }
    }

    void Serve(TcpClient client)
    {
        using (client)
        {
            try
            {
                var stream = client.GetStream();
                var reader = new StreamReader(stream);
                var writer = new StreamWriter(stream) { AutoFlush = true, NewLine = "\n" };
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    JsonObject reply;
                    try
                    {
                        lock (_players)
                        {
                            reply = Handle(JsonNode.Parse(line).AsObject());
                        }
                    }
                    catch (Exception e)
                    {
                        reply = Fail(e.Message);
                    }
                    writer.WriteLine(reply.ToJsonString());
                }
            }
            catch (IOException)
            {
            }
        }
    }

    static JsonObject Fail(string error)
    {
        return new JsonObject { ["ok"] = false, ["error"] = error };
    }

    JsonObject Handle(JsonObject msg)
    {
        string cmd = (string)msg["cmd"];
        if (cmd == "login")
        {
            return Login(msg);
        }
        if (cmd == "connect")
        {
            return new JsonObject { ["ok"] = true };
        }

        Player me;
        if (!_players.TryGetValue((int)msg["user_index"], out me))
        {
            return Fail("unknown player");
        }
        switch (cmd)
        {
            case "pvp_info":
                return Info(me);
            case "pvp_enter":
                return Enter(me);
            case "pvp_result":
                if ((bool)msg["win"])
                {
                    me.point += 20;
                    me.win++;
                }
                else
                {
                    me.point = Math.Max(0, me.point - 10);
                    me.lose++;
                }
                return Info(me);
        }
        return Fail("unknown cmd " + cmd);
    }

    JsonObject Login(JsonObject msg)
    {
        var user = msg["user"].AsObject();
        int index = (int)user["user_index"];
        if (index < 0)
        {
            index = _next_index;
        }
        _next_index = Math.Max(_next_index, index + 1);

        Player p;
        if (!_players.TryGetValue(index, out p))
        {
            _players[index] = p = new Player { index = index };
        }
        user["user_index"] = index;
        if (string.IsNullOrEmpty((string)user["user_id"]))
        {
            user["user_id"] = "player" + index;
        }
        if (string.IsNullOrEmpty((string)user["nick_name"]))
        {
            user["nick_name"] = (string)user["user_id"];
        }
        p.user = (JsonObject)user.DeepClone();
        p.fighter = (JsonObject)msg["fighter"].DeepClone();
        p.assassin = (JsonObject)msg["assassin"].DeepClone();
        p.fighter["user_index"] = index;
        p.assassin["user_index"] = index;

        return new JsonObject { ["ok"] = true, ["user"] = p.user.DeepClone(), ["fighter"] = p.fighter.DeepClone(), ["assassin"] = p.assassin.DeepClone() };
    }

    JsonObject Info(Player me)
    {
        var ranklist = new JsonArray();
        JsonObject my_rank = null;
        var sorted = _players.Values.OrderByDescending(p => p.point).ThenBy(p => p.index).ToList();
        for (int i = 0; i < sorted.Count; i++)
        {
            var row = new JsonObject { ["ranking"] = i + 1, ["pvp_point"] = sorted[i].point, ["user_id"] = (string)sorted[i].user["user_id"], ["max_level"] = sorted[i].MaxLevel + 1 };
            if (sorted[i] == me)
            {
                my_rank = (JsonObject)row.DeepClone();
            }
            ranklist.Add(row);
        }

        var rewardlist = new JsonArray();
        for (int i = 0; i < REWARD_RANK.Length; i++)
        {
            rewardlist.Add(new JsonObject { ["id"] = i + 1, ["reward_count"] = REWARD_COUNT[i], ["reward_type"] = 1, ["value"] = REWARD_RANK[i], ["value_type"] = 0 });
        }

        var pvp = new JsonObject { ["user_index"] = me.index, ["pvp_point"] = me.point, ["win"] = me.win, ["lose"] = me.lose, ["week_my_rank"] = my_rank, ["ranklist"] = ranklist, ["rewardlist"] = rewardlist };
        return new JsonObject { ["ok"] = true, ["pvp"] = pvp };
    }

    JsonObject Enter(Player me)
    {
        Player other = _players.Values.Where(p => p != me).OrderBy(p => Math.Abs(p.point - me.point)).ThenBy(p => p.index).FirstOrDefault();
        if (other == null)
        {
            return Fail("no opponent");
        }
        int pet_index = (int?)other.user["cur_pet_index"] ?? 0;
        return new JsonObject
        {
            ["ok"] = true,
            ["fighter"] = other.fighter.DeepClone(),
            ["assassin"] = other.assassin.DeepClone(),
            ["user_id"] = (string)other.user["user_id"],
            ["hero_level"] = other.MaxLevel,
            ["pet_index"] = pet_index,
            ["pet_level"] = (int?)other.user["pet_" + (pet_index + 1) + "_level"] ?? 0
        };
    }
}
