/*
 * Stand-in for the game's own types that the plug-in reads or patches. Methods that the plug-in
 * patches have empty bodies; whether the game is multiplayer is state the example or a test sets.
 */
using System.Collections.Generic;
using Photon.Pun;
using UnityEngine;

public static class SemiFunc
{
    public enum itemType
    {
        drone, orb, cart, item_upgrade, power_crystal, grenade, melee, healthPack, gun,
        tracker, mine, pocket_cart, tool, launcher, vehicle
    }

    public static bool Multiplayer { get; set; }

    public static bool IsMultiplayer() => Multiplayer;
    public static bool IsMasterClient() => Multiplayer && PhotonNetwork.IsMasterClient;
}

public class PunManager : MonoBehaviour
{
    public class ItemSpawn { }

    public void Start() { }
    public void TruckPopulateItemVolumes(List<ItemSpawn> itemSpawns) { }
}

public class ItemVolume : MonoBehaviour { }

public class ItemManager : MonoBehaviour
{
    public static ItemManager instance;
    public List<ItemVolume> itemVolumes = new();

    void Awake() => instance = this;
}

public class PlayerController : MonoBehaviour
{
    void Awake() { }
}

public class ItemAttributes : MonoBehaviour { }

public class Item
{
    public SemiFunc.itemType itemType;
    public int maxAmountInShop;
    public int maxPurchaseAmount;
}

public class StatsManager : MonoBehaviour
{
    public static StatsManager instance;
    public Dictionary<string, Item> itemDictionary = new();

    void Awake() => instance = this;
}

public class ShopManager : MonoBehaviour
{
    public static void ShopInitialize() { }
}
