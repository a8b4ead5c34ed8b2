/*
 * Plays the host's part, as BepInEx and the game would: loads the plug-in, then opens a single-player
 * shop with three items and the Corner Extract module, and prints the limits and shelves it ends with.
 * The settings file is BepInEx/config/Quariza.MoreShopItems.cfg beside this file.
 */
using MoreShopItems;
using UnityEngine;

new GameObject("BepInEx_Manager").AddComponent<Plugin>();

var stats = new GameObject("Stats Manager").AddComponent<StatsManager>();
stats.itemDictionary["Item Drone Battery"] = new() { itemType = SemiFunc.itemType.drone };
stats.itemDictionary["Item Power Crystal"] = new() { itemType = SemiFunc.itemType.power_crystal };
stats.itemDictionary["Item Upgrade Player Health"] = new() { itemType = SemiFunc.itemType.item_upgrade };

var module = new GameObject("Module - Shop - N - Corner Extract (Clone)");
var parent = module.transform;
foreach (var name in new[] { "WALLS", "BOT", "Not Connected", "Shop prop fridge" })
{
    var child = new GameObject(name).transform;
    child.parent = parent;
    child.localPosition = name == "Shop prop fridge" ? new Vector3(3f, 0f, 1.5f) : Vector3.zero;
    parent = child;
}
var fridge = parent;
module.transform.position = new Vector3(20f, 0f, -8f);
module.transform.rotation = Quaternion.Euler(0f, 90f, 0f);

ShopManager.ShopInitialize();

foreach (var item in stats.itemDictionary)
    System.Console.WriteLine($"{item.Key}: max in shop {item.Value.maxAmountInShop}, max purchase {item.Value.maxPurchaseAmount}");
System.Console.WriteLine($"Shop prop fridge at {fridge.position}, facing {fridge.rotation * new Vector3(0f, 0f, 1f)}, active: {fridge.gameObject.activeSelf}");
foreach (Transform shelf in fridge.parent)
    if (shelf.name.EndsWith("(Clone)"))
        System.Console.WriteLine($"Shelf '{shelf.name}' at {shelf.position}, facing {shelf.rotation * new Vector3(0f, 0f, 1f)}");
