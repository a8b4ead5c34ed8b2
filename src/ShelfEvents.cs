/*
 * Sends and receives a Photon event that has the other clients in a room place a shelf.
 * RaiseSpawnShelf packs the shelf ID, position, rotation and config name into an object array and
 * sends it reliably to every player except the sender. OnEvent reads the same array back by index,
 * finds the config by name, and places the shelf only when ShelfSpawner.TryFind succeeds.
 */
using ExitGames.Client.Photon;
using Photon.Pun;
using Photon.Realtime;
using UnityEngine;

namespace MoreShopItems
{
    internal static class ShelfEvents
    {
        public const byte EV_SPAWN_SHELF = 155;

        public static void RaiseSpawnShelf(string shelfID, Vector3 pos, Quaternion rot, string configName)
        {
            if (!PhotonNetwork.IsConnected || !PhotonNetwork.InRoom)
            {
                Plugin.Logger.LogWarning($"Not in room - cannot raise event for shelf '{configName}'");
                return;
            }

            // The element order must match the indices OnEvent reads: 0 for the ID, 1 for the
            // position, 2 for the rotation and 3 for the config name.
            object[]          content = { shelfID, pos, rot, configName };
            RaiseEventOptions opts    = new() { Receivers = ReceiverGroup.Others };
            SendOptions       send    = new() { Reliability = true };

            PhotonNetwork.RaiseEvent(EV_SPAWN_SHELF, content, opts, send);
            Plugin.Logger.LogInfo($"Master raised EV_SPAWN_SHELF for '{configName}'");
        }

        // On a client: places the shelf the host raised, in this client's own module.
        public static void OnEvent(EventData photonEvent)
        {
            if (photonEvent.Code != EV_SPAWN_SHELF) return;
            var content = (object[])photonEvent.CustomData;
            var configName = (string)content[3];
            var config = ShelfSpawnData.SpawnConfigs.Find(c => c.Name == configName);
            if (config == null)
            {
                Plugin.Logger.LogWarning($"Received EV_SPAWN_SHELF for unknown shelf '{configName}'");
                return;
            }
            if (ShelfSpawner.TryFind(config, out var mod, out var parent, out var anchor))
                ShelfSpawner.Place(config, mod, parent, anchor, (string)content[0], (Vector3)content[1], (Quaternion)content[2]);
        }
    }
}
