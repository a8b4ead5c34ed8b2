/*
 * Reports whether certain upgrade plugins are loaded by looking up their GUIDs in BepInEx's
 * Chainloader plugin table at the moment of the call.
 */
using BepInEx.Bootstrap;

namespace MoreShopItems.Compatability;

internal static class ModCompat
{
    public static bool IsMoreUpgradesLoaded()
    {
        return Chainloader.PluginInfos.ContainsKey("examplemodder.moreupgrades");
    }

    public static bool IsNikkisUpgradesLoaded()
    {
        return Chainloader.PluginInfos.ContainsKey("OtherModderUpgrades");
    }

    public static bool IsVanillaUpgradesLoaded()
    {
        return Chainloader.PluginInfos.ContainsKey("examplemodder.vanillaupgrades");
    }
}
