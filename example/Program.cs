// Plays the loader's and the game's part: BepInEx wakes the plugin, then the game's scene wakes
// with the vanilla prefabs that the mod names. Prints what the mod made of its pieces.
using System;
using System.Linq;
using AssetUtils.Functions;
using FineWoodBuildPieces;
using UnityEngine;

// The plugin has to wake before the scene, since its Awake registers every piece and applies the
// Harmony patch whose postfix on ZNetScene.Awake finishes the prefabs. SendMessage reaches Awake
// even though it is private.
new GameObject("BepInEx_Manager").AddComponent<FineWoodBuildPiecesPlugin>().gameObject.SendMessage("Awake");

// The prefab list is filled before the scene wakes. Helper.ZNetSceneAwake stays false while the
// list is empty, even after Awake has set the instance.
var scene = new GameObject("_NetScene").AddComponent<ZNetScene>();
foreach (var name in new[] { "Coal", "Resin" })
{
    // Coal and Resin carry an ItemDrop because the light post keeps item components, not bare
    // objects. The rocket effect needs no component.
    scene.m_prefabs.Add(new GameObject(name).AddComponent<ItemDrop>().gameObject);
}
scene.m_prefabs.Add(new GameObject("vfx_Firework_Rocket"));
// Waking sets ZNetScene.instance, and the postfix then runs on this scene.
scene.gameObject.SendMessage("Awake");

Console.WriteLine($"Build menu: {BuildPiece.RegisteredPieces.Count} pieces");
foreach (var piece in BuildPiece.RegisteredPieces)
{
    // For the fence gate this prints "14 FineWood, 8 BronzeNails", in the order the requirements
    // were added.
    var cost = string.Join(", ", piece.RequiredItems.Requirements.Select(r => $"{r.Amount} {r.ItemName}"));
    Console.WriteLine($"  {piece.Prefab.name,-36} {piece.Category.Tab,-15} {piece.Crafting.Station,-10} {cost}");
}

// Single throws when the name is missing or registered more than once.
GameObject Prefab(string name) => BuildPiece.RegisteredPieces.Single(p => p.Prefab.name == name).Prefab;

var lightPost = Prefab("BFP_StoneLightPost").GetComponent<Fireplace>();
// The fuel is only set by the scene setup, so this line depends on the scene having woken above
// with Coal in it.
Console.WriteLine($"Light post fuel: {lightPost.m_fuelItem.gameObject.name}");
foreach (var firework in lightPost.m_fireworkItemList)
{
    var effects = string.Join(", ", firework.m_fireworksEffects.m_effectPrefabs.Select(e => e.m_prefab.name));
    Console.WriteLine($"Light post firework: {firework.m_fireworkItemCount} {firework.m_fireworkItem.gameObject.name} -> {effects}");
}

var trapDoor = Prefab("BFP_TrapDoor").GetComponent<TrapDoor>();
// Index 0 relies on the setup giving each effect list exactly one sound.
Console.WriteLine($"Trapdoor: {trapDoor.m_name}, ward check {trapDoor.m_checkGuardStone}, " +
    $"opens with {trapDoor.m_openEffects.m_effectPrefabs[0].m_prefab.name}, closes with {trapDoor.m_closeEffects.m_effectPrefabs[0].m_prefab.name}");
