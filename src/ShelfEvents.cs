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

            object[]          content = { shelfID, pos, rot, configName };
            RaiseEventOptions opts    = new() { Receivers = ReceiverGroup.Others };
            SendOptions       send    = new() { Reliability = true };

            PhotonNetwork.RaiseEvent(EV_SPAWN_SHELF, content, opts, send);
            Plugin.Logger.LogInfo($"Master raised EV_SPAWN_SHELF for '{configName}'");
        }
    }
}
