/*
 * Registers a set of buildable pieces and their supporting prefabs from one asset bundle, then
 * adjusts two of those prefabs once the game scene is ready. Init loads the bundle into a static
 * field and calls Others, Fence and FineWoodPieces in that order. Each piece is wrapped in a
 * BuildPiece, given the Workbench as its crafting station, a category and a list of required
 * items, and most are passed through ShaderReplacer. SetupLightPost and TrapDoor are separate
 * entry points that reuse the bundle and the sound fields filled by Others, so Init must run
 * before either one; both return early unless Helper.ZNetSceneAwake() is true.
 */
using AssetUtils.Functions;
using HarmonyLib;
using UnityEngine;

namespace FineWoodBuildPieces.Functions;

public static class SetupPrefabs
{
    /// <summary>
    /// Marked null! only to quiet the nullable checker. The field really is null until Init assigns
    /// it, and every other method here dereferences it, so calling any of them before Init throws a
    /// NullReferenceException.
    /// </summary>
    private static AssetBundle _finewoodBundle = null!;
    /// <summary>
    /// Filled by Others from the bundle prefab "BFP_Pickable_Reed". Nothing else in this class
    /// reads it.
    /// </summary>
    public static GameObject _pickableReed = null!;
    /// <summary>
    /// Holds the "BFP_Straw" prefab. The roof and thatch recipes in FineWoodPieces ask for an item
    /// by this same name as a plain string, so renaming the asset means changing those strings too.
    /// </summary>
    public static GameObject _straw = null!;
    /// <summary>
    /// Filled by Others and read only by TrapDoor() as the trapdoor's opening sound. It stays null
    /// until Init has run.
    /// </summary>
    public static GameObject _sfxOpen = null!;
    /// <summary>
    /// Counterpart of _sfxOpen, used by TrapDoor() as the closing sound.
    /// </summary>
    public static GameObject _sfxClose = null!;
    /// <summary>
    /// Category string shared by most pieces in FineWoodPieces. The dragon, raven, wolf and stone
    /// light post use BuildPieceCategory.Misc instead, and the fence pieces use _fence.
    /// </summary>
    private const string _category = "FineWoodPieces";
    /// <summary>
    /// Category for the nine pieces made in Fence, keeping them grouped apart from the _category
    /// pieces.
    /// </summary>
    private const string _fence = "FineWoodFence";

    /// <summary>
    /// Must run before SetupLightPost or TrapDoor, because it sets the bundle field and, through
    /// Others, the door-sound fields those methods read. There is no guard against a second call,
    /// which would create every BuildPiece again.
    /// </summary>
    public static void Init()
    {
        // Every later BuildPiece, RegisterPrefab and LoadAsset call goes through this one bundle
        // reference. If the bundle named here is missing, the failure shows up at these later
        // calls, not here.
        _finewoodBundle = PiecePrefabManager.RegisterAssetBundle("finewoodbuildpieces", "assets");

        // Others goes first, so the straw and door-sound fields are set by the time Init returns,
        // whatever order the two piece methods use.
        Others();
        Fence();
        FineWoodPieces();
    }
    
    /// <summary>
    /// Builds the nine fence pieces: one gate, four pillar variants and four tile variants. All use
    /// the Workbench and the _fence category. FineWood is the only ingredient except for the gate's
    /// nails.
    /// </summary>
    private static void Fence()
    {
        // The gate is the only fence piece that needs BronzeNails, costing 14 FineWood plus 8
        // nails.
        BuildPiece Gate = new(_finewoodBundle, "BFP_FenceGate");
        Gate.Crafting.Set(CraftingTable.Workbench);
        Gate.Category.Set(_fence);
        Gate.RequiredItems.Add("FineWood", 14, true);
        Gate.RequiredItems.Add("BronzeNails", 8, true);
        // Every piece in this file sets this same pair to false. A piece with different access or
        // config behaviour would need its own values here.
        Gate.SpecialProperties = new SpecialProperties()
        {
            AdminOnly = false,
            NoConfig = false
        };
        ShaderReplacer.Replace(Gate.Prefab);

        // The four pillar variants share one recipe of 3 FineWood. Only the asset name differs, so
        // a price change has to be made in all four blocks.
        BuildPiece FencePilar1 = new(_finewoodBundle, "BFP_FencePillar1");
        FencePilar1.Crafting.Set(CraftingTable.Workbench);
        FencePilar1.Category.Set(_fence);
        FencePilar1.RequiredItems.Add("FineWood", 3, true);
        FencePilar1.SpecialProperties = new SpecialProperties()
        {
            AdminOnly = false,
            NoConfig = false
        };
        ShaderReplacer.Replace(FencePilar1.Prefab);

        // Same recipe as FencePillar1; only the bundle asset differs.
        BuildPiece Pilar2 = new(_finewoodBundle, "BFP_FencePillar2");
        Pilar2.Crafting.Set(CraftingTable.Workbench);
        Pilar2.Category.Set(_fence);
        Pilar2.RequiredItems.Add("FineWood", 3, true);
        Pilar2.SpecialProperties = new SpecialProperties()
        {
            AdminOnly = false,
            NoConfig = false
        };
        ShaderReplacer.Replace(Pilar2.Prefab);
        
        // Third pillar variant, again 3 FineWood.
        BuildPiece Pilar3 = new(_finewoodBundle, "BFP_FencePillar3");
        Pilar3.Crafting.Set(CraftingTable.Workbench);
        Pilar3.Category.Set(_fence);
        Pilar3.RequiredItems.Add("FineWood", 3, true);
        Pilar3.SpecialProperties = new SpecialProperties()
        {
            AdminOnly = false,
            NoConfig = false
        };
        ShaderReplacer.Replace(Pilar3.Prefab);

        // Last pillar variant. Four pillars together cost 4 × 3 = 12 FineWood.
        BuildPiece Pilar4 = new(_finewoodBundle, "BFP_FencePillar4");
        Pilar4.Crafting.Set(CraftingTable.Workbench);
        Pilar4.Category.Set(_fence);
        Pilar4.RequiredItems.Add("FineWood", 3, true);
        Pilar4.SpecialProperties = new SpecialProperties()
        {
            AdminOnly = false,
            NoConfig = false
        };
        ShaderReplacer.Replace(Pilar4.Prefab);

        // The tiles cost 4 FineWood each, one more than a pillar. A full set of four pillars and
        // four tiles costs 12 + 16 = 28 FineWood.
        BuildPiece Tile1 = new(_finewoodBundle, "BFP_FenceTile1");
        Tile1.Crafting.Set(CraftingTable.Workbench);
        Tile1.Category.Set(_fence);
        Tile1.RequiredItems.Add("FineWood", 4, true);
        Tile1.SpecialProperties = new SpecialProperties()
        {
            AdminOnly = false,
            NoConfig = false
        };
        ShaderReplacer.Replace(Tile1.Prefab);

        // Second tile variant, same 4 FineWood cost as Tile1.
        BuildPiece Tile2 = new(_finewoodBundle, "BFP_FenceTile2");
        Tile2.Crafting.Set(CraftingTable.Workbench);
        Tile2.Category.Set(_fence);
        Tile2.RequiredItems.Add("FineWood", 4, true);
        Tile2.SpecialProperties = new SpecialProperties()
        {
            AdminOnly = false,
            NoConfig = false
        };
        ShaderReplacer.Replace(Tile2.Prefab);

        // Third tile variant with the shared tile recipe.
        BuildPiece Tile3 = new(_finewoodBundle, "BFP_FenceTile3");
        Tile3.Crafting.Set(CraftingTable.Workbench);
        Tile3.Category.Set(_fence);
        Tile3.RequiredItems.Add("FineWood", 4, true);
        Tile3.SpecialProperties = new SpecialProperties()
        {
            AdminOnly = false,
            NoConfig = false
        };
        ShaderReplacer.Replace(Tile3.Prefab);

        // Last tile variant; after this block all nine fence pieces are registered.
        BuildPiece Tile4 = new(_finewoodBundle, "BFP_FenceTile4");
        Tile4.Crafting.Set(CraftingTable.Workbench);
        Tile4.Category.Set(_fence);
        Tile4.RequiredItems.Add("FineWood", 4, true);
        Tile4.SpecialProperties = new SpecialProperties()
        {
            AdminOnly = false,
            NoConfig = false
        };
        ShaderReplacer.Replace(Tile4.Prefab);
    }

    /// <summary>
    /// Registers every non-fence piece in one long run of blocks that all follow the same pattern.
    /// Costs mostly grow with size: 1x1 pieces cost 1 FineWood, 2x2 pieces cost 2, and full walls
    /// and decorative panels cost more. Some blocks switch the material to Stone, Wood with straw,
    /// or Crystal.
    /// </summary>
    private static void FineWoodPieces()
    {
        // The arch costs 4 FineWood, twice a 2x2 beam.
        BuildPiece FineWoodArch = new BuildPiece(_finewoodBundle, "BFP_FineWoodArch");
        FineWoodArch.Crafting.Set(CraftingTable.Workbench);
        FineWoodArch.Category.Set(_category);
        FineWoodArch.RequiredItems.Add("FineWood", 4, true);
        FineWoodArch.SpecialProperties = new SpecialProperties()
        {
            AdminOnly = false,
            NoConfig = false
        };
        ShaderReplacer.Replace(FineWoodArch.Prefab);

        // Beam costs follow the grid size: 1x1 takes 1 FineWood and the 2x2 below takes 2.
        BuildPiece FineWoodBeam1x1 = new BuildPiece(_finewoodBundle, "BFP_FineWoodBeam1x1");
        FineWoodBeam1x1.Crafting.Set(CraftingTable.Workbench);
        FineWoodBeam1x1.Category.Set(_category);
        FineWoodBeam1x1.RequiredItems.Add("FineWood", 1, true);
        FineWoodBeam1x1.SpecialProperties = new SpecialProperties()
        {
            AdminOnly = false,
            NoConfig = false
        };
        ShaderReplacer.Replace(FineWoodBeam1x1.Prefab);

        BuildPiece FineWoodBeam2x2 = new BuildPiece(_finewoodBundle, "BFP_FineWoodBeam2x2");
        FineWoodBeam2x2.Crafting.Set(CraftingTable.Workbench);
        FineWoodBeam2x2.Category.Set(_category);
        FineWoodBeam2x2.RequiredItems.Add("FineWood", 2, true);
        FineWoodBeam2x2.SpecialProperties = new SpecialProperties()
        {
            AdminOnly = false,
            NoConfig = false
        };
        ShaderReplacer.Replace(FineWoodBeam2x2.Prefab);

        // The angled beams named 26 and 45 each cost 1 FineWood, the same as the 1x1 beam.
        BuildPiece FineWoodBeam26 = new BuildPiece(_finewoodBundle, "BFP_FineWoodBeam26");
        FineWoodBeam26.Crafting.Set(CraftingTable.Workbench);
        FineWoodBeam26.Category.Set(_category);
        FineWoodBeam26.RequiredItems.Add("FineWood", 1, true);
        FineWoodBeam26.SpecialProperties = new SpecialProperties()
        {
            AdminOnly = false,
            NoConfig = false
        };
        ShaderReplacer.Replace(FineWoodBeam26.Prefab);

        BuildPiece FineWoodBeam45 = new BuildPiece(_finewoodBundle, "BFP_FineWoodBeam45");
        FineWoodBeam45.Crafting.Set(CraftingTable.Workbench);
        FineWoodBeam45.Category.Set(_category);
        FineWoodBeam45.RequiredItems.Add("FineWood", 1, true);
        FineWoodBeam45.SpecialProperties = new SpecialProperties()
        {
            AdminOnly = false,
            NoConfig = false
        };
        ShaderReplacer.Replace(FineWoodBeam45.Prefab);

        // The decorative wall costs 8 FineWood, the same as HorizontalDecoWall further down.
        BuildPiece FineWoodDecoWall = new BuildPiece(_finewoodBundle, "BFP_FineWoodDecoWall");
        FineWoodDecoWall.Crafting.Set(CraftingTable.Workbench);
        FineWoodDecoWall.Category.Set(_category);
        FineWoodDecoWall.RequiredItems.Add("FineWood", 8, true);
        FineWoodDecoWall.SpecialProperties = new SpecialProperties()
        {
            AdminOnly = false,
            NoConfig = false
        };

        // The door costs 6 FineWood, the same as each of the three carved figures.
        BuildPiece FineWoodDoor = new BuildPiece(_finewoodBundle, "BFP_FineWoodDoor");
        FineWoodDoor.Crafting.Set(CraftingTable.Workbench);
        FineWoodDoor.Category.Set(_category);
        FineWoodDoor.RequiredItems.Add("FineWood", 6, true);
        FineWoodDoor.SpecialProperties = new SpecialProperties()
        {
            AdminOnly = false,
            NoConfig = false
        };
        ShaderReplacer.Replace(FineWoodDoor.Prefab);

        // The first of three carved figures (dragon, raven, wolf). All three cost 6 FineWood and
        // go into Misc rather than _category.
        BuildPiece FineWoodDragon = new BuildPiece(_finewoodBundle, "BFP_FineWoodDragon");
        FineWoodDragon.Crafting.Set(CraftingTable.Workbench);
        FineWoodDragon.Category.Set(BuildPieceCategory.Misc);
        FineWoodDragon.RequiredItems.Add("FineWood", 6, true);
        FineWoodDragon.SpecialProperties = new SpecialProperties()
        {
            AdminOnly = false,
            NoConfig = false
        };
        ShaderReplacer.Replace(FineWoodDragon.Prefab);

        // Floors copy the beam pricing: 1x1 costs 1 FineWood and 2x2 costs 2.
        BuildPiece FineWoodFloor1x1 = new BuildPiece(_finewoodBundle, "BFP_FineWoodFloor1x1");
        FineWoodFloor1x1.Crafting.Set(CraftingTable.Workbench);
        FineWoodFloor1x1.Category.Set(_category);
        FineWoodFloor1x1.RequiredItems.Add("FineWood", 1, true);
        FineWoodFloor1x1.SpecialProperties = new SpecialProperties()
        {
            AdminOnly = false,
            NoConfig = false
        };
        ShaderReplacer.Replace(FineWoodFloor1x1.Prefab);

        BuildPiece FineWoodFloor2x2 = new BuildPiece(_finewoodBundle, "BFP_FineWoodFloor2x2");
        FineWoodFloor2x2.Crafting.Set(CraftingTable.Workbench);
        FineWoodFloor2x2.Category.Set(_category);
        FineWoodFloor2x2.RequiredItems.Add("FineWood", 2, true);
        FineWoodFloor2x2.SpecialProperties = new SpecialProperties()
        {
            AdminOnly = false,
            NoConfig = false
        };
        ShaderReplacer.Replace(FineWoodFloor2x2.Prefab);

        // This gate costs 12 FineWood with no other ingredient. HeavyGate below adds logs, bronze
        // and nails on top of the same 12.
        BuildPiece FineWoodGate = new BuildPiece(_finewoodBundle, "BFP_FineWoodGate");
        FineWoodGate.Crafting.Set(CraftingTable.Workbench);
        FineWoodGate.Category.Set(_category);
        FineWoodGate.RequiredItems.Add("FineWood", 12, true);
        FineWoodGate.SpecialProperties = new SpecialProperties()
        {
            AdminOnly = false,
            NoConfig = false
        };
        ShaderReplacer.Replace(FineWoodGate.Prefab);

        // Wall pricing: quarter wall 1, half wall 2, full wall 3 FineWood. The full wall is not
        // double the half wall.
        BuildPiece FineWoodHalfWall = new BuildPiece(_finewoodBundle, "BFP_FineWoodHalfWall");
        FineWoodHalfWall.Crafting.Set(CraftingTable.Workbench);
        FineWoodHalfWall.Category.Set(_category);
        FineWoodHalfWall.RequiredItems.Add("FineWood", 2, true);
        FineWoodHalfWall.SpecialProperties = new SpecialProperties()
        {
            AdminOnly = false,
            NoConfig = false
        };
        ShaderReplacer.Replace(FineWoodHalfWall.Prefab);

        // The ledge costs 2 FineWood, like the half wall.
        BuildPiece FineWoodLedge = new BuildPiece(_finewoodBundle, "BFP_FineWoodLedge");
        FineWoodLedge.Crafting.Set(CraftingTable.Workbench);
        FineWoodLedge.Category.Set(_category);
        FineWoodLedge.RequiredItems.Add("FineWood", 2, true);
        FineWoodLedge.SpecialProperties = new SpecialProperties()
        {
            AdminOnly = false,
            NoConfig = false
        };
        ShaderReplacer.Replace(FineWoodLedge.Prefab);

        // Poles follow the same 1 and 2 FineWood steps as beams and floors.
        BuildPiece FineWoodPole1x1 = new BuildPiece(_finewoodBundle, "BFP_FineWoodPole1x1");
        FineWoodPole1x1.Crafting.Set(CraftingTable.Workbench);
        FineWoodPole1x1.Category.Set(_category);
        FineWoodPole1x1.RequiredItems.Add("FineWood", 1, true);
        FineWoodPole1x1.SpecialProperties = new SpecialProperties()
        {
            AdminOnly = false,
            NoConfig = false
        };
        ShaderReplacer.Replace(FineWoodPole1x1.Prefab);

        BuildPiece FineWoodPole2x2 = new BuildPiece(_finewoodBundle, "BFP_FineWoodPole2x2");
        FineWoodPole2x2.Crafting.Set(CraftingTable.Workbench);
        FineWoodPole2x2.Category.Set(_category);
        FineWoodPole2x2.RequiredItems.Add("FineWood", 2, true);
        FineWoodPole2x2.SpecialProperties = new SpecialProperties()
        {
            AdminOnly = false,
            NoConfig = false
        };
        ShaderReplacer.Replace(FineWoodPole2x2.Prefab);

        // The quarter wall is the cheapest wall, at 1 FineWood.
        BuildPiece FineWoodQuarterWall = new BuildPiece(_finewoodBundle, "BFP_FineWoodQuarterWall");
        FineWoodQuarterWall.Crafting.Set(CraftingTable.Workbench);
        FineWoodQuarterWall.Category.Set(_category);
        FineWoodQuarterWall.RequiredItems.Add("FineWood", 1, true);
        FineWoodQuarterWall.SpecialProperties = new SpecialProperties()
        {
            AdminOnly = false,
            NoConfig = false
        };
        ShaderReplacer.Replace(FineWoodQuarterWall.Prefab);

        // The second carved figure: Misc category, 6 FineWood.
        BuildPiece FineWoodRaven = new BuildPiece(_finewoodBundle, "BFP_FineWoodRaven");
        FineWoodRaven.Crafting.Set(CraftingTable.Workbench);
        FineWoodRaven.Category.Set(BuildPieceCategory.Misc);
        FineWoodRaven.RequiredItems.Add("FineWood", 6, true);
        FineWoodRaven.SpecialProperties = new SpecialProperties()
        {
            AdminOnly = false,
            NoConfig = false
        };
        ShaderReplacer.Replace(FineWoodRaven.Prefab);

        // Straw roofs take 2 FineWood plus 8 BFP_Straw. The straw name matches the prefab
        // registered in Others, and the same recipe repeats for the Roof, ICorner, OCorner and Top
        // shapes at both pitches.
        BuildPiece FineWoodRoof26 = new BuildPiece(_finewoodBundle, "BFP_FineWoodRoof26");
        FineWoodRoof26.Crafting.Set(CraftingTable.Workbench);
        FineWoodRoof26.Category.Set(_category);
        FineWoodRoof26.RequiredItems.Add("FineWood", 2, true);
        FineWoodRoof26.RequiredItems.Add("BFP_Straw", 8, true);
        FineWoodRoof26.SpecialProperties = new SpecialProperties()
        {
            AdminOnly = false,
            NoConfig = false
        };
        ShaderReplacer.Replace(FineWoodRoof26.Prefab);
        
        BuildPiece FineWoodRoof45 = new BuildPiece(_finewoodBundle, "BFP_FineWoodRoof45");
        FineWoodRoof45.Crafting.Set(CraftingTable.Workbench);
        FineWoodRoof45.Category.Set(_category);
        FineWoodRoof45.RequiredItems.Add("FineWood", 2, true);
        FineWoodRoof45.RequiredItems.Add("BFP_Straw", 8, true);
        FineWoodRoof45.SpecialProperties = new SpecialProperties()
        {
            AdminOnly = false,
            NoConfig = false
        };
        ShaderReplacer.Replace(FineWoodRoof45.Prefab);
        
        // The cross roofs need only 2 FineWood and, unlike the other pitched roof shapes, no
        // BFP_Straw.
        BuildPiece FineWoodRoofCross26 = new BuildPiece(_finewoodBundle, "BFP_FineWoodRoofCross26");
        FineWoodRoofCross26.Crafting.Set(CraftingTable.Workbench);
        FineWoodRoofCross26.Category.Set(_category);
        FineWoodRoofCross26.RequiredItems.Add("FineWood", 2, true);
        FineWoodRoofCross26.SpecialProperties = new SpecialProperties()
        {
            AdminOnly = false,
            NoConfig = false
        };
        ShaderReplacer.Replace(FineWoodRoofCross26.Prefab);
        
        BuildPiece FineWoodRoofCross45 = new BuildPiece(_finewoodBundle, "BFP_FineWoodRoofCross45");
        FineWoodRoofCross45.Crafting.Set(CraftingTable.Workbench);
        FineWoodRoofCross45.Category.Set(_category);
        FineWoodRoofCross45.RequiredItems.Add("FineWood", 2, true);
        FineWoodRoofCross45.SpecialProperties = new SpecialProperties()
        {
            AdminOnly = false,
            NoConfig = false
        };
        ShaderReplacer.Replace(FineWoodRoofCross45.Prefab);
        
        // The inner-corner roof uses the same 2 FineWood plus 8 straw recipe.
        BuildPiece FineWoodRoofICorner26 = new BuildPiece(_finewoodBundle, "BFP_FineWoodRoofICorner26");
        FineWoodRoofICorner26.Crafting.Set(CraftingTable.Workbench);
        FineWoodRoofICorner26.Category.Set(_category);
        FineWoodRoofICorner26.RequiredItems.Add("FineWood", 2, true);
        FineWoodRoofICorner26.RequiredItems.Add("BFP_Straw", 8, true);
        FineWoodRoofICorner26.SpecialProperties = new SpecialProperties()
        {
            AdminOnly = false,
            NoConfig = false
        };
        ShaderReplacer.Replace(FineWoodRoofICorner26.Prefab);
        
        BuildPiece FineWoodRoofICorner45 = new BuildPiece(_finewoodBundle, "BFP_FineWoodRoofICorner45");
        FineWoodRoofICorner45.Crafting.Set(CraftingTable.Workbench);
        FineWoodRoofICorner45.Category.Set(_category);
        FineWoodRoofICorner45.RequiredItems.Add("FineWood", 2, true);
        FineWoodRoofICorner45.RequiredItems.Add("BFP_Straw", 8, true);
        FineWoodRoofICorner45.SpecialProperties = new SpecialProperties()
        {
            AdminOnly = false,
            NoConfig = false
        };
        ShaderReplacer.Replace(FineWoodRoofICorner45.Prefab);
        
        // The outer-corner roof, same straw recipe.
        BuildPiece FineWoodRoofOCorner26 = new BuildPiece(_finewoodBundle, "BFP_FineWoodRoofOCorner26");
        FineWoodRoofOCorner26.Crafting.Set(CraftingTable.Workbench);
        FineWoodRoofOCorner26.Category.Set(_category);
        FineWoodRoofOCorner26.RequiredItems.Add("FineWood", 2, true);
        FineWoodRoofOCorner26.RequiredItems.Add("BFP_Straw", 8, true);
        FineWoodRoofOCorner26.SpecialProperties = new SpecialProperties()
        {
            AdminOnly = false,
            NoConfig = false
        };
        ShaderReplacer.Replace(FineWoodRoofOCorner26.Prefab);
        
        BuildPiece FineWoodRoofOCorner45 = new BuildPiece(_finewoodBundle, "BFP_FineWoodRoofOCorner45");
        FineWoodRoofOCorner45.Crafting.Set(CraftingTable.Workbench);
        FineWoodRoofOCorner45.Category.Set(_category);
        FineWoodRoofOCorner45.RequiredItems.Add("FineWood", 2, true);
        FineWoodRoofOCorner45.RequiredItems.Add("BFP_Straw", 8, true);
        FineWoodRoofOCorner45.SpecialProperties = new SpecialProperties()
        {
            AdminOnly = false,
            NoConfig = false
        };
        ShaderReplacer.Replace(FineWoodRoofOCorner45.Prefab);
        
        // The ridge or top roof pieces close out the straw-roof set at both pitches.
        BuildPiece FineWoodRoofTop26 = new BuildPiece(_finewoodBundle, "BFP_FineWoodRoofTop26");
        FineWoodRoofTop26.Crafting.Set(CraftingTable.Workbench);
        FineWoodRoofTop26.Category.Set(_category);
        FineWoodRoofTop26.RequiredItems.Add("FineWood", 2, true);
        FineWoodRoofTop26.RequiredItems.Add("BFP_Straw", 8, true);
        FineWoodRoofTop26.SpecialProperties = new SpecialProperties()
        {
            AdminOnly = false,
            NoConfig = false
        };
        ShaderReplacer.Replace(FineWoodRoofTop26.Prefab);
        
        BuildPiece FineWoodRoofTop45 = new BuildPiece(_finewoodBundle, "BFP_FineWoodRoofTop45");
        FineWoodRoofTop45.Crafting.Set(CraftingTable.Workbench);
        FineWoodRoofTop45.Category.Set(_category);
        FineWoodRoofTop45.RequiredItems.Add("FineWood", 2, true);
        FineWoodRoofTop45.RequiredItems.Add("BFP_Straw", 8, true);
        FineWoodRoofTop45.SpecialProperties = new SpecialProperties()
        {
            AdminOnly = false,
            NoConfig = false
        };
        ShaderReplacer.Replace(FineWoodRoofTop45.Prefab);

        // The stair costs 3 FineWood plus 4 BronzeNails. The step ladder below uses the same nails
        // but one less FineWood.
        BuildPiece FineWoodStair = new BuildPiece(_finewoodBundle, "BFP_FineWoodStair");
        FineWoodStair.Crafting.Set(CraftingTable.Workbench);
        FineWoodStair.Category.Set(_category);
        FineWoodStair.RequiredItems.Add("FineWood", 3, true);
        FineWoodStair.RequiredItems.Add("BronzeNails", 4, true);
        FineWoodStair.SpecialProperties = new SpecialProperties()
        {
            AdminOnly = false,
            NoConfig = false
        };
        ShaderReplacer.Replace(FineWoodStair.Prefab);
        
        // The step ladder costs 2 FineWood plus 4 BronzeNails.
        BuildPiece FineWoodStepLadder = new BuildPiece(_finewoodBundle, "BFP_FineWoodStepLadder");
        FineWoodStepLadder.Crafting.Set(CraftingTable.Workbench);
        FineWoodStepLadder.Category.Set(_category);
        FineWoodStepLadder.RequiredItems.Add("FineWood", 2, true);
        FineWoodStepLadder.RequiredItems.Add("BronzeNails", 4, true);
        FineWoodStepLadder.SpecialProperties = new SpecialProperties()
        {
            AdminOnly = false,
            NoConfig = false
        };
        ShaderReplacer.Replace(FineWoodStepLadder.Prefab);

        // The full wall costs 3 FineWood; see the wall pricing note above.
        BuildPiece FineWoodWall = new BuildPiece(_finewoodBundle, "BFP_FineWoodWall");
        FineWoodWall.Crafting.Set(CraftingTable.Workbench);
        FineWoodWall.Category.Set(_category);
        FineWoodWall.RequiredItems.Add("FineWood", 3, true);
        FineWoodWall.SpecialProperties = new SpecialProperties()
        {
            AdminOnly = false,
            NoConfig = false
        };
        ShaderReplacer.Replace(FineWoodWall.Prefab);
        
        // The four wall-roof variants (26 and 45, each also upside down) all cost 2 FineWood.
        BuildPiece FineWoodWallRoof26 = new BuildPiece(_finewoodBundle, "BFP_FineWoodWallRoof26");
        FineWoodWallRoof26.Crafting.Set(CraftingTable.Workbench);
        FineWoodWallRoof26.Category.Set(_category);
        FineWoodWallRoof26.RequiredItems.Add("FineWood", 2, true);
        FineWoodWallRoof26.SpecialProperties = new SpecialProperties()
        {
            AdminOnly = false,
            NoConfig = false
        };
        ShaderReplacer.Replace(FineWoodWallRoof26.Prefab);
        
        BuildPiece FineWoodWallRoof26_UpsideDown = new BuildPiece(_finewoodBundle, "BFP_FineWoodWallRoof26_UpsideDown");
        FineWoodWallRoof26_UpsideDown.Crafting.Set(CraftingTable.Workbench);
        FineWoodWallRoof26_UpsideDown.Category.Set(_category);
        FineWoodWallRoof26_UpsideDown.RequiredItems.Add("FineWood", 2, true);
        FineWoodWallRoof26_UpsideDown.SpecialProperties = new SpecialProperties()
        {
            AdminOnly = false,
            NoConfig = false
        };
        ShaderReplacer.Replace(FineWoodWallRoof26_UpsideDown.Prefab);
        
        BuildPiece FineWoodWallRoof45 = new BuildPiece(_finewoodBundle, "BFP_FineWoodWallRoof45");
        FineWoodWallRoof45.Crafting.Set(CraftingTable.Workbench);
        FineWoodWallRoof45.Category.Set(_category);
        FineWoodWallRoof45.RequiredItems.Add("FineWood", 2, true);
        FineWoodWallRoof45.SpecialProperties = new SpecialProperties()
        {
            AdminOnly = false,
            NoConfig = false
        };
        ShaderReplacer.Replace(FineWoodWallRoof45.Prefab);
        
        // Last of the four wall-roof variants, 2 FineWood like the others.
        BuildPiece FineWoodWallRoof45_UpsideDown = new BuildPiece(_finewoodBundle, "BFP_FineWoodWallRoof45_UpsideDown");
        FineWoodWallRoof45_UpsideDown.Crafting.Set(CraftingTable.Workbench);
        FineWoodWallRoof45_UpsideDown.Category.Set(_category);
        FineWoodWallRoof45_UpsideDown.RequiredItems.Add("FineWood", 2, true);
        FineWoodWallRoof45_UpsideDown.SpecialProperties = new SpecialProperties()
        {
            AdminOnly = false,
            NoConfig = false
        };
        ShaderReplacer.Replace(FineWoodWallRoof45_UpsideDown.Prefab);

        // The shutter costs 2 FineWood plus 1 BronzeNails, the smallest nail count in this file.
        BuildPiece FineWoodWindowShutter = new BuildPiece(_finewoodBundle, "BFP_FineWoodWindowShutter");
        FineWoodWindowShutter.Crafting.Set(CraftingTable.Workbench);
        FineWoodWindowShutter.Category.Set(_category);
        FineWoodWindowShutter.RequiredItems.Add("FineWood", 2, true);
        FineWoodWindowShutter.RequiredItems.Add("BronzeNails", 1, true);
        FineWoodWindowShutter.SpecialProperties = new SpecialProperties()
        {
            AdminOnly = false,
            NoConfig = false
        };
        ShaderReplacer.Replace(FineWoodWindowShutter.Prefab);

        // The third carved figure, matching the dragon and raven in cost and category.
        BuildPiece FineWoodWolf = new BuildPiece(_finewoodBundle, "BFP_FineWoodWolf");
        FineWoodWolf.Crafting.Set(CraftingTable.Workbench);
        FineWoodWolf.Category.Set(BuildPieceCategory.Misc);
        FineWoodWolf.RequiredItems.Add("FineWood", 6, true);
        FineWoodWolf.SpecialProperties = new SpecialProperties()
        {
            AdminOnly = false,
            NoConfig = false
        };
        ShaderReplacer.Replace(FineWoodWolf.Prefab);

        // Glass windows use FineWood and Crystal in equal counts: 4 and 4 here, 2 and 2 for
        // GlassWindow3.
        BuildPiece FineWoodGlass1 = new BuildPiece(_finewoodBundle, "BFP_GlassWindow1");
        FineWoodGlass1.Crafting.Set(CraftingTable.Workbench);
        FineWoodGlass1.Category.Set(_category);
        FineWoodGlass1.RequiredItems.Add("FineWood", 4, true);
        FineWoodGlass1.RequiredItems.Add("Crystal", 4, true);
        FineWoodGlass1.SpecialProperties = new SpecialProperties()
        {
            AdminOnly = false,
            NoConfig = false
        };

        // The smaller glass window costs half as much as GlassWindow1.
        BuildPiece FineWoodGlass3 = new BuildPiece(_finewoodBundle, "BFP_GlassWindow3");
        FineWoodGlass3.Crafting.Set(CraftingTable.Workbench);
        FineWoodGlass3.Category.Set(_category);
        FineWoodGlass3.RequiredItems.Add("FineWood", 2, true);
        FineWoodGlass3.RequiredItems.Add("Crystal", 2, true);
        FineWoodGlass3.SpecialProperties = new SpecialProperties()
        {
            AdminOnly = false,
            NoConfig = false
        };

        // HeavyGate has four ingredients, the most of any piece here: 12 FineWood, 4 RoundLog, 6
        // Bronze and 10 BronzeNails, 32 items in all.
        BuildPiece HeavyGate = new BuildPiece(_finewoodBundle, "BFP_HeavyGate");
        HeavyGate.Crafting.Set(CraftingTable.Workbench);
        HeavyGate.Category.Set(_category);
        HeavyGate.RequiredItems.Add("FineWood", 12, true);
        HeavyGate.RequiredItems.Add("RoundLog", 4, true);
        HeavyGate.RequiredItems.Add("Bronze", 6, true);
        HeavyGate.RequiredItems.Add("BronzeNails", 10, true);
        HeavyGate.SpecialProperties = new SpecialProperties()
        {
            AdminOnly = false,
            NoConfig = false
        };
        ShaderReplacer.Replace(HeavyGate.Prefab);

        // The horizontal decorative wall matches FineWoodDecoWall at 8 FineWood.
        BuildPiece HorizontalDecoWall = new BuildPiece(_finewoodBundle, "BFP_HorizontalDecoWall");
        HorizontalDecoWall.Crafting.Set(CraftingTable.Workbench);
        HorizontalDecoWall.Category.Set(_category);
        HorizontalDecoWall.RequiredItems.Add("FineWood", 8, true);
        HorizontalDecoWall.SpecialProperties = new SpecialProperties()
        {
            AdminOnly = false,
            NoConfig = false
        };

        // The first step ladder costs 8 FineWood and no nails. StepLadder2 below costs 18 FineWood
        // plus 6 BronzeNails.
        BuildPiece StepLadder1 = new BuildPiece(_finewoodBundle, "BFP_StepLadder1");
        StepLadder1.Crafting.Set(CraftingTable.Workbench);
        StepLadder1.Category.Set(_category);
        StepLadder1.RequiredItems.Add("FineWood", 8, true);
        StepLadder1.SpecialProperties = new SpecialProperties()
        {
            AdminOnly = false,
            NoConfig = false
        };
        ShaderReplacer.Replace(StepLadder1.Prefab);

        // The most FineWood of any single piece here: 18, plus 6 BronzeNails.
        BuildPiece StepLadder2 = new BuildPiece(_finewoodBundle, "BFP_StepLadder2");
        StepLadder2.Crafting.Set(CraftingTable.Workbench);
        StepLadder2.Category.Set(_category);
        StepLadder2.RequiredItems.Add("FineWood", 18, true);
        StepLadder2.RequiredItems.Add("BronzeNails", 6, true);
        StepLadder2.SpecialProperties = new SpecialProperties()
        {
            AdminOnly = false,
            NoConfig = false
        };
        ShaderReplacer.Replace(StepLadder2.Prefab);

        // The light post is built from stone. Its fuel settings are added later by SetupLightPost.
        BuildPiece StoneLightPost = new BuildPiece(_finewoodBundle, "BFP_StoneLightPost");
        // Coal and Resin in this recipe are the same item names SetupLightPost later sets as the
        // fireplace fuel and firework item. The piece goes into Misc and needs no FineWood.
        StoneLightPost.Crafting.Set(CraftingTable.Workbench);
        StoneLightPost.Category.Set(BuildPieceCategory.Misc);
        StoneLightPost.RequiredItems.Add("Stone", 20, true);
        StoneLightPost.RequiredItems.Add("Coal", 6, true);
        StoneLightPost.RequiredItems.Add("Resin", 10, true);
        StoneLightPost.SpecialProperties = new SpecialProperties()
        {
            AdminOnly = false,
            NoConfig = false
        };
        ShaderReplacer.Replace(StoneLightPost.Prefab);

        // Stone roofs cost 4 FineWood plus 6 Stone, twice the FineWood of the straw versions. This
        // run covers eight shapes and has no cross roof.
        BuildPiece FineWoodRoof26Stone = new BuildPiece(_finewoodBundle, "BFP_StoneRoof26");
        FineWoodRoof26Stone.Crafting.Set(CraftingTable.Workbench);
        FineWoodRoof26Stone.Category.Set(_category);
        FineWoodRoof26Stone.RequiredItems.Add("FineWood", 4, true);
        FineWoodRoof26Stone.RequiredItems.Add("Stone", 6, true);
        FineWoodRoof26Stone.SpecialProperties = new SpecialProperties()
        {
            AdminOnly = false,
            NoConfig = false
        };
        ShaderReplacer.Replace(FineWoodRoof26Stone.Prefab);

        BuildPiece FineWoodRoof45Stone = new BuildPiece(_finewoodBundle, "BFP_StoneRoof45");
        FineWoodRoof45Stone.Crafting.Set(CraftingTable.Workbench);
        FineWoodRoof45Stone.Category.Set(_category);
        FineWoodRoof45Stone.RequiredItems.Add("FineWood", 4, true);
        FineWoodRoof45Stone.RequiredItems.Add("Stone", 6, true);
        FineWoodRoof45Stone.SpecialProperties = new SpecialProperties()
        {
            AdminOnly = false,
            NoConfig = false
        };
        ShaderReplacer.Replace(FineWoodRoof45Stone.Prefab);

        // Stone inner corner at the 26 pitch, with the shared stone-roof recipe.
        BuildPiece FineWoodRoofICorner26Stone = new BuildPiece(_finewoodBundle, "BFP_StoneRoofICorner26");
        FineWoodRoofICorner26Stone.Crafting.Set(CraftingTable.Workbench);
        FineWoodRoofICorner26Stone.Category.Set(_category);
        FineWoodRoofICorner26Stone.RequiredItems.Add("FineWood", 4, true);
        FineWoodRoofICorner26Stone.RequiredItems.Add("Stone", 6, true);
        FineWoodRoofICorner26Stone.SpecialProperties = new SpecialProperties()
        {
            AdminOnly = false,
            NoConfig = false
        };
        ShaderReplacer.Replace(FineWoodRoofICorner26Stone.Prefab);

        BuildPiece FineWoodRoofICorner45Stone = new BuildPiece(_finewoodBundle, "BFP_StoneRoofICorner45");
        FineWoodRoofICorner45Stone.Crafting.Set(CraftingTable.Workbench);
        FineWoodRoofICorner45Stone.Category.Set(_category);
        FineWoodRoofICorner45Stone.RequiredItems.Add("FineWood", 4, true);
        FineWoodRoofICorner45Stone.RequiredItems.Add("Stone", 6, true);
        FineWoodRoofICorner45Stone.SpecialProperties = new SpecialProperties()
        {
            AdminOnly = false,
            NoConfig = false
        };
        ShaderReplacer.Replace(FineWoodRoofICorner45Stone.Prefab);

        // Stone outer corners, again 4 FineWood plus 6 Stone.
        BuildPiece FineWoodRoofOCorner26Stone = new BuildPiece(_finewoodBundle, "BFP_StoneRoofOCorner26");
        FineWoodRoofOCorner26Stone.Crafting.Set(CraftingTable.Workbench);
        FineWoodRoofOCorner26Stone.Category.Set(_category);
        FineWoodRoofOCorner26Stone.RequiredItems.Add("FineWood", 4, true);
        FineWoodRoofOCorner26Stone.RequiredItems.Add("Stone", 6, true);
        FineWoodRoofOCorner26Stone.SpecialProperties = new SpecialProperties()
        {
            AdminOnly = false,
            NoConfig = false
        };
        ShaderReplacer.Replace(FineWoodRoofOCorner26Stone.Prefab);

        BuildPiece FineWoodRoofOCorner45Stone = new BuildPiece(_finewoodBundle, "BFP_StoneRoofOCorner45");
        FineWoodRoofOCorner45Stone.Crafting.Set(CraftingTable.Workbench);
        FineWoodRoofOCorner45Stone.Category.Set(_category);
        FineWoodRoofOCorner45Stone.RequiredItems.Add("FineWood", 4, true);
        FineWoodRoofOCorner45Stone.RequiredItems.Add("Stone", 6, true);
        FineWoodRoofOCorner45Stone.SpecialProperties = new SpecialProperties()
        {
            AdminOnly = false,
            NoConfig = false
        };
        ShaderReplacer.Replace(FineWoodRoofOCorner45Stone.Prefab);

        // The stone ridge pieces close out the eight-piece stone-roof set.
        BuildPiece FineWoodRoofTop26Stone = new BuildPiece(_finewoodBundle, "BFP_StoneRoofTop26");
        FineWoodRoofTop26Stone.Crafting.Set(CraftingTable.Workbench);
        FineWoodRoofTop26Stone.Category.Set(_category);
        FineWoodRoofTop26Stone.RequiredItems.Add("FineWood", 4, true);
        FineWoodRoofTop26Stone.RequiredItems.Add("Stone", 6, true);
        FineWoodRoofTop26Stone.SpecialProperties = new SpecialProperties()
        {
            AdminOnly = false,
            NoConfig = false
        };
        ShaderReplacer.Replace(FineWoodRoofTop26Stone.Prefab);

        BuildPiece FineWoodRoofTop45Stone = new BuildPiece(_finewoodBundle, "BFP_StoneRoofTop45");
        FineWoodRoofTop45Stone.Crafting.Set(CraftingTable.Workbench);
        FineWoodRoofTop45Stone.Category.Set(_category);
        FineWoodRoofTop45Stone.RequiredItems.Add("FineWood", 4, true);
        FineWoodRoofTop45Stone.RequiredItems.Add("Stone", 6, true);
        FineWoodRoofTop45Stone.SpecialProperties = new SpecialProperties()
        {
            AdminOnly = false,
            NoConfig = false
        };
        ShaderReplacer.Replace(FineWoodRoofTop45Stone.Prefab);

        // The thatch pieces use plain Wood, not FineWood, plus BFP_Straw. The walls halve cleanly:
        // full wall 4 and 8, half wall 2 and 4, quarter wall 1 and 2.
        BuildPiece FineWoodHalfWallStraw = new BuildPiece(_finewoodBundle, "BFP_ThatchHalfWall");
        FineWoodHalfWallStraw.Crafting.Set(CraftingTable.Workbench);
        FineWoodHalfWallStraw.Category.Set(_category);
        FineWoodHalfWallStraw.RequiredItems.Add("Wood", 2, true);
        FineWoodHalfWallStraw.RequiredItems.Add("BFP_Straw", 4, true);
        FineWoodHalfWallStraw.SpecialProperties = new SpecialProperties()
        {
            AdminOnly = false,
            NoConfig = false
        };
        ShaderReplacer.Replace(FineWoodHalfWallStraw.Prefab);

        BuildPiece FineWoodQuarterWallStraw = new BuildPiece(_finewoodBundle, "BFP_ThatchQuarterWall");
        FineWoodQuarterWallStraw.Crafting.Set(CraftingTable.Workbench);
        FineWoodQuarterWallStraw.Category.Set(_category);
        FineWoodQuarterWallStraw.RequiredItems.Add("Wood", 1, true);
        FineWoodQuarterWallStraw.RequiredItems.Add("BFP_Straw", 2, true);
        FineWoodQuarterWallStraw.SpecialProperties = new SpecialProperties()
        {
            AdminOnly = false,
            NoConfig = false
        };
        ShaderReplacer.Replace(FineWoodQuarterWallStraw.Prefab);

        BuildPiece FineWoodWallStraw = new BuildPiece(_finewoodBundle, "BFP_ThatchWall");
        FineWoodWallStraw.Crafting.Set(CraftingTable.Workbench);
        FineWoodWallStraw.Category.Set(_category);
        FineWoodWallStraw.RequiredItems.Add("Wood", 4, true);
        FineWoodWallStraw.RequiredItems.Add("BFP_Straw", 8, true);
        FineWoodWallStraw.SpecialProperties = new SpecialProperties()
        {
            AdminOnly = false,
            NoConfig = false
        };
        ShaderReplacer.Replace(FineWoodWallStraw.Prefab);

        // The thatch windows do not halve evenly: full 5 Wood and 6 straw, half 3 and 4, quarter 2
        // and 2.
        BuildPiece FineWoodWindowStraw = new BuildPiece(_finewoodBundle, "BFP_ThatchWindow");
        FineWoodWindowStraw.Crafting.Set(CraftingTable.Workbench);
        FineWoodWindowStraw.Category.Set(_category);
        FineWoodWindowStraw.RequiredItems.Add("Wood", 5, true);
        FineWoodWindowStraw.RequiredItems.Add("BFP_Straw", 6, true);
        FineWoodWindowStraw.SpecialProperties = new SpecialProperties()
        {
            AdminOnly = false,
            NoConfig = false
        };
        ShaderReplacer.Replace(FineWoodWindowStraw.Prefab);

        BuildPiece FineWoodWindowStrawHalf = new BuildPiece(_finewoodBundle, "BFP_ThatchWindow_Half");
        FineWoodWindowStrawHalf.Crafting.Set(CraftingTable.Workbench);
        FineWoodWindowStrawHalf.Category.Set(_category);
        FineWoodWindowStrawHalf.RequiredItems.Add("Wood", 3, true);
        FineWoodWindowStrawHalf.RequiredItems.Add("BFP_Straw", 4, true);
        FineWoodWindowStrawHalf.SpecialProperties = new SpecialProperties()
        {
            AdminOnly = false,
            NoConfig = false
        };
        ShaderReplacer.Replace(FineWoodWindowStrawHalf.Prefab);

        BuildPiece FineWoodWindowStrawQuarter = new BuildPiece(_finewoodBundle, "BFP_ThatchWindow_Quarter");
        FineWoodWindowStrawQuarter.Crafting.Set(CraftingTable.Workbench);
        FineWoodWindowStrawQuarter.Category.Set(_category);
        FineWoodWindowStrawQuarter.RequiredItems.Add("Wood", 2, true);
        FineWoodWindowStrawQuarter.RequiredItems.Add("BFP_Straw", 2, true);
        FineWoodWindowStrawQuarter.SpecialProperties = new SpecialProperties()
        {
            AdminOnly = false,
            NoConfig = false
        };
        ShaderReplacer.Replace(FineWoodWindowStrawQuarter.Prefab);

        // The trapdoor costs 5 FineWood. Its prefab is changed just below, and its effects are
        // filled in later by the TrapDoor() method.
        BuildPiece TrapDoor = new BuildPiece(_finewoodBundle, "BFP_TrapDoor");
        TrapDoor.Crafting.Set(CraftingTable.Workbench);
        TrapDoor.Category.Set(_category);
        TrapDoor.RequiredItems.Add("FineWood", 5, true);
        TrapDoor.SpecialProperties = new SpecialProperties()
        {
            AdminOnly = false,
            NoConfig = false
        };
        ShaderReplacer.Replace(TrapDoor.Prefab);
        // The swap happens only when the prefab lacks a TrapDoor component. UnityEngine's bool
        // conversion treats a missing component as false, so a prefab that already has one is left
        // alone, Door included.
        if (!TrapDoor.Prefab.GetComponent<global::TrapDoor>())
        {
            // The prefab is an asset loaded from the bundle, which Object.Destroy refuses to touch,
            // so the Door is taken off at once with DestroyImmediate and allowDestroyingAssets.
            // Nothing can find it beside the new TrapDoor afterwards.
            Object.DestroyImmediate(TrapDoor.Prefab.GetComponent<Door>(), true);
            // global:: names the game's TrapDoor type outright, because the local BuildPiece and a
            // method of this class both use that name. The component added here starts with
            // default fields until TrapDoor() sets its name, guard-stone check and sounds.
            TrapDoor.Prefab.AddComponent<global::TrapDoor>();
        }

        // The plain windows cost 6, 3 and 2 FineWood for the full, half and quarter sizes.
        BuildPiece Window = new BuildPiece(_finewoodBundle, "BFP_Window");
        Window.Crafting.Set(CraftingTable.Workbench);
        Window.Category.Set(_category);
        Window.RequiredItems.Add("FineWood", 6, true);
        Window.SpecialProperties = new SpecialProperties()
        {
            AdminOnly = false,
            NoConfig = false
        };
        ShaderReplacer.Replace(Window.Prefab);

        BuildPiece Window_Half = new BuildPiece(_finewoodBundle, "BFP_Window_Half");
        Window_Half.Crafting.Set(CraftingTable.Workbench);
        Window_Half.Category.Set(_category);
        Window_Half.RequiredItems.Add("FineWood", 3, true);
        Window_Half.SpecialProperties = new SpecialProperties()
        {
            AdminOnly = false,
            NoConfig = false
        };
        ShaderReplacer.Replace(Window_Half.Prefab);

        BuildPiece Window_Quarter = new BuildPiece(_finewoodBundle, "BFP_Window_Quarter");
        Window_Quarter.Crafting.Set(CraftingTable.Workbench);
        Window_Quarter.Category.Set(_category);
        Window_Quarter.RequiredItems.Add("FineWood", 2, true);
        Window_Quarter.SpecialProperties = new SpecialProperties()
        {
            AdminOnly = false,
            NoConfig = false
        };
        ShaderReplacer.Replace(Window_Quarter.Prefab);
    }


    /// <summary>
    /// Registers the non-piece prefabs from the bundle: the reed, the straw item, and the sound and
    /// visual effects. Only four of the returned objects are kept in fields.
    /// </summary>
    private static void Others()
    {
        // The reed and straw are the only prefabs in this method passed to ShaderReplacer; the
        // effects are not.
        _pickableReed = _finewoodBundle.RegisterPrefab("BFP_Pickable_Reed");
        ShaderReplacer.Replace(_pickableReed);
        _straw = _finewoodBundle.RegisterPrefab("BFP_Straw");
        ShaderReplacer.Replace(_straw);

        // These effects are registered by name and the return value is dropped, so nothing in this
        // class can reach them afterwards except through the bundle.
        _finewoodBundle.RegisterPrefab("bfp_sfx_barley_hit");
        _finewoodBundle.RegisterPrefab("bfp_sfx_build_hammer_default");
        _finewoodBundle.RegisterPrefab("bfp_sfx_build_hammer_stone");
        _finewoodBundle.RegisterPrefab("bfp_sfx_build_hammer_wood");
        // Only the door close and open sounds are kept, for TrapDoor() to use. The window open and
        // close sounds below are registered but not stored.
        _sfxClose = _finewoodBundle.RegisterPrefab("bfp_sfx_door_close");
        _sfxOpen = _finewoodBundle.RegisterPrefab("bfp_sfx_door_open");
        _finewoodBundle.RegisterPrefab("bfp_sfx_FireAddFuel");
        _finewoodBundle.RegisterPrefab("bfp_sfx_rock_destroyed");
        _finewoodBundle.RegisterPrefab("bfp_sfx_rock_hit");
        _finewoodBundle.RegisterPrefab("bfp_sfx_window_open");
        _finewoodBundle.RegisterPrefab("bfp_sfx_windows_close");
        _finewoodBundle.RegisterPrefab("bfp_sfx_wood_destroyed");
        _finewoodBundle.RegisterPrefab("bfp_vfx_barley_destroyed");
        _finewoodBundle.RegisterPrefab("bfp_vfx_dvergpost_destroyed");
        _finewoodBundle.RegisterPrefab("bfp_vfx_FireAddFuel");
        _finewoodBundle.RegisterPrefab("bfp_vfx_MarbleHit");
        _finewoodBundle.RegisterPrefab("bfp_vfx_Place_stone_wall_2x1");
        _finewoodBundle.RegisterPrefab("bfp_vfx_Place_wood_wall_half");
        _finewoodBundle.RegisterPrefab("bfp_vfx_SawDust");
        
    }
    
    /// <summary>
    /// Sets up the stone light post's Fireplace with a fuel item and a firework entry, using item
    /// prefabs looked up by name in the passed ZNetScene. It edits the prefab asset loaded from the
    /// bundle, not any object already in the world.
    /// </summary>
    public static void SetupLightPost(ZNetScene zNetScene)
    {
        // Does nothing unless Helper.ZNetSceneAwake() returns true, so the GetPrefab lookups below
        // only run after that check passes.
        if (!Helper.ZNetSceneAwake()) return;
        
        // Assumes the bundle's BFP_StoneLightPost carries a Fireplace component; GetComponent
        // returns null otherwise, and the next line would throw.
        var fireplaceComponent = _finewoodBundle.LoadAsset<GameObject>("BFP_StoneLightPost").GetComponent<Fireplace>();
        // Coal is the fuel. It is also in the piece's build recipe, 6 of them.
        fireplaceComponent.m_fuelItem = zNetScene.GetPrefab("Coal").GetComponent<ItemDrop>();
        // The list is replaced, not appended to, so calling this more than once still leaves a
        // single firework entry.
        fireplaceComponent.m_fireworkItemList =
        [
            new()
            {
                // Adding 1 Resin triggers the entry, which plays the game's vfx_Firework_Rocket
                // prefab as its effect.
                m_fireworkItem = zNetScene.GetPrefab("Resin").GetComponent<ItemDrop>(),
                m_fireworkItemCount = 1,
                m_fireworksEffects = new()
                {
                    m_effectPrefabs =
                    [
                        new()
                        {
                            m_prefab = zNetScene.GetPrefab("vfx_Firework_Rocket")
                        }
                    ]
                }
            }
        ];
    }
    
    /// <summary>
    /// Gives the bundle's BFP_TrapDoor prefab its display token, guard-stone check, and open and
    /// close sounds. It relies on the TrapDoor component added during FineWoodPieces and on the
    /// sound fields from Others, so Init must have run first.
    /// </summary>
    public static void TrapDoor()
    {
        // Skips all setup unless Helper.ZNetSceneAwake() returns true.
        if (!Helper.ZNetSceneAwake()) return;
        
        // Returns null if the component swap in FineWoodPieces was skipped and no TrapDoor
        // component exists, in which case the assignments below throw.
        var TrapDoorDefinition = _finewoodBundle.LoadAsset<GameObject>("BFP_TrapDoor").GetComponent<TrapDoor>();
        // The $-prefixed value is a token for the game's text lookup, not literal display text.
        TrapDoorDefinition.m_name = "$bfp_trapdoor";
        // Turns on the component's guard-stone check for this trapdoor.
        TrapDoorDefinition.m_checkGuardStone = true;
        // Replaces the whole open-effect array with one entry. _sfxOpen is null if Others has not
        // run, which leaves the entry with no prefab.
        TrapDoorDefinition.m_openEffects.m_effectPrefabs =
        [
            new()
            {
                m_prefab = _sfxOpen,
                m_enabled = true,
                m_variant = -1
            }
        ];
        // Mirrors the open effects with the close sound from Others, also as a single replaced
        // entry.
        TrapDoorDefinition.m_closeEffects.m_effectPrefabs =
        [
            new()
            {
                m_prefab = _sfxClose,
                m_enabled = true,
                m_variant = -1
            }
        ];
    }
}
