/*
 * Checks the rules of a running mission by driving it with Run commands and reading the game's
 * statics, PlayerPrefs and objects: the introduction and objectives, zombie waves, fights between
 * zombies and humans, trains and fire trains, the timer, and the ways a mission is won or lost.
 * Each test opens a mission through Mission and usually waits Started for the introduction to end;
 * several load more missions within one test, relying on Mission to reset the statics it names.
 * Zombies are placed by hand with Zombie, and values such as totalZombieValue or a health label
 * are overwritten to reach an outcome quickly. The last tests follow the complete and fail panel
 * buttons to the scenes they open.
 */
using System.Linq;
using UnityEngine;
using Vuforia;
using Xunit;

namespace Tests
{
    public class MissionTests : MissionTest
    {
        [Fact]
        public void ObjectivesShowAfterTheIntroductionThenTheGameStarts()
        {
            // Half a second in, pause is refused and the game has not started; by 2.5 seconds the
            // objectives panel is at full scale, by 6.5 the game starts with the pause collider
            // enabled, and a second later the panel is shrunk to zero.
            Mission(2);
            Assert.Contains("PauseBtn does not respond", Run("wait 0.5", "click PauseBtn"));
            Assert.False(Manager.isStartGame);
            Assert.Equal("Blood Sucker is Coming...,10% Stronger than Tinnies ", Text("IntroText"));
            Run("wait 2");
            Assert.Equal(Vector3.one, GameObject.Find("TaskAssign").transform.localScale);
            Assert.Equal(("Kill 30 Tiny Zombies", "Kill 30 Blood Sucker"), (Text("TaskText1"), Text("TaskText2")));
            Run("wait 4");
            Assert.True(Manager.isStartGame);
            Assert.True(Find<BoxCollider>("PauseBtn").enabled);
            Run("wait 1");
            Assert.Equal(Vector3.zero, GameObject.Find("TaskAssign").transform.localScale);
        }

        [Fact]
        public void WavesSendBatchesOfTheTypesThatAreLeft()
        {
            // Mission 2 starts with 2 zombies and sends 2 more 8 seconds later, all Patlu or
            // female, with 76 of those two types still to spawn.
            Mission(2);
            Run(Started);
            Assert.Equal(2, Zombies);
            Run("wait 8");
            Assert.Equal(4, Zombies);
            var spawner = Find<SpawnZombies>("SpawnZombies");
            Assert.Equal(76, spawner.Patlu_No + spawner.Female_No);
            Assert.All(GameObject.FindGameObjectsWithTag("zombie"), z => Assert.Contains(z.name, new[] { "Patlu zombie(Clone)", "female zombie(Clone)" }));
            // With one Patlu left, the next wave spends it and Patlu_No then stays at 0 on later
            // waves.
            spawner.Patlu_No = 1;
            Run("wait 8");
            Assert.Equal(0, spawner.Patlu_No);
            Run("wait 8");
            Assert.Equal(0, spawner.Patlu_No);

            // In AR no zombie spawns until the target is found, and the ones that do are parented
            // under ImageTarget.
            Mission(2, "ON");
            Run(Started);
            Assert.Equal(0, Zombies);
            Run("track found", Started);
            Assert.All(GameObject.FindGameObjectsWithTag("zombie"), z => Assert.Equal("ImageTarget", z.transform.parent.name));
            Assert.Equal(2, Zombies);
        }

        [Fact]
        public void ZombiesStrikeTheHumanTheyReachAndAHumanAtZeroDies()
        {
            Mission(2);
            Run(Started);
            // The boss strikes Human1 once within 1.1 seconds: health 300 to 250, bar x scale 1 -
            // 50/300, about 0.833, and totalhumanValue 950.
            var boss = Zombie(6, -8, 4.3f);
            Run("wait 1.1");
            Assert.Equal("250", Text("healthValue1"));
            Assert.Equal(1 - 50f / 300, GameObject.Find("humanhealthbar1").transform.localScale.x, 3);
            Assert.Equal(950, Manager.totalhumanValue);
            // Health is read back from the label text, so writing 50 lets the next strike take it
            // to 0; a second later Human1, TargetPoint and HumanBar1 are destroyed and the boss
            // walks on.
            GameObject.Find("healthValue1").GetComponent<TextMesh>().text = "50";
            Run("wait 1");
            Assert.Equal("0", Text("healthValue1"));
            Run("wait 1");
            Assert.Null(GameObject.Find("Human1"));
            Assert.Null(GameObject.Find("TargetPoint"));
            Assert.Null(GameObject.Find("HumanBar1"));
            Assert.Equal("walkagain", boss.GetComponent<Animator>().state);
            Vector3 at = boss.transform.position;
            Run("wait 1");
            Assert.NotEqual(at, boss.transform.position);

            // A zombie that came after the first death kills another human; the first one fights on.
            Zombie(6, 8, 4.3f);
            // Human3 is set to 50 so the second boss kills it within five seconds, and the printed
            // output must show no exception from the two fights.
            GameObject.Find("healthValue3").GetComponent<TextMesh>().text = "50";
            string printed = Run("wait 5");
            Assert.DoesNotContain("Exception", printed);
            Assert.Null(GameObject.Find("Human3"));
            Assert.Equal("zombiehit", boss.GetComponent<Animator>().state);

            // Zombies walking to a human that another one kills turn to those left.
            Mission(2);
            Run(Started);
            // Four Patlu start far up the field at z 20 while a boss kills Human1; walkers
            // destroyed in the meantime pass, since only live ones are measured.
            var walkers = new[] { -6f, -3f, 3f, 6f }.Select(x => Zombie(0, x, 20)).ToArray();
            Zombie(6, -8, 4.3f);
            GameObject.Find("healthValue1").GetComponent<TextMesh>().text = "50";
            Run("wait 12");
            Assert.DoesNotContain(walkers, w => w != null && Vector3.Distance(w.transform.position, new Vector3(-8, 0.5f, 3)) < 1);
        }

        [Fact]
        public void ADefenderWhoseZombieATrainKillsFightsTheNext()
        {
            Mission(2);
            Run(Started);
            // A train launched with Click1 kills the boss within 3.5 seconds, and Human2 then
            // targets the next zombie that arrives.
            var boss = Zombie(6, 0, 4.3f);
            Run("wait 1.1", "click Click1", "wait 3.5");
            // boss == null uses Unity's overloaded equality, which is true for a destroyed object
            // where Assert.Null would fail.
            Assert.True(boss == null);
            var next = Zombie(0, 0, 4.3f);
            Run("wait 1.1");
            Assert.Equal(next, Find<HumanTarget>("Human2").targetZombie);
        }

        [Fact]
        public void HumansKillTheZombiesThatReachThemOneAfterAnother()
        {
            Mission(2);
            Run(Started);
            // A Patlu and a female zombie reach the left human one after the other.
            var first = Zombie(0, -8, 4.3f);
            var second = Zombie(1, -8.2f, 4.4f);
            Run("wait 0.5");
            // The first bounces off its defender and touches it again.
            first.transform.position += new Vector3(0, 0, 3);
            // Despite the second touch, the counters show a single kill: value 990, one zombie,
            // one Patlu.
            Run("wait 0.1");
            first.transform.position -= new Vector3(0, 0, 3);
            Run("wait 1.5");
            Assert.Equal((990f, 1, 1), (Manager.totalZombieValue, TaskManager.noOfZombies, TaskCompletedScript.NoOfPatluDead));
            Assert.Equal("zombiedeath", first.GetComponent<Animator>().state);
            // The dying Patlu is destroyed within 1.5 seconds; the female dies within 3 more,
            // taking the value from 990 to 970, so it counts 20.
            Run("wait 1.5");
            Assert.True(first == null);
            Assert.Equal(0, TaskCompletedScript.NoOfFemaleDead);
            Run("wait 3");
            Assert.Equal((970f, 2, 1), (Manager.totalZombieValue, TaskManager.noOfZombies, TaskCompletedScript.NoOfFemaleDead));
            Assert.Equal("zombiedeath", second.GetComponent<Animator>().state);
        }

        /// <summary>
        /// Trains lists the MoveTrain components in the scene, one for each train that exists.
        /// </summary>
        static GameObject[] Trains => PlayerLoop.SceneComponents<MoveTrain>().Select(t => t.gameObject).ToArray();

        [Fact]
        public void TrainsReloadKillWhatTheyMeetAndCrash()
        {
            // Mission 1 has no Click2 button; mission 2 has Click2 but no Click3.
            Mission(1);
            Assert.Contains("no button Click2", Run("click Click2"));
            Mission(2);
            Run(Started);
            var zombie = Zombie(0, 0, 33);
            Run("click Click1");
            // After the first click the reload bar is empty, and a second click at once still
            // leaves a single train.
            Assert.True(Find<UISprite>("LoadTrainBar1").fillAmount < 0.01f);
            Run("click Click1");
            Assert.Single(Trains);
            // Up to 60 steps of 0.03 seconds, 1.8 in all, are allowed for the train to reach the
            // zombie; the loop stops once the zombie is destroyed.
            for (int frame = 0; frame < 60 && zombie != null; frame++) Run("wait 0.03");
            Assert.True(zombie == null);
            // The kill costs the zombie side 10 and shows blood for under 0.6 seconds, by which
            // time the bar has refilled to between 0.2 and 0.4; five seconds more let a second
            // train go.
            Assert.Equal((990f, 1), (Manager.totalZombieValue, TaskManager.noOfZombies));
            Assert.True(Find<UISprite>("BloodOnScreen").enabled);
            Run("wait 0.6");
            Assert.False(Find<UISprite>("BloodOnScreen").enabled);
            Assert.InRange(Find<UISprite>("LoadTrainBar1").fillAmount, 0.2f, 0.4f);
            Run("wait 5", "click Click1");
            Assert.Equal(2, Trains.Length);
            Assert.Contains("no button Click3", Run("click Click3"));

            // In mission 6, trains from tracks 1 and 3 collide: the crash is counted, the fail
            // panel moves to 0 and the timer stops; Retry clears the collision flag and moves the
            // panel back to 50.
            Mission(6);
            Run(Started, "click Click1", "click Click3", "wait 3");
            Assert.True(MoveTrain.IsTrainCollided);
            Assert.Equal(1, SpawnTrain.NoOfTrainCrashed);
            Assert.Equal(0, GameObject.Find("MissionFailed").transform.position.x);
            float timer = Manager.timer;
            Run("wait 1");
            Assert.Equal(timer, Manager.timer);
            Run("click Retry_click", "wait 0.1");
            Assert.False(MoveTrain.IsTrainCollided);
            Assert.Equal(50, GameObject.Find("MissionFailed").transform.position.x);
        }

        [Fact]
        public void EveryFifthTrainCarriesTheFireThatKillsWhatItTouches()
        {
            Mission(2);
            // Four ordinary trains go first, two pairs 6.1 seconds apart, without fire; the fifth,
            // from Click1, carries the fire particle.
            Run(Started, "click Click1", "click Click2", "wait 6.1", "click Click1", "click Click2");
            Assert.Null(GameObject.Find("FireTrainParticle(Clone)"));
            Run("wait 6.1", "click Click1");
            Assert.NotNull(GameObject.Find("FireTrainParticle(Clone)"));
            // The female zombie keeps two children until the fire reaches it after about 2
            // seconds; FireTouchParticle then becomes its third child, the kill is counted, and it
            // is gone within a second.
            var zombie = Zombie(1, 0, -20);
            Run("wait 1.9");
            Assert.Equal(0, zombie.transform.childCount - 2);
            Run("wait 0.2");
            Assert.Equal("FireTouchParticle(Clone)", zombie.transform.GetChild(2).name);
            Assert.True(TaskCompletedScript.NoOfFemaleDead >= 1);
            Run("wait 1");
            Assert.True(zombie == null);
        }

        [Fact]
        public void TimerCountsDownAndBlinksInItsLastSeconds()
        {
            Mission(2);
            Run(Started, "wait 1");
            Assert.Equal("01:58", Text("Timer"));
            // 10.5 minus 0.4 is 10.1, shown as 00:10 in black; 0.4 later, at 9.7, the label is
            // red.
            Manager.timer = 10.5f;
            Run("wait 0.4");
            Assert.Equal("00:10", Text("Timer"));
            Assert.Equal(Color.black, Find<UILabel>("Timer").color);
            Run("wait 0.4");
            Assert.Equal(Color.red, Find<UILabel>("Timer").color);
        }

        [Fact]
        public void MissionIsWonWhenNoZombieValueIsLeft()
        {
            // open_level starts at 2 so the win can be seen raising it to 3.
            PlayerPrefs.SetInt("open_level", 2);
            Mission(2);
            Run(Started);
            // The zombie at z 30 no longer moves after the win, showing that play halts.
            var zombie = Zombie(0, 0, 30);
            Manager.totalZombieValue = 0;
            string printed = Run("wait 5");
            Assert.True(Manager.IsWinner);
            Assert.Equal(0, GameObject.Find("MissionComplete").transform.position.x);
            Assert.Contains("MissionCompleteText: \"Mission Complete\"", Run("show"));
            Assert.Equal(("100%", "0%"), (Text("YouPercent_cmplt"), Text("ZombiePercent_cmplt")));
            Assert.Equal(1f, Find<UISprite>("heart1_cmplt").fillAmount);
            Assert.Equal(3, GameObject.Find("YouSkulls_cmplt").transform.childCount);
            Assert.False(GameObject.Find("ZombieSkulls_cmplt").transform.GetChild(0).gameObject.activeSelf);
            Assert.Equal(3, PlayerPrefs.GetInt("open_level"));
            // The win adds coins, 150 in total here.
            Assert.Equal(150, PlayerPrefs.GetInt("TotalCoins"));
            Vector3 at = zombie.transform.position;
            Run("wait 1");
            Assert.Equal(at, zombie.transform.position);
        }

        [Fact]
        public void MissionTwoIsWonByPlayingAndLostByWatching()
        {
            // 21 rounds, 6.1 seconds apart so the trains reload, launch on both tracks, with a
            // bomb on rounds 4, 8, 12, 16 and 20; about 128 seconds of play win mission 2.
            PlayerPrefs.SetInt("bombpower", 2);
            Mission(2);
            Run(Started);
            for (int i = 1; i <= 21; i++)
            {
                Run("click Click1", "click Click2");
                if (i % 4 == 0) Run("drag BombBtn -8 4");
                Run("wait 6.1");
            }
            Assert.True(Manager.IsWinner);
            Assert.Contains("Mission Complete", Run("show"));

            Mission(2);
            // Left alone for 130 seconds, covering the introduction and the timer, the mission
            // fails.
            Run("wait 130");
            Assert.True(Manager.isFailed);
            Assert.Contains("Mission Failed", Run("show"));
        }

        [Theory]
        [InlineData(1000, 1000, false)]
        [InlineData(1000, 900, true)]
        [InlineData(800, 1000, false)]
        public void AtTimeUpTheHumansMustLead(float humans, float zombies, bool won)
        {
            // At time-up the totals are compared: humans 1000 against zombies 900 wins, while 1000
            // against 1000 and 800 against 1000 lose, so a tie is a loss.
            Mission(2);
            Run(Started);
            (Manager.totalhumanValue, Manager.totalZombieValue, Manager.timer) = (humans, zombies, 0.05f);
            Run("wait 0.2");
            Assert.Equal((won, !won), (Manager.IsWinner, Manager.isFailed));
        }

        [Fact]
        public void MissionIsLostWhenTheHumansAreSpentOrAZombieReachesTheBase()
        {
            Mission(2);
            Run(Started);
            (Manager.totalhumanValue, Manager.totalZombieValue) = (0, 0);
            Run("wait 3");
            Assert.True(Manager.isFailed);
            Assert.False(Manager.IsWinner);
            Assert.Equal(0, PlayerPrefs.GetInt("open_level"));
            Assert.Equal(0, GameObject.Find("MissionFailed").transform.position.x);
            Assert.Equal("0%", Text("YouPercent_fail"));

            Mission(2);
            Run(Started);
            // Destroying all three HumanBody objects fails the mission within 0.1 seconds.
            foreach (var n in new[] { "1", "2", "3" }) Object.Destroy(GameObject.Find("HumanBody" + n));
            Run("wait 0.1");
            Assert.True(Manager.isFailed);

            Mission(2);
            Run(Started);
            // A zombie placed at the origin reaches the target collider, so the fail panel moves
            // to 0 at once and the timer stops.
            Zombie(0, 0, 0);
            Run("wait 0.1");
            Assert.True(TargetColliderReached.ReachedTarget);
            Assert.Equal(0, GameObject.Find("MissionFailed").transform.position.x);
            float timer = Manager.timer;
            Run("wait 1");
            Assert.Equal(timer, Manager.timer);
        }

        /// <summary>
        /// Win opens a mission, clears totalZombieValue and waits 5 seconds for the complete panel.
        /// </summary>
        void Win(int mission)
        {
            Mission(mission);
            Run(Started);
            Manager.totalZombieValue = 0;
            Run("wait 5");
        }

        [Fact]
        public void CompletePanelLeadsOn()
        {
            Mission(2);
            // Before the win, Next prints that it does not respond and the scene stays 2; after
            // it, Next asks for an interstitial and loads scene 3.
            Assert.Contains("MissionComplete/Next_Click does not respond", Run(Started, "click MissionComplete/Next_Click", "wait 0.1"));
            Assert.Equal("2", Scene);
            Manager.totalZombieValue = 0;
            Run("wait 5");
            string printed = Run("click MissionComplete/Next_Click", "wait 0.1");
            Assert.Contains("ad: interstitial asked for", printed);
            Assert.Equal("3", Scene);
            Run(Started);
            Manager.totalZombieValue = 0;
            Run("wait 5");
            // Winning scene 3 raises open_level to 4.
            Assert.Equal(4, PlayerPrefs.GetInt("open_level"));
            Win(2);
            // WatchVideo asks for a rewarded video; the shop button asks for an interstitial and
            // swaps panels, the shop to 0 and the complete panel to -50.
            Assert.Contains("rewarded video", Run("click MissionComplete/WatchVideo"));
            Assert.Contains("ad: interstitial asked for", Run("click Shop_cmplt", "wait 1"));
            Assert.Equal((0f, -50f), (GameObject.Find("ShopDialogue").transform.position.x, GameObject.Find("MissionComplete").transform.position.x));
            // Each of these buttons is tried from a fresh win.
            foreach (var (button, scene) in new[] { ("ChestBOX_Click", "ChestBox"), ("ModePageBtn_cmplt", "AR_ModeSelect") })
            {
                Win(2);
                Run("click " + button, "wait 0.1");
                Assert.Equal(scene, Scene);
            }
            Win(2);
            // NextToSeeTaskResult shows the task result panel at 0 and full scale, whose Next
            // loads scene 3; from mission 1 the same button goes straight to LevelPage.
            Run("click MissionComplete/NextToSeeTaskResult", "wait 1.1");
            Assert.Equal(Vector3.one, GameObject.Find("TaskCompleteResult").transform.localScale);
            Assert.Equal(0, GameObject.Find("TaskCompleteResult").transform.position.x);
            Run("click TaskCompleteResult/Next_Click", "wait 0.1");
            Assert.Equal("3", Scene);
            Win(1);
            Run("click MissionComplete/NextToSeeTaskResult", "wait 0.1");
            Assert.Equal("LevelPage", Scene);
            // Next_Click_Complte leads to LevelPage after mission 2 and to CongoScene after
            // mission 20.
            foreach (var (mission, scene) in new[] { (2, "LevelPage"), (20, "CongoScene") })
            {
                Win(mission);
                Run("click MissionComplete/NextToSeeTaskResult", "wait 1.1", "click TaskCompleteResult/Next_Click_Complte", "wait 0.1");
                Assert.Equal(scene, Scene);
            }
        }

        /// <summary>
        /// Lose opens a mission, clears totalhumanValue and waits 5 seconds for the fail panel.
        /// </summary>
        void Lose(int mission)
        {
            Mission(mission);
            Run(Started);
            Manager.totalhumanValue = 0;
            Run("wait 5");
        }

        [Fact]
        public void FailPanelCountsFailuresAndReplays()
        {
            Lose(2);
            // failNo counts losses across reloads: after the first Retry, with no interstitial, it
            // is 1, and after the third loss the mode page button asks for one and it is 3.
            Assert.DoesNotContain("interstitial", Run("click Retry_click", "wait 0.1"));
            Assert.Equal(("2", 1), (Scene, PlayerPrefs.GetInt("failNo")));
            Lose(2);
            Run("click HomeClick", "wait 0.1");
            Assert.Equal("MainPage_New", Scene);
            Lose(2);
            Assert.Contains("interstitial", Run("click ModePagebtn_fail", "wait 0.1"));
            Assert.Equal(("AR_ModeSelect", 3), (Scene, PlayerPrefs.GetInt("failNo")));
            Lose(2);
            Assert.Contains("rewarded video", Run("click MissionFailed/WatchVideo"));
            // The fail panel's shop sets Shop_call_no to 1 and slides the shop to x 0.
            Run("click Shop_fail", "wait 1");
            Assert.Equal(1, GameObject.Find("ShopDialogue").GetComponent<ShopScript>().Shop_call_no);
            Assert.Equal(0, GameObject.Find("ShopDialogue").transform.position.x);
            Lose(2);
            // The fail panel's result button sets _IsFailed and moves the panel to -50; the task
            // result's Next reloads mission 2, and _IsFailed is clear afterwards.
            Run("click MissionFailed/NextToSeeTaskResult", "wait 1.1");
            Assert.True(FailScript._IsFailed);
            Assert.Equal(-50, GameObject.Find("MissionFailed").transform.position.x);
            Assert.Equal(Vector3.one, GameObject.Find("TaskCompleteResult").transform.localScale);
            Run("click TaskCompleteResult/Next_Click", "wait 0.1", "wait 0.1");
            Assert.Equal("2", Scene);
            Assert.False(FailScript._IsFailed);
        }
    }
}
