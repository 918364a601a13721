/*
 * Starts at the vehicle selection with the saved prefs cleared, and checks browsing, locks,
 * buying, the money popup and saving, all by the objects each printed screen lists.
 */
using UnityEngine;
using Xunit;

public class VehicleSelectionTests : Game
{
    /// <summary>
    /// Each click moves one slot; commands are joined into a single input text.
    /// </summary>
    const string Right = "click right\n", Left = "click left\n";

    /// <summary>
    /// Builds one input text with the command repeated the given number of times.
    /// </summary>
    static string Repeat(string command, int times) => string.Concat(Enumerable.Repeat(command, times));

    [Fact]
    public void PlayOpensTheSelectionAndBackReturnsToTheMenuWithTheEndOfGameAd()
    {
        var lines = Run("click play\nclick back\n");
        var screens = Screens(lines);

        Assert.StartsWith("VehicleSelection:", screens[1]);
        Assert.StartsWith("MainMenu:", screens[2]);
        Assert.True(Array.IndexOf(lines, "MoPub showAd gameplay-end") > Array.IndexOf(lines, screens[1]));
    }

    [Fact]
    public void OpeningShowsSlotZeroAndTheMoneyOfANewOrSavedPlayer()
    {
        // A new player sees 50 money and slot 0, with texture6 and no left button.
        var opening = Screens(Run("", "VehicleSelection"))[0];
        Assert.True(Shows(opening, "truck [texture6]") && Shows(opening, "points \"Money:$ 50\""));
        Assert.True(Shows(opening, "right") && !Shows(opening, "left"));

        // Points saved between runs are read back on the next opening.
        PlayerPrefs.SetInt("points", 120);
        Assert.True(Shows(Screens(Run("", "VehicleSelection"))[0], "points \"Money:$ 120\""));
    }

    [Fact]
    public void BrowsingShowsEachSlotAndLocksTheUnboughtOnes()
    {
        var screens = Screens(Run(Repeat(Right, 6) + Repeat(Left, 6), "VehicleSelection"));

        // Screens 0 to 6 follow six rights. Slot 5 hides right, so the sixth right hits nothing
        // and texture5 stays. Six lefts then reach slot 0 at screen 11, and the last left, with
        // left hidden, changes nothing.
        string[] textures = { "6", "1", "2", "3", "4", "5", "5", "4", "3", "2", "1", "6", "6" };
        for (int i = 0; i < textures.Length; i++) Assert.True(Shows(screens[i], "truck [texture" + textures[i] + "]"), screens[i]);
        // Slot 3 is the first locked slot: lock, buy button and a $200 price are shown, and next
        // has its collider off.
        Assert.True(Shows(screens[3], "lock4") && Shows(screens[3], "buy4") && Shows(screens[3], "price4 \"$200\"") && Shows(screens[3], "next (collider off)"));
        Assert.True(Shows(screens[4], "lock5") && Shows(screens[4], "buy5") && Shows(screens[4], "price5 \"$300\"") && !Shows(screens[4], "lock4"));
        Assert.True(Shows(screens[5], "lock6") && Shows(screens[5], "buy6") && Shows(screens[5], "price6 \"$500\"") && !Shows(screens[5], "right"));
        Assert.True(Shows(screens[10], "next") && !Shows(screens[10], "price") && !Shows(screens[10], "lock4"));
        Assert.False(Shows(screens[11], "left"));
    }

    [Fact]
    public void BoughtSlotsShowNoLockBuyOrPrice()
    {
        // With all three purchase flags set, no slot should show a lock, buy button or price.
        PlayerPrefs.SetInt("purchased4", 1);
        PlayerPrefs.SetInt("purchased5", 1);
        PlayerPrefs.SetInt("purchased6", 1);
        var screens = Screens(Run(Repeat(Right, 5) + Left, "VehicleSelection"));

        foreach (var screen in screens.Skip(3))
        {
            Assert.True(Shows(screen, "next") && !Shows(screen, "price"), screen);
            Assert.DoesNotContain(screen, "lock");
            Assert.DoesNotContain(screen, "buy");
        }
    }

    [Fact]
    public void BuyingWithEnoughMoneyChargesUnlocksAndStaysBought()
    {
        PlayerPrefs.SetInt("points", 1000);
        // Screen 4 buys at $200 (1000 to 800), screen 6 at $300 (to 500) and screen 8 at $500 (to
        // 0). Screen 9 is the menu and 10 the new visit; from screen 13 on, the rights reach the
        // bought slots.
        var screens = Screens(Run(Repeat(Right, 3) + "click buy4\n" + Right + "click buy5\n" + Right + "click buy6\nclick back\nclick play\n" + Repeat(Right, 5), "VehicleSelection"));

        Assert.True(Shows(screens[4], "points \"Money:$ 800\"") && Shows(screens[4], "next") && !Shows(screens[4], "lock4") && !Shows(screens[4], "buy4") && !Shows(screens[4], "price"));
        Assert.True(Shows(screens[6], "points \"Money:$ 500\"") && Shows(screens[6], "next") && !Shows(screens[6], "lock5") && !Shows(screens[6], "buy5") && !Shows(screens[6], "price"));
        Assert.True(Shows(screens[8], "points \"Money:$ 0\"") && Shows(screens[8], "next") && !Shows(screens[8], "lock6") && !Shows(screens[8], "buy6") && !Shows(screens[8], "price"));
        // Spent down to 0, the player is given 50 again on the next visit.
        Assert.True(Shows(screens[10], "points \"Money:$ 50\""));
        foreach (var screen in screens.Skip(13)) Assert.DoesNotContain(screen, "lock");
    }

    [Fact]
    public void BuyingWithoutEnoughMoneyOpensTheCashPopupUntilOk()
    {
        // 50 money is short of the $200 price, so buy4 opens the cash popup on screen 4, and ok
        // closes it on screen 5.
        var screens = Screens(Run(Repeat(Right, 3) + "click buy4\nclick ok\n", "VehicleSelection"));

        Assert.True(Shows(screens[4], "cash") && Shows(screens[4], "ok") && Shows(screens[4], "points \"Money:$ 50\""));
        Assert.False(Shows(screens[4], "buy4") || Shows(screens[4], "next (collider off)") || Shows(screens[4], "back") || Shows(screens[4], "model"));
        Assert.True(Shows(screens[5], "buy4") && Shows(screens[5], "next (collider off)") && Shows(screens[5], "back") && Shows(screens[5], "model"));
        Assert.False(Shows(screens[5], "cash"));
    }

    [Fact]
    public void NextSavesTheSlotAndLoadsTheLevelSelection()
    {
        // One right selects slot 1, which next saves as the index before loading the level
        // selection; that scene's screen shows only the camera.
        var screens = Screens(Run(Right + "click next\n", "VehicleSelection"));

        Assert.Equal("LevelSelection: Main Camera", screens[2]);
        Assert.Equal(1, PlayerPrefs.GetInt("index"));
    }
}
