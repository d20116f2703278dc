using UnityEngine;

/// <summary>
/// The trapdoor's component, swapped in for the bundle's plain Door by SetupPrefabs. Its name,
/// ward check and sounds are set by SetupPrefabs.TrapDoor() once the scene is awake.
/// </summary>
public class TrapDoor : MonoBehaviour, Interactable, Hoverable
{
    public string m_name = "";
    public bool m_checkGuardStone;
    public EffectList m_openEffects = new();
    public EffectList m_closeEffects = new();

    private bool _open;

    /// <summary>
    /// Opens a closed trapdoor and closes an open one, with the matching sound. With the ward check
    /// on, a ward that refuses this spot leaves it as it is.
    /// </summary>
    public bool Interact(Humanoid user, bool hold, bool alt)
    {
        if (m_checkGuardStone && !PrivateArea.CheckAccess(transform.position)) return false;
        _open = !_open;
        (_open ? m_openEffects : m_closeEffects).Create(transform.position, transform.rotation);
        return true;
    }

    public bool UseItem(Humanoid user, ItemDrop.ItemData item) => false;

    public string GetHoverText() => m_name;

    public string GetHoverName() => m_name;
}
