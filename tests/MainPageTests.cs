/*
 * Checks the main page: which scene each button loads, that the settings and exit popups open
 * within 1.2 seconds, block the buttons behind them and close within 1.5, that the toggles keep
 * their state in PlayerPrefs, and which store address the Like button opens.
 */
using UnityEngine;
using Xunit;

namespace Tests
{
    public class MainPageTests : PlayerTest
    {
        [Fact]
        public void PlayLoadsTheModePage()
        {
            Run("click PlayClick", "wait 0.1");
            Assert.Equal("AR_ModeSelect", Scene);
        }

        [Theory]
        [InlineData("IntroZombieHelpClick", "IntroduceZombie")]
        [InlineData("AboutBtnClick", "About")]
        public void PageButtonsLoadTheirScenes(string button, string scene)
        {
            Run("click " + button, "wait 0.1");
            Assert.Equal(scene, Scene);
        }

        [Fact]
        public void TogglesFlipTheirSpriteAndPrefAndAReloadShowsTheSavedState()
        {
            // Before the settings popup has opened, the Sound toggle does not respond.
            Assert.Contains("Sound does not respond", Run("click Sound"));
            string printed = Run("click SettingBtnClick", "wait 1.2", "click Sound", "click Music", "click Vibration");
            Assert.Contains("Sound: sprite sound_off", printed);
            Assert.Contains("Music: sprite music_off", printed);
            Assert.Contains("Vibration: sprite vibration off", printed);
            // Each toggle stores 1 when switched off; reloading the page reads the prefs back into
            // the sprites, and a further click stores 0 again.
            Assert.Equal(1, PlayerPrefs.GetInt("sound"));
            Assert.Equal(1, PlayerPrefs.GetInt("music"));
            Assert.Equal(1, PlayerPrefs.GetInt("vibration"));
            Run("load MainPage_New", "wait 0.1");
            Assert.Equal("sound_off", Find<UISprite>("Sound").spriteName);
            Assert.Equal("vibration off", Find<UISprite>("Vibration").spriteName);
            Run("click SettingBtnClick", "wait 1.2", "click Sound");
            Assert.Equal(0, PlayerPrefs.GetInt("sound"));
            Assert.Equal("sound_on", Find<UISprite>("Sound").spriteName);
        }

        [Fact]
        public void SettingsPopupOpensAndClosesAndBlocksTheOtherButtons()
        {
            Run("click SettingBtnClick", "wait 1.2");
            Assert.Equal(Vector3.one, GameObject.Find("SettingPopUp").transform.localScale);
            // With the popup open these buttons do nothing: the scene stays the same and no
            // address is opened.
            string printed = Run("click PlayClick", "click AboutBtnClick", "click PrivacyPolicy", "wait 0.1");
            Assert.Equal("MainPage_New", Scene);
            Assert.DoesNotContain("open URL", printed);
            Run("click SettingBack", "wait 1.5");
            Assert.Equal(Vector3.zero, GameObject.Find("SettingPopUp").transform.localScale);
            Run("click PlayClick", "wait 0.1");
            Assert.Equal("AR_ModeSelect", Scene);
        }

        [Fact]
        public void EscapeOpensTheExitPopupNoClosesItAndYesQuits()
        {
            Run("key Escape", "wait 1.2");
            Assert.Equal(Vector3.one, GameObject.Find("ExitPopUp").transform.localScale);
            Run("click No", "wait 1.2");
            Assert.Equal(Vector3.zero, GameObject.Find("ExitPopUp").transform.localScale);
            // Closing the exit popup brings the main buttons back to full scale.
            Assert.Equal(Vector3.one, GameObject.Find("PlayClick").transform.localScale);
            Run("key Escape", "wait 1.2");
            Assert.Equal(Vector3.one, GameObject.Find("ExitPopUp").transform.localScale);
            Assert.Contains("application quit", Run("click Yes"));
            Assert.True(PlayerLoop.QuitRequested);
        }

        [Fact]
        public void LinksOpenTheAddressThatTheAccountChooses()
        {
            Assert.Contains("open URL https://play.google.com/store/search?q=cyratix&hl=en", Run("click MoreGames"));
            Assert.Contains("open URL https://sites.google.com/site/belredor", Run("click PrivacyPolicy"));
            Assert.Contains("open URL https://play.google.com/store/apps/details?id=" + Application.identifier, Run("click ExitBtnClick", "wait 1.2", "click Like"));
            // AccountName is changed on the live component and the next Like click follows it, so
            // the address is chosen at click time, not when the page loads.
            GameObject.Find("MainPage").GetComponent<MainPageScript>().AccountName = MainPageScript.AccountValue.amazon;
            Assert.Contains("open URL https://www.amazon.com/", Run("wait 1.2", "click ExitBtnClick", "wait 1.2", "click Like"));
        }
    }
}
