/*
 * Builds the endless-mode scene. It sets up an optional poster tracker, a zombie generator with
 * five spawn points and six zombie prefabs, trigger lines, the retry panel and score labels, a
 * shotgun and draggable bombs, pause controls, music and scenery. Controllers receive the objects
 * and labels they drive through their fields as they are added, so each referenced object is built
 * before the component that holds it. `FacebookMenu` adds one component picked by its type name.
 */
using System;
using UnityEngine;
using Vuforia;
using static Player.Build;

namespace Player
{
    static partial class Scenes
    {
        /// <summary>
        /// The zombie has a walk clip with speed 3 and no event, set as the animator's entry clip,
        /// plus a body box and a rigidbody.
        /// </summary>
        static GameObject EndlessZombie(string name) => PlayerLoop.Asset(() =>
        {
            var z = Obj(name, null, 0, 0, 0, "zombie");
            z.SpriteArt(name);
            z.Box(1, 1, 1);
            z.Add<Rigidbody>();
            z.Add<Animator>(a => { a.clips["walk"] = Clip(null, 0, 0, 3); a.entry = "walk"; });
            return z;
        });

        static void Endless(bool ar)
        {
            var ui = Root();
            // The poster tracker and its endless-mode handler are only created when the scene is
            // built for AR.
            if (ar)
            {
                var imageTarget = Obj("ImageTarget");
                imageTarget.Add<TrackableBehaviour>();
                imageTarget.Add<DefaultTrackableEventHandlerEndless>();
            }
            var generator = Obj("ZombieGen", null, 0, 0.5f, 30);
            // These are children of the generator at z 30, at local x = -10 + 5i: -10, -5, 0, 5
            // and 10.
            for (int i = 0; i < 5; i++) Obj("SpawnPoint" + i, generator, -10 + 5 * i, 0, 0);
            var zombies = new GameObject[6];
            // Only the first six of the seven zombie types are used here, so the last type in
            // `ZombieNames` is never spawned in this mode.
            for (int i = 0; i < 6; i++) zombies[i] = EndlessZombie(ZombieNames[i]);
            generator.Add<ZombieController>(z => { z.zombie = zombies; z.spawnValues = new Vector3(0, 3.5f, 0); z.startWait = 2; z.interval = 3; });
            Obj("ARZombieGen");
            // Both target lines are 60-wide trigger boxes at z -10, one for each controller type.
            Obj("ARTarget", null, 0, 0.5f, -10).Box(60, 4, 2, true).gameObject.Add<ARTargetPoint>();
            Obj("Target", null, 0, 0.5f, -10).Box(60, 4, 2, true).gameObject.Add<TargetPoint>();

            // The score, high score and retry button sit under this panel, so they move and show
            // with it.
            var tryAgain = Obj("TryAgain", ui, 0, 10).Add<RetryScript>();
            tryAgain.ScoreLabel = Label("Score", tryAgain.gameObject, "", 0, 1).GetComponent<UILabel>();
            tryAgain.HighScoreLabel = Label("HighScore", tryAgain.gameObject, "", 0, 0.5f).GetComponent<UILabel>();
            Button("RetryClick", tryAgain.gameObject, tryAgain.RetryClick, 0, -1);
            Sprite("Transparent", ui, "transparent");
            Obj("EndlessManager").Add<TextManager>();
            Obj("ScoreCount", ui).Add<ScoreCount>(s =>
            {
                s.scoreText = Label("ScoreText", ui, "", -3, 4.5f).GetComponent<UILabel>();
                s.zombieCount = Label("ZombieCountText", ui, "", 0, 4.5f).GetComponent<UILabel>();
                // Unlike the other score labels, `CurrentScore` is parented to the retry panel
                // rather than to the UI root.
                s.CurrentScore = Label("CurrentScore", tryAgain.gameObject, "", 1, 1).GetComponent<UILabel>();
                s.HiScore = Label("HiScore", ui, "", 3, 4.5f).GetComponent<UILabel>();
            });

            // Powers: the shotgun's electric blast, and bombs to drag onto the zombies.
            var shotgun = Obj("Shotgun", null, 15, 0.5f, -15);
            shotgun.SpriteArt("shotgun");
            shotgun.Box(3, 1, 3);
            var electric = Obj("Electric", shotgun);
            electric.SpriteArt("electric");
            electric.Add<ParticleSystem>();
            // The count text is a world `TextMesh` placed just in front of the shotgun at z -17.
            shotgun.Add<FireController>(f => { f.bombParticle = electric; f.activeTime = 1; f.fireLife = 5; f.count = Obj("FireCount", null, 15, 1, -17).Add<TextMesh>(); });
            var blast = Effect("BlastParticle");
            blast.SpriteArt("blast");
            var bomb = PlayerLoop.Asset(() =>
            {
                var b = Obj("Bomb");
                b.SpriteArt("bomb");
                b.Box(2, 1, 2);
                b.Add<BombDrag>(d => { d.bombParticle = blast; d.zombieRange = 5; });
                return b;
            });
            // The bomb spawner holds the bomb prefab and a count of 3; the UI button below calls
            // its click method.
            var bombClick = Obj("BombSpawn", null, -15, 2, -15).Add<BombClick>(b => { b.Bomb = bomb; b.bombValue = 3; });
            Button("Bomb_BtnClick", ui, bombClick.Bomb_BtnClick, -4, -4, "bomb");

            var pauseDialogue = Obj("PauseDialogue", ui, -50, 0);
            // The pause dialogue starts at x -50; the pause component receives it so that pause
            // and resume can act on it.
            var pause = Obj("Pause", ui).Add<PauseEndlesswithoutAR>(p => p.PauseDialogue = pauseDialogue);
            Button("PauseClick", ui, pause.PauseClick, 4.5f, 4.5f, "pause");
            Button("ResumeClick", pauseDialogue, pause.ResumeClick);
            Back(ui);

            // Music that follows the sound setting, a turning windmill and a scrolling sky.
            // The music's looped clip plays on awake, as in Unity.
            Obj("Music").Add<AudioSource>(a => { a.loop = true; a.Play(); }).gameObject.Add<Sound>();
            var windmill = Obj("Windmill", null, 20, 0, 20);
            windmill.SpriteArt("windmill");
            // The windmill gets a rotation amount of 90 on the y axis.
            windmill.Add<RotateBehaviour>(r => r.RotationAmount = new Vector3(0, 90, 0));
            var sky = Obj("Sky", null, 0, -1, 0);
            sky.Add<MeshRenderer>();
            sky.Add<ScrollBehaviour>(s => s.uvAnimationRate = new Vector2(0.5f, 0));
        }

        /// <summary>
        /// The component type is looked up by its name in the Assembly-CSharp assembly, so `type`
        /// must be a full type name found there.
        /// </summary>
        static void FacebookMenu(string type)
        {
            Obj("Menu").AddComponent(Type.GetType(type + ", Assembly-CSharp"));
        }
    }
}
