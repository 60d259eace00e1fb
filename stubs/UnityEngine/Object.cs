// Stand-in for the Unity engine: the base of what scenes and assets hold.
using System.Linq;

namespace UnityEngine;

public class Object
{
    public virtual string name { get; set; }

    public static GameObject Instantiate(GameObject original)
    {
        var copy = original.Copy();
        copy.name = original.name + "(Clone)";
        Host.objects.AddRange(copy.transform.Walk().Select(t => t.gameObject));
        copy.Refresh();
        return copy;
    }

    public static void Destroy(GameObject gameObject) => gameObject.Remove();

    /// <summary>
    /// Components on inactive objects are found too, unlike Unity, whose FindObjectsOfType skips
    /// them by default.
    /// </summary>
    public static T[] FindObjectsOfType<T>()
        => Host.objects.SelectMany(o => o.components).OfType<T>().ToArray();

    public static T FindObjectOfType<T>() => FindObjectsOfType<T>().FirstOrDefault();
}

public class ScriptableObject : Object
{
    public static T CreateInstance<T>() where T : ScriptableObject, new() => new T();
}

public class Sprite : Object
{
}

public class SerializeField : System.Attribute
{
}

public class CreateAssetMenu : System.Attribute
{
    public string fileName;
    public string menuName;
}
