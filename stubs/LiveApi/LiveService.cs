// Stand-in for the live API service: its accounts, sessions, live rooms and images, kept in memory.
using System.Collections.Concurrent;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;

namespace LiveApi;

public class Fields
{
    public Dictionary<string, string> Values { get; } = new();
    public Dictionary<string, byte[]> Files { get; } = new();
    public string Get(string key) => Values.TryGetValue(key, out var value) ? value : "";
}

public record Account(string name, string password, int uid);

public record Session(Account Account, string SecretKey)
{
    public long CallId;
}

public class Room
{
    public long Id;
    public int Uid;
    public string Title = "";
    public string CoverUrl = "";
    public int Width, Height;
    public string PushUrl = "";
    public bool Live = true;
    public int Polls;
}

public class LiveService
{
    readonly object locker = new();
    readonly List<Account> accounts;
    public Dictionary<string, Session> Sessions { get; } = new();
    public List<Room> Rooms { get; } = new();
    public ConcurrentDictionary<string, byte[]> Images { get; } = new();

    public LiveService(string folder)
    {
        accounts = JsonSerializer.Deserialize<List<Account>>(File.ReadAllText(Path.Combine(folder, "accounts.json")))!;
        Images["head.jpg"] = File.ReadAllBytes(Path.Combine(folder, "head.jpg"));
    }

    static object Error(int code, string message) => new { error_code = code, error_msg = message };

    static string Md5(string text) => Convert.ToHexStringLower(MD5.HashData(Encoding.UTF8.GetBytes(text)));

    static string NewKey() => Guid.NewGuid().ToString("N");

    static long CallId(Fields fields) => long.TryParse(fields.Get("call_id"), out var id) ? id : 0;

    // sig: md5 of the posted fields but sig, in ordinal key order, as key=value with each value cut
    // to 50 characters and nothing between, followed by the session's secret key.
    static bool SigValid(Fields fields, string secretKey)
    {
        var text = new StringBuilder();
        foreach (var pair in fields.Values.Where(p => p.Key != "sig").OrderBy(p => p.Key, StringComparer.Ordinal))
            text.Append(pair.Key).Append('=').Append(pair.Value.Length > 50 ? pair.Value[..50] : pair.Value);
        return Md5(text + secretKey) == fields.Get("sig");
    }

    // Every call after login needs a live session_key, a sig made with its secret key and a call_id
    // greater than the session's last one.
    object? Authorize(Fields fields, out Session session)
    {
        if (!Sessions.TryGetValue(fields.Get("session_key"), out session!))
            return Error(102, "session_key is not live");
        if (!SigValid(fields, session.SecretKey))
            return Error(104, "sig is not valid");
        if (CallId(fields) <= session.CallId)
            return Error(105, "call_id is not greater than the last one");
        session.CallId = CallId(fields);
        return null;
    }

    public object Login(Fields fields, string baseUrl)
    {
        lock (locker)
        {
            if (!SigValid(fields, ""))
                return Error(104, "sig is not valid");
            var account = accounts.FirstOrDefault(a => a.name == fields.Get("user"));
            if (account == null || Md5(account.password) != fields.Get("password"))
                return Error(10001, "wrong user or password");
            var sessionKey = NewKey();
            Sessions[sessionKey] = new Session(account, NewKey()) { CallId = CallId(fields) };
            return new
            {
                uid = account.uid, user_name = account.name, session_key = sessionKey,
                secret_key = Sessions[sessionKey].SecretKey, head_url = baseUrl + "/images/head.jpg"
            };
        }
    }

    public object Logout(Fields fields)
    {
        lock (locker)
        {
            var error = Authorize(fields, out _);
            if (error != null)
                return error;
            Sessions.Remove(fields.Get("session_key"));
            return new { result = 1 };
        }
    }

    public object UploadImage(Fields fields, string baseUrl)
    {
        lock (locker)
        {
            var error = Authorize(fields, out _);
            if (error != null)
                return error;
            if (!fields.Files.TryGetValue("data", out var image))
                return Error(2, "no image in part data");
            var name = NewKey() + ".img";
            Images[name] = image;
            return new { img_url = baseUrl + "/images/" + name };
        }
    }

    public object CreateLiveRoom(Fields fields, string host)
    {
        lock (locker)
        {
            var error = Authorize(fields, out var session);
            if (error != null)
                return error;
            if (Rooms.Any(r => r.Uid == session.Account.uid && r.Live))
                return Error(35002, "a live room of this user is live");
            var room = new Room
            {
                Id = 1000 + Rooms.Count + 1, Uid = session.Account.uid, Title = fields.Get("title"),
                CoverUrl = fields.Get("cover_img_url"),
                Width = int.Parse(fields.Get("cover_img_width")), Height = int.Parse(fields.Get("cover_img_height"))
            };
            // A base64 token always ends in '=', so the escaped token always holds '%'.
            var token = Uri.EscapeDataString(Convert.ToBase64String(RandomNumberGenerator.GetBytes(16)));
            room.PushUrl = $"rtmp://{host}/live/{room.Id}?token={token}";
            Rooms.Add(room);
            return new
            {
                live_room_id = room.Id, jinshan_push_url = room.PushUrl,
                play_url = $"rtmp://{host}/live/{room.Id}", lineLiveAuthUrl = $"rtmp://{host}/line/{room.Id}?token={token}"
            };
        }
    }

    Room? FindRoom(Fields fields) =>
        Rooms.FirstOrDefault(r => r.Id.ToString() == fields.Get("live_room_id"));

    public object StopLiveRoom(Fields fields)
    {
        lock (locker)
        {
            var error = Authorize(fields, out var session);
            if (error != null)
                return error;
            var room = FindRoom(fields);
            if (room == null || room.Uid != session.Account.uid)
                return Error(35003, "no such live room of this user");
            room.Live = false;
            return new { result = true };
        }
    }

    // room_state: 0 while the room is live, 1 once it is stopped.
    public object GetRoomCondition(Fields fields)
    {
        lock (locker)
        {
            var error = Authorize(fields, out _);
            if (error != null)
                return error;
            var room = FindRoom(fields);
            if (room == null)
                return Error(35003, "no such live room");
            room.Polls++;
            return new { room_state = room.Live ? 0 : 1 };
        }
    }
}
