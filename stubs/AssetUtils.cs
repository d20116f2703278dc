// Stand-in for the piece library that the mod names as AssetUtils.Functions: it loads the mod's
// bundle and keeps the registered prefabs and pieces with their recipes, tabs and shader
// requests. Adding them to the game's menus and scene is the game's part and is not done here.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace AssetUtils.Functions;

public enum CraftingTable
{
    Workbench
}

public enum BuildPieceCategory
{
    Misc
}

public static class PiecePrefabManager
{
    public static readonly List<GameObject> RegisteredPrefabs = [];

    /// <summary>
    /// Loads the bundle that the calling mod ships as an embedded resource under that folder.
    /// </summary>
    public static AssetBundle RegisterAssetBundle(string assetBundleFileName, string folderName)
    {
        var assembly = Assembly.GetCallingAssembly();
        var resource = Array.Find(assembly.GetManifestResourceNames(), n => n.EndsWith($".{folderName}.{assetBundleFileName}"))
            ?? throw new InvalidOperationException($"{assembly.GetName().Name} ships no {folderName}/{assetBundleFileName}");
        return AssetBundle.LoadFromStream(assembly.GetManifestResourceStream(resource));
    }

    public static GameObject RegisterPrefab(this AssetBundle assets, string prefabName)
    {
        var prefab = LoadPrefab(assets, prefabName);
        RegisteredPrefabs.Add(prefab);
        return prefab;
    }

    internal static GameObject LoadPrefab(AssetBundle assets, string prefabName) =>
        assets.LoadAsset<GameObject>(prefabName) ?? throw new ArgumentException($"The asset bundle has no prefab {prefabName}");
}

public class BuildPiece
{
    public static readonly List<BuildPiece> RegisteredPieces = [];

    public readonly GameObject Prefab;
    public readonly CraftingStationList Crafting = new();
    public readonly BuildingPieceCategory Category = new();
    public readonly RequiredResourcesList RequiredItems = new();
    public SpecialProperties SpecialProperties;

    public BuildPiece(AssetBundle bundle, string prefabName)
    {
        Prefab = PiecePrefabManager.LoadPrefab(bundle, prefabName);
        RegisteredPieces.Add(this);
    }
}

public class CraftingStationList
{
    public CraftingTable Station { get; private set; }

    public void Set(CraftingTable table) => Station = table;
}

/// <summary>
/// The build-menu tab: a custom one by name, or one of the game's.
/// </summary>
public class BuildingPieceCategory
{
    public string Tab { get; private set; }

    public void Set(string customCategory) => Tab = customCategory;

    public void Set(BuildPieceCategory category) => Tab = category.ToString();
}

public class RequiredResourcesList
{
    public readonly List<Requirement> Requirements = [];

    public void Add(string itemName, int amount, bool recover) => Requirements.Add(new(itemName, amount, recover));
}

public record Requirement(string ItemName, int Amount, bool Recover);

public struct SpecialProperties
{
    public bool AdminOnly;
    public bool NoConfig;
}

/// <summary>
/// Keeps the prefabs whose bundle shaders are to be swapped for the game's once it has loaded them.
/// </summary>
public static class ShaderReplacer
{
    public static readonly List<GameObject> ReplacedPrefabs = [];

    public static void Replace(GameObject gameObject) => ReplacedPrefabs.Add(gameObject);
}
