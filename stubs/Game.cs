// Stand-in for the game's own classes that the mod touches: only the members that the mod, the
// example and the tests call, with no gameplay behind them.
using System.Collections.Generic;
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

public class ItemDrop : MonoBehaviour;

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

    public class EffectData
    {
        public GameObject m_prefab;
        public bool m_enabled = true;
        public int m_variant = -1;
    }
}
