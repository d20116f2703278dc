// Stand-in for the BepInEx plugin loader: the base class and attribute that a plugin declares.
// The loader itself is played by the example, which wakes the plugin.
using System;
using UnityEngine;

namespace BepInEx;

public abstract class BaseUnityPlugin : MonoBehaviour;

[AttributeUsage(AttributeTargets.Class)]
public class BepInPlugin(string GUID, string Name, string Version) : Attribute
{
    public string GUID { get; } = GUID;
    public string Name { get; } = Name;
    public string Version { get; } = Version;
}
