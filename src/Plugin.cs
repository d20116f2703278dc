using BepInEx;
using FineWoodBuildPieces.Functions;
using HarmonyLib;

namespace FineWoodBuildPieces;

/// <summary>
/// The mod's start: BepInEx wakes it, it registers every piece and applies the patches that finish
/// the prefabs once the game's scene is awake.
/// </summary>
[BepInPlugin(ModGUID, ModName, ModVersion)]
public class FineWoodBuildPiecesPlugin : BaseUnityPlugin
{
    public const string ModGUID = "FineWoodBuildPieces";
    public const string ModName = "FineWoodBuildPieces";
    public const string ModVersion = "1.0.0";

    private static readonly Harmony _harmony = new(ModGUID);

    private void Awake()
    {
        SetupPrefabs.Init();
        _harmony.PatchAll();
    }
}
