// Stand-in for the Unity engine: an object of the scene, or of a prefab when made outside a scene.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public class GameObject : Object
{
    internal readonly List<Component> components = new();

    public GameObject(string name)
    {
        this.name = name;
        components.Add(new Transform { gameObject = this });

        // An object made while no scene is being built stays out of Host.objects, like a prefab,
        // whereas Unity puts every new GameObject into the active scene.
        if (Host.building)
        {
            Host.objects.Add(this);
        }
    }

    public Transform transform => (Transform)components[0];

    public bool activeSelf { get; private set; } = true;

    /// <summary>
    /// While a scene is being built nothing counts as active, unlike Unity, where activeInHierarchy
    /// depends only on the object and its parents.
    /// </summary>
    public bool activeInHierarchy => activeSelf && !Host.building
        && (transform.parent == null ? Host.objects.Contains(this) : transform.parent.gameObject.activeInHierarchy);

    public void SetActive(bool value)
    {
        activeSelf = value;
        Refresh();
    }

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };

        // A RectTransform takes the place of the Transform.
        if (component is Transform)
        {
            components[0] = component;
        }
        else
        {
            components.Add(component);
        }

        Refresh();
        return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public void SendMessage(string methodName)
    {
        foreach (var component in components.ToList())
        {
            component.Send(methodName);
        }
    }

    // Sends Awake and OnEnable, or OnDisable, where the object or a child has changed state.
    internal void Refresh()
    {
        foreach (var component in transform.Walk().SelectMany(t => t.gameObject.components).ToList())
        {
            bool active = component.gameObject.activeInHierarchy;

            if (active && !component.live)
            {
                if (!component.awake)
                {
                    component.awake = true;
                    component.Send("Awake");
                }

                component.live = true;
                component.Send("OnEnable");
            }
            else if (!active && component.live)
            {
                component.live = false;
                component.Send("OnDisable");
            }
        }
    }

    // Out of the scene first, so that Refresh sends OnDisable.
    internal void Remove()
    {
        var all = transform.Walk().ToList();
        Host.objects.RemoveAll(o => all.Contains(o.transform));
        transform.SetParent(null, false);
        Refresh();

        foreach (var component in all.SelectMany(t => t.gameObject.components).Where(c => c.awake).ToList())
        {
            component.Send("OnDestroy");
        }
    }

    internal GameObject Copy()
    {
        var copy = new GameObject(name) { activeSelf = activeSelf };
        copy.components.Clear();
        copy.components.AddRange(components.Select(c => c.Clone(copy)));

        foreach (var child in transform.children)
        {
            child.gameObject.Copy().transform.SetParent(copy.transform, false);
        }

        return copy;
    }
}
