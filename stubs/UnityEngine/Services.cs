// Stand-in for the Unity engine: Debug, Application, Screen, QualitySettings, Graphics, the Android bridge,
// Unity Ads and scene loading. No Android activity is here: the ad and billing SDK behind the bridge never answers.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message)
        {
            string line = message == null ? "Null" : message.ToString();
            EngineLoop.Log.Add(line);
            if (EngineLoop.Echo)
            {
                Console.WriteLine(line);
            }
        }

        public static void LogException(Exception exception)
        {
            Log("Exception: " + exception);
        }
    }

    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaLocalAreaNetwork
    }

    public static class Application
    {
        public static int targetFrameRate;
        public static bool isPlaying => true;
        /// <summary>
        /// A fixed value here; Unity reports the device's real connection.
        /// </summary>
        public static NetworkReachability internetReachability => NetworkReachability.ReachableViaLocalAreaNetwork;

        public static void OpenURL(string url)
        {
            Debug.Log("Application.OpenURL " + url);
        }

        public static void Quit()
        {
            Debug.Log("Application.Quit");
            EngineLoop.Quit();
        }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Screen
    {
        public static int sleepTimeout;
    }

    public static class QualitySettings
    {
        static int level;

        public static void SetQualityLevel(int index) => level = index;
        public static int GetQualityLevel() => level;
    }

    public static class Graphics
    {
        /// <summary>
        /// Only records the material; Unity's Blit renders source into dest with it.
        /// </summary>
        public static void Blit(Texture source, RenderTexture dest, Material mat)
        {
            EngineLoop.LastBlit = mat;
        }
    }

    public class AndroidJavaObject
    {
        public AndroidJavaObject(string className)
        {
        }

        public T GetStatic<T>(string fieldName) where T : AndroidJavaObject
        {
            // Returns a new object named after the field, unlike Unity, which reads a Java static
            // field.
            return (T)new AndroidJavaObject(fieldName);
        }

        public void Call(string methodName, params object[] args)
        {
            Debug.Log("AndroidJavaObject.Call " + methodName + (args.Length > 0 ? " " + string.Join(",", args) : ""));
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }
}

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool isInitialized { get; internal set; }

        public static void Initialize(string gameId)
        {
            isInitialized = true;
        }

        public static bool IsReady()
        {
            return isInitialized;
        }

        /// <summary>
        /// Only logs here; Unity Ads shows an ad.
        /// </summary>
        public static void Show()
        {
            Debug.Log("Advertisement.Show");
        }
    }
}

namespace UnityEngine
{
    public class AsyncOperation
    {
        public bool isDone { get; internal set; }
        public float progress { get; internal set; }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            return EngineLoop.LoadSceneAsync(sceneName);
        }
    }
}
