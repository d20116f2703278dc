namespace FineWoodBuildPieces.Functions;

public static class Helper
{
    /// <summary>
    /// True once the game's ZNetScene exists and has loaded its prefabs, so that vanilla prefabs
    /// can be looked up by name.
    /// </summary>
    public static bool ZNetSceneAwake() => ZNetScene.instance && ZNetScene.instance.m_prefabs.Count > 0;
}
