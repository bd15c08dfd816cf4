// Stand-in for the game engine (Unity): input, time, logging, JSON, web requests, waits, the
// device keyboard, the data folder and scene loading, with only the members that the game's
// scripts use.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Stubs;

namespace UnityEngine
{
    public enum KeyCode
    {
        A,
        D,
        O,
        P,
        W,
    }

    // Reads the keys that the host holds, as they stood at the start of the frame.
    public static class Input
    {
        internal static HashSet<KeyCode> held = new HashSet<KeyCode>();
        static HashSet<KeyCode> now = new HashSet<KeyCode>();
        static HashSet<KeyCode> before = new HashSet<KeyCode>();

        internal static void NextFrame()
        {
            before = now;
            now = new HashSet<KeyCode>(held);
        }

        public static bool GetKey(KeyCode key) => now.Contains(key);

        public static bool GetKeyDown(KeyCode key) => now.Contains(key) && !before.Contains(key);

        public static bool GetKeyUp(KeyCode key) => before.Contains(key) && !now.Contains(key);
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float fixedDeltaTime => 0.02f;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class JsonUtility
    {
        public static T FromJson<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }
    }

    // A real HTTP GET of the url; text is the reply's body, empty when the request fails.
    public class WWW
    {
        static readonly HttpClient client = new HttpClient();
        readonly Task<string> reply;

        public WWW(string url)
        {
            reply = Task.Run(async () =>
            {
                try
                {
                    return await (await client.GetAsync(url)).Content.ReadAsStringAsync();
                }
                catch (Exception)
                {
                    return string.Empty;
                }
            });
        }

        public bool isDone => reply.IsCompleted;

        public string text => isDone ? reply.Result : string.Empty;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    public class ContextMenuAttribute : Attribute
    {
        public ContextMenuAttribute(string itemName)
        {
        }
    }

    public enum TouchScreenKeyboardType
    {
        Default,
    }

    // A device stand-in: there is no on-screen keyboard here.
    public class TouchScreenKeyboard
    {
        public bool active => true;

        public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType)
        {
            return new TouchScreenKeyboard();
        }
    }

    public static class Application
    {
        // The running program's folder, which holds the game's data files.
        public static string dataPath => AppContext.BaseDirectory.TrimEnd('/', '\\');
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    // The scenes themselves are not written: loading one only clears the objects it would replace.
    public static class SceneManager
    {
        internal static string active = string.Empty;

        public static void LoadScene(string sceneName)
        {
            foreach (GameObject obj in Host.live.Where(obj => obj.transform.parent == null && !obj.kept).ToList())
            {
                Object.Destroy(obj);
            }
            active = sceneName;
        }

        public static Scene GetActiveScene()
        {
            return new Scene { name = active };
        }
    }
}
