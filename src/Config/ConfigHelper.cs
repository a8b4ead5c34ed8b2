/*
 * Creates BepInEx config entries on Plugin.Instance's config file, so Plugin.Instance must be
 * assigned before either overload is called. The int overload attaches an AcceptableValueRange,
 * which limits the value to min through max.
 */
using BepInEx.Configuration;

namespace MoreShopItems.Config;

public static class ConfigHelper
{
    public static ConfigEntry<bool> CreateConfig(string section, string name, bool value, string description)
    {
        return Plugin.Instance.Config.Bind(section, name, value, description);
    }

    public static ConfigEntry<int> CreateConfig(string section, string name, int value, string description, int min,
        int max)
    {
        return Plugin.Instance.Config.Bind(section, name, value, new ConfigDescription(
            description,
            new AcceptableValueRange<int>(min, max)
        ));
    }
}
