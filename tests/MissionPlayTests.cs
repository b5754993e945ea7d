/*
 * Plays whole missions through scripted commands passed to Run (load, wait, click, tap, drag,
 * track, show) and checks the game's statics, PlayerPrefs, object positions and label text between
 * them. Most tests open a mission through Mission from MissionTest, which sets oncehelp and the AR
 * preference, then wait Started seconds for the introduction to end. The tests cover the
 * tutorial's single pass over trains, bomb and freeze, the three powers, objective checks, the
 * shop round trip, pause, and image tracking in AR. The text returned by Run is searched for
 * printed output such as refusals and opened links.
 */
using UnityEngine;
using Xunit;

namespace Tests
{
    public class MissionPlayTests : MissionTest
    {
        /// <summary>
        /// The tests read a panel's state from its x position, e.g. PauseDialogue at 0 while paused
        /// and -50 once the task list is open.
        /// </summary>
        static float X(string name) => GameObject.Find(name).transform.position.x;
        /// <summary>
        /// GameObject.Find returns only active objects, so false means the object is inactive or
        /// destroyed.
        /// </summary>
        static bool Active(string name) => GameObject.Find(name) != null;

        [Fact]
        public void TutorialTeachesTrainsBombAndFreezeOnce()
        {
            // Mission is not used here because it sets oncehelp to 1, which this test expects the
            // tutorial itself to set at its end.
            PlayerPrefs.SetString("AR", "OFF");
            // 11.5 seconds in, the tutorial has the loader box at x -0.5 and holds play, so the
            // zombie count and the timer stay unchanged over the next second.
            Run("load 1", "wait 11.5");
            Assert.Equal(-0.5f, X("LoaderBox"));
            int zombies = Zombies;
            float timer = Manager.timer;
            Run("wait 1");
            Assert.Equal((zombies, timer), (Zombies, Manager.timer));
            // The first track's button moves the loader box to x 20 and shows WaitText, which
            // StartText replaces within six seconds.
            Run("click Click1", "wait 0.5");
            Assert.Equal(20, X("LoaderBox"));
            Assert.True(Active("WaitText"));
            Run("wait 6");
            Assert.True(Active("StartText"));
            Assert.False(Active("WaitText"));
            // About 4.2 seconds later the hand help starts, with bombpower set to 2 while the bomb
            // step is shown.
            Run("wait 4.2");
            Assert.True(LoaderHelpScript._isHandHelp);
            Assert.Equal(2, PlayerPrefs.GetInt("bombpower"));
            Assert.True(Active("DragDropBombText"));
            // The hand sprite moves within a second, is hidden about 4.2 seconds later and shown
            // again a second after that.
            Vector3 hand = GameObject.Find("hand_bombHelp").transform.position;
            Run("wait 1");
            Assert.NotEqual(hand, GameObject.Find("hand_bombHelp").transform.position);
            Run("wait 4.2");
            Assert.False(Find<SpriteRenderer>("hand_bombHelp").enabled);
            Run("wait 1");
            Assert.True(Find<SpriteRenderer>("hand_bombHelp").enabled);
            // Confirming the bomb text moves on to the freeze step: freezepower becomes 2,
            // bombpower drops to 1, and the freeze hand replaces the bomb hand.
            Run("click OkClick_BombText", "wait 1.1");
            Assert.Equal((2, 1), (PlayerPrefs.GetInt("freezepower"), PlayerPrefs.GetInt("bombpower")));
            Assert.True(Active("hand_FrizzierHelp"));
            Assert.False(Active("hand_bombHelp"));
            // Confirming the freeze text ends the hand help, stores both powers at 2 and the
            // oncehelp and gamestart1 flags at 1, and the timer starts to fall.
            Run("click OkClick_FrizzierText", "wait 0.1");
            Assert.False(LoaderHelpScript._isHandHelp);
            Assert.Equal((2, 2, 1, 1), (PlayerPrefs.GetInt("bombpower"), PlayerPrefs.GetInt("freezepower"), PlayerPrefs.GetInt("oncehelp"), PlayerPrefs.GetInt("gamestart1")));
            timer = Manager.timer;
            Run("wait 1");
            Assert.True(Manager.timer < timer);

            // With those flags stored, loading mission 1 again skips the tutorial: after 12
            // seconds the loader box is already at 20, the timer is under 80, and the paused task
            // list reports no tasks.
            Run("load 1", "wait 12");
            Assert.Equal(20, X("LoaderBox"));
            Assert.True(Manager.timer < 80);
            Assert.Contains("TaskText1: \"NO TASKS AVAILABLE\"", Run("click PauseBtn", "wait 0.3", "click SeeTaskClick", "wait 1.2", "show"));
        }

        [Fact]
        public void BombBlastsTheZombiesWhereItIsDropped()
        {
            Mission(2);
            Run(Started);
            // Before bombpower is set, tapping the bomb prints a shop prompt; setting it to 2 lets
            // the drags below work.
            Assert.Contains("Buy from shop", Run("tap BombBtn"));
            PlayerPrefs.SetInt("bombpower", 2);
            // A boss by Human1 and two Patlu zombies by Human3; 1.1 seconds later Human1 targets
            // the boss and Human3 has one of the pair as its target.
            var boss = Zombie(6, -8, 4.3f);
            Zombie(0, 8, 4.3f);
            Zombie(0, 8.5f, 4.4f);
            Assert.Contains("Patlu zombie(Clone): sprite Patlu zombie at (8.0, 4.3)", Run("wait 1.1", "show"));
            Assert.Equal(boss, Find<HumanTarget>("Human1").targetZombie);
            var target = Find<HumanTarget>("Human3").targetZombie;
            Assert.NotNull(target);
            // The bomb at (8, 4) kills both zombies by Human3, so it drops its target and tapping
            // it prints no exception; both Patlu deaths are counted and totalZombieValue falls to
            // 980.
            Run("drag BombBtn 8 4");
            Assert.NotEqual(target, Find<HumanTarget>("Human3").targetZombie);
            Assert.DoesNotContain("Exception", Run("tap Human3", "wait 0.6"));
            Assert.Equal((2, 2, 980f), (TaskCompletedScript.NoOfPatluDead, TaskManager.noOfZombies, Manager.totalZombieValue));
            // A zombie arriving after the blast becomes Human3's new target, so the bomb kill
            // frees the defender.
            var next = Zombie(0, 8, 4.3f);
            Run("wait 1.1");
            Assert.Equal(next, Find<HumanTarget>("Human3").targetZombie);
            Assert.Equal(4, PlayerPrefs.GetInt("TotalBomb"));
            Assert.Equal("4", Text("Bomb_CountMesh"));
            // A drop at (60, 60) still spawns a bomb, placed at (27, 0.5, 4) rather than at the
            // drop point.
            Run("drag BombBtn 60 60");
            Assert.Equal(new Vector3(27, 0.5f, 4), GameObject.Find("Bomb(Clone)").transform.position);
        }

        [Fact]
        public void FreezeBombHoldsTheZombiesForFourSeconds()
        {
            Mission(2);
            Run(Started);
            PlayerPrefs.SetInt("freezepower", 2);
            var zombie = Zombie(1, -8, 8);
            // Freezing disables ZombieMove and makes the rigidbody kinematic, so neither the
            // script nor physics moves the zombie.
            Run("drag FrizzierBtn -8 4");
            Assert.False(zombie.GetComponent<ZombieMove>().enabled);
            Assert.True(zombie.GetComponent<Rigidbody>().isKinematic);
            Assert.Equal(4, PlayerPrefs.GetInt("TotalFrizzier"));
            Vector3 at = zombie.transform.position;
            // The zombie is still in place at 3.5 seconds, moving again at 4.5 and displaced by 5,
            // so the hold ends after about four seconds.
            Run("wait 3.5");
            Assert.Equal(at, zombie.transform.position);
            Run("wait 1");
            Assert.True(zombie.GetComponent<ZombieMove>().enabled);
            Run("wait 0.5");
            Assert.NotEqual(at, zombie.transform.position);
        }

        [Fact]
        public void FireTrainButtonArmsTheNextTrainOnce()
        {
            Mission(2);
            // The tap arms the next train and spends one, leaving 4; a second tap while armed
            // prints the shop prompt.
            Run(Started, "tap FireTrainBtn");
            Assert.True(FireTrainInstantiate.isTrainFired);
            Assert.Equal(("4", 4), (Text("FireTrain_CountMesh"), PlayerPrefs.GetInt("TotalFireTrain")));
            Assert.Contains("Buy from shop", Run("tap FireTrainBtn"));
            // The next train from the first track carries the fire particle; once it has gone, the
            // button can be tapped again and the count falls to 3.
            Run("click Click1");
            Assert.NotNull(GameObject.Find("FireTrainParticle(Clone)"));
            Run("wait 0.2", "tap FireTrainBtn");
            Assert.Equal("3", Text("FireTrain_CountMesh"));
            // In the AR mission the fire-train count is shown on FireTrainCountLabel, which reads
            // 10.
            Mission(2, "ON");
            Run("wait 0.1");
            Assert.Equal("10", Text("FireTrainCountLabel"));
        }

        [Fact]
        public void ObjectivesAreCheckedDuringPlayAndAtTheWin()
        {
            Mission(4);
            Run(Started);
            // In mission 4, 11 Coatman deaths complete task 2 within a tenth of a second, while
            // task 1 stays open.
            TaskCompletedScript.NoOfCoatmanDead = 11;
            Run("wait 0.1");
            Assert.True(TaskCompletedScript.IsTask2Completed);
            Assert.False(TaskCompletedScript.IsTask1Completed);

            Mission(5);
            Run(Started);
            // In mission 5, 30 Coatman deaths plus clearing totalZombieValue win with both tasks
            // done; five seconds later coins total 250 and the result panel swaps the dull coin
            // and checkbox art for the highlighted art, showing the check mark.
            TaskCompletedScript.NoOfCoatmanDead = 30;
            Assert.True(Active("DullCoins"));
            Manager.totalZombieValue = 0;
            Run("wait 0.1");
            Assert.True(TaskCompletedScript.IsTask1Completed && TaskCompletedScript.IsTask2Completed);
            Run("wait 5");
            Assert.Equal(250, PlayerPrefs.GetInt("TotalCoins"));
            Assert.True(Active("HighlightCoins") && Active("HighlightCheckBox"));
            Assert.False(Active("DullCoins") || Active("DullCheckBox"));
            Assert.True(Find<UISprite>("CheckMark").enabled);

            Mission(7);
            Run(Started);
            // Mission 7's task 1 is met by 20 Coatman deaths.
            TaskCompletedScript.NoOfCoatmanDead = 20;
            Manager.totalZombieValue = 0;
            Run("wait 0.1");
            Assert.True(TaskCompletedScript.IsTask1Completed);

            // In mission 10, after a bomb is dropped, task 2 is not completed at the win, and the
            // result flow then leads to the chest-box scene.
            PlayerPrefs.SetInt("bombpower", 2);
            Mission(10);
            Run(Started, "drag BombBtn 0 0", "wait 1");
            Manager.totalZombieValue = 0;
            Run("wait 0.1");
            Assert.False(TaskCompletedScript.IsTask2Completed);
            Run("wait 5", "click MissionComplete/NextToSeeTaskResult", "wait 1.1", "click OpenChestBox", "wait 0.1");
            Assert.Equal("ChestBox", Scene);
        }

        [Fact]
        public void ShopSellsForCoinsAndGoesBackToItsPanel()
        {
            Mission(2);
            Run(Started);
            // Clearing totalhumanValue loses the mission; buying a bomb from the fail panel's shop
            // leaves TotalBomb at 5 and coins at 0.
            Manager.totalhumanValue = 0;
            Run("wait 4", "click Shop_fail", "wait 1", "click BuyBomb");
            Assert.Equal((5, 0), (PlayerPrefs.GetInt("TotalBomb"), PlayerPrefs.GetInt("TotalCoins")));
            // With 200 coins a bomb and a freeze are bought, spending all 200; this panel has no
            // BuyFireTrain button.
            PlayerPrefs.SetInt("TotalCoins", 200);
            Assert.Contains("no button BuyFireTrain", Run("click BuyBomb", "click BuyFrizzier", "click BuyFireTrain"));
            Assert.Equal((6, 6, 0), (PlayerPrefs.GetInt("TotalBomb"), PlayerPrefs.GetInt("TotalFrizzier"), PlayerPrefs.GetInt("TotalCoins")));
            // BackClick slides the shop to x 50 and brings back the panel that opened it, the fail
            // panel here and the complete panel below.
            Run("click BackClick", "wait 0.5");
            Assert.Equal((50f, 0f), (X("ShopDialogue"), X("MissionFailed")));

            Mission(2);
            Run(Started);
            Manager.totalZombieValue = 0;
            Run("wait 4", "click Shop_cmplt", "wait 1", "click BackClick", "wait 0.5");
            Assert.Equal((50f, 0f), (X("ShopDialogue"), X("MissionComplete")));
        }

        [Fact]
        public void PauseHoldsThePlayAndShowsTheObjectivesAgain()
        {
            Mission(2);
            Run(Started, "wait 8");
            // A boss by Human1 makes the health label change once play resumes.
            Zombie(6, -8, 4.3f);
            Run("wait 1.1", "click PauseBtn", "wait 0.5");
            Assert.True(PauseScript._isPaused);
            string health = Text("healthValue1");
            Assert.Equal(0, X("PauseDialogue"));
            float timer = Manager.timer;
            int zombies = Zombies;
            Vector3 at = GameObject.FindGameObjectsWithTag("zombie")[0].transform.position;
            // While paused, a track click and nine seconds of waiting change nothing: timer,
            // zombie count, health and zombie position hold, and no train exists.
            Run("click Click1", "wait 9");
            Assert.Equal((timer, zombies, health), (Manager.timer, Zombies, Text("healthValue1")));
            Assert.Equal(at, GameObject.FindGameObjectsWithTag("zombie")[0].transform.position);
            Assert.Empty(PlayerLoop.SceneComponents<MoveTrain>());
            // The task list opens from pause by moving the pause dialogue to -50 and TaskAssign to
            // 0 at full scale; BackToPause returns the pause dialogue to 0.
            Run("click SeeTaskClick", "wait 1.2");
            Assert.Equal((-50f, 0f), (X("PauseDialogue"), X("TaskAssign")));
            Assert.Equal(Vector3.one, GameObject.Find("TaskAssign").transform.localScale);
            Run("click BackToPause", "wait 1.2");
            Assert.Equal(0, X("PauseDialogue"));
            // Resume clears the pause flag, after which the timer falls and the boss strikes
            // Human1 again.
            Run("click ResumeClick", "wait 1");
            Assert.False(PauseScript._isPaused);
            Assert.True(Manager.timer < timer);
            Assert.NotEqual(health, Text("healthValue1"));
        }

        [Fact]
        public void ArMissionWaitsForThePosterAndHoldsWhileItIsLost()
        {
            // With AR on, waiting Started seconds does not start the game: AlertText asks for the
            // image target, and the download button prints the poster link it opens.
            Mission(2, "ON");
            Run(Started);
            Assert.False(Manager.isStartGame);
            Assert.True(Active("AlertText"));
            Assert.Contains("open URL http://www.poster-downloads.example/images/zombieposter.jpg", Run("click DownloadClick"));
            // Once the target is found, the game starts after another Started wait and the alert
            // is hidden.
            Run("track found", Started);
            Assert.True(Manager.isStartGame);
            Assert.False(Active("AlertText"));
            float timer = Manager.timer;
            // Losing the target stops the timer and raises the alert; after the alert is closed
            // and the target found again, the timer runs.
            Run("track lost", "wait 1");
            Assert.Equal(timer, Manager.timer);
            Assert.True(ImageAlert._isAlert);
            Run("click CloseAlert");
            Assert.False(Active("AlertText"));
            Run("track found", "wait 1");
            Assert.True(Manager.timer < timer);
            // After the win, losing the target no longer shows the alert.
            Manager.totalZombieValue = 0;
            Run("wait 0.1", "track lost", "wait 0.1");
            Assert.False(Active("AlertText"));

            // With AR off the game starts without any tracking.
            Mission(2, "OFF");
            Run(Started);
            Assert.True(Manager.isStartGame);
        }
    }
}
