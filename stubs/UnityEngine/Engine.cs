// Stand-in for the Unity engine's player loop, Time, Input, Application, Debug and JsonUtility.
// Engine is the stand-in's own: the example and the tests build a scene in code, set serialized
// fields with Set, and play it frame by frame.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary> Every frame lasts this long, with one physics step in it. </summary>
        public const float FrameSec = 0.02f;

        private static List<System.Action> _NextFrame = new List<System.Action>();

        /// <summary>
        /// Plays one frame: Awake and Start of new behaviours, a physics step, then Update and the
        /// tweens.
        /// </summary>
        public static void Frame()
        {
            Time.time += FrameSec;
            var actions = _NextFrame;
            _NextFrame = new List<System.Action>();
            actions.ForEach(a => a());
            Each("Awake", b => First(ref b._Awoken));
            Each("Start", b => b.enabled && First(ref b._Started));
            Each("FixedUpdate", b => b.enabled);
            foreach (var body in GameObject.All.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<Rigidbody2D>()).ToList())
            {
                body.Step(FrameSec);
            }
            Each("Update", b => b.enabled);
            DG.Tweening.Tween.UpdateAll(FrameSec);
            Input._WasPressed = Input._Pressed;
        }

        public static void Frames(float sec)
        {
            for (float t = 0; t < sec - 0.001f; t += FrameSec) Frame();
        }

        /// <summary> Destroys every object and tween, as when the game quits. </summary>
        public static void Clear()
        {
            GameObject.All.ToList().ForEach(g => g._Destroyed = true);
            GameObject.All.Clear();
            DG.Tweening.Tween.All.Clear();
            _NextFrame.Clear();
        }

        internal static void NextFrame(System.Action action) => _NextFrame.Add(action);

        /// <summary> Sets a serialized field by name, as a scene's saved values do. </summary>
        public static T Set<T>(this T target, string field, object value)
        {
            var type = target.GetType();
            FieldInfo f = null;
            for (; f == null; type = type.BaseType)
            {
                f = type.GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            }
            f.SetValue(target, value);
            return target;
        }

        private static bool First(ref bool done)
        {
            var first = !done;
            done = true;
            return first;
        }

        private static void Each(string message, Func<MonoBehaviour, bool> pick)
        {
            foreach (var b in GameObject.All.SelectMany(g => g.GetComponents<MonoBehaviour>()).ToList())
            {
                if (b && b.gameObject.activeInHierarchy && pick(b)) b.Send(message);
            }
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float fixedDeltaTime => Engine.FrameSec;
    }

    /// <summary> The pointer; the example or a test sets it as the device would. </summary>
    public static class Input
    {
        internal static bool _Pressed, _WasPressed;

        public static Vector3 mousePosition { get; set; }

        public static void SetMouse(Vector3 position, bool pressed)
        {
            mousePosition = position;
            _Pressed = pressed;
        }

        public static bool GetMouseButton(int button) => _Pressed;
        public static bool GetMouseButtonDown(int button) => _Pressed && !_WasPressed;
        public static bool GetMouseButtonUp(int button) => !_Pressed && _WasPressed;
    }

    public static class LayerMask
    {
        public static int NameToLayer(string name) => Array.IndexOf(new[] { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI" }, name);
    }

    public static class Application
    {
        private static string _DataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "UnityGame");

        public static string persistentDataPath
        {
            get => Directory.CreateDirectory(_DataPath).FullName;
            set => _DataPath = value;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class JsonUtility
    {
        private static readonly JsonSerializerOptions Options = new JsonSerializerOptions { IncludeFields = true };

        public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), Options);
        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, Options);
    }
}
