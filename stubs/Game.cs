// Stand-in for the game's own classes that the mod touches: only the members that the mod, the
// example and the tests call, with no gameplay behind them.
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using UnityEngine;

/// <summary>
/// The scene's registry of network prefabs. Its prefab list is filled before the scene wakes.
/// </summary>
public class ZNetScene : MonoBehaviour
{
    public static ZNetScene instance;

    public List<GameObject> m_prefabs = [];

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Awake() => instance = this;

    public GameObject GetPrefab(string name) => m_prefabs.Find(prefab => prefab.name == name);
}

public class Door : MonoBehaviour;

public class ItemDrop : MonoBehaviour
{
    public class ItemData;
}

public class Humanoid : MonoBehaviour;

public interface Interactable
{
    bool Interact(Humanoid user, bool hold, bool alt);
    bool UseItem(Humanoid user, ItemDrop.ItemData item);
}

public interface Hoverable
{
    string GetHoverText();
    string GetHoverName();
}

/// <summary>
/// A ward: no one but its owners may use what stands within its radius. There are no players
/// here, so a ward refuses everyone.
/// </summary>
public class PrivateArea : MonoBehaviour
{
    private static readonly List<PrivateArea> _allAreas = [];

    public float m_radius;

    private void Awake() => _allAreas.Add(this);

    public static bool CheckAccess(Vector3 point) =>
        !_allAreas.Exists(area => Vector3.Distance(area.transform.position, point) <= area.m_radius);
}

public class Fireplace : MonoBehaviour
{
    public ItemDrop m_fuelItem;
    public FireworkItem[] m_fireworkItemList = [];

    public class FireworkItem
    {
        public ItemDrop m_fireworkItem;
        public int m_fireworkItemCount;
        public EffectList m_fireworksEffects = new();
    }
}

public class EffectList
{
    public EffectData[] m_effectPrefabs = [];

    /// <summary>
    /// Instantiates each enabled effect there; an effect of variant -1 plays for any variant.
    /// </summary>
    public GameObject[] Create(Vector3 basePos, Quaternion baseRot, int variant = -1) =>
    [
        .. m_effectPrefabs
            .Where(effect => effect.m_enabled && (variant < 0 || effect.m_variant < 0 || effect.m_variant == variant))
            .Select(effect => Object.Instantiate(effect.m_prefab, basePos, baseRot))
    ];

    public class EffectData
    {
        public GameObject m_prefab;
        public bool m_enabled = true;
        public int m_variant = -1;
    }
}
