// Stand-in for the Unity engine: components and the messages that the engine sends them.
using System;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Component : Object
{
    internal bool awake;
    internal bool live;
    internal bool started;

    public GameObject gameObject { get; internal set; }

    public Transform transform => gameObject.transform;

    public override string name
    {
        get => gameObject.name;
        set => gameObject.name = value;
    }

    public T GetComponent<T>() => gameObject.GetComponent<T>();

    public T[] GetComponentsInChildren<T>()
        => transform.Walk().SelectMany(t => t.gameObject.components).OfType<T>().ToArray();

    // A message goes to the method of that name on the most derived class that declares one,
    // public or not.
    internal void Send(string method)
    {
        for (var type = GetType(); type != null; type = type.BaseType)
        {
            var info = type.GetMethod(method, Host.Declared, Type.EmptyTypes);

            if (info != null)
            {
                info.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
                return;
            }
        }
    }

    internal virtual Component Clone(GameObject owner)
    {
        var copy = (Component)MemberwiseClone();
        copy.gameObject = owner;
        copy.awake = copy.live = copy.started = false;
        return copy;
    }
}

public class Behaviour : Component
{
    public bool enabled = true;
}

public class MonoBehaviour : Behaviour
{
    public void Invoke(string methodName, float time)
        => Host.invokes.Add((this, methodName, Time.time + time));
}
