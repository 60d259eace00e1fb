// Stand-in for the Unity engine: place, rotation, scale and hierarchy, in local space only.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public class Transform : Component
{
    internal List<Transform> children = new();

    public Transform parent { get; private set; }

    public Vector3 localPosition { get; set; }

    public Quaternion localRotation { get; set; }

    public Vector3 localScale { get; set; } = Vector3.one;

    public int childCount => children.Count;

    public Transform GetChild(int index) => children[index];

    // The stand-in has no world space, so the local values always stay.
    public void SetParent(Transform parent, bool worldPositionStays)
    {
        this.parent?.children.Remove(this);
        this.parent = parent;
        parent?.children.Add(this);
    }

    internal IEnumerable<Transform> Walk() => children.ToList().SelectMany(c => c.Walk()).Prepend(this);

    internal override Component Clone(GameObject owner)
    {
        var copy = (Transform)base.Clone(owner);
        copy.children = new();
        copy.parent = null;
        return copy;
    }
}

public class RectTransform : Transform
{
    public Vector2 sizeDelta { get; set; }

    public Vector2 anchoredPosition
    {
        get => new Vector2(localPosition.x, localPosition.y);
        set => localPosition = new Vector3(value.x, value.y, localPosition.z);
    }
}
