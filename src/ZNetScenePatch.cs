using FineWoodBuildPieces.Functions;
using HarmonyLib;

namespace FineWoodBuildPieces;

/// <summary>
/// Finishes the light post and the trapdoor once the game's scene has woken and loaded the vanilla
/// prefabs they name.
/// </summary>
[HarmonyPatch(typeof(ZNetScene), "Awake")]
public static class ZNetScenePatch
{
    private static void Postfix(ZNetScene __instance)
    {
        SetupPrefabs.SetupLightPost(__instance);
        SetupPrefabs.TrapDoor();
    }
}
