// Stand-in for the Unity engine: loads a scene from the builders in Host.Scenes.
using System.Linq;

namespace UnityEngine.SceneManagement;

public struct Scene
{
    public string name;
}

public static class SceneManager
{
    private static string _active;

    public static Scene GetActiveScene() => new Scene { name = _active };

    // All objects of the scene are built and their fields set before any of them wakes.
    public static void LoadScene(string sceneName)
    {
        foreach (var old in Host.objects.Where(o => o.transform.parent == null).ToList())
        {
            old.Remove();
        }

        _active = sceneName;
        Host.building = true;
        Host.Scenes[sceneName]();
        Host.building = false;

        var built = Host.objects.ToList();

        foreach (var component in built.SelectMany(o => o.components).ToList())
        {
            component.Send("OnValidate");
        }

        foreach (var root in built.Where(o => o.transform.parent == null))
        {
            root.Refresh();
        }
    }
}
