/*
 * Builds the menu and information scenes: the main page, mode select, the level lists, help, how
 * to play, the zombie cards, about, the chest and the congratulations page. Most pages start from
 * `Root()` and wire NGUI buttons straight to the methods of the page component they just added.
 * The older menus use `TapSprite` objects with colliders that are touched rather than clicked.
 * `Back` adds the shared return-to-main button to the pages that use it.
 */
using UnityEngine;
using static Player.Build;

namespace Player
{
    static partial class Scenes
    {
        /// <summary>A sprite button of the older menus: touched through its collider, never clicked.</summary>
        static GameObject TapSprite(string name, GameObject parent, string sprite, float x, float z, string tag = null)
        {
            // The collider gives the sprite something for touches to hit; the object lies in the
            // x–z plane, so `z` sets its depth on the page.
            var go = Obj(name, parent, x, 0, z, tag);
            go.SpriteArt(sprite);
            go.Box(1.5f, 1, 1.5f);
            return go;
        }

        static void MainPage()
        {
            // These four sprites are created once and shared by every `MenuScript` on the page.
            var soundOn = new Sprite("sound_on");
            var soundOff = new Sprite("sound_off");
            var musicOn = new Sprite("music_on");
            var musicOff = new Sprite("music_off");
            void Menu(GameObject go) => go.Add<MenuScript>(m => { m.sound_on = soundOn; m.sound_off = soundOff; m.music_on = musicOn; m.music_off = musicOff; });
            // The same three buttons are also handed to `TweenManager` at the end.
            var buttons = new[] { TapSprite("Play", null, "play", 0, 4, "playbtn"), TapSprite("Setting", null, "setting", -3, 0, "settingbtn"), TapSprite("Exit", null, "exit", 3, 0, "exitbtn") };
            foreach (var b in buttons) Menu(b);
            // Both popups start at scale 0, so they are present but collapsed until something
            // scales them up.
            var setting = Obj("SettingPopUp", null, 0, 1, -4).Scaled(0);
            Menu(TapSprite("SoundToggle", setting, "sound_on", -1, 0, "sound"));
            Menu(TapSprite("MusicToggle", setting, "music_on", 1, 0, "music"));
            Menu(TapSprite("Back", setting, "back", 0, -2, "back"));
            var exit = Obj("ExitPopUp", null, 0, 1, -8).Scaled(0);
            Menu(TapSprite("YesButton", exit, "yes", -1, 0, "yes"));
            Menu(TapSprite("NoButton", exit, "no", 1, 0, "no"));
            Obj("EmptyObj").Add<TweenManager>(t => t.AllButtons = buttons);
        }

        static void ModeSelectPage()
        {
            var ui = Root();
            var page = Obj("ModePage", ui).Add<AR_ModeSelectPage>();
            page.transparent = Sprite("Transparent", ui, "transparent");
            Button("Mode1_Levels", ui, page.Mode1_Levels, -1, 1);
            Button("Mode2_Endless", ui, page.Mode2_Endless, 1, 1);
            var howToPlay = Button("HowToPlayAR_Click", ui, page.HowToPlayAR_Click, 0, 0);
            Button("DownloadImageClick", ui, page.DownloadImageClick, 0, -0.5f);
            Button("BackToMainPage", ui, page.BackToMainPage, -1.5f, 2);
            var modes = Obj("Modes", ui).Add<ModesScript>();
            Button("Mode1", ui, modes.Mode1, 0, -2);
            var knob = Sprite("Slider", ui, "knob", 0, 0.5f).Add<SliderScript>();
            // The on and off buttons and the how-to-play button are given to the slider script so
            // it can reach them.
            knob.On = Button("ClickOn", ui, knob.ClickOn, -0.5f, 0.5f, "AR_on");
            knob.Off = Button("ClickOff", ui, knob.ClickOff, 0.5f, 0.5f, "AR_off");
            knob.HowToPlay = howToPlay;
            foreach (var tag in new[] { "mode1", "Mode1WithAR", "mode2", "Mode2WithAR" })
                TapSprite(tag, null, tag, tag.StartsWith("mode1") || tag.StartsWith("Mode1") ? -3 : 3, tag.EndsWith("AR") ? -3 : 3, tag).Add<ModeSelect>();
        }

        static void LevelPage()
        {
            var ui = Root();
            var scroll = Obj("ScrollBar", ui, 2, 0).Add<UIScrollBar>();
            var list = Obj("LevelGrid", ui).Add<UIPanel>().gameObject;
            for (int n = 1; n <= 20; n++)
            {
                // Four columns: x = -1.5 + (n-1)%4 and y = 2 - (n-1)/4 using integer division.
                // Level 1 is at (-1.5, 2), level 6 at (-0.5, 1), and level 20 at (1.5, -2).
                var level = Button(n.ToString(), list, null, -1.5f + (n - 1) % 4, 2 - (n - 1) / 4, "level");
                // The button is built with no handler because its handler belongs to the
                // `LevelLoad_AR` added here, which must exist first.
                level.OnClick(level.Add<LevelLoad_AR>().LevelToLoad);
                Label("Number", level);
                Label("Caption", level);
                Sprite("Frame", level);
                Sprite("Status", level, "lock");
            }
            // The grid's unlock script is given the scroll bar created above.
            list.Add<Level_unlock>(l => l.Scroll_bar = scroll);
            Sprite("TrainLoad", ui, "train");
            var back = Button("BackToModePage", ui, null, -2, 3);
            back.OnClick(back.Add<LevelLoad_AR>().BackToModePage);
        }

        /// <summary>The older level list (Level_Loading), which nothing in the game leads to: opened with `load`.</summary>
        static void OldLevels()
        {
            var ui = Root();
            for (int n = 1; n <= 20; n++)
            {
                var level = Button(n.ToString(), ui, null, -1.5f + (n - 1) % 4, 2 - (n - 1) / 4, "level");
                // Each button gets its own `Level_Loading`, whose `LoadLevel` is wired to that
                // button.
                level.OnClick(level.Add<Level_Loading>().LoadLevel);
            }
            var back = Button("back", ui, null, -2, 3);
            back.OnClick(back.Add<Level_Loading>().back);
        }

        static void HelpScene()
        {
            var ui = Root();
            var help = Obj("Help", ui).Add<HelpScript>();
            // The text board starts at scale 0, collapsed until the help script shows it.
            var board = Obj("Board", help.gameObject).Scaled(0);
            Label("Text1", board, "Send trains down the tracks to stop the zombies.", 0, 0.5f);
            Label("Text2", board, "Drag bombs and freeze bombs onto the zombies.", 0, -0.5f);
            Sprite("Lady", help.gameObject, "lady", -4, -0.5f);
            Button("NextText", ui, help.NextText, 1, -2);
            Button("skip", ui, help.skip, 2, -2);
        }

        static void HowToPlay()
        {
            var ui = Root();
            var sounds = Obj("Sounds");
            Obj("Music", sounds).Add<AudioSource>();
            // Only the type sound loops; the music source uses default settings.
            Obj("TypeSound", sounds).Add<AudioSource>(a => a.loop = true);
            var how = Obj("HowToPlay", ui).Add<HowToPlayAR>();
            how.stepsToPlay = Label("StepsToPlay", ui, "", 0, 1);
            how.linktext = Label("LinkText", ui, "", 0, 0);
            how.stepsText = Label("StepsText", ui, "", 0, -1);
            Button("BackToModePage", ui, how.BackToModePage, -2, 2);
            Button("DownloadImageClick", ui, how.DownloadImageClick, 0, -2);
        }

        static void IntroduceZombie()
        {
            var ui = Root();
            var cards = Obj("Cards", ui);
            for (int i = 1; i <= 7; i++)
            {
                // Seven cards side by side at x = -3 + i, from -2 to 4.
                var card = Obj("Card" + i, cards, -3 + i, 0);
                var face = Obj("Face", card);
                Sprite("Image", face);
                Label("Title", face);
                Label("Stats", face);
            }
            cards.Add<IntroductionZombie>();
            Back(ui);
        }

        /// <summary>BackToMain and its back button, on the pages the player must be able to leave.</summary>
        static void Back(GameObject ui)
        {
            var back = Obj("BackToMain", ui).Add<BackToMain>();
            Button("BackToMainPage", ui, back.BackToMainPage, -2, 2);
        }

        static void About()
        {
            var ui = Root();
            Label("AboutText", ui, "Save the three humans from the zombies.");
            Back(ui);
        }

        static void ChestBox()
        {
            var ui = Root();
            var cards = new GameObject[7];
            for (int i = 0; i < 7; i++)
            {
                // `n` is copied in each pass because every lambda captures the `i` of the loop.
                // Without the copy, a lambda run after the loop ends would see 7 for every card.
                int n = i + 1;
                cards[i] = PlayerLoop.Asset(() => { var c = Obj("Card" + n); c.SpriteArt("card" + n); return c; });
            }
            var chest = Obj("Chest", null, 0, 0, 0);
            chest.SpriteArt("chest box2");
            chest.Box(2, 2, 2);
            // The chest gets one replacement sprite and the seven card objects.
            chest.Add<ChestBoxScript>(c => { c.sprites = new[] { new Sprite("chest box open") }; c.Cards = cards; });
            Label("TapText", ui, "Tap the chest", 0, -2);
            var events = Obj("Events", ui).Add<ClickEvents>();
            Button("Back", ui, events.HomeClick, -2, 2);
        }

        static void CongoScene()
        {
            var ui = Root();
            var equal = Obj("Congratulations", ui).Add<EqualPerScript>();
            Label("CongoText", ui, "All 20 missions complete!");
            Button("ClickGo_EqualPerReward", ui, equal.ClickGo_EqualPerReward, 0, -1);
            var events = Obj("Events", ui).Add<ClickEvents>();
            Button("HomeClick", ui, events.HomeClick, -1, -2);
            Button("LevelpageClick", ui, events.LevelpageClick, 1, -2);
            Back(ui);
        }
    }
}
