/*
 * Loads the Gameplay scene directly, then checks the mission panel's timed swap and the map
 * marker's tracking of the truck in the printed screens.
 */
using Xunit;

public class GameplayTests : Game
{
    [Fact]
    public void MissionPanelOpensAfterATenthOfASecond()
    {
        var screens = Screens(Run("wait 0.05\nwait 0.1\n", "Gameplay"));

        Assert.True(Shows(screens[1], "controls") && !Shows(screens[1], "missions") && Shows(screens[1], "Main Camera"));
        Assert.True(Shows(screens[2], "missions") && !Shows(screens[2], "controls") && Shows(screens[2], "Main Camera (TimeController off)"));
    }

    [Fact]
    public void MarkerFollowsTheTruckAtItsOwnHeight()
    {
        // The marker takes the truck's x, z and yaw, but keeps its own y of 50.
        var screens = Screens(Run("move truck 10 0 5 90\nmove truck -3 2 8 180\n", "Gameplay"));

        Assert.Contains("marker at (10, 50, 5) yaw 90", screens[1]);
        Assert.Contains("marker at (-3, 50, 8) yaw 180", screens[2]);
    }
}
