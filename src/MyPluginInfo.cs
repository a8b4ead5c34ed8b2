/*
 * Constant GUID, display name and version that identify this plugin.
 */
namespace MoreShopItems;

public static class MyPluginInfo
{
    public const string PLUGIN_GUID = "Quariza.MoreShopItems";
    public const string PLUGIN_NAME = "More Shop Items";
    public const string PLUGIN_VERSION = "4.3.0";
}
