/*
 * Builds one of the twenty missions, with `n` counted from 1. It lays out the field with three
 * humans and their health, then the HUD, the complete and fail panels, tasks, pause and shop, a
 * row of zombie spawn points, the train tracks, the power buttons and the tutorial. All missions
 * share this layout; the per-mission values are read from `Missions`. The track count is chosen
 * from `n`. Controllers are handed the objects, prefabs and labels they drive through their fields
 * as each is added.
 */
using System.Collections.Generic;
using UnityEngine;
using Vuforia;
using static Player.Build;

namespace Player
{
    static partial class Scenes
    {
        // Per mission: timer in seconds, then the zombies of each type (Patlu, female, coatman, jumper,
        // skeleton, dog, boss). The missions differ only in this data and in their number of tracks.
        static readonly int[][] Missions =
        {
            new[] { 60, 40, 0, 0, 0, 0, 0, 0 },
            new[] { 120, 40, 40, 0, 0, 0, 0, 0 },
            new[] { 120, 30, 40, 0, 0, 0, 0, 0 },
            new[] { 120, 40, 20, 20, 0, 0, 0, 0 },
            new[] { 150, 20, 20, 40, 0, 0, 0, 0 },
            new[] { 150, 20, 20, 40, 0, 0, 0, 0 },
            new[] { 150, 10, 20, 30, 0, 20, 0, 0 },
            new[] { 150, 10, 20, 20, 0, 20, 0, 0 },
            new[] { 150, 10, 10, 20, 0, 30, 0, 0 },
            new[] { 180, 10, 10, 20, 20, 20, 0, 0 },
            new[] { 180, 10, 10, 10, 30, 10, 0, 0 },
            new[] { 180, 10, 10, 10, 10, 20, 0, 0 },
            new[] { 180, 10, 10, 10, 10, 10, 10, 0 },
            new[] { 180, 10, 10, 10, 10, 10, 10, 0 },
            new[] { 180, 10, 10, 10, 10, 10, 10, 0 },
            new[] { 180, 10, 10, 10, 10, 10, 25, 0 },
            new[] { 180, 10, 10, 10, 10, 10, 10, 5 },
            new[] { 180, 10, 10, 10, 10, 10, 10, 10 },
            new[] { 180, 10, 10, 10, 10, 10, 10, 10 },
            new[] { 180, 10, 10, 10, 10, 10, 10, 10 },
        };

        /// <summary>
        /// These are in the same order as the zombie columns of `Missions` and as `HitMethods`, so
        /// index `type` picks one name, one hit method and one count.
        /// </summary>
        static readonly string[] ZombieNames = { "Patlu zombie", "female zombie", "coatman zombie", "jumper", "skeleton zombie", "dog zombie", "boss zombie" };
        static readonly string[] HitMethods = { "PatluHitCount", "FemaleHitCount", "CoatmanHitCount", "JumerHitCount", "SkeletonHitCount", "DogHitCount", "BossHitCount" };

        /// <summary>
        /// The optional child named Particles carries a `ParticleSystem`.
        /// </summary>
        static GameObject Effect(string name, bool particles = false) => PlayerLoop.Asset(() =>
        {
            var go = Obj(name);
            if (particles) Obj("Particles", go).Add<ParticleSystem>();
            return go;
        });

        /// <summary>
        /// These are the event method name, delay, repeat and speed; unset repeat and speed default
        /// to 0.
        /// </summary>
        static AnimationClip Clip(string method, float delay, float repeat = 0, float speed = 0)
            => new AnimationClip { Event = method, Delay = delay, Repeat = repeat, Speed = speed };

        /// <summary>
        /// The hit clip calls the type's own hit method after 1 with repeat 1, and the death clip
        /// calls `ZombieDeath` after 0.5. `aatma` is shared by every zombie type.
        /// </summary>
        static GameObject MissionZombie(int type, GameObject aatma) => PlayerLoop.Asset(() =>
        {
            var z = Obj(ZombieNames[type], null, 0, 0, 0, "zombie");
            z.SpriteArt(ZombieNames[type]);
            var bar = Obj("HealthBar", z, 0, 1.5f, 0, "healthBar");
            Obj("Bar", bar, 0, 0, 0, "zombieHealth");
            Obj("Voice", z).Add<AudioSource>();
            z.Box(1, 1, 1);
            z.Add<Rigidbody>();
            z.Add<Animator>(a =>
            {
                a.clips["zombiehit"] = Clip(HitMethods[type], 1, 1);
                a.clips["zombiedeath"] = Clip("ZombieDeath", 0.5f);
            });
            z.Add<ZombieMove>(m => m.AatmaParticle = aatma);
            return z;
        });

        static void Mission(int n)
        {
            // Row n-1 of `Missions`: entry 0 is the timer and entries 1 to 7 are the zombie
            // counts.
            int[] data = Missions[n - 1];
            var ui = Root();
            bool ar = PlayerPrefs.GetString("AR") == "ON";

            // The field: ground, poster, humans with their bars and labels, and the target points.
            Obj("Ground", null, 0, -0.5f, 0, "ground").Box(100, 1.2f, 100);
            var imageTarget = Obj("ImageTarget");
            imageTarget.Add<TrackableBehaviour>();
            imageTarget.Add<DefaultTrackableEventHandlerLevel>();
            var blood = Effect("BloodEffect");
            var deathParticle = Effect("AfterHumanDeadParticle", true);
            var humans = Obj("Human_char");
            var points = Obj("TargetPoints");
            string[] pointNames = { "TargetPoint", "TargetPoint (1)", "TargetPoint (2)" };
            // The three healths sum to 1000, the value shown in `TotalHumanHealthValue` below.
            int[] health = { 300, 400, 300 };
            for (int i = 0; i < 3; i++)
            {
                // The humans, their bars and their target points line up at x -8, 0 and 8.
                float x = -8 + 8 * i;
                var body = Obj("HumanBody" + (i + 1), humans, x, 0.5f, 3);
                body.SpriteArt("human");
                var human = Obj("Human" + (i + 1), body, 0, 0, 0, "targetcollider");
                human.Box(2, 2, 2);
                human.Add<Animator>(a =>
                {
                    a.clips["humanhit"] = Clip("HumanHitCount", 1, 1);
                    a.clips["humandeath"] = Clip("HumanDeath", 1);
                });
                human.Add<HumanTarget>(h => { h.bloodeffect = blood; h.afterHumanDeadParticle = deathParticle; });
                // Each bar object is placed at the root, above its human at y 3, with an empty
                // child named humanhealthbar.
                Obj("humanhealthbar" + (i + 1), Obj("HumanBar" + (i + 1), null, x, 3, 3));
                Obj("healthValue" + (i + 1), null, x, 4, 3).Add<TextMesh>(t => t.text = health[i].ToString());
                Obj(pointNames[i], points, x, 0.5f, 3);
            }
            Obj("TotalHumanHealthValue").Add<TextMesh>(t => t.text = "1000");

            // The game's state, its sounds and the heads-up display.
            var sounds = Obj("Sounds");
            foreach (var s in new[] { "Background", "Hit", "HumanDeath", "HumanDeath3", "Win", "Horn", "Lose" }) Obj(s, sounds).Add<AudioSource>();
            var intro = Obj("IntroduceZombie", ui, 0, 2);
            var introText = Label("IntroText", intro).GetComponent<UILabel>();
            Sprite("ZombieImage", intro, "zombie");
            Label("Timer", ui, "", 0, 4.5f);
            Label("task", ui, "", -3, 4.5f);
            Sprite("TotalHumanBar", ui, "human bar", -3, 4);
            Sprite("TotalZombieBar", ui, "zombie bar", 3, 4);
            Sprite("bar", Obj("TotalHumanHeath", ui, -3, 3.5f), "human health");
            Sprite("bar", Obj("TotalZombieHealth", ui, 3, 3.5f), "zombie health");
            Label("TotalZombieValue", ui, "", 3, 3);
            Label("zombiePercentage", ui, "", 3, 2.5f);
            Label("humanPercentage", ui, "", -3, 2.5f);
            var zombieCount = Label("ZombieCount", ui, "", 4, 4.5f).GetComponent<UILabel>();
            // The blood overlay exists but starts with its sprite disabled.
            Sprite("BloodOnScreen", ui, "blood").GetComponent<UISprite>().enabled = false;
            Sprite("Transparent", ui, "transparent");

            // The end panels, the objectives and the shop, parked off screen.
            var complete = Obj("MissionComplete", ui, 50, 0).Add<CompleteScript>();
            var fail = Obj("MissionFailed", ui, 50, 0).Add<FailScript>();
            // A crash or a zombie at the base brings the fail panel down on screen, with its retry and home.
            fail.gameObject.Add<Animator>(a => a.clips["faildown"] = new AnimationClip { Position = Vector3.zero });
            Obj("Base", null, 0, 0.5f, 0).Box(6, 2, 2, true).gameObject.Add<TargetColliderReached>(t => t.levelFail = fail.gameObject);
            // The timer comes from the mission row; the count, intro, end texts and the next and
            // retry buttons are handed over for the manager to drive.
            var manager = Obj("TextManager").Add<TaskManager>(t =>
            {
                t.timer = data[0];
                t.zombieCount = zombieCount;
                t.zombieIntroLabel = introText;
                t.cmpltText = Label("MissionCompleteText", complete.gameObject, "Mission Complete", 0, 3);
                t.failText = Label("MissionFailedText", fail.gameObject, "Mission Failed", 0, 3);
                t.next_btn_cmplt = Button("Next_Click", complete.gameObject, complete.Next_Click, 0, -3);
                t.Retry_btn_fail = Button("Retry_click", fail.gameObject, fail.Retry_click, 0, -3);
            });
            // Both panels get the same labels, hearts and skulls, with names ending in _cmplt or
            // _fail.
            foreach (var (panel, end) in new[] { (complete.gameObject, "cmplt"), (fail.gameObject, "fail") })
            {
                Label("YouPercent_" + end, panel, "", -1, 1);
                Label("ZombiePercent_" + end, panel, "", 1, 1);
                Sprite("heart1_" + end, panel, "heart", -1, 0.5f);
                Sprite("heart2_" + end, panel, "heart", 1, 0.5f);
                // The skull containers break the suffix pattern: on the fail panel they are named
                // `YouSkulls` and `ZombieSkulls` with no suffix.
                var you = Obj(end == "fail" ? "YouSkulls" : "YouSkulls_cmplt", panel, -1, 0);
                var them = Obj(end == "fail" ? "ZombieSkulls" : "ZombieSkulls_cmplt", panel, 1, 0);
                for (int i = 0; i < 3; i++)
                {
                    // Three skulls per side, spaced at x 0, 0.3 and 0.6.
                    Sprite("Skull" + (i + 1), you, "skull", i * 0.3f, 0);
                    Sprite("Skull" + (i + 1), them, "skull", i * 0.3f, 0);
                }
            }
            Button("ModePageBtn_cmplt", complete.gameObject, complete.ModeClick, -1, -3);
            Button("Shop_cmplt", complete.gameObject, complete.ShopBtn_Click, 1, -3);
            Button("ChestBOX_Click", complete.gameObject, complete.ChestBOX_Click, 2, -3);
            Button("NextToSeeTaskResult", complete.gameObject, complete.NextToSeeTaskResult, 0, -4);
            Button("WatchVideo", complete.gameObject, complete.WatchVideo, -2, -4);
            Button("ModePagebtn_fail", fail.gameObject, fail.ModeClick, -1, -3);
            Button("Shop_fail", fail.gameObject, fail.ShopBtn_Click, 1, -3);
            Button("HomeClick", fail.gameObject, fail.HomeClick, 2, -3);
            Button("NextToSeeTaskResult", fail.gameObject, fail.NextToSeeTaskResult, 0, -4);
            Button("WatchVideo", fail.gameObject, fail.WatchVideo, -2, -4);

            var pauseDialogue = Obj("PauseDialogue", ui, -50, 0);
            // The task panel starts at scale 0 and is given the pause dialogue so it can return to
            // it.
            var tasks = Obj("TaskAssign", ui).Scaled(0).Add<TaskAssignScript>(t => t.PauseDialogue = pauseDialogue);
            Label("TaskText1", tasks.gameObject, "", 0, 1);
            Label("TaskText2", tasks.gameObject, "", 0, 0);
            Button("BackToPause", tasks.gameObject, tasks.BackToPause, -2, 2, "back");
            Sprite("Arrow1", tasks.gameObject, "arrow", -2, 1);
            Sprite("Arrow2", tasks.gameObject, "arrow", -2, 0);
            var result = Obj("TaskCompleteResult", ui, 50, 0).Scaled(0);
            var task1 = Obj("Task1", result, 0, 1);
            Sprite("CheckMark", task1, "tick", 2, 0);
            Label("Task1Text", task1);
            var task2 = Obj("Task2", result, 0, 0);
            Sprite("Check", Sprite("CheckBox", task2, "check box", 2, 0), "tick");
            Label("Task2Text", task2);
            task1.Add<Task1_Result>(t => { t.dullCoins = Sprite("DullCoins", result, "coins dull", 3, 1); t.highlightCoins = Sprite("HighlightCoins", result, "coins", 3, 1); });
            // The reference is kept because the chest button below calls into it.
            var task2Result = task2.Add<Task2_Result>(t => { t.dullcheckBox = Sprite("DullCheckBox", result, "box dull", 3, 0); t.highlightCheckbox = Sprite("HighlightCheckBox", result, "box", 3, 0); });
            Button("Next_Click", result, tasks.Next_Click, 1, -2);
            Button("Next_Click_Complte", result, tasks.Next_Click_Complte, -1, -2);
            Button("OpenChestBox", result, task2Result.OpenChestBox, 0, -3);

            // `PauseScript` lives on the button's own object, so the click handler is wired once
            // the script exists.
            var pause = Button("PauseBtn", ui, null, 4.5f, 4.5f, "pause").Add<PauseScript>(p => p.TaskPanel = tasks.gameObject);
            pause.gameObject.OnClick(pause.PauseClick);
            Button("ResumeClick", pauseDialogue, pause.ResumeClick, 0, 0);
            Button("SeeTaskClick", pauseDialogue, pause.SeeTaskClick, 0, -1);

            var shop = Obj("ShopDialogue", ui, 50, 0).Add<ShopScript>();
            Button("BuyBomb", shop.gameObject, shop.BuyBomb, -1, 0);
            Button("BuyFrizzier", shop.gameObject, shop.BuyFrizzier, 0, 0);
            Button("BackClick", shop.gameObject, shop.BackClick, 0, -2, "back");
            Obj("TaskCompleted").Add<TaskCompletedScript>();

            // Waves of zombies from 40 spawn points on the far side of the field.
            var aatma = Effect("AatmaParticle");
            var spawner = Obj("SpawnZombies", null, 0, 0.5f, 35);
            // The loop runs for i from 0 to 40, giving 41 points along x from -30 to 30 in steps
            // of 1.5. That matches the `range` of 41 set below.
            for (int i = 0; i <= 40; i++) Obj("SpawnPoint" + i, spawner, -30 + 1.5f * i, 0, 0);
            var prefabs = new GameObject[7];
            for (int t = 0; t < 7; t++) prefabs[t] = MissionZombie(t, aatma);
            spawner.Add<SpawnZombies>(s =>
            {
                s.ImageTarget = imageTarget;
                (s.patlu, s.female, s.coatman, s.jumper, s.skeleton, s.dog, s.boss) = (prefabs[0], prefabs[1], prefabs[2], prefabs[3], prefabs[4], prefabs[5], prefabs[6]);
                (s.Patlu_No, s.Female_No, s.Coatman_No, s.jumper_no, s.skeleton_no, s.dog_no, s.boss_no) = (data[1], data[2], data[3], data[4], data[5], data[6], data[7]);
                // The target point array has five empty slots and is left unfilled here.
                s.targetPoints = new Transform[5];
                s.count = 2; s.minValue = 1; s.range = 41; s.waitTime = 8; s.ZombieSpeed = 0.08f;
            });

            // Trains: track 1 (and 2 from mission 2) run along z, tracks 3 and 4 (from mission 6) along x.
            GameObject Train(string name) => PlayerLoop.Asset(() =>
            {
                var train = Obj(name);
                train.SpriteArt("train");
                train.Box(2, 2, 4);
                train.Add<Rigidbody>();
                train.Add<MoveTrain>(m => m.speed = 15);
                return train;
            });
            var train1 = Train("Train1");
            var train2 = Train("Train2");
            var fireTouch = Effect("FireTouchParticle");
            var fireParticle = PlayerLoop.Asset(() =>
            {
                var fire = Obj("FireTrainParticle");
                fire.SpriteArt("fire");
                fire.Box(4, 4, 100, true);
                fire.Add<FireTrainCollider>(f => f.fireTouchParticle = fireTouch);
                return fire;
            });
            // Mission 1 has 1 track, missions 2 to 5 have 2, and mission 6 and later have 4.
            int tracks = n >= 6 ? 4 : n >= 2 ? 2 : 1;
            // Spawn point i-1 serves track i: the first two are at z 45 and the last two at x -36.
            var spawnPoints = new[] { new Vector3(0, 0.5f, 45), new Vector3(8, 0.5f, 45), new Vector3(-36, 0.5f, 8), new Vector3(-36, 0.5f, 16) };
            for (int i = 1; i <= tracks; i++)
            {
                Sprite("LoadTrainBar" + i, ui, "reload", -4.5f + i, -4.5f);
                // The reload bars and click buttons of tracks 1 to 4 sit at x -3.5, -2.5, -1.5 and
                // -0.5.
                var click = Button("Click" + i, ui, null, -4.5f + i, -4f, "train");
                click.Add<AudioSource>();
                var spawn = click.Add<SpawnTrain>(s => { s.Train1 = train1; s.Train2 = train2; s.FireTrainParticle = fireParticle; });
                spawn.SpwnPt = Obj("SpwnPt" + i, null, spawnPoints[i - 1].x, spawnPoints[i - 1].y, spawnPoints[i - 1].z).transform;
                // Each track's button calls the click method with its own number.
                click.OnClick(i == 1 ? spawn.Click1 : i == 2 ? spawn.Click2 : i == 3 ? spawn.Click3 : spawn.Click4);
            }

            // Powers: bomb, freeze bomb and fire train buttons beside the field.
            var bombParticle = Effect("BombParticle");
            bombParticle.SpriteArt("blast");
            var bombFire = Effect("BombFire");
            var bomb = PlayerLoop.Asset(() =>
            {
                var b = Obj("Bomb");
                b.SpriteArt("bomb");
                b.Add<AudioSource>();
                // The bomb clears zombies within range 6 using the blast and fire effects above.
                b.Add<BombBlast>(s => { s.bombParticle = bombParticle; s.bombParticle_fire = bombFire; s.zombieRange = 6; });
                return b;
            });
            var frizzierParticle = Effect("FrizzierParticle");
            var freezeParticle = Effect("FreezeParticle");
            var frizzier = PlayerLoop.Asset(() =>
            {
                var f = Obj("Frizzier");
                Obj("Mesh", f).Add<MeshRenderer>();
                f.Add<AudioSource>();
                f.Add<FrizierCall>(s => { s.FrizzierParticle = frizzierParticle; s.FreezeParticle = freezeParticle; s.zombieRange = 6; });
                return f;
            });
            var bombButton = Obj("BombBtn", null, -20, 0.5f, -12);
            bombButton.SpriteArt("bomb");
            bombButton.Box(3, 1, 3);
            // The bomb, freeze and fire train buttons are world objects with boxes, touched rather
            // than clicked, and each has a count mesh 2 units nearer on z.
            bombButton.Add<BombInstantiate>(b => b.Bomb = bomb);
            Obj("Bomb_CountMesh", null, -20, 1, -14).Add<TextMesh>();
            var freezeButton = Obj("FrizzierBtn", null, -14, 0.5f, -12);
            freezeButton.SpriteArt("freeze");
            freezeButton.Box(3, 1, 3);
            freezeButton.Add<FrizierInstantiate>(f => f.frizzier = frizzier);
            Obj("Frizzier_CountMesh", null, -14, 1, -14).Add<TextMesh>();
            var fireButton = Obj("FireTrainBtn", null, -26, 0.5f, -12);
            fireButton.SpriteArt("fire train");
            fireButton.Box(3, 1, 3);
            fireButton.Add<FireTrainInstantiate>();
            Obj("FireTrain_CountMesh", null, -26, 1, -14).Add<TextMesh>();
            Label("FireTrainCountLabel", ui, "", -4, -3);

            // The tutorial's loader box, texts and hands, and the tracking alert.
            var loader = Obj("LoaderHelp", ui);
            Sprite("LoaderBox", loader, "loader", 20, 0);
            Label("WaitText", loader, "Wait for the train to reload", 0, 1);
            Label("StartText", loader, "Now start the game", 0, 1);
            loader.Add<LoaderHelpScript>();
            var bombText = Label("DragDropBombText", ui, "Drag the bomb onto the zombies", 0, 0);
            var freezeText = Label("DragDropFrizzierText", ui, "Drag the freeze bomb onto the zombies", 0, 0);
            // The tutorial text buttons call the loader help script added just above.
            var help = loader.GetComponent<LoaderHelpScript>();
            Button("OkClick_BombText", bombText, help.OkClick_BombText, 0, -1, "ok");
            Button("OkClick_FrizzierText", freezeText, help.OkClick_FrizzierText, 0, -1, "ok");
            // Only mission 1 gets the helper hands and the two `iTweenPath` routes. Each route
            // starts at its power button, at (-20, 2, -12) and (-14, 2, -12).
            if (n == 1)
            {
                Obj("hand_bombHelp", null, -20, 2, -12).SpriteArt("hand");
                Obj("hand_FrizzierHelp", null, -14, 2, -12).SpriteArt("hand");
                Obj("Path1").Add<iTweenPath>(p => { p.pathName = "Path1"; p.nodes = new List<Vector3> { new Vector3(-20, 2, -12), new Vector3(-10, 2, 0), new Vector3(0, 2, 4) }; });
                Obj("Path2").Add<iTweenPath>(p => { p.pathName = "Path2"; p.nodes = new List<Vector3> { new Vector3(-14, 2, -12), new Vector3(-5, 2, 0), new Vector3(5, 2, 4) }; });
            }
            var alert = Obj("ImageAlert", ui);
            // The alert text and its two buttons start inactive, so only the alert's own script
            // brings them up.
            Label("AlertText", alert, "Point the camera at the poster").SetActive(false);
            var alertScript = alert.Add<ImageAlert>();
            Button("DownloadClick", alert, alertScript.DownloadClick, -1, -1).SetActive(false);
            Button("CloseAlert", alert, alertScript.CloseAlert, 1, -1).SetActive(false);
        }
    }
}
