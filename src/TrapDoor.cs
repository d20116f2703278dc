using UnityEngine;

/// <summary>
/// The trapdoor's component, swapped in for the bundle's plain Door by SetupPrefabs. Its name,
/// ward check and sounds are set by SetupPrefabs.TrapDoor() once the scene is awake.
/// </summary>
public class TrapDoor : MonoBehaviour
{
    public string m_name = "";
    public bool m_checkGuardStone;
    public EffectList m_openEffects = new();
    public EffectList m_closeEffects = new();
}
