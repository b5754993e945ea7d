/*
 * Walks the menu pages (the older main page and level list, the mode page with its AR slider, the
 * level page, the help and how-to-play pages, the zombie cards, the chest and the end-of-game
 * page) through Run commands, checking scenes, PlayerPrefs and object states after timed waits.
 * Several tests set a pref just before the action that reads it, which pins down when each page
 * reads its prefs.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class MenuTests : PlayerTest
    {
        static Vector3 Scale(string name) => GameObject.Find(name).transform.localScale;

        [Fact]
        public void OlderMainPagePopupsTogglesPlayAndExit()
        {
            // On the older page the popups open to a scale of 0.4, not 1, and hide Play while
            // open.
            Run("load MainPage", "tap Setting", "wait 1.2");
            Assert.Equal(new Vector3(0.4f, 0.4f, 0), Scale("SettingPopUp"));
            Assert.Equal(Vector3.zero, Scale("Play"));
            Run("tap SoundToggle");
            // The first SoundToggle tap stores 1 for both sound and music; a second SoundToggle
            // tap and a MusicToggle tap then leave sound at 0 and music at 1.
            Assert.Equal((1, 1), (PlayerPrefs.GetInt("sound"), PlayerPrefs.GetInt("music")));
            Assert.Equal("sound_off", Find<SpriteRenderer>("SoundToggle").sprite.name);
            Run("tap SoundToggle", "tap MusicToggle");
            Assert.Equal((0, 1), (PlayerPrefs.GetInt("sound"), PlayerPrefs.GetInt("music")));
            Run("tap Back", "wait 1.5");
            Assert.Equal(Vector3.zero, Scale("SettingPopUp"));
            Assert.Equal(Vector3.one, Scale("Play"));
            Run("tap Exit", "wait 1.2", "tap NoButton", "wait 1.5");
            Assert.Equal(Vector3.zero, Scale("ExitPopUp"));
            Assert.Equal(Vector3.one, Scale("Exit"));
            Run("tap Play", "wait 0.1");
            Assert.Equal("AR_ModeSelect", Scene);
            Run("load MainPage", "key Escape", "wait 1.2");
            Assert.Equal(new Vector3(0.4f, 0.4f, 0), Scale("ExitPopUp"));
            Assert.Contains("application quit", Run("tap YesButton"));
        }

        [Fact]
        public void ModePageButtonsLoadTheirPagesBehindTheLoadingCover()
        {
            Run("load AR_ModeSelect");
            Assert.Contains("open URL http://www.zombiegame.example/images/zombieposter.jpg", Run("click DownloadImageClick"));
            Run("click Mode1_Levels");
            // The loading cover's button is drawn before the scene changes; the change comes only
            // with the 0.1 second wait.
            Assert.Contains("Loading...", GUI.LastButtons);
            Run("wait 0.1");
            Assert.Equal("LevelPage", Scene);
            foreach (var (command, ar, scene) in new[] {
                ("click Mode2_Endless", "OFF", "EndlessWithoutAR"), ("click Mode2_Endless", "ON", "EndlessWithAR"),
                ("click HowToPlayAR_Click", "ON", "AR_HowToPlay"), ("click BackToMainPage", "OFF", "MainPage_New"), ("key Escape", "OFF", "MainPage_New") })
            {
                Run("load AR_ModeSelect");
                // The AR pref is written after the page has loaded, so these buttons must read it
                // when clicked; the endless button picks the AR or non-AR scene from it.
                PlayerPrefs.SetString("AR", ar);
                Run(command, "wait 0.1");
                Assert.Equal(scene, Scene);
            }
        }

        [Fact]
        public void SliderSwitchesArAndALaterVisitShowsTheSavedChoice()
        {
            Run("load AR_ModeSelect", "wait 0.1");
            // A first visit reads AR as OFF and hides the how-to-play button, which appears once
            // AR is switched on.
            Assert.Equal("OFF", PlayerPrefs.GetString("AR"));
            Assert.Null(GameObject.Find("HowToPlayAR_Click"));
            Run("click ClickOff");
            Assert.Equal("ON", PlayerPrefs.GetString("AR"));
            // Switching AR on moves the slider to x -60, and a later load of the page puts it
            // there again from the saved pref.
            Assert.Equal(-60, GameObject.Find("Slider").transform.localPosition.x);
            Assert.NotNull(GameObject.Find("HowToPlayAR_Click"));
            Run("click ClickOn");
            Assert.Equal("OFF", PlayerPrefs.GetString("AR"));
            Run("click ClickOff", "load AR_ModeSelect", "wait 0.1");
            Assert.Equal(-60, GameObject.Find("Slider").transform.localPosition.x);
            Assert.NotNull(GameObject.Find("ClickOn"));
        }

        [Fact]
        public void TaggedModeSpritesPickTheModeAndTheMission()
        {
            Run("load AR_ModeSelect", "tap mode1", "wait 0.1");
            // The non-AR mission sprite opens HelpScene with helpmode 1; the AR one loads the
            // scene named by MissionNo, here 3.
            Assert.Equal(("HelpScene", "OFF", 1), (Scene, PlayerPrefs.GetString("AR"), PlayerPrefs.GetInt("helpmode")));
            PlayerPrefs.SetInt("MissionNo", 3);
            Run("load AR_ModeSelect", "tap Mode1WithAR", "wait 0.1");
            Assert.Equal(("3", "ON"), (Scene, PlayerPrefs.GetString("AR")));
            Run("load AR_ModeSelect", "tap mode2", "wait 0.1");
            Assert.Equal("EndlessWithoutAR", Scene);
            Run("load AR_ModeSelect", "tap Mode2WithAR", "wait 0.1");
            Assert.Equal("EndlessWithAR", Scene);
            Run("load AR_ModeSelect", "click Mode1", "wait 0.1");
            Assert.Equal("LevelPage", Scene);
        }

        [Fact]
        public void LevelPageShowsProgressAndLoadsUnlockedLevels()
        {
            PlayerPrefs.SetInt("open_level", 5);
            Run("load LevelPage", "wait 0.1");
            var grid = GameObject.Find("LevelGrid").transform;
            // Levels are the grid's children in order, so level n is child n - 1, and its fourth
            // child holds the status sprite; with open_level 5, level 4 shows done, level 5 shows
            // play, and level 6 (child 5) is disabled.
            UISprite Status(int level) => grid.GetChild(level - 1).GetChild(3).GetComponent<UISprite>();
            Assert.Equal("right sign", Status(4).spriteName);
            Assert.Equal("play", Status(5).spriteName);
            Assert.False(grid.GetChild(5).GetComponent<UIButton>().enabled);
            Assert.Equal("Too Furious", grid.GetChild(7).GetChild(1).GetComponent<UILabel>().text);
            Assert.Equal(0.18f, Find<UIScrollBar>("ScrollBar").value, 3);
            // A locked level does not respond; level 3 goes through HelpScene while level 4 loads
            // its own scene, and both store the level number.
            Assert.Contains("6 does not respond", Run("click 6"));
            Run("click 3", "wait 0.1");
            Assert.Equal(("HelpScene", 3), (Scene, PlayerPrefs.GetInt("Level")));
            Run("load LevelPage", "click 4", "wait 0.1");
            Assert.Equal(("4", 4), (Scene, PlayerPrefs.GetInt("Level")));
            Run("load LevelPage", "click BackToModePage", "wait 0.1");
            Assert.Equal("AR_ModeSelect", Scene);
        }

        [Fact]
        public void OlderLevelListAsksForLevelScenesAndGoesBackToTheOlderMenu()
        {
            Run("load OldLevels");
            // The click stores Level 7 even though no Level7 scene is in the build settings, so
            // the load only prints a message and returns null.
            Assert.Contains("Scene 'Level7' couldn't be loaded", Run("click 7"));
            Assert.Equal(7, PlayerPrefs.GetInt("Level"));
            Run("click back", "wait 0.1");
            Assert.Equal("MainPage", Scene);
            Run("load OldLevels", "key Escape", "wait 0.1");
            Assert.Equal("MainPage", Scene);
            Run("load LevelPage", "key Escape", "wait 0.1");
            // Escape does nothing on the newer level page.
            Assert.Equal("LevelPage", Scene);
        }

        /// <summary>
        /// Relies on GameObject.Find returning null for inactive objects, as it does in Unity.
        /// </summary>
        static bool Active(string name) => GameObject.Find(name) != null;

        [Fact]
        public void HelpSceneShowsItsTextsThenLoadsTheSavedLevel()
        {
            PlayerPrefs.SetInt("Level", 2);
            // Text1 appears between 1.5 and 1.7 seconds and Text2 between 9.5 and 9.7; by 16.8
            // seconds the saved level's scene "2" has loaded.
            Run("load HelpScene", "wait 1.5");
            Assert.False(Active("Text1"));
            Run("wait 0.2");
            Assert.True(Active("Text1"));
            Run("wait 7.8");
            Assert.False(Active("Text2"));
            Run("wait 0.2");
            Assert.True(Active("Text2"));
            Run("wait 7.1");
            Assert.Equal("2", Scene);
            // NextText skips to the second text, and skip loads the level at once.
            Run("load HelpScene", "wait 2", "click NextText");
            Assert.True(Active("Text2"));
            Run("click skip", "wait 0.1");
            Assert.Equal("2", Scene);
        }

        [Fact]
        public void HowToPlayTypesItsStepsAndLinksThePoster()
        {
            Run("load AR_HowToPlay", "wait 0.1");
            // The typing sound is the second child of Sounds; counting the first 0.1 second wait,
            // the link label is filled by 15.1 seconds, StepsText shows between 15.1 and 20.1, and
            // typing is still heard at 20.1 but has stopped by 25.1.
            var typing = GameObject.Find("Sounds").transform.GetChild(1).GetComponent<AudioSource>();
            Assert.True(Active("StepsToPlay"));
            Assert.True(typing.isPlaying);
            Assert.False(Active("LinkText"));
            Run("wait 15");
            Assert.Equal("(http://www.poster-download.example/images/zombieposter.jpg)", Find<UILabel>("LinkText").text);
            Assert.False(Active("StepsText"));
            Run("wait 5");
            Assert.True(Active("StepsText"));
            Assert.True(typing.isPlaying);
            Run("wait 5");
            Assert.False(typing.isPlaying);
            Assert.Contains("open URL http://www.poster-download.example/images/zombieposter.jpg", Run("click DownloadImageClick"));
            Run("click BackToModePage", "wait 0.1");
            Assert.Equal("AR_ModeSelect", Scene);
            Run("load AR_HowToPlay", "key Escape", "wait 0.1");
            Assert.Equal("AR_ModeSelect", Scene);
        }

        [Fact]
        public void ZombieIntroductionFillsTheSevenCards()
        {
            string screen = Run("load IntroduceZombie", "show");
            var cards = GameObject.Find("Cards").transform;
            Assert.Equal(7, cards.childCount);
            // The last card is child 6; under its first child, child 0 holds the sprite and child
            // 1 the name label.
            Assert.Equal("Killer Zombie", cards.GetChild(6).GetChild(0).GetChild(1).GetComponent<UILabel>().text);
            Assert.Equal("2", cards.GetChild(6).GetChild(0).GetChild(0).GetComponent<UISprite>().spriteName);
            Assert.Contains("\"Health - 10  \\nNo of Hits needed - 2 \\nDamage - 10\"", screen);
        }

        [Fact]
        public void ChestOpensThreeDifferentCardsOnTheThirdTapAndPaysTheirRewards()
        {
            string printed = Run("load ChestBox", "tap Chest", "tap Chest");
            // Splitting on vibrate gives one more piece than there are matches, so this counts two
            // vibrations for two taps; Back stays hidden until the third tap opens the chest.
            Assert.Equal(2, printed.Split("vibrate").Length - 1);
            Assert.False(Find<UISprite>("Back").enabled);
            Run("tap Chest");
            Assert.Equal("chest box open", Find<SpriteRenderer>("Chest").sprite.name);
            Assert.True(Find<UISprite>("Back").enabled);
            // Totals are read right after opening; one card shows after 0.1 seconds, three
            // distinct ones after 2.1, and by then the rewards have changed the totals.
            var totals = (PlayerPrefs.GetInt("TotalCoins"), PlayerPrefs.GetInt("TotalBomb"), PlayerPrefs.GetInt("TotalFrizzier"));
            Run("wait 0.1");
            Assert.Single(Cards());
            Run("wait 2");
            var cards = Cards();
            Assert.Equal(3, cards.Length);
            Assert.Equal(3, cards.Distinct().Count());
            Assert.NotEqual(totals, (PlayerPrefs.GetInt("TotalCoins"), PlayerPrefs.GetInt("TotalBomb"), PlayerPrefs.GetInt("TotalFrizzier")));
            Vector3 at = GameObject.Find("Chest").transform.position;
            // A tap after opening still vibrates and the chest is back in place after 0.5 seconds;
            // the next tap does not vibrate, and the cards stay at three.
            Assert.Contains("vibrate", Run("tap Chest", "wait 0.5"));
            Assert.Equal(at, GameObject.Find("Chest").transform.position);
            Assert.DoesNotContain("vibrate", Run("tap Chest"));
            Assert.Equal(3, Cards().Length);
            // SelectMany is lazy, so the three chest runs happen only when Assert.Contains
            // enumerates drawn, each reading its cards right after its own wait; together they
            // must draw Card1 at least once.
            var drawn = Enumerable.Range(0, 3).SelectMany(_ => { Run("load ChestBox", "tap Chest", "tap Chest", "tap Chest", "wait 2.2"); return Cards(); });
            Assert.Contains("Card1(Clone)", drawn);
            PlayerPrefs.SetInt("vibration", 1);
            // With the vibration pref at 1, a tap no longer vibrates.
            Assert.DoesNotContain("vibrate", Run("load ChestBox", "tap Chest"));
        }

        static string[] Cards() => PlayerLoop.SceneComponents<SpriteRenderer>().Where(r => r.name.StartsWith("Card")).Select(r => r.name).ToArray();

        [Fact]
        public void HomeLevelPageAndBackButtonsLeaveTheirPages()
        {
            Run("load CongoScene", "click HomeClick", "wait 0.1");
            Assert.Equal("MainPage_New", Scene);
            Run("load CongoScene", "click LevelpageClick", "wait 0.1");
            Assert.Equal("LevelPage", Scene);
            PlayerPrefs.SetInt("open_level", 20);
            // With open_level at 20 the level page button keeps the congratulations page, whose
            // Congratulations object has EqualPerScript.
            Run("load CongoScene", "click LevelpageClick", "wait 0.1");
            Assert.Equal("CongoScene", Scene);
            Assert.NotNull(GameObject.Find("Congratulations").GetComponent<EqualPerScript>());
            Run("key Escape", "wait 0.1");
            Assert.Equal("AR_ModeSelect", Scene);
            Run("load About", "click BackToMainPage", "wait 0.1");
            Assert.Equal("MainPage_New", Scene);
        }
    }
}
