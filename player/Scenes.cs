/*
 * Fills PlayerLoop.BuildSettings with pairs of a scene name and a method that builds that scene's
 * objects in code, and does nothing once the list already has entries. Missions go in under the
 * names "1" to "20", and some builders are shared with a fixed argument, such as the two endless
 * scenes. MainPageNew puts the main page under a fresh UI Root: a MainPageScript whose handlers
 * the buttons call, then a settings popup and an exit popup that start at scale zero.
 */
using System;
using UnityEngine;
using static Player.Build;

namespace Player
{
    /// <summary>The build settings and the scenes, built in code with only what the scripts look up.</summary>
    static partial class Scenes
    {
        /// <summary>
        /// Show.Visible looks for a top-level object with exactly this name to apply its on-screen
        /// bounds check.
        /// </summary>
        public const string UIRoot = "UI Root";

        public static void Register()
        {
            // Lets Register be called more than once; a second call would otherwise append every
            // scene again.
            if (PlayerLoop.BuildSettings.Count > 0) return;
            Add("MainPage_New", MainPageNew);
            for (int mission = 1; mission <= 20; mission++)
            {
                // A for loop has one variable for all its passes, so without this copy every
                // mission lambda would see 21 and build mission 21.
                int m = mission;
                Add(m.ToString(), () => Mission(m));
            }
            Add("MainPage", MainPage);
            Add("AR_ModeSelect", ModeSelectPage);
            Add("LevelPage", LevelPage);
            Add("HelpScene", HelpScene);
            Add("AR_HowToPlay", HowToPlay);
            Add("IntroduceZombie", IntroduceZombie);
            Add("About", About);
            Add("ChestBox", ChestBox);
            Add("CongoScene", CongoScene);
            Add("EndlessWithoutAR", () => Endless(false));
            Add("EndlessWithAR", () => Endless(true));
            Add("AccessTokenMenu", () => FacebookMenu("Facebook.Unity.Example.AccessTokenMenu"));
            Add("AppEvents", () => FacebookMenu("Facebook.Unity.Example.AppEvents"));
            Add("AppLinks", () => FacebookMenu("Facebook.Unity.Example.AppLinks"));
            Add("OldLevels", OldLevels);
        }

        static void Add(string name, Action build) => PlayerLoop.BuildSettings.Add((name, build));

        static GameObject Root() => Obj(UIRoot);

        static void MainPageNew()
        {
            var ui = Root();
            var page = Obj("MainPage", ui).Add<MainPageScript>(s => s.AccountName = MainPageScript.AccountValue.google);
            page.btnsound = page.gameObject.Add<AudioSource>();
            Button("PlayClick", ui, page.PlayClick, 0, 1);
            Button("IntroZombieHelpClick", ui, page.IntroZombieHelpClick, 0, 0.5f);
            Button("SettingBtnClick", ui, page.SettingBtnClick, -1, -1);
            Button("AboutBtnClick", ui, page.AboutBtnClick, 0, -1);
            Button("ExitBtnClick", ui, page.ExitBtnClick, 1, -1);
            Button("MoreGames", ui, page.MoreGames, -1, -1.5f);
            Button("PrivacyPolicy", ui, page.PrivacyPolicy, 0, -1.5f);
            Button("TempleDancer", ui, page.TempleDancer, -1, -2);
            Button("SuperMarket", ui, page.SuperMarket, 1, -2);
            // Scale zero keeps this popup and everything under it out of Show's printout until
            // something scales it up.
            var setting = Obj("SettingPopUp", ui).Scaled(0);
            Button("Sound", setting, page.SoundBtnClick, 0, 0.5f, "sound_on");
            Button("Music", setting, page.MusicBtnClick, 0, 0, "music_on");
            Button("Vibration", setting, page.VibrationBTnClick, 0, -0.5f, "vibration on");
            Button("SettingBack", setting, page.SettingBack, 0, -1);
            var exit = Obj("ExitPopUp", ui).Scaled(0);
            Label("ExitText", exit, "Do you want to exit?", 0, 0.5f);
            Button("Yes", exit, page.Yes, -0.5f, 0);
            Button("No", exit, page.No, 0.5f, 0);
            Button("Like", exit, page.Like, 0, -0.5f);
            Sprite("Transparent", ui, "transparent");
            // No buttons to take away: MainPageScript's No() never calls my_wait to bring them back.
            Obj("EmptyObj", ui).Add<TweenManager>(t => t.AllButtons = new GameObject[0]);
        }
    }
}
