namespace Player
{
    static partial class Scenes
    {
        static void Mission(int n) { }
        static void MainPage() { }
        static void ModeSelectPage() { }
        static void LevelPage() { }
        static void HelpScene() { }
        static void HowToPlay() { }
        static void IntroduceZombie() { }
        static void About() { }
        static void ChestBox() { }
        static void CongoScene() { }
        static void Endless(bool ar) { }
        static void FacebookMenu(string type) { }
    }
}
