/*
 * Tests of the main menu scene, written for xUnit on top of the GameTest base class. Each test
 * feeds text commands to Do, such as "click" with an object, a method and an optional argument,
 * "wait" with seconds, or "key". It then checks active objects, components fetched with Get, saved
 * PlayerPrefs and the lines collected by Output. Preferences saved before a command or a Restart
 * decide what the menu shows, so each test sets them first.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void MenuStartShowsTheBannerMusicAndDefaultSettings()
    {
        // At start the ad object, the remove-ads button and the menu music are on, with music at
        // 0.8 and sound at 0.6.
        Assert.True(Active("consoliPrefab"));
        Assert.True(Active("RemoveAdsButton"));
        Assert.True(Get<AudioSource>("MainMenuMusic").isPlaying);
        Assert.Equal(0.8f, Get<AudioSource>("MainMenuMusic").volume);
        Assert.Equal(0.8f, Get<Slider>("musicBar").value);
        Assert.Equal(0.6f, Get<Slider>("soundBar").value);
        // The banner is requested at three seconds. It is absent after 2.96 seconds and present
        // once 0.04 more has passed, which makes 3.00 in total.
        Do("wait 2.96");
        Assert.DoesNotContain("Ad: banner", Output());
        Do("wait 0.04");
        Assert.Contains("Ad: banner", Output());

        // With RemoveAds saved as 1, the fresh output after Restart still has the banner line, but
        // the remove-ads button is hidden.
        ClearOutput();
        PlayerPrefs.SetInt("RemoveAds", 1);
        Restart();
        Assert.Contains("Ad: banner", Output());
        Assert.False(Active("RemoveAdsButton"));
    }

    [Fact]
    public void LevelSelectionOpensTheSavedLevels()
    {
        // unlockLevel 3 opens levels 1 to 3. Range(1, 4) checks levels 1, 2, 3 and 4 against true,
        // true, true and false. Only level 4 keeps both lock images.
        PlayerPrefs.SetInt("unlockLevel", 3);
        Do("click Menus playButton");
        Assert.True(Active("level_selection"));
        Assert.False(Active("main_menu_screen"));
        Assert.True(Get<AudioSource>("SelectionScreenMusic").isPlaying);
        Assert.False(Get<AudioSource>("MainMenuMusic").isPlaying);
        Assert.Equal(new[] { true, true, true, false }, Enumerable.Range(1, 4).Select(i => Get<Button>("Level" + i).interactable));
        Assert.False(Get<Image>("Level3Lock").enabled || Get<Image>("Level3LockIcon").enabled);
        Assert.True(Get<Image>("Level4Lock").enabled && Get<Image>("Level4LockIcon").enabled);
        Assert.True(Active("unlockAllButton"));

        // Going back swaps the screens and the music the other way.
        Do("click Menus backButton");
        Assert.True(Active("main_menu_screen"));
        Assert.False(Active("level_selection"));
        Assert.True(Get<AudioSource>("MainMenuMusic").isPlaying);
        Assert.False(Get<AudioSource>("SelectionScreenMusic").isPlaying);

        // The truck selection button closes the level list, but the selection music keeps playing.
        Do("click Menus playButton", "click Menus ButtonTruckSelection");
        Assert.False(Active("level_selection"));
        Assert.True(Get<AudioSource>("SelectionScreenMusic").isPlaying);
    }

    [Theory]
    [InlineData(null, 1, true)]
    [InlineData(15, 15, false)]
    public void LevelCheckOpensUpToTheSavedLevel(int? saved, int open, bool unlockAllShown)
    {
        // A null value saves nothing, so only level 1 opens and the unlock-all button shows. A
        // value of 15 opens all 15 levels and hides that button.
        if (saved.HasValue)
        {
            PlayerPrefs.SetInt("unlockLevel", saved.Value);
        }
        Do("click Menus playButton");
        Assert.Equal(open, Enumerable.Range(1, 15).Count(i => Get<Button>("Level" + i).interactable));
        Assert.Equal(unlockAllShown, Active("unlockAllButton"));
    }

    [Fact]
    public void PlayLevelSavesItAndLoadsLevel1()
    {
        // The chosen number is saved under Selected_level. After 0.02 seconds the scene named
        // Level1 loads, whatever the number was.
        Do("click Menus PlayLevel 7");
        Assert.True(Active("loadingScreen"));
        Assert.Equal(7, PlayerPrefs.GetInt("Selected_level"));
        Do("wait 0.02");
        Assert.Equal("Level1", Application.loadedLevelName);
        Assert.True(Active("ArmyBus"));
    }

    [Fact]
    public void SettingsChangeAndSaveTheVolumes()
    {
        Do("click Menus SettingClicked");
        Assert.True(Active("Setting"));
        Assert.True(Get<AudioSource>("buttonClicked").isPlaying);
        // The music value sets both menu music sources. The sound value sets the click source,
        // which is checked after the panel closes.
        Do("click soundManager musicValueChanged 0.5", "click soundManager soundValueChanged 0.2");
        Assert.Equal(0.5f, Get<AudioSource>("MainMenuMusic").volume);
        Assert.Equal(0.5f, Get<AudioSource>("SelectionScreenMusic").volume);
        Do("click Menus SettingClickedOff");
        Assert.False(Active("Setting"));
        Assert.Equal(0.2f, Get<AudioSource>("buttonClicked").volume);

        // After Restart the sliders read back the saved values.
        Restart();
        Assert.Equal(0.5f, Get<Slider>("musicBar").value);
        Assert.Equal(0.2f, Get<Slider>("soundBar").value);

        // In a level, the gameplay source "gp" also follows the music value.
        Play(5);
        Do("click soundManager musicValueChanged 0.3");
        Assert.Equal(0.3f, Get<AudioSource>("gp").volume);
    }

    [Fact]
    public void AboutUsLinksOpenTheirAddresses()
    {
        Do("click Menus AboutUsClicked");
        Assert.True(Active("aboutus"));
        // The click sound is stopped before each link, so isPlaying shows whether that link played
        // it. The second link does not play it.
        AudioSource click = Get<AudioSource>("buttonClicked");
        click.Stop();
        Do("click aboutus facebookButtonClicked");
        Assert.True(click.isPlaying);
        Assert.Contains("Open URL: https://www.facebook.com/examplestudio", Output());
        click.Stop();
        Do("click aboutus game2Clicked");
        Assert.False(click.isPlaying);
        Assert.Contains("army.cargo.truck.transport", Output());
        Do("click Menus AboutUsOff");
        Assert.False(Active("aboutus"));
    }

    [Fact]
    public void RateUsDialogAnswers()
    {
        Do("click Menus rateUSButton");
        Assert.True(Active("RateusDialoge"));
        Do("click RateusDialoge RateUsClicked");
        Assert.False(Active("RateusDialoge"));
        Assert.Contains("Open URL: https://store.example/details?id=army.transport", Output());

        // NotNow leaves RateUs at 0, while Never saves it as 1.
        Do("click Menus rateUSButton", "click RateusDialoge NotNowClicked");
        Assert.False(Active("RateusDialoge"));
        Assert.Equal(0, PlayerPrefs.GetInt("RateUs"));
        Do("click Menus rateUSButton", "click RateusDialoge NeverClicked");
        Assert.False(Active("RateusDialoge"));
        Assert.Equal(1, PlayerPrefs.GetInt("RateUs"));
    }

    [Fact]
    public void PurchasesAnswerUnpaidAndGrantTheAskedProductsWhenPaid()
    {
        // Pressing the purchase buttons alone grants nothing. The button stays, and both
        // preferences keep their defaults.
        Do("click Menus RemoveAdsButtonPressed", "click Menus UnlockAllButtonPressed");
        Assert.True(Active("RemoveAdsButton"));
        Assert.Equal(0, PlayerPrefs.GetInt("RemoveAds"));
        Assert.Equal(1, PlayerPrefs.GetInt("unlockLevel", 1));

        Do("click Menus playButton");
        // Each "Purchase asked: <id>" line is answered with PurchaseSuccessful for that id, which
        // acts as a paid purchase. All levels then open and both buttons hide, even after Restart.
        foreach (Match asked in Regex.Matches(Output(), "Purchase asked: (\\S+)"))
        {
            Get<Menus_Script_Handler>("Menus").PurchaseSuccessful(asked.Groups[1].Value);
        }
        Assert.False(Active("unlockAllButton"));
        Assert.All(Enumerable.Range(1, 15), i => Assert.True(Get<Button>("Level" + i).interactable));
        Assert.False(Active("RemoveAdsButton"));
        Restart();
        Assert.False(Active("RemoveAdsButton"));
    }

    [Fact]
    public void RewardedVideoPlaysTheLevel()
    {
        // With a ready video, level 9 is saved, Level1 loads and the static watch-video flag is
        // set.
        Do("click Menus WatchVideoClicked 9", "wait 0.02");
        Assert.Equal("Level1", Application.loadedLevelName);
        Assert.Equal(9, PlayerPrefs.GetInt("Selected_level"));
        Assert.True(GameConstants.isWatchVideoPlayLevel);
    }

    [Fact]
    public void RewardedVideoNeedsAReadyVideoAndAnEnabledMenu()
    {
        // Without a ready video the not-available notice shows at 1.48 seconds and is gone by
        // 1.50.
        ConsoliAds.Instance.rewardedVideoReady = false;
        Do("click Menus WatchVideoClicked 9", "wait 1.48");
        Assert.True(Active("videoNotAvailable"));
        Do("wait 0.02");
        Assert.False(Active("videoNotAvailable"));

        ConsoliAds.Instance.rewardedVideoReady = true;
        // With the menu component disabled, a ready video still loads nothing, so Main_Menu stays
        // after 0.1 seconds.
        Get<Menus_Script_Handler>("Menus").enabled = false;
        Do("click Menus WatchVideoClicked 9", "wait 0.1");
        Assert.Equal("Main_Menu", Application.loadedLevelName);
    }

    [Fact]
    public void BackKeyShowsTheExitAdOnTheMainScreenOnly()
    {
        // Escape on the level list logs no exit ad. Once back on the main screen it does.
        Do("click Menus playButton", "key Escape");
        Assert.DoesNotContain("Ad: exit", Output());
        Do("click Menus backButton", "key Escape");
        Assert.Contains("Ad: exit", Output());
    }

    [Fact]
    public void PrivacyPolicyOpensItsAddress()
    {
        // The policy button logs an "Open URL" line for its address.
        Do("click Menus PolicyButton");
        Assert.Contains("Open URL: http://studio.example/privacy/", Output());
    }
}
