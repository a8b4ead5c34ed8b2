/*
 * J7: the volume's own Update, called as Unity would, switches item lights off inside its rotated box.
 */
using System.Collections;
using System.Reflection;
using MoreShopItems.Editor;
using UnityEngine;
using Xunit;

namespace MoreShopItems.Tests;

public class NoLightSourcesVolumeTests : SceneTest
{
    readonly NoLightSourcesVolume volume;

    public NoLightSourcesVolumeTests()
    {
        Time.deltaTime = 0.1f;
        volume = Root("Volume").AddComponent<NoLightSourcesVolume>();
        // A long box, turned a quarter round so that it reaches along the world's x axis.
        volume.boxSize = new Vector3(1f, 1f, 6f);
        volume.transform.rotation = Quaternion.Euler(0f, 90f, 0f);
    }

    void Update(int frames)
    {
        for (var i = 0; i < frames; i++)
            typeof(NoLightSourcesVolume).GetMethod("Update", BindingFlags.Instance | BindingFlags.NonPublic)!.Invoke(volume, null);
    }

    (GameObject Item, GameObject Light) Item(Vector3 position, int layer = 0)
    {
        var item = Root("Item");
        item.AddComponent<ItemAttributes>();
        item.transform.position = position;
        var mesh = Child(item.transform, "Mesh").gameObject;
        mesh.layer = layer;
        mesh.AddComponent<Collider>();
        return (item, Child(item.transform, "Item Light").gameObject);
    }

    [Fact]
    public void Update_SwitchesLightsOffAfterAnIntervalAndOnOnceTheItemLeaves()
    {
        var (item, light) = Item(new Vector3(2f, 0f, 0f));
        Update(2);
        Assert.True(light.activeSelf);
        Update(1);
        Assert.False(light.activeSelf);

        item.transform.position = new Vector3(0f, 0f, 2f);
        Update(3);
        Assert.True(light.activeSelf);
    }

    [Fact]
    public void Update_DropsADestroyedItemAndLeavesOtherLayersAlone()
    {
        volume.itemLayer = ~(1 << 3);
        var (_, otherLayerLight) = Item(new Vector3(2f, 0f, 0f), 3);
        var (item, _) = Item(new Vector3(-2f, 0f, 0f));
        var cache = (IDictionary)typeof(NoLightSourcesVolume).GetField("disabledLights", BindingFlags.Instance | BindingFlags.NonPublic)!.GetValue(volume)!;
        Update(3);
        Assert.True(otherLayerLight.activeSelf);
        Assert.Single(cache);

        Object.Destroy(item);
        Update(3);
        Assert.Empty(cache);
    }
}
