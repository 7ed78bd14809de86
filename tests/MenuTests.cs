/*
 * Drives the menu scenes by clicks, key presses and reloads, and checks which panels show, the
 * stored preferences, the quality preset and the log lines written for ads, billing, analytics and
 * opened addresses. Setting GSSInAppPurchases.AnswerPaid turns refused purchases into paid ones,
 * and reloading TukTukMenu shows how stored choices are applied when a scene starts.
 */
using UnityEngine;
using Xunit;
using static Play;

public class MenuTests
{
    [Fact]
    public void MainMenuOpensPanelsGoesBackAndLeadsToBusSelection()
    {
        var log = Run("click MenuManager.SettingsClicked");
        Assert.Contains("[ads] banner shown", log);
        Assert.True(Shown("Settings"));
        More("click MenuManager.BackClicked", "click MenuManager.AboutUsClicked");
        Assert.False(Shown("Settings"));
        Assert.True(Shown("AboutUs"));
        // Escape on the main menu shows the exit ad.
        Assert.Contains("[ads] exit ad shown", More("click MenuManager.BackClicked", "key Escape"));
        Assert.False(Shown("AboutUs"));
        More("click MenuManager.LevelSelectionClicked");
        Assert.Equal("TaxiSelection", Application.loadedLevelName);
    }

    [Fact]
    public void TheUnlockEverythingOfferHidesOnlyWhenEveryFlagIsStored()
    {
        // Unlocking everything stores 10 unlocked levels and hides the remove-ads button, yet the
        // banner still shows.
        Run("click removeAds.allgameunlocked");
        Assert.Equal(10, Pref("UnlockedLevels"));
        Assert.False(Shown("RemoveAdsButton"));
        Assert.Contains("[ads] banner shown", More("load TukTukMenu"));
        Assert.False(Shown("UnlockEverything"));
        // Clearing any one stored flag, here Bus3, brings the offer back on the next load.
        PlayerPrefs.SetInt("Bus3", 0);
        More("load TukTukMenu");
        Assert.True(Shown("UnlockEverything"));
    }

    [Fact]
    public void SoundChoicesAreStoredAndAppliedInTheNextScene()
    {
        // Turning music off is stored and hides the music object again in the selection scene and
        // back in the menu.
        Run("click SoundManager.MusicClicked", "click MenuManager.LevelSelectionClicked");
        Assert.False(Shown("Music"));
        // SFX stored as 0 also hides CarSounds, and the next scene load keeps it hidden.
        var log = More("click TaxiSelectionScript.BackButtonClicked", "click SoundManager.SFXClicked");
        Assert.False(Shown("Music"));
        Assert.False(Shown("CarSounds"));
        Assert.Equal(0, Pref("SFX"));
        log += More("load TaxiSelection");
        Assert.False(Shown("CarSounds"));
        log += More("click SoundManager.SFXClicked");
        Assert.True(Shown("SFX") && Shown("CarSounds"));
        Assert.Equal(1, Pref("SFX"));
        Assert.DoesNotContain("[exception]", log);
    }

    [Fact]
    public void RateUsOpensOnEveryThirdLevelUntilNever()
    {
        Run();
        Assert.False(Shown("RateUsDialogue"));
        // The rate dialogue opens when the stored level is 3, so it is checked on the next load.
        PlayerPrefs.SetInt("Level", 3);
        More("load TukTukMenu");
        Assert.True(Shown("RateUsDialogue"));
        Assert.Contains("[url] opened https://play.google.com/store/apps/details?id=", More("click RateUsHandler.RateUsClicked"));
        Assert.False(Shown("RateUsDialogue"));
        More("load TukTukMenu", "click RateUsHandler.NotNowClicked");
        Assert.False(Shown("RateUsDialogue"));
        // Never hides both the dialogue and the menu's rate button for good, though the settings
        // panel still opens the store page.
        More("load TukTukMenu", "click RateUsHandler.NeverClicked", "load TukTukMenu");
        Assert.False(Shown("RateUsDialogue") || Shown("RateUsButton"));
        Assert.Contains("[url] opened https://play.google.com/", More("click MenuManager.SettingsClicked", "click SettinsScript.RateUsClicked"));
    }

    [Fact]
    public void AboutUsButtonsOpenTheirAddresses()
    {
        // The first click opens the panel, and the other six each open an address.
        var log = Run("click aboutUsScript.aboutUsButtonClicked", "click aboutUsScript.facebookButtonClicked", "click aboutUsScript.twitterButtonClicked",
            "click aboutUsScript.gPlusButtonClicked", "click aboutUsScript.youtubeButtonClicked", "click aboutUsScript.moreButtonClicked",
            "click aboutUsScript.privacyPolicyButtonClicked");
        Assert.True(Shown("AboutUs"));
        Assert.Equal(6, Count(log, "[url] opened http"));
        More("click aboutUsScript.crossButtonClicked");
        Assert.False(Shown("AboutUs"));
    }

    [Fact]
    public void MenuPurchasesAreRefusedUnpaidAndStoreTheirFlagsWhenPaid()
    {
        var buttons = new[] { "click removeAds.removeAdsButtonClicked", "click removeAds.UnlockAllBusClick", "click removeAds.Unlockalllevelsclicked", "click removeAds.unlockeveythingclicked" };
        // Unpaid, all four purchases are refused and nothing at all is stored.
        Assert.Equal(4, Count(Run(buttons), "refused: unpaid"));
        Assert.Empty(Engine.Prefs);
        GSSInAppPurchases.AnswerPaid = true;
        More(buttons[0]);
        Assert.Equal(1, Pref("Removeads"));
        Assert.False(Shown("RemoveAdsButton"));
        Assert.Contains("[analytics]", More(buttons[1]));
        Assert.Equal(1, Pref("Bus4"));
        More(buttons[2]);
        Assert.Equal(10, Pref("UnlockedLevels"));
        // Unlocking everything also removes ads, so the reloaded menu shows no banner.
        Assert.Contains("[ads] ads removed", More(buttons[3]));
        Assert.Equal(1, Pref("Unlockeverything"));
        Assert.DoesNotContain("[ads] banner", More("load TukTukMenu"));
        Assert.False(Shown("UnlockEverything"));
    }

    [Fact]
    public void QualityPresetFollowsGraphicsMemory()
    {
        Run();
        // This machine reports graphics memory 0, which selects preset 1.
        Assert.Equal(1, QualitySettings.GetQualityLevel());
        Assert.Contains("graphics memory size 0", Text("DeviceStats"));
        SystemInfo.graphicsMemorySize = 1000;
        // The threshold is exactly 1000: 1000 selects preset 5 and 999 falls back to preset 1.
        More("load TukTukMenu");
        Assert.Equal(5, QualitySettings.GetQualityLevel());
        SystemInfo.graphicsMemorySize = 999;
        More("load TukTukMenu");
        Assert.Equal(1, QualitySettings.GetQualityLevel());
    }

    [Fact]
    public void FuelStoreAddsPacksForVideosAndPaidPurchasesOnly()
    {
        // Unpaid pack purchases add nothing, while a watched video adds one pack without payment.
        var log = Run("click Store.PackClicked 1", "click Store.PackClicked 2", "click Store.PackClicked 3");
        Assert.Equal(3, Count(log, "refused: unpaid"));
        Assert.Equal("0", Text("FuelPacks"));
        More("click Store.watchVideoButtonClicked");
        Assert.Equal(1, Pref("FuelPacks"));
        GSSInAppPurchases.AnswerPaid = true;
        // Pack 4 does not go to billing even when purchases are paid.
        Assert.DoesNotContain("[billing]", More("click Store.PackClicked 4"));
        // Packs 1 to 3, once paid, bring the total from 1 to 18, kept after the reload.
        More("click Store.PackClicked 1", "click Store.PackClicked 2", "click Store.PackClicked 3", "load TukTukMenu");
        Assert.Equal("18", Text("FuelPacks"));
        Assert.Equal(18, Pref("FuelPacks"));
    }
}
