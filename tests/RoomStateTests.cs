namespace LiveHelper.Tests;

// roomState.exe started as the host starts it, under the display of the test command. Its timer
// first ticks after 60 s; each slow test has its own class, so that they wait side by side.
public class RoomStatePollTests : IDisposable
{
    readonly Harness h = new();

    public void Dispose() => h.Dispose();

    [Fact]
    public void FirstPollReachesTheServiceForTheLiveRoom()
    {
        h.LogIn();
        Assert.Equal(0, h.VellaRia("2", "room", "no cover"));
        var room = Assert.Single(h.Service.Rooms);
        using var roomState = h.StartRoomState("!", "s", "t", "a", "t", "e");
        var deadline = DateTime.Now.AddSeconds(90);
        while (room.Polls == 0 && !roomState.HasExited && DateTime.Now < deadline)
            Thread.Sleep(500);
        Assert.False(roomState.HasExited);
        roomState.Kill();
        Assert.True(room.Polls > 0);
    }
}

public class RoomStateExitTests : IDisposable
{
    readonly Harness h = new();

    public void Dispose() => h.Dispose();

    // data.ini has a user but no live room; roomState must end by itself, with 0, within the time given.
    void AssertItEndsWithin(int milliseconds, params string[] args)
    {
        h.WriteDataIni("10001", "0");
        using var roomState = h.StartRoomState(args);
        Assert.True(roomState.WaitForExit(milliseconds));
        Assert.Equal(0, roomState.ExitCode);
    }

    [Fact]
    public void WithoutALiveRoomItClosesItselfAtTheFirstTick() => AssertItEndsWithin(90_000, "!", "s", "t", "a", "t", "e");

    [Fact]
    public void OtherArgumentsEndItAtOnce() => AssertItEndsWithin(20_000, "!", "s", "t", "a", "t", "x");
}
