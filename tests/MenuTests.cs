/*
 * Tests for the main menu scene and the in-game menu: the ad calls made on opening, Escape opening
 * the exit menu, quitting, links, pausing, the rate-us panel and scene changes. The ads class
 * records each call as text in calls, and the tests compare that list in order.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests
{
    [Fact]
    public void MainMenuSetsUpAdsAndHandlesItsButtons()
    {
        Game.Reset();
        var menu = Game.Open<ManinMenuScript>("MainMenu");
        Assert.False(menu.exitMenu.activeSelf);
        Assert.False(menu.loadingScreen.activeSelf);
        Assert.True(menu.removeads.activeSelf);
        // Opening the main menu should record banner setup and then the loading of both
        // interstitials, in that order.
        Assert.Equal(new[] { "initBanner banner BOTTOM_CENTER", "loadAd interstitialOnStart", "loadAd interstitialOnGpEnd" }, MoPubAds.calls);

        // Releasing Escape and then running a frame should open the exit menu and show the start
        // interstitial.
        Engine.ReleaseKey(KeyCode.Escape);
        Engine.RunFrame(0.02f);
        Assert.True(menu.exitMenu.activeSelf);
        Assert.Equal("showAd interstitialOnStart", MoPubAds.calls.Last());

        // timeScale is set to 0 first so that notExit can be seen restoring it to 1.
        Time.timeScale = 0;
        menu.notExit();
        Assert.False(menu.exitMenu.activeSelf);
        Assert.Equal(1, Time.timeScale);
        menu.yesExit();
        Assert.True(Application.quit);
        menu.moreGames();
        Assert.StartsWith("market://", Application.openedURL);
        menu.playGame();
        Assert.True(menu.loadingScreen.activeSelf);
        Assert.Equal("vehicleSelection", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void RemovedAdsHideTheButtonAndTheInterstitial()
    {
        Game.Reset();
        var menu = Game.Open<ManinMenuScript>("MainMenu");
        // Ads are removed after opening and the log is cleared. The next frame should then hide
        // the remove-ads button and open the exit menu without making any ad call.
        PlayerPrefs.SetInt(MoPubAds._RemoveAdPrefs, 1);
        MoPubAds.calls.Clear();
        Engine.ReleaseKey(KeyCode.Escape);
        Engine.RunFrame(0.02f);
        Assert.False(menu.removeads.activeSelf);
        Assert.True(menu.exitMenu.activeSelf);
        Assert.Empty(MoPubAds.calls);
    }

    [Fact]
    public void InGameMenuPausesRatesAndLeaves()
    {
        var city = Game.City();
        var menu = city.menu;
        Assert.True(menu.satrtObjective.activeSelf);
        Assert.False(menu.pauseMenu.activeSelf);
        Assert.Contains("hideBanner", MoPubAds.calls);

        menu.startPause();
        Assert.True(menu.pauseMenu.activeSelf);
        Assert.Equal(0, Time.timeScale);
        menu.resumePause();
        Assert.False(menu.pauseMenu.activeSelf);
        Assert.Equal(1, Time.timeScale);
        // timeScale is set to 0 so that startObjectiveOk can be seen restoring it. It should also
        // play the button clip.
        Time.timeScale = 0;
        menu.startObjectiveOk();
        Assert.False(menu.satrtObjective.activeSelf);
        Assert.Equal(1, Time.timeScale);
        Assert.True(Game.Plays(city.audio.GetComponent<AudioSource>(), city.audio.buttonAudioClip));

        menu.rateUsPanel.SetActive(true);
        menu.cancelRateUs();
        Assert.False(menu.rateUsPanel.activeSelf);
        menu.rateUsPanel.SetActive(true);
        // Feedback should open a mail link without marking the game rated; only rateUSButton
        // should save rateus as 1.
        menu.feedBackButton();
        Assert.False(menu.rateUsPanel.activeSelf);
        Assert.StartsWith("mailto:", Application.openedURL);
        Assert.Equal(0, PlayerPrefs.GetInt("rateus"));
        menu.rateUsPanel.SetActive(true);
        menu.rateUSButton();
        Assert.False(menu.rateUsPanel.activeSelf);
        Assert.StartsWith("market://", Application.openedURL);
        Assert.Equal(1, PlayerPrefs.GetInt("rateus"));

        menu.yesExit();
        Assert.True(Application.quit);
        menu.restart();
        Assert.Equal("GamePlay", SceneManager.GetActiveScene().name);
        ((City)Scenes.Build()).menu.mainMenu();
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
        Assert.Equal(new[] { "showBanner", "showAd interstitialOnGpEnd" }, MoPubAds.calls.TakeLast(2));
    }
}
