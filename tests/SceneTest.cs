using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on an empty scene, with its save file in a temporary folder apart from the
/// start's.
/// </summary>
public abstract class SceneTest
{
    protected static readonly string SavePath = Path.Combine(Path.GetTempPath(), "UnityGameTests", "save.json");

    protected SceneTest()
    {
        Engine.Clear();
        Application.persistentDataPath = Path.GetDirectoryName(SavePath);
        File.Delete(Path.Combine(Application.persistentDataPath, "save.json"));
    }

    /// <summary> Sets the pointer on a world point and plays one frame. </summary>
    protected static void Pointer(float x, float y, bool pressed)
    {
        Input.SetMouse(Camera.main.WorldToScreenPoint(new Vector3(x, y, 0)), pressed);
        Engine.Frame();
    }
}
