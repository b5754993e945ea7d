/*
 * Calls Game.Start, then passes each console line to Game.Command until input ends or Command
 * returns false.
 */
using System;

namespace Player
{
    static class Program
    {
        static void Main()
        {
            Game.Start();
            string line;
            while ((line = Console.ReadLine()) != null && Game.Command(line)) { }
        }
    }
}
