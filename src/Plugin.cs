/*
 * The plug-in's start: binds the item settings, loads the shelf asset bundle, listens for shelf
 * events and applies the Harmony patches below.
 *
 * Lets the host mark the room as running this add-on and lets joining players confirm it. When
 * PunManager starts, the host writes a version-tagged room property. On a client, PlayerController
 * Awake starts a coroutine that polls for that property and logs the result. Before the truck is
 * stocked, null item volumes are dropped.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using HarmonyLib;
using BepInEx;
using BepInEx.Configuration;
using BepInEx.Logging;
using MoreShopItems.Compatability;
using MoreShopItems.Config;
using UnityEngine;
using ExitGames.Client.Photon;
using Photon.Pun;

namespace MoreShopItems
{
    [BepInPlugin(MyPluginInfo.PLUGIN_GUID, MyPluginInfo.PLUGIN_NAME, MyPluginInfo.PLUGIN_VERSION)]
    public class Plugin : BaseUnityPlugin
    {
        public static Plugin Instance;
        internal static new ManualLogSource Logger;
        internal static AssetBundle Bundle;

        // The two shop settings of each item type in ItemConfigMapper.Map.
        internal static readonly Dictionary<SemiFunc.itemType, (ConfigEntry<int> Entry, ConfigEntry<int> Amount)> ItemSettings = new();

        void Awake()
        {
            Instance = this;
            Logger = base.Logger;

            foreach (var item in ItemConfigMapper.Map)
                ItemSettings[item.Key] = (
                    ConfigHelper.CreateConfig("Items", item.Value.Entry, 10, "How many of these the shop holds.", item.Value.minMaxAmount, 100),
                    ConfigHelper.CreateConfig("Items", item.Value.Amount, 10, "How many of these can be bought.", item.Value.minMaxAmount, 100));

            Bundle = AssetBundle.LoadFromFile(Path.Combine(Path.GetDirectoryName(typeof(Plugin).Assembly.Location), "moreshopitems"));
            if (Bundle == null) Logger.LogError("Asset bundle 'moreshopitems' not found next to the plug-in.");

            PhotonNetwork.NetworkingClient.EventReceived += ShelfEvents.OnEvent;
            new Harmony(MyPluginInfo.PLUGIN_GUID).PatchAll();
            Logger.LogInfo($"Plugin {MyPluginInfo.PLUGIN_GUID} v{MyPluginInfo.PLUGIN_VERSION} is loaded!");
        }
    }

    public static class MultiplayerHandler
    {
        /// <summary>
        /// The version is part of the key, so a host on another version writes a different key and
        /// the client's lookup finds nothing.
        /// </summary>
        public const string ModCheckKey = "Quariza_MoreShopItems " + MyPluginInfo.PLUGIN_VERSION;

        public static bool IsModEnabled()
        {
            // A single-player game needs no host confirmation, so the add-on always counts as
            // enabled.
            if (!SemiFunc.IsMultiplayer()) return true;
            if (PhotonNetwork.CurrentRoom == null) return false;
            if (PhotonNetwork.IsMasterClient) return true;
            // A room without the key reads as disabled; a stored value is cast to bool.
            return PhotonNetwork.CurrentRoom.CustomProperties.TryGetValue(ModCheckKey, out var value) && (bool)value;
        }

        public static void SetModActive()
        {
            if (PhotonNetwork.IsMasterClient && PhotonNetwork.CurrentRoom != null)
            {
                PhotonNetwork.CurrentRoom.SetCustomProperties(new ExitGames.Client.Photon.Hashtable { { ModCheckKey, true } });
                Plugin.Logger.LogInfo($"Mod version {MyPluginInfo.PLUGIN_VERSION} presence announced to room.");
            }
        }
    }

    [HarmonyPatch(typeof(PunManager))]
    internal static class PunManagerPatch
    {
        [HarmonyPatch("Start")]
        [HarmonyPostfix]
        static void StartPostfix()
        {
            if (SemiFunc.IsMultiplayer() && PhotonNetwork.IsMasterClient)
                MultiplayerHandler.SetModActive();
        }

        [HarmonyPatch("TruckPopulateItemVolumes", new System.Type[] { typeof(List<PunManager.ItemSpawn>) })]
        [HarmonyPrefix]
        static void RemoveNullValues()
        {
            // Only the host or a single-player game prunes the list; clients, and scenes without
            // an ItemManager, leave it untouched.
            if (ItemManager.instance == null || (SemiFunc.IsMultiplayer() && !SemiFunc.IsMasterClient()))
                return;
            ItemManager.instance.itemVolumes.RemoveAll(v => v == null);
        }
    }

    [HarmonyPatch(typeof(ShopManager))]
    internal static class ShopManagerPatch
    {
        [HarmonyPatch("ShopInitialize")]
        [HarmonyPrefix]
        static void ShopInitializePrefix()
        {
            // Like RemoveNullValues, only the host or a single-player game changes the shop.
            if (SemiFunc.IsMultiplayer() && !SemiFunc.IsMasterClient())
                return;
            // An upgrades plug-in sets the upgrade limits itself.
            var upgradesLoaded = ModCompat.IsMoreUpgradesLoaded() || ModCompat.IsNikkisUpgradesLoaded() || ModCompat.IsVanillaUpgradesLoaded();
            foreach (var item in StatsManager.instance.itemDictionary.Values)
            {
                if (!Plugin.ItemSettings.TryGetValue(item.itemType, out var settings) || (upgradesLoaded && item.itemType == SemiFunc.itemType.item_upgrade))
                    continue;
                item.maxAmountInShop = settings.Entry.Value;
                item.maxPurchaseAmount = settings.Amount.Value;
            }
            ShelfSpawner.SpawnAll();
        }
    }

    [HarmonyPatch(typeof(PlayerController))]
    internal static class PlayerControllerPatch
    {
        [HarmonyPatch("Awake")]
        [HarmonyPostfix]
        static void AwakePostfix()
        {
            if (SemiFunc.IsMultiplayer() && !SemiFunc.IsMasterClient())
                Plugin.Instance.StartCoroutine(ClientCheckRoutine());
        }

        public static IEnumerator ClientCheckRoutine()
        {
            // Five checks, each failure followed by a 1.5 second wait, so the warning is logged
            // about 7.5 seconds after Awake.
            for (int retries = 5; retries > 0; retries--)
            {
                if (MultiplayerHandler.IsModEnabled())
                {
                    Plugin.Logger.LogInfo("Host Player has the Mod Enabled, Mod is active!");
                    yield break;
                }
                yield return new WaitForSeconds(1.5f);
            }
            Plugin.Logger.LogWarning($"Host does NOT have the mod Enabled or is using a different Version, Mod is disabled! Client running on v{MyPluginInfo.PLUGIN_VERSION}.");
        }
    }
}
