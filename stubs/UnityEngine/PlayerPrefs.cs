// Stand-in for UnityEngine.PlayerPrefs: kept in a text file so they outlast a run of the player.
// The file is PLAYERPREFS_FILE when that environment variable is set.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static Dictionary<string, object> values;

        public static string FilePath => Environment.GetEnvironmentVariable("PLAYERPREFS_FILE")
            ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "zombie-train", "playerprefs.txt");

        static Dictionary<string, object> Values()
        {
            if (values != null) return values;
            values = new Dictionary<string, object>();
            if (File.Exists(FilePath))
                foreach (var line in File.ReadAllLines(FilePath))
                {
                    var p = line.Split('\t');
                    if (p.Length == 3)
                        values[p[1]] = p[0] == "int" ? int.Parse(p[2]) : p[0] == "float" ? float.Parse(p[2], CultureInfo.InvariantCulture) : (object)p[2];
                }
            return values;
        }

        static void Set(string key, object value)
        {
            Values()[key] = value;
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(FilePath)));
            // Each set rewrites the whole file at once in this stub, whereas Unity writes
            // preferences to disk only on PlayerPrefs.Save or when the application quits.
            File.WriteAllLines(FilePath, values.Select(kv => $"{Kind(kv.Value)}\t{kv.Key}\t{Convert.ToString(kv.Value, CultureInfo.InvariantCulture)}"));
        }

        static string Kind(object v) => v is int ? "int" : v is float ? "float" : "string";

        public static IEnumerable<KeyValuePair<string, object>> All => Values().OrderBy(kv => kv.Key, StringComparer.Ordinal);

        public static int GetInt(string key, int defaultValue = 0) => Values().TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0f) => Values().TryGetValue(key, out var v) && v is float f ? f : defaultValue;
        public static string GetString(string key, string defaultValue = "") => Values().TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetFloat(string key, float value) => Set(key, value);
        /// <summary>
        /// Tabs and newlines in the value become spaces in this stub, so each entry stays on one
        /// line of the file; Unity stores the string unchanged.
        /// </summary>
        public static void SetString(string key, string value) => Set(key, value.Replace('\t', ' ').Replace('\n', ' '));

        public static void DeleteAll()
        {
            values = new Dictionary<string, object>();
            if (File.Exists(FilePath)) File.Delete(FilePath);
        }

        /// <summary>Forgets what was read, so the next access reads the file named now.</summary>
        public static void Reload() => values = null;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() => new Scene { name = PlayerLoop.BuildSettings[PlayerLoop.activeScene].name };

        public static void LoadScene(string sceneName) => LoadSceneAsync(sceneName);
        public static void LoadScene(int sceneBuildIndex) => LoadSceneAsync(sceneBuildIndex);

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            int index = PlayerLoop.BuildSettings.FindIndex(s => string.Equals(s.name, sceneName, StringComparison.OrdinalIgnoreCase));
            if (index < 0)
            {
                Console.WriteLine($"Scene '{sceneName}' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
                return null;
            }
            return LoadSceneAsync(index);
        }

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            if (sceneBuildIndex < 0 || sceneBuildIndex >= PlayerLoop.BuildSettings.Count)
            {
                Console.WriteLine($"Scene with build index {sceneBuildIndex} couldn't be loaded because it is not in the build settings.");
                return null;
            }
            PlayerLoop.pendingScene = sceneBuildIndex;
            return new AsyncOperation();
        }
    }
}

namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction { }
}
