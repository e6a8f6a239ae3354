// Stand-in for the Unity engine (not Unity itself): saved prefs, the application, the log, scene loading, and the
// Android activity that shows the ads (it only records each call in Engine.log).
using System.Collections.Generic;

namespace UnityEngine
{
    // Kept in memory: a missing key reads 0 or "".
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key) { return values.TryGetValue(key, out object v) && v is int i ? i : 0; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static string GetString(string key) { return values.TryGetValue(key, out object v) && v is string s ? s : ""; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static void DeleteAll() { values.Clear(); }
    }

    public static class Application
    {
        public static string identifier { get { return "com.DefaultCompany.game"; } }
        public static string companyName { get { return "DefaultCompany"; } }

        public static void OpenURL(string url) { Engine.Log("OpenURL " + url); }
        public static void Quit() { Engine.Log("Quit"); }
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Log("Log " + message); }
    }

    public class AndroidJavaObject
    {
        public void Call(string methodName, params object[] args)
        {
            Engine.Log("Android " + methodName + (args.Length > 0 ? " " + string.Join(" ", args) : ""));
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) { }

        // Every static field reads as the activity.
        public T GetStatic<T>(string fieldName) where T : AndroidJavaObject, new() { return new T(); }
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
        internal static string activeScene = "";

        // Unloads the objects of the scene before and makes the named scene active.
        public static void LoadScene(string sceneName)
        {
            Engine.Log("LoadScene " + sceneName);
            Engine.DestroyAll();
            activeScene = sceneName;
        }

        public static Scene GetActiveScene() { return new Scene { name = activeScene }; }
    }
}
