/*
 * The start (J1), the host's announcement (J3), the client's version check (J4) and the pruning of
 * destroyed item volumes (J5), each through the game method that the plug-in patches.
 */
using HarmonyLib;
using Photon.Pun;
using Photon.Realtime;
using UnityEngine;
using Xunit;

namespace MoreShopItems.Tests;

public class MultiplayerTests : SceneTest
{
    [Fact]
    public void Load_SetsInstanceAndPatchesTheGameMethods()
    {
        Assert.NotNull(Plugin.Instance);
        Assert.NotNull(Plugin.Bundle);
        foreach (var method in new[]
                 {
                     AccessTools.Method(typeof(PunManager), "Start"), AccessTools.Method(typeof(PunManager), "TruckPopulateItemVolumes"),
                     AccessTools.Method(typeof(PlayerController), "Awake"), AccessTools.Method(typeof(ShopManager), "ShopInitialize")
                 })
            Assert.Contains(MyPluginInfo.PLUGIN_GUID, Harmony.GetPatchInfo(method).Owners);
    }

    [Fact]
    public void PunManagerStart_OnlyTheHostAnnouncesTheMod()
    {
        SemiFunc.Multiplayer = true;
        PhotonNetwork.IsMasterClient = true;
        PhotonNetwork.CurrentRoom = new Room();
        Root("Pun Manager").AddComponent<PunManager>().Start();
        Assert.Equal(true, PhotonNetwork.CurrentRoom.CustomProperties[MultiplayerHandler.ModCheckKey]);

        PhotonNetwork.IsMasterClient = false;
        PhotonNetwork.CurrentRoom = new Room();
        Root("Pun Manager").AddComponent<PunManager>().Start();
        Assert.Empty(PhotonNetwork.CurrentRoom.CustomProperties);
    }

    [Fact]
    public void PlayerControllerAwake_ClientChecksTheHostsVersion()
    {
        SemiFunc.Multiplayer = true;
        PhotonNetwork.CurrentRoom = new Room();
        PhotonNetwork.CurrentRoom.SetCustomProperties(new() { { MultiplayerHandler.ModCheckKey, true } });
        Assert.Contains("Host Player has the Mod Enabled, Mod is active!", Logged(() => Root("Player").AddComponent<PlayerController>()));

        PhotonNetwork.CurrentRoom = new Room();
        var log = Logged(() => Root("Player").AddComponent<PlayerController>());
        Assert.Contains("Host does NOT have the mod Enabled", log);
        Assert.DoesNotContain("Mod is active!", log);
    }

    [Fact]
    public void IsModEnabled_SinglePlayerNeedsNoHostAndNoRoomMeansDisabled()
    {
        Assert.True(MultiplayerHandler.IsModEnabled());
        SemiFunc.Multiplayer = true;
        Assert.False(MultiplayerHandler.IsModEnabled());
    }

    [Fact]
    public void TruckPopulateItemVolumes_HostDropsDestroyedVolumes()
    {
        var pun = Root("Pun Manager").AddComponent<PunManager>();
        ItemManager.instance = null;
        pun.TruckPopulateItemVolumes(new());
        var items = Root("Item Manager").AddComponent<ItemManager>();
        var destroyed = Root("Volume").AddComponent<ItemVolume>();
        items.itemVolumes.AddRange(new[] { Root("Volume").AddComponent<ItemVolume>(), destroyed });
        Object.Destroy(destroyed.gameObject);

        SemiFunc.Multiplayer = true;
        pun.TruckPopulateItemVolumes(new());
        Assert.Equal(2, items.itemVolumes.Count);

        PhotonNetwork.IsMasterClient = true;
        pun.TruckPopulateItemVolumes(new());
        Assert.Single(items.itemVolumes);
    }
}
