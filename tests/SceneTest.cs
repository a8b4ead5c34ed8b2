/*
 * Loads the plug-in once for all tests, as BepInEx would, after a user wrote two settings into its
 * file. Each test starts in single player with no room, and its scene objects are destroyed after it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using MoreShopItems;
using Photon.Pun;
using UnityEngine;
using Xunit;

namespace MoreShopItems.Tests;

public class PluginFixture
{
    public PluginFixture()
    {
        Directory.CreateDirectory("BepInEx/config");
        File.WriteAllText("BepInEx/config/Quariza.MoreShopItems.cfg", "[Items]\nMax Drones In Shop = 5\nMax Crystal Purchase Amount = 0\n");
        new GameObject("BepInEx_Manager").AddComponent<Plugin>();
    }
}

[CollectionDefinition("Plugin")]
public class PluginCollection : ICollectionFixture<PluginFixture> { }

[Collection("Plugin")]
public abstract class SceneTest : IDisposable
{
    readonly List<GameObject> roots = new();

    protected SceneTest()
    {
        SemiFunc.Multiplayer = false;
        PhotonNetwork.IsMasterClient = false;
        PhotonNetwork.IsConnected = false;
        PhotonNetwork.CurrentRoom = null;
        PhotonNetwork.SentEvents.Clear();
    }

    protected GameObject Root(string name)
    {
        var root = new GameObject(name);
        roots.Add(root);
        return root;
    }

    // Creates the children along a '/' path that are missing and returns the last.
    protected static Transform Child(Transform parent, string path)
    {
        foreach (var name in path.Split('/'))
        {
            var child = parent.Find(name);
            if (child == null)
            {
                child = new GameObject(name).transform;
                child.parent = parent;
            }
            parent = child;
        }
        return parent;
    }

    protected static string Logged(Action action)
    {
        var writer = new StringWriter();
        var console = Console.Out;
        Console.SetOut(writer);
        try { action(); }
        finally { Console.SetOut(console); }
        return writer.ToString();
    }

    protected static void Near(Vector3 expected, Vector3 actual) =>
        Assert.True(Vector3.Distance(expected, actual) < 0.001f, $"expected {expected}, got {actual}");

    public void Dispose() => roots.ForEach(UnityEngine.Object.Destroy);
}
