namespace Player
{
    static partial class Scenes
    {
        static void Mission(int n) { }
        static void Endless(bool ar) { }
        static void FacebookMenu(string type) { }
    }
}
