/*
 * Places the extra shelves that ShelfSpawnData describes. The host, or a single-player game, places
 * each shelf whose module is in the level and, in multiplayer, tells the clients; a client places the
 * shelf it is told of at the position and rotation it receives.
 */
using System.Linq;
using UnityEngine;

namespace MoreShopItems;

internal static class ShelfSpawner
{
    // The shelf prefab placed when a config has no NetworkPlaceholderOverride.
    public const string DefaultShelfID = "Shop Shelf";

    public static void SpawnAll()
    {
        foreach (var config in ShelfSpawnData.SpawnConfigs)
        {
            if (!TryFind(config, out var mod, out var parent, out var anchor)) continue;
            var pos = config.GetSpawnPos != null
                ? config.GetSpawnPos(parent, anchor)
                : (config.OffsetRelativeToParent ? parent : anchor).TransformPoint(config.TargetLocalPos);
            var rot = (config.RotateRelativeToParent ? parent : anchor).rotation * Quaternion.Euler(config.TargetRotEuler);
            var shelfID = string.IsNullOrEmpty(config.NetworkPlaceholderOverride) ? DefaultShelfID : config.NetworkPlaceholderOverride;
            Place(config, mod, parent, anchor, shelfID, pos, rot);
            if (SemiFunc.IsMultiplayer())
                ShelfEvents.RaiseSpawnShelf(shelfID, pos, rot, config.Name);
        }
    }

    // The config's module must be in the level with an active parent, allow spawning and hold its anchor.
    public static bool TryFind(ShelfSpawnConfig config, out GameObject mod, out Transform parent, out Transform anchor)
    {
        parent = anchor = null;
        mod = GameObject.Find(config.ModuleName);
        if (mod == null) return false;
        parent = config.ParentPath == "" ? mod.transform : mod.transform.Find(config.ParentPath);
        if (parent == null || !parent.gameObject.activeInHierarchy) return false;
        if (config.CanSpawn != null && !config.CanSpawn(mod)) return false;
        anchor = config.FindAnchor != null ? config.FindAnchor(mod, parent) : parent.Find(config.AnchorPath);
        return anchor != null;
    }

    public static void Place(ShelfSpawnConfig config, GameObject mod, Transform parent, Transform anchor, string shelfID, Vector3 pos, Quaternion rot)
    {
        foreach (var prop in parent.GetComponentsInChildren<Transform>(true))
        {
            if (config.PropsToDisable?.Contains(prop.name) == true || config.PartialPropsToDisable?.Any(prop.name.Contains) == true)
                prop.gameObject.SetActive(false);
            if (config.PropsToMove != null && config.PropsToMove.TryGetValue(prop.name, out var localPosition))
                prop.localPosition = localPosition;
        }
        var shelf = Object.Instantiate(Plugin.Bundle.LoadAsset<GameObject>(shelfID), pos, rot, parent);
        config.AfterSpawn?.Invoke(mod, parent, anchor, shelf);
    }
}
