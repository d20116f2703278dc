/*
 * Resets the static registries before each test and wakes the plugin, then checks three things.
 * The first is what registration alone builds. The second is what the scene postfix adds to the
 * light post and trapdoor, and that it does nothing without an awake, filled scene. The third is
 * how a placed trapdoor toggles and plays its sounds around a ward.
 */
using System.Linq;
using AssetUtils.Functions;
using FineWoodBuildPieces;
using FineWoodBuildPieces.Functions;
using UnityEngine;
using Xunit;

namespace FineWoodBuildPieces.Tests;

/// <summary>
/// Each test starts a fresh game: nothing registered and no scene awake, then BepInEx wakes the
/// plugin as the example does.
/// </summary>
public class JobTests
{
    public JobTests()
    {
        // These lists are static and would otherwise keep growing. A second plugin wake would give
        // 140 pieces instead of 70.
        BuildPiece.RegisteredPieces.Clear();
        PiecePrefabManager.RegisteredPrefabs.Clear();
        // A null instance keeps Helper.ZNetSceneAwake false until a test wakes a scene.
        ZNetScene.instance = null;
        new GameObject("BepInEx_Manager").AddComponent<FineWoodBuildPiecesPlugin>().gameObject.SendMessage("Awake");
    }

    /// <summary>
    /// Fails the test when the name is missing or registered twice.
    /// </summary>
    private static BuildPiece Piece(string name) => BuildPiece.RegisteredPieces.Single(p => p.Prefab.name == name);

    /// <summary>
    /// The game's scene holding these vanilla prefabs, not yet awake.
    /// </summary>
    private static ZNetScene Scene(params string[] prefabs)
    {
        // The scene is returned unwoken, so callers choose whether, and how often, to send Awake.
        var scene = new GameObject("_NetScene").AddComponent<ZNetScene>();
        foreach (var name in prefabs)
        {
            GameObject prefab = new(name);
            // Every name except the rocket effect gets an ItemDrop, matching what the light post
            // takes as fuel and firework.
            if (name != "vfx_Firework_Rocket") prefab.AddComponent<ItemDrop>();
            scene.m_prefabs.Add(prefab);
        }
        return scene;
    }

    [Fact]
    public void Registration_RegistersEveryPieceWithItsRecipeTabAndShaders()
    {
        Assert.Equal(70, BuildPiece.RegisteredPieces.Count);
        // RegisterPrefab adds only to this list, while the BuildPiece constructor adds only to
        // RegisteredPieces, so the two counts are separate.
        Assert.Equal(21, PiecePrefabManager.RegisteredPrefabs.Count);
        Assert.All(BuildPiece.RegisteredPieces, p => Assert.Equal(CraftingTable.Workbench, p.Crafting.Station));

        var gate = Piece("BFP_FenceGate");
        Assert.Equal("FineWoodFence", gate.Category.Tab);
        // Requirement is a record, so entries compare by value and in order.
        Assert.Equal([new("FineWood", 14, true), new Requirement("BronzeNails", 8, true)], gate.RequiredItems.Requirements);
        var roof = Piece("BFP_FineWoodRoof26");
        Assert.Equal("FineWoodPieces", roof.Category.Tab);
        Assert.Equal([new("FineWood", 2, true), new Requirement("BFP_Straw", 8, true)], roof.RequiredItems.Requirements);
        // Misc comes from the game's enum through ToString, and the names appear in registration
        // order.
        Assert.Equal(["BFP_FineWoodDragon", "BFP_FineWoodRaven", "BFP_FineWoodWolf", "BFP_StoneLightPost"],
            BuildPiece.RegisteredPieces.Where(p => p.Category.Tab == "Misc").Select(p => p.Prefab.name));

        Assert.Equal(["BFP_FineWoodDecoWall", "BFP_GlassWindow1", "BFP_GlassWindow3", "BFP_HorizontalDecoWall"],
            BuildPiece.RegisteredPieces.Where(p => !ShaderReplacer.ReplacedPrefabs.Contains(p.Prefab)).Select(p => p.Prefab.name));
        Assert.Contains(SetupPrefabs._straw, ShaderReplacer.ReplacedPrefabs);

        var trapDoor = Piece("BFP_TrapDoor").Prefab;
        // The Door is already swapped out at registration, before any scene exists.
        Assert.Null(trapDoor.GetComponent<Door>());
        Assert.NotNull(trapDoor.GetComponent<TrapDoor>());
        Assert.Equal("bfp_sfx_door_open", SetupPrefabs._sfxOpen.name);
        Assert.Equal("bfp_sfx_door_close", SetupPrefabs._sfxClose.name);
    }

    [Fact]
    public void SceneSetup_GivesLightPostItsFuelAndFireworkAndTrapDoorItsNameWardAndSounds()
    {
        var scene = Scene("Coal", "Resin", "vfx_Firework_Rocket");
        // Waking twice must still leave a single firework entry.
        scene.gameObject.SendMessage("Awake");
        // The second Awake runs the postfix again on the same prefabs.
        scene.gameObject.SendMessage("Awake");

        var lightPost = Piece("BFP_StoneLightPost").Prefab.GetComponent<Fireplace>();
        // Assert.Same checks that the fuel is the scene's own component, not a copy.
        Assert.Same(scene.GetPrefab("Coal").GetComponent<ItemDrop>(), lightPost.m_fuelItem);
        var firework = Assert.Single(lightPost.m_fireworkItemList);
        Assert.Same(scene.GetPrefab("Resin").GetComponent<ItemDrop>(), firework.m_fireworkItem);
        Assert.Equal(1, firework.m_fireworkItemCount);
        Assert.Same(scene.GetPrefab("vfx_Firework_Rocket"), Assert.Single(firework.m_fireworksEffects.m_effectPrefabs).m_prefab);

        var trapDoor = Piece("BFP_TrapDoor").Prefab.GetComponent<TrapDoor>();
        Assert.Equal("$bfp_trapdoor", trapDoor.m_name);
        Assert.True(trapDoor.m_checkGuardStone);
        var open = Assert.Single(trapDoor.m_openEffects.m_effectPrefabs);
        Assert.Same(SetupPrefabs._sfxOpen, open.m_prefab);
        Assert.True(open.m_enabled);
        // Variant -1 lets EffectList.Create play the sound for any variant, including Interact's
        // default call.
        Assert.Equal(-1, open.m_variant);
        Assert.Same(SetupPrefabs._sfxClose, Assert.Single(trapDoor.m_closeEffects.m_effectPrefabs).m_prefab);
    }

    [Fact]
    public void SceneSetup_LeavesPrefabsUntouchedWhileTheSceneIsNotAwake()
    {
        var lightPost = Piece("BFP_StoneLightPost").Prefab.GetComponent<Fireplace>();
        var trapDoor = Piece("BFP_TrapDoor").Prefab.GetComponent<TrapDoor>();

        // A scene that holds its prefabs but has not woken, then one that woke without them.
        SetupPrefabs.SetupLightPost(Scene("Coal", "Resin", "vfx_Firework_Rocket"));
        SetupPrefabs.TrapDoor();
        // This scene sets the instance but has no prefabs, so the postfix runs while
        // ZNetSceneAwake is false.
        Scene().gameObject.SendMessage("Awake");

        Assert.Null(lightPost.m_fuelItem);
        Assert.Empty(lightPost.m_fireworkItemList);
        // These are the field defaults, showing that TrapDoor() wrote nothing.
        Assert.Equal("", trapDoor.m_name);
        Assert.False(trapDoor.m_checkGuardStone);
        Assert.Empty(trapDoor.m_openEffects.m_effectPrefabs);
    }

    [Fact]
    public void TrapDoor_OpensAndClosesWithItsSoundsButNotInsideAWard()
    {
        Scene("Coal", "Resin", "vfx_Firework_Rocket").gameObject.SendMessage("Awake");
        Vector3 spot = new(50, 0, 0);
        // Instantiate copies components memberwise, so the clone keeps the prefab's settings but
        // stands at spot.
        var trapDoor = Object.Instantiate(Piece("BFP_TrapDoor").Prefab, spot, default).GetComponent<TrapDoor>();
        Humanoid player = new GameObject("Player").AddComponent<Humanoid>();
        GameObject ward = new("guard_stone");
        ward.transform.position = spot;
        ward.AddComponent<PrivateArea>().m_radius = 10;
        // Awake adds the ward to the list that CheckAccess searches. At distance 0 within radius
        // 10, access is refused.
        ward.SendMessage("Awake");

        Assert.False(trapDoor.Interact(player, false, false));
        // A refused interaction neither toggles the door nor plays a sound.
        Assert.Null(GameObject.Find("bfp_sfx_door_open(Clone)"));

        // At distance 450, beyond the radius of 10, access is granted. The first toggle opens the
        // door and plays its sound at the door's position.
        ward.transform.position = new(500, 0, 0);
        Assert.True(trapDoor.Interact(player, false, false));
        Assert.Equal(spot, GameObject.Find("bfp_sfx_door_open(Clone)").transform.position);
        Assert.Null(GameObject.Find("bfp_sfx_door_close(Clone)"));

        // The second toggle closes the door, now with the close sound.
        Assert.True(trapDoor.Interact(player, false, false));
        Assert.NotNull(GameObject.Find("bfp_sfx_door_close(Clone)"));
    }
}
