/*
 * What ShopManager.ShopInitialize does through the plug-in's prefix: the shop limits from the
 * settings (J2) and the extra shelves with their network event (J6).
 */
using BepInEx;
using BepInEx.Bootstrap;
using ExitGames.Client.Photon;
using Photon.Pun;
using Photon.Realtime;
using UnityEngine;
using Xunit;

namespace MoreShopItems.Tests;

/// <summary>
/// Each fact drives ShopManager.ShopInitialize against a StatsManager built in the constructor, so
/// its item dictionary holds only the items that fact adds; xUnit builds a new instance for every
/// fact.
/// </summary>
public class ShopTests : SceneTest
{
    /// <summary>
    /// The "(Clone)" suffix matches the name Unity gives an instantiated object, so the module
    /// looks like one the level spawned.
    /// </summary>
    const string CornerStandsModule = "Module - Shop - N - Corner Stands (Clone)";
    readonly StatsManager stats;

    public ShopTests() => stats = Root("Stats Manager").AddComponent<StatsManager>();

    Item Add(string name, SemiFunc.itemType type)
    {
        // Starting both limits at 2 lets a test tell a value the settings wrote apart from one
        // left untouched, as the checks of 2 further down rely on.
        var item = new Item { itemType = type, maxAmountInShop = 2, maxPurchaseAmount = 2 };
        stats.itemDictionary[name] = item;
        return item;
    }

    [Fact]
    public void ShopInitialize_AppliesTheSettingsFileToEachItemType()
    {
        var drone = Add("Drone", SemiFunc.itemType.drone);
        var crystal = Add("Crystal", SemiFunc.itemType.power_crystal);
        var gun = Add("Gun", SemiFunc.itemType.gun);
        ShopManager.ShopInitialize();
        // The file holds 5 drones in the shop and a crystal purchase amount of 0, below its minimum of 1.
        Assert.Equal((5, 10), (drone.maxAmountInShop, drone.maxPurchaseAmount));
        Assert.Equal((10, 1), (crystal.maxAmountInShop, crystal.maxPurchaseAmount));
        // The gun takes 10 for both limits.
        Assert.Equal((10, 10), (gun.maxAmountInShop, gun.maxPurchaseAmount));
    }

    [Fact]
    public void ShopInitialize_LeavesUpgradesToAnUpgradesPluginAndClientsAlone()
    {
        var upgrade = Add("Upgrade", SemiFunc.itemType.item_upgrade);
        // An entry under this key in Chainloader.PluginInfos makes an upgrades plug-in look
        // loaded; the finally clears it so the multiplayer call below and later facts don't see
        // it.
        Chainloader.PluginInfos["examplemodder.vanillaupgrades"] = new PluginInfo();
        try { ShopManager.ShopInitialize(); }
        finally { Chainloader.PluginInfos.Clear(); }
        // The upgrade keeps its starting 2 because ShopInitialize skipped it.
        Assert.Equal(2, upgrade.maxAmountInShop);

        var drone = Add("Drone", SemiFunc.itemType.drone);
        // With multiplayer on and this instance not made master client, the drone keeps its
        // starting 2 and 2.
        SemiFunc.Multiplayer = true;
        ShopManager.ShopInitialize();
        Assert.Equal((2, 2), (drone.maxAmountInShop, drone.maxPurchaseAmount));
    }

    // The Corner Stands module with its right wall's fridge and a paper nested deeper, inactive.
    Transform CornerStands(Vector3 position, float yaw)
    {
        var module = Root(CornerStandsModule).transform;
        var wall = Child(module, "WALLS/RIGHT/Not Connected");
        Child(wall, "Shop prop fridge").localPosition = new Vector3(-1f, 0f, 2f);
        // Only Junk is switched off here, so Paper3's own activeSelf starts true and the later
        // check shows that spawning the shelf turned it off.
        Child(wall, "Junk/Paper3").parent.gameObject.SetActive(false);
        module.position = position;
        module.rotation = Quaternion.Euler(0f, yaw, 0f);
        return wall;
    }

    static void AssertShelf(Transform wall, Vector3 position)
    {
        var shelf = wall.Find(ShelfSpawner.DefaultShelfID + "(Clone)");
        Assert.NotNull(shelf);
        Near(position, shelf.position);
        // The shelf's forward must end up along world +X, which is the module's forward after the
        // 90 degree yaw.
        Near(new Vector3(1f, 0f, 0f), shelf.rotation * new Vector3(0f, 0f, 1f));
        Assert.False(wall.Find("Shop prop fridge").gameObject.activeSelf);
        Assert.False(wall.Find("Junk/Paper3").gameObject.activeSelf);
    }

    [Fact]
    public void Shelf_HostPlacesAndRaisesItAndAClientPlacesTheSame()
    {
        SemiFunc.Multiplayer = true;
        PhotonNetwork.IsMasterClient = true;
        PhotonNetwork.IsConnected = true;
        PhotonNetwork.CurrentRoom = new Room();
        var wall = CornerStands(new Vector3(10f, 0f, 20f), 90f);
        ShopManager.ShopInitialize();

        // TargetLocalPos (-1.0964, 0, 1.9264) in the wall's space, turned a quarter round.
        var expected = new Vector3(11.9264f, 0f, 21.0964f);
        AssertShelf(wall, expected);
        // Exactly one event must go out, and its payload is read by index: 0 is the shelf ID, 1
        // the position, 2 the rotation, 3 the shelf name.
        var sent = Assert.Single(PhotonNetwork.SentEvents);
        Assert.Equal(ShelfEvents.EV_SPAWN_SHELF, sent.Code);
        var content = (object[])sent.CustomData;
        Assert.Equal(ShelfSpawner.DefaultShelfID, content[0]);
        Near(expected, (Vector3)content[1]);
        Assert.Equal("Corner Stands Fridge", content[3]);

        // wall, RIGHT, WALLS, module: three parents up is the host's module, removed so the
        // client's lookup meets only the new one.
        Object.Destroy(wall.parent.parent.parent.gameObject);
        PhotonNetwork.IsMasterClient = false;
        var clientWall = CornerStands(Vector3.zero, 0f);
        // The client's wall sits at the origin with no turn, yet the shelf must land at the host's
        // world pose, so the event's position and rotation are used as sent.
        PhotonNetwork.NetworkingClient.OnEvent(sent);
        AssertShelf(clientWall, expected);
    }

    [Fact]
    public void Shelf_NoneWhenTheParentIsInactiveCanSpawnSaysNoOrTheNameIsUnknown()
    {
        var wall = CornerStands(Vector3.zero, 0f);
        // An inactive wall covers the case of an inactive parent.
        wall.gameObject.SetActive(false);
        var module = wall.parent.parent.parent;
        // Corner Stands Lamp Stand has its wall and anchor, but no valuable shelf where CanSpawn wants it.
        Child(module, "WALLS/TOP/Not Connected");
        Child(module, "LIGHTS/shop prop lamp2");
        ShopManager.ShopInitialize();
        // Passing true makes the search include inactive objects, so a shelf under the
        // switched-off wall would still be found.
        Assert.DoesNotContain(module.GetComponentsInChildren<Transform>(true), t => t.name == ShelfSpawner.DefaultShelfID + "(Clone)");

        wall.gameObject.SetActive(true);
        var unknown = new EventData { Code = ShelfEvents.EV_SPAWN_SHELF, CustomData = new object[] { "Shop Shelf", Vector3.zero, Quaternion.identity, "Unknown" } };
        // The event names a shelf that doesn't exist, so only a log line results, even with the
        // wall active again.
        Assert.Contains("unknown shelf 'Unknown'", Logged(() => PhotonNetwork.NetworkingClient.OnEvent(unknown)));
        Assert.DoesNotContain(module.GetComponentsInChildren<Transform>(true), t => t.name == ShelfSpawner.DefaultShelfID + "(Clone)");
    }
}
