/*
 * Plays through the bus, jeep and level pickers the way a player would, using Play to start the
 * host, store preferences, issue clicks and waits, and then check shown objects, texts and
 * PlayerPrefs values. Each test begins with Run or Load, so it starts from the menu again instead
 * of from an earlier test's screen. Billing answers "refused: unpaid" until a test sets the static
 * GSSInAppPurchases.AnswerPaid to true. Pref returns -1 for a key never written, which is how a
 * failed purchase is shown to have stored nothing.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class SelectionTests
{
    [Fact]
    public void BusSelectionPaysTheBonusBrowsesBuysAndSelects()
    {
        Run("click MenuManager.LevelSelectionClicked");
        // The start shows 500 cash, exactly the price of Bus2, so buying it leaves 500 - 500 = 0.
        Assert.Equal("$ 500", Text("Cash"));
        More("click TaxiSelectionScript.RightNavButton_OnClick");
        Assert.True(Shown("Bus2") && Shown("Stats2") && Shown("Locked"));
        Assert.False(Shown("Bus1") || Shown("SelectButton"));
        Assert.Equal("Earn $ 500 to unlock this Bus", Text("Cost"));
        More("click TaxiSelectionScript.BuyButtonClicked");
        Assert.Equal("$ 0", Text("Cash"));
        Assert.True(Shown("SelectButton"));
        // Buying also selects the bus, with no press of SelectButton.
        Assert.Equal(2, Pref("Selected Bus"));
        // Reopening the picker must keep the cash at $ 0 and show the last selected bus.
        More("click TaxiSelectionScript.BackButtonClicked", "click MenuManager.LevelSelectionClicked");
        Assert.Equal("$ 0", Text("Cash"));
        Assert.True(Shown("Bus2"));
        More("click TaxiSelectionScript.SelectButtonClicked");
        Assert.Equal("LevelSelection", Application.loadedLevelName);
    }

    [Fact]
    public void BuyingWithTooLittleCashChangesNothingAndLockedBusesAreNotSelected()
    {
        // Two right clicks reach Bus3, which costs more than the 500 cash, so the purchase fails.
        Run("click MenuManager.LevelSelectionClicked", "click TaxiSelectionScript.RightNavButton_OnClick", "click TaxiSelectionScript.RightNavButton_OnClick",
            "click TaxiSelectionScript.BuyButtonClicked");
        Assert.Equal(500, Pref("XP"));
        // -1 means the Bus3 key was never written.
        Assert.Equal(-1, Pref("Bus3"));
        Assert.True(Shown("Locked"));
        Assert.Equal(1, Pref("Selected Bus"));
        // One more click reaches Bus4, where the right arrow's image is disabled.
        More("click TaxiSelectionScript.RightNavButton_OnClick");
        Assert.False(Get<Image>("RightButton").enabled);
    }

    [Fact]
    public void VideoButtonPays300Cash()
    {
        Assert.Contains("[ads] rewarded video", Run("click MenuManager.LevelSelectionClicked", "click TaxiSelectionScript.VideoButtonClicked"));
        // The video adds 300 to the 500 start, 800, both in the XP preference and in the Cash
        // text.
        Assert.Equal(800, Pref("XP"));
        Assert.Equal("$ 800", Text("Cash"));
    }

    [Fact]
    public void UnlockAllBusesGoesToBilling()
    {
        Assert.Contains("refused: unpaid", Run("click MenuManager.LevelSelectionClicked", "click TaxiSelectionScript.UnlockAllBusClick"));
        // A refused payment writes no bus key.
        Assert.Equal(-1, Pref("Bus2"));
        GSSInAppPurchases.AnswerPaid = true;
        // After a paid answer, Bus4 is stored as 1, and Bus2 shows neither the lock nor the
        // unlock-all button.
        More("click TaxiSelectionScript.UnlockAllBusClick", "click TaxiSelectionScript.RightNavButton_OnClick");
        Assert.Equal(1, Pref("Bus4"));
        Assert.False(Shown("Locked") || Shown("UnlockAllButton"));
    }

    [Fact]
    public void LevelSelectionOpensLocksAndStartsTheChosenLevel()
    {
        // Levels up to 3 are open, and Lock4 onward stays shown.
        Load("LevelSelection", ("UnlockedLevels", 3));
        Assert.False(Shown("Lock3"));
        Assert.True(Shown("Lock4") && Shown("UnlockAllLevels"));
        Assert.Contains("refused: unpaid", More("click LevelSelectionScript.Unlockalllevelsclicked"));
        // unlockgame opens levels through 10 and leaves Lock11 shown.
        More("click LevelSelectionScript.unlockgame");
        Assert.False(Shown("Lock10"));
        Assert.True(Shown("Lock11"));
        // Here button argument 4 stores Level 5.
        More("click LevelSelectionScript.LevelButtonClicked 4");
        Assert.Equal(5, Pref("Level"));
        Assert.StartsWith("Level 5:", Text("ObjectiveText"));
        More("load LevelSelection", "click LevelSelectionScript.BackButtonClicked");
        Assert.Equal("TukTukMenu", Application.loadedLevelName);
    }

    [Fact]
    public void RingMapScrollsToTheLastLevelAndAJeepLoadsGamePlay()
    {
        // With Level 3, the content sits at x = -300 after one second, and no ring past the third
        // is shown.
        Load("LevelSelection", ("Level", 3), ("UnlockedLevels", 3));
        More("wait 1");
        Assert.Equal(-300, Get<RectTransform>("Content").anchoredPosition.x);
        Assert.True(Shown("Ring3"));
        Assert.False(Shown("Ring4"));
        Assert.Contains("refused: unpaid", More("click LevelSelection.UnlockAllLevelsClicked"));
        // On the ring map, argument 2 stores Level 2, as checked after GamePlay loads.
        More("click LevelSelection.LevelButtonClicked 2");
        Assert.False(Shown("RingMap"));
        Assert.Equal("100", Text("Coins"));
        Assert.Contains("refused: unpaid", More("click JeepSelection.UnlockAllJeepsClicked"));
        GSSInAppPurchases.AnswerPaid = true;
        More("click JeepSelection.UnlockAllJeepsClicked", "click JeepSelection.JeepClicked 4");
        Assert.Equal(1, Pref("GMC3500HD"));
        Assert.True(Shown("JeepsPurchased") && Playing("TruckStart"));
        // GamePlay is loaded 2.9 seconds after the jeep click.
        More("wait 2.9");
        Assert.Equal("GamePlay", Application.loadedLevelName);
        Assert.Equal(4, Pref("Jeep"));
        Assert.Equal(2, Pref("Level"));
    }

    [Fact]
    public void JeepPickerBrowsesBuysWithCoinsAndSelects()
    {
        // 450 coins minus the 300 price of Jeep2 leaves 150.
        Load("LevelSelection", ("Coins", 450));
        More("click LevelSelection.LevelButtonClicked 1");
        Assert.False(Shown("PreviousButton") || Shown("BuyJeep"));
        // The lock and price are checked only after a 4.1 second wait.
        More("click JeepSelection3d.nextJeepClicked", "wait 4.1");
        Assert.True(Shown("Jeep2") && Shown("JeepLocked") && Shown("PreviousButton"));
        Assert.Equal("300", Text("Price"));
        More("click JeepSelection3d.BuyClicked");
        Assert.Equal(150, Pref("Coins"));
        Assert.Equal("150", Text("PickerCoins"));
        Assert.False(Shown("JeepLocked"));
        More("click JeepSelection3d.JeepSelected", "wait 1.1");
        Assert.Equal(2, Pref("Jeep"));
        Assert.Equal("GamePlay", Application.loadedLevelName);
    }

    [Fact]
    public void TooFewCoinsShowThePopupForOneAndAHalfSeconds()
    {
        // No Coins key is stored, so the purchase fails and Coins stays unwritten.
        Load("LevelSelection");
        More("click LevelSelection.LevelButtonClicked 1", "click JeepSelection3d.nextJeepClicked", "wait 4.1", "click JeepSelection3d.BuyClicked");
        Assert.True(Shown("NotEnoughCoins") && Shown("JeepLocked"));
        Assert.Equal(-1, Pref("Coins"));
        // The popup is still shown at 1.4 seconds and gone by 1.6.
        More("wait 1.4");
        Assert.True(Shown("NotEnoughCoins"));
        More("wait 0.2");
        Assert.False(Shown("NotEnoughCoins"));
    }

    [Fact]
    public void LoadingBarWaitsForTheLoadingPanelThenFillsAndLoadsTheSceneAtBuildIndexLevelAfterFiveSeconds()
    {
        Load("LevelSelection", ("Level", 1));
        // For 15 seconds nothing loads while the Loading panel is inactive; Engine.Objects() is
        // used to reach that panel and turn it on.
        More("wait 15");
        Assert.Equal("LevelSelection", Application.loadedLevelName);
        Engine.Objects().First(o => o.name == "Loading").SetActive(true);
        More("wait 3.9");
        // Counting from activation: fill 0.3 at 3.9 s, then 0.8 at 8.9 s with the scene unchanged,
        // then Level1 loaded by 9.1 s.
        Assert.Equal(0.3f, Fill("LoadingFill"), 3);
        More("wait 5");
        Assert.Equal("LevelSelection", Application.loadedLevelName);
        Assert.Equal(0.8f, Fill("LoadingFill"), 3);
        More("wait 0.2");
        Assert.Equal("Level1", Application.loadedLevelName);
    }
}
