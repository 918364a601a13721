/*
 * Starts at the main menu and checks the ad calls made on opening, the addresses its link buttons
 * print, and the exit dialog's open, close and quit paths.
 */
using Xunit;

public class MainMenuTests : Game
{
    [Fact]
    public void OpeningSetsUpTheBannerAndLoadsTheInterstitialsWithoutTheEndOfGameAd()
    {
        // With empty input only the two opening frames run, so every line comes from the menu
        // starting up.
        var lines = Run("");

        Assert.Contains("MoPub initBanner banner Bottom", lines);
        Assert.Contains("MoPub showBanner banner", lines);
        Assert.Contains("MoPub loadAd gameplay-end", lines);
        Assert.Contains("MoPub loadAd selection", lines);
        Assert.Contains("MoPub loadAd exit", lines);
        Assert.DoesNotContain("MoPub showAd gameplay-end", lines);
    }

    [Fact]
    public void LinksAndFeedbackMailOpen()
    {
        var lines = Run("click top-apps\nclick PrivacyPolicy\nclick feedback\n");

        Assert.Contains("OpenURL https://play.google.com/store/apps/developer?id=Sample%20Developer&hl=en", lines);
        Assert.Contains("OpenURL http://sampledeveloper.example/", lines);
        Assert.Contains(lines, l => l.StartsWith("OpenURL mailto:") && l.Contains("@sampledeveloper.example?subject="));
    }

    [Fact]
    public void ExitAndEscapeOpenTheDialogNoClosesItYesQuits()
    {
        // Screens are 0 on opening, 1 after exit, 2 after no, 3 after Escape and 4 after yes. Exit
        // and Escape each show the exit ad once, and yes quits before the last no is read.
        var lines = Run("click exit\nclick no\nkey Escape\nclick yes\nclick no\n");
        var screens = Screens(lines);

        Assert.Equal(2, lines.Count(l => l == "MoPub showAd exit"));
        Assert.True(Shows(screens[1], "dialogexit") && Shows(screens[1], "yes") && Shows(screens[1], "no"));
        Assert.False(Shows(screens[1], "play") || Shows(screens[1], "feedback") || Shows(screens[1], "top-apps") || Shows(screens[1], "exit"));
        Assert.True(Shows(screens[2], "play") && Shows(screens[2], "exit") && !Shows(screens[2], "dialogexit"));
        Assert.True(Shows(screens[3], "dialogexit") && !Shows(screens[3], "play") && !Shows(screens[3], "exit"));
        // The run ends at yes: the last command is never read.
        Assert.Equal(5, screens.Length);
    }
}
