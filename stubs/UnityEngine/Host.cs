// Stand-in for the Unity engine: the host's part (the scene, frames, the fields a scene file sets).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public static class Host
{
    internal const BindingFlags Declared = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

    public static Dictionary<string, Action> Scenes = new();

    internal static List<GameObject> objects = new();
    internal static bool building;
    internal static int frame;
    internal static List<(MonoBehaviour target, string method, float time)> invokes = new();

    // Frames of 1/60 s: Start before a component's first Update, then due Invokes and tweens.
    public static void Run(float seconds)
    {
        // Each frame adds exactly 1/60 s to Time.time whatever the wall clock does, unlike Unity,
        // where frame length follows real time.
        for (int end = frame + (int)Math.Round(seconds * 60f); frame < end;)
        {
            frame++;
            var behaviours = objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();

            foreach (var behaviour in behaviours.Where(b => b.live && !b.started))
            {
                behaviour.started = true;
                behaviour.Send("Start");
            }

            foreach (var behaviour in behaviours.Where(b => b.live && b.started))
            {
                behaviour.Send("Update");
            }

            foreach (var due in invokes.Where(i => i.time <= Time.time).ToList())
            {
                invokes.Remove(due);

                if (objects.Contains(due.target.gameObject))
                {
                    due.target.Send(due.method);
                }
            }

            DG.Tweening.DOTween.Step();
        }
    }

    public static void Set(object target, string field, object value)
    {
        for (var type = target.GetType(); ; type = type.BaseType)
        {
            var info = type.GetField(field, Declared);

            if (info != null)
            {
                info.SetValue(target, value);
                return;
            }
        }
    }

    internal static string Show(Component source, string kind, string what)
    {
        Console.WriteLine($"[{source.name}] {kind} {what}");
        return what;
    }
}
