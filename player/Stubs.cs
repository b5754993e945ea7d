namespace Player
{
    static partial class Scenes
    {
        static void Endless(bool ar) { }
        static void FacebookMenu(string type) { }
    }
}
