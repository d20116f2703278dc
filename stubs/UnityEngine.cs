// Stand-in for the Unity engine: a plain object model with only the members that the mod, the
// example and the tests call. There are no frames; SendMessage is how the example and the tests
// play the engine's part of waking a component.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine;

/// <summary>
/// The base of everything the engine holds. A missing object converts to false.
/// </summary>
public class Object
{
    public string name { get; set; }

    public static implicit operator bool(Object exists) => exists is not null;

    /// <summary>
    /// Copies a GameObject and its components into the scene at that place.
    /// </summary>
    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        GameObject clone = new($"{original.name}(Clone)");
        clone.transform.position = position;
        clone.transform.rotation = rotation;
        foreach (var component in original._components)
        {
            var copy = (Component)component.MemberwiseClone();
            copy.gameObject = clone;
            clone._components.Add(copy);
        }
        GameObject._scene.Add(clone);
        return clone;
    }

    /// <summary>
    /// Takes a component off its GameObject at once. As in the engine, one on an asset loaded from
    /// a bundle stays, with an error, unless allowDestroyingAssets is set.
    /// </summary>
    public static void DestroyImmediate(Object obj, bool allowDestroyingAssets = false)
    {
        if (obj is not Component component) return;
        if (component.gameObject._isAsset && !allowDestroyingAssets) Console.Error.WriteLine($"Destroying asset {component.gameObject.name} refused");
        else component.gameObject._components.Remove(component);
    }
}

public class GameObject : Object
{
    /// <summary>
    /// The objects instantiated into the scene; prefabs and objects made with new stay outside it.
    /// </summary>
    internal static readonly List<GameObject> _scene = [];
    internal readonly List<Component> _components = [];
    internal bool _isAsset;

    public GameObject(string name) => this.name = name;

    public Transform transform { get; } = new();

    public static GameObject Find(string name) => _scene.Find(gameObject => gameObject.name == name);

    public T GetComponent<T>() where T : Component => _components.Find(c => c is T) as T;

    public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

    public Component AddComponent(Type type)
    {
        var component = (Component)Activator.CreateInstance(type);
        component.gameObject = this;
        _components.Add(component);
        return component;
    }

    /// <summary>
    /// Calls the method of that name, public or not, on every component that has one.
    /// </summary>
    public void SendMessage(string methodName)
    {
        foreach (var component in _components.ToArray())
        {
            component.GetType()
                .GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)
                ?.Invoke(component, null);
        }
    }
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }

    public Transform transform => gameObject.transform;
}

public class Transform
{
    public Vector3 position { get; set; }
    public Quaternion rotation { get; set; }
}

public struct Vector3(float x, float y, float z)
{
    public float x = x, y = y, z = z;

    public static float Distance(Vector3 a, Vector3 b) => MathF.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
}

/// <summary>
/// A rotation, only handed on: nothing here turns anything.
/// </summary>
public struct Quaternion;

public class MonoBehaviour : Component;

/// <summary>
/// A loaded bundle of prefabs. The placeholder bundle is text: one prefab a line, its name first,
/// then the type names of the game components it carries; a line that starts with # is a comment.
/// </summary>
public class AssetBundle
{
    private readonly Dictionary<string, Object> _assets = [];

    public static AssetBundle LoadFromStream(Stream stream)
    {
        AssetBundle bundle = new();
        using StreamReader reader = new(stream);
        while (reader.ReadLine() is { } line)
        {
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0 || words[0].StartsWith('#')) continue;
            GameObject prefab = new(words[0]) { _isAsset = true };
            foreach (var component in words[1..])
            {
                prefab.AddComponent(typeof(AssetBundle).Assembly.GetType(component, true));
            }
            bundle._assets[prefab.name] = prefab;
        }
        return bundle;
    }

    /// <summary>
    /// Returns the same asset on every call, or null when the bundle lacks it.
    /// </summary>
    public T LoadAsset<T>(string name) where T : Object => _assets.GetValueOrDefault(name) as T;
}
