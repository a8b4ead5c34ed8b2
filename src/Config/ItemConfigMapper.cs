/*
 * Links each shop item category to the two settings names used for it and one extra integer, so
 * the code can look up all three by item type.
 */
using System.Collections.Generic;

namespace MoreShopItems.Config;

public static class ItemConfigMapper
{
    /// <summary>
    /// Each tuple holds Entry, the shop-count setting name, Amount, the purchase-limit setting
    /// name, and minMaxAmount, which is 1 only for power_crystal and 0 for every other type. The
    /// map uses SemiFunc.itemType as its key, so each type can appear only once, and a repeated key
    /// in this initializer would throw when the class is first used. A type that is not listed has
    /// no entry: the indexer throws KeyNotFoundException for it, while TryGetValue returns false.
    /// The readonly modifier only stops the field from being reassigned, so entries can still be
    /// added or changed at runtime. The names are plain strings that are never normalised, so "in
    /// Shop" and "In Shop" stay different names.
    /// </summary>
    public static readonly Dictionary<SemiFunc.itemType, (string Entry, string Amount, int minMaxAmount)>
        Map = new()
        {
            {
                SemiFunc.itemType.drone, //enum
                ("Max Drones In Shop", //config option name
                    "Max Drone Purchase Amount", //config amount name
                    0)
            },
            {
                SemiFunc.itemType.orb,
                ("Max Orbs In Shop",
                    "Max Orb Purchase Amount",
                    0)
            },
            {
                SemiFunc.itemType.item_upgrade,
                ("Max Upgrades In Shop",
                    "Max Upgrade Purchase Amount",
                    0)
            },
            {
                SemiFunc.itemType.power_crystal,
                ("Max Crystals In Shop", //config option name
                    "Max Crystal Purchase Amount", //config amount name
                    1)
            },
            {
                SemiFunc.itemType.grenade,
                ("Max Grenades In Shop",
                    "Max Grenade Purchase Amount",
                    0)
            },
            {
                SemiFunc.itemType.melee,
                ("Max Melee Weapons In Shop",
                    "Max Melee Weapon Purchase Amount",
                    0)
            },
            {
                SemiFunc.itemType.healthPack,
                ("Max Health-Packs In Shop",
                    "Max Health-Pack Purchase Amount",
                    0)
            },
            {
                SemiFunc.itemType.gun,
                ("Max Guns In Shop",
                    "Max Gun Purchase Amount",
                    0)
            },
            {
                SemiFunc.itemType.tracker,
                ("Max Trackers In Shop",
                    "Max Tracker Purchase Amount",
                    0)
            },
            {
                SemiFunc.itemType.mine,
                ("Max Mines In Shop",
                    "Max Mine Purchase Amount",
                    0)
            },
            {
                SemiFunc.itemType.cart,
                ("Max Carts In Shop",
                    "Max Cart Purchase Amount",
                    0)
            },
            {
                SemiFunc.itemType.pocket_cart,
                ("Max Pocket Carts In Shop",
                    "Max Pocket Cart Purchase Amount",
                    0)
            },
            {
                SemiFunc.itemType.tool,
                ("Max Tools In Shop",
                    "Max Tool Purchase Amount",
                    0)
            },
            {
                SemiFunc.itemType.launcher,
                ("Max Launchers in Shop",
                    "Max Launcher Purchase Amount",
                    0)
            },

            {
                SemiFunc.itemType.vehicle,
                ("Max Vehicles in Shop", //config option name
                    "Max Vehicle Purchase Amount", //config amount name
                    0)
            }
        };
}
