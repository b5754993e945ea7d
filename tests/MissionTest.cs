using UnityEngine;

namespace Tests
{
    /// <summary>Opens a mission as a player who has done the tutorial and plays with AR off.</summary>
    public abstract class MissionTest : PlayerTest
    {
        protected const string Started = "wait 6.5";

        protected static TaskManager Manager => Find<TaskManager>("TextManager");

        protected void Mission(int n, string ar = "OFF")
        {
            PlayerPrefs.SetInt("oncehelp", 1);
            PlayerPrefs.SetString("AR", ar);
            PlayerPrefs.SetInt("Level", n);
            // Statics a new run of the player starts without.
            TaskManager.IsIntroduceOver = false;
            LoaderHelpScript._isHandHelp = false;
            Run("load " + n);
        }

        /// <summary>A zombie of the mission's prefab of that type (0 Patlu .. 6 boss), put on the field.</summary>
        protected static GameObject Zombie(int type, float x, float z)
        {
            var s = Find<SpawnZombies>("SpawnZombies");
            var prefab = new[] { s.patlu, s.female, s.coatman, s.jumper, s.skeleton, s.dog, s.boss }[type];
            var zombie = Object.Instantiate(prefab, new Vector3(x, 0.5f, z), Quaternion.identity);
            zombie.GetComponent<ZombieMove>().Steps = s.ZombieSpeed;
            return zombie;
        }

        protected static int Zombies => GameObject.FindGameObjectsWithTag("zombie").Length;

        protected static string Text(string name) => GameObject.Find(name).GetComponent<TextMesh>()?.text ?? Find<UILabel>(name).text;
    }
}
