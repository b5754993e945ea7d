/*
 * Gives each test a fresh player: the constructor points PlayerPrefs at a new temp file, empties
 * it, seeds Random with 0, captures console output and starts the game. Run then returns only the
 * text printed by its commands. Dispose restores the console and deletes the file. Parallel tests
 * are turned off because the console and environment variables are shared by the whole process.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>Starts the player on empty PlayerPrefs and drives it with the player's own commands.</summary>
    public abstract class PlayerTest : IDisposable
    {
        readonly StringWriter output = new StringWriter();
        readonly TextWriter console = Console.Out;
        readonly string prefsFile = Path.GetTempFileName();

        protected PlayerTest()
        {
            Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefsFile);
            PlayerPrefs.Reload();
            PlayerPrefs.DeleteAll();
            UnityEngine.Random.InitState(0);
            // Start-up text goes into the buffer too, but Run never returns it because it slices
            // from the buffer's current length.
            Console.SetOut(output);
            Player.Game.Start();
        }

        /// <summary>Runs the commands and returns what the player printed meanwhile.</summary>
        protected string Run(params string[] commands)
        {
            // With 40 characters already buffered, the result is the text from index 40 onward.
            int start = output.GetStringBuilder().Length;
            foreach (var c in commands) Player.Game.Command(c);
            return output.ToString().Substring(start);
        }

        protected static string Scene => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;

        protected static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();

        public void Dispose()
        {
            Console.SetOut(console);
            File.Delete(prefsFile);
        }
    }
}
