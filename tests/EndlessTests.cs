/*
 * Drives the endless zombie mode through the text commands that Run sends to the player, then
 * checks scene objects, PlayerPrefs and printed output. Every test starts a run through Endless,
 * and the waits are timed around spawning and movement, so a change to spawn intervals or zombie
 * speed shows up here as wrong counts or positions.
 */
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class EndlessTests : PlayerTest
    {
        static GameObject[] Zombies => GameObject.FindGameObjectsWithTag("zombie");

        /// <summary>
        /// The AR pref is written before the load so the scene sees it; the static count is zeroed
        /// because the first test raises it to 30, and a later Endless call in the same test must
        /// not inherit that value.
        /// </summary>
        void Endless(string scene = "EndlessWithoutAR", string ar = "OFF")
        {
            PlayerPrefs.SetString("AR", ar);
            ZombieController.allCharacterCount = 0;
            Run("load " + scene);
        }

        [Fact]
        public void WavesSendOneWalkingZombieAtATimeUnlessHeld()
        {
            Endless();
            // The first zombie appears between 1.9 and 2.1 seconds after the load, under
            // ARZombieGen.
            Run("wait 1.9");
            Assert.Empty(Zombies);
            Run("wait 0.2");
            var first = Assert.Single(Zombies);
            Assert.Equal("ARZombieGen", first.transform.parent.name);
            Assert.Equal("Patlu zombie(Clone)", first.name);
            Assert.NotEqual(20, first.transform.position.x);
            float z = first.transform.position.z;
            Run("wait 3");
            Assert.Equal(2, Zombies.Length);
            // Over those 3 seconds the first zombie's z drops by 9, that is 3 units a second,
            // compared to one decimal place.
            Assert.Equal(z - 9, first.transform.position.z, 1);
            // A count of 30 changes which zombie prefabs spawn, as the name check after the resume
            // shows; while paused for 6 seconds nothing spawns and the first zombie stays where it
            // was.
            ZombieController.allCharacterCount = 30;
            Vector3 at = first.transform.position;
            Run("click PauseClick", "wait 6");
            Assert.Equal(2, Zombies.Length);
            Assert.Equal(at, first.transform.position);
            Run("click ResumeClick", "wait 6.1");
            Assert.Equal(5, Zombies.Length);
            Assert.Contains(Zombies, zombie => zombie.name != "Patlu zombie(Clone)");

            Endless();
            // A failed ARTarget holds the generator, so nothing spawns in 5 seconds.
            GameObject.Find("ARTarget").GetComponent<ARTargetPoint>().isfailed = true;
            Run("wait 5");
            Assert.Empty(Zombies);

            Endless("EndlessWithAR", "ON");
            // In the AR scene nothing spawns until the image target is found; once it is lost, the
            // zombie already out is kept and no new one comes.
            Run("wait 5");
            Assert.Empty(Zombies);
            Run("track found", "wait 0.1");
            Assert.Single(Zombies);
            Run("track lost", "wait 5");
            Assert.Single(Zombies);
        }

        [Fact]
        public void AZombieAtTheTargetEndsTheRunOnce()
        {
            // Stored before the load, so the HUD reads 7; the run scores 0, so after the loss the
            // high score is still 7.
            PlayerPrefs.SetInt("High Score", 7);
            Endless();
            string screen = Run("wait 1", "show");
            Assert.Contains("HiScore: \"7\"", screen);
            Assert.Contains("ZombieCountText: \"0\"", screen);
            Assert.Null(GameObject.Find("Transparent"));
            // By 16 seconds after the load a zombie has reached Target, failing the run; TryAgain
            // rises to y 0.2, ZombieGen and Shotgun are gone, and after the retry TryAgain is back
            // at y 10.
            Run("wait 15");
            Assert.True(GameObject.Find("Target").GetComponent<TargetPoint>().isfailed);
            Assert.Equal(0.2f, GameObject.Find("TryAgain").transform.position.y, 3);
            Assert.Equal(("0", "7"), (Find<UILabel>("Score").text, Find<UILabel>("HighScore").text));
            Assert.Null(GameObject.Find("ZombieGen"));
            Assert.Null(GameObject.Find("Shotgun"));
            Assert.NotNull(GameObject.Find("Transparent"));
            Assert.Contains("PauseClick does not respond", Run("click PauseClick"));
            Run("click RetryClick", "wait 0.1");
            Assert.Equal(10, GameObject.Find("TryAgain").transform.position.y);
            Assert.Equal(7, PlayerPrefs.GetInt("High Score"));
        }

        [Fact]
        public void BombsAndTheShotgunLastWhileTheirCountsLast()
        {
            Endless();
            // The first zombie spawns near 2 seconds, so at 4 seconds Zombies[0] exists.
            Run("wait 4");
            Run("click Bomb_BtnClick");
            Vector3 zombie = Zombies[0].transform.position;
            // The bomb is dropped one unit short of the zombie on z, the way it walks; it kills
            // the zombie and is used up.
            Run("drag Bomb(Clone) " + zombie.x.ToString(CultureInfo.InvariantCulture) + " " + (zombie.z - 1).ToString(CultureInfo.InvariantCulture), "wait 0.1");
            Assert.Empty(Zombies);
            Assert.Empty(PlayerLoop.SceneComponents<BombDrag>());
            // Three more clicks leave only two bombs in the scene.
            Run("click Bomb_BtnClick", "click Bomb_BtnClick", "click Bomb_BtnClick");
            Assert.Equal(2, PlayerLoop.SceneComponents<BombDrag>().Count());

            // A shotgun tap shows Electric for under 1.1 seconds and lowers FireCount; the bombs
            // are not touched.
            Run("tap Shotgun");
            Assert.NotNull(GameObject.Find("Electric"));
            Assert.Equal("2", Find<TextMesh>("FireCount").text);
            Run("wait 1.1");
            Assert.Null(GameObject.Find("Electric"));
            Assert.Equal(2, PlayerLoop.SceneComponents<BombDrag>().Count());
            // Once FireCount reaches 0, a further tap shows no Electric.
            Run("tap Shotgun", "tap Shotgun", "tap Shotgun", "tap Shotgun", "wait 1.1", "tap Shotgun");
            Assert.Null(GameObject.Find("Electric"));
            Assert.Equal("0", Find<TextMesh>("FireCount").text);
        }

        [Fact]
        public void BackToMainLeavesTheEndlessScene()
        {
            Endless();
            Run("key Escape", "wait 0.1");
            Assert.Equal("AR_ModeSelect", Scene);
            Endless();
            Run("click BackToMainPage", "wait 0.1");
            Assert.Equal("MainPage_New", Scene);
        }

        [Fact]
        public void MusicFollowsTheSoundSettingWhileTheWindmillTurnsAndTheSkyScrolls()
        {
            Endless();
            Assert.Contains("Music: playing\n", Run("wait 1", "show").Replace("\r", ""));
            var music = Find<AudioSource>("Music");
            // A sound pref of 1 mutes the music and 0 unmutes it, each within 0.1 seconds, so the
            // music follows the pref while it plays.
            PlayerPrefs.SetInt("sound", 1);
            Assert.Contains("Music: playing, muted", Run("wait 0.1", "show"));
            Assert.True(music.mute);
            PlayerPrefs.SetInt("sound", 0);
            Run("wait 0.1");
            Assert.False(music.mute);
            Vector3 forward = GameObject.Find("Windmill").transform.forward;
            Vector2 offset = Find<MeshRenderer>("Sky").material.GetTextureOffset("_MainTex");
            Run("wait 1");
            Vector3 turned = GameObject.Find("Windmill").transform.forward;
            // In one second the windmill's forward turns 90 degrees about y, and the sky texture's
            // x offset grows by 0.5.
            Assert.Equal(0f, Vector3.Distance(Quaternion.Euler(0, 90, 0) * forward, turned), 2);
            Assert.Equal(offset.x + 0.5f, Find<MeshRenderer>("Sky").material.GetTextureOffset("_MainTex").x, 3);
        }

        [Fact]
        public void FacebookMenusShowTheSdkAnswers()
        {
            string printed = Run("load AppEvents", "gui Log FB App Event", "show");
            Assert.Contains("facebook: app event UnlockedAchievement Description=Clicked 'Log AppEvent' button", printed);
            Assert.Contains("status \"Logged FB.AppEvent\"", printed);
            printed = Run("load AccessTokenMenu", "gui Refresh Access Token", "show");
            Assert.Contains("status \"Error: no access token: no user is signed in\"", printed);
            printed = Run("load AppLinks", "show", "gui Fetch Deferred App Link", "show");
            Assert.Contains("[button] \"Fetch Deferred App Link\"", printed);
            Assert.Contains("facebook log: Success: {\"url\":\"\"}", printed);
        }
    }
}
