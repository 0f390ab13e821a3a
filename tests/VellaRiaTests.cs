/*
 * Each test runs VellaRia.exe through the Harness against a fresh in-memory LiveService. It then
 * checks both the service's sessions, rooms and images and the data.ini the program leaves in the
 * obs-studio folder. Most tests call h.LogIn first, so later actions use the session that login
 * stored.
 */
namespace LiveHelper.Tests;

// VellaRia.exe's four actions against the stand-in, then the error paths that they rest on.
public class VellaRiaTests : IDisposable
{
    // A white 3x2 PNG, to tell the cover apart from the stand-in's 64x48 head photo.
    static readonly byte[] Cover = Convert.FromBase64String(
        "iVBORw0KGgoAAAANSUhEUgAAAAMAAAACCAIAAAASFvFNAAAADklEQVR4nGP4DwMMcBYAs2AR7za3GVIAAAAASUVORK5CYII=");

    /// <summary>
    /// xUnit makes a new instance per test, so each test gets its own service, port and temporary
    /// home, which Dispose stops and deletes.
    /// </summary>
    readonly Harness h = new();

    public void Dispose() => h.Dispose();

    string WriteCover()
    {
        var path = Path.Combine(h.Home, "cover.png");
        File.WriteAllBytes(path, Cover);
        return path;
    }

    [Fact]
    public void LogInStoresTheSessionAndTheHeadPhoto()
    {
        h.LogIn();
        var ini = h.DataIni();
        // Indexing Sessions throws unless the session_key stored in data.ini is one the service
        // issued.
        var session = h.Service.Sessions[ini["session_key"]];
        Assert.Equal("True", ini["isLogin"]);
        Assert.Equal("10001", ini["user_id"]);
        Assert.Equal("anchor", ini["user_name"]);
        Assert.Equal(session.SecretKey, ini["user_secret_key"]);
        Assert.EndsWith("/images/head.jpg", ini["head_url"]);
        Assert.Equal(h.Service.Images["head.jpg"], File.ReadAllBytes(Path.Combine(h.ObsFolder, "head.jpg")));
    }

    [Fact]
    public void CreateUploadsTheCoverAndStoresTheRoom()
    {
        h.LogIn();
        Assert.Equal(0, h.VellaRia("2", "晚间直播", WriteCover()));
        var room = Assert.Single(h.Service.Rooms);
        var ini = h.DataIni();
        Assert.True(room.Live);
        Assert.Equal("晚间直播", room.Title);
        Assert.Equal((3, 2), (room.Width, room.Height));
        // The last path segment of the cover URL is the key the upload was stored under in Images.
        Assert.Equal(Cover, h.Service.Images[room.CoverUrl[(room.CoverUrl.LastIndexOf('/') + 1)..]]);
        Assert.Equal(room.Id.ToString(), ini["live_room_id"]);
        Assert.Contains("%", room.PushUrl);
        // The stored push_url holds each '%' of the service's URL as "%25", so a token part such
        // as "a%3D" reads "a%253D" in data.ini.
        Assert.Equal(room.PushUrl.Replace("%", "%25"), ini["push_url"]);
    }

    [Fact]
    public void StopEndsTheRoomAndClearsIt()
    {
        h.LogIn();
        Assert.Equal(0, h.VellaRia("2", "room", WriteCover()));
        // Action 3 gets no other argument; afterwards only the room fields are reset and isLogin
        // stays True.
        Assert.Equal(0, h.VellaRia("3"));
        Assert.False(Assert.Single(h.Service.Rooms).Live);
        var ini = h.DataIni();
        Assert.Equal("0", ini["live_room_id"]);
        Assert.Equal("", ini["push_url"]);
        Assert.Equal("True", ini["isLogin"]);
    }

    [Fact]
    public void LogOutEndsTheSessionAndClearsIt()
    {
        h.LogIn();
        var sessionKey = h.DataIni()["session_key"];
        Assert.Equal(0, h.VellaRia("4"));
        Assert.Empty(h.Service.Sessions);
        var ini = h.DataIni();
        Assert.NotEqual("", sessionKey);
        Assert.Equal("False", ini["isLogin"]);
        Assert.Equal("", ini["session_key"]);
        Assert.Equal("0", ini["user_id"]);
        Assert.Equal("", ini["user_secret_key"]);
    }

    [Fact]
    public void WrongPasswordExits1AndStoresNoSession()
    {
        // No login runs first and the home starts empty, so the data.ini read below is written by
        // the failed login itself.
        Assert.Equal(1, h.VellaRia("1", "anchor", "wrong"));
        Assert.Empty(h.Service.Sessions);
        Assert.Equal("False", h.DataIni()["isLogin"]);
    }

    [Fact]
    public void SecondCreateWhileTheRoomIsLiveExits2()
    {
        h.LogIn();
        Assert.Equal(0, h.VellaRia("2", "room", WriteCover()));
        // The service refuses a second live room for the same user; VellaRia exits 2 and no room
        // is added.
        Assert.Equal(2, h.VellaRia("2", "room again", WriteCover()));
        Assert.Single(h.Service.Rooms);
    }

    [Fact]
    public void CoverThatIsNotAFileFallsBackToTheHeadPhoto()
    {
        h.LogIn();
        Assert.Equal(0, h.VellaRia("2", "room", Path.Combine(h.Home, "missing.png")));
        var room = Assert.Single(h.Service.Rooms);
        // A missing cover path still creates the room, with the head photo's size.
        Assert.Equal((64, 48), (room.Width, room.Height));
    }

    [Fact]
    public void DataIniWhoseUserIdIsNotANumberExitsMinus100()
    {
        h.WriteDataIni("abc", "0");
        Assert.Equal(156, h.VellaRia("3"));
    }

    [Fact]
    public void UnknownActionOrArgumentCountExitsMinus1()
    {
        Assert.Equal(255, h.VellaRia("9"));
        Assert.Equal(255, h.VellaRia("1", "anchor"));
    }
}
