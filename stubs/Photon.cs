/*
 * Stand-in for Photon PUN 2: connection state that the example or a test sets, a room whose custom
 * properties merge, and events that are kept when raised so they can be handed to a client, as the
 * server would. Only the members the plug-in calls.
 */
using System;
using System.Collections.Generic;
using ExitGames.Client.Photon;
using Photon.Realtime;

namespace ExitGames.Client.Photon
{
    public class Hashtable : Dictionary<object, object> { }

    public struct SendOptions
    {
        public bool Reliability;
    }

    public class EventData
    {
        public byte Code;
        public object CustomData;
    }
}

namespace Photon.Realtime
{
    public enum ReceiverGroup { Others, All, MasterClient }

    public class RaiseEventOptions
    {
        public ReceiverGroup Receivers;
    }

    public class Room
    {
        public Hashtable CustomProperties { get; } = new();

        public bool SetCustomProperties(Hashtable propertiesToSet)
        {
            foreach (var pair in propertiesToSet) CustomProperties[pair.Key] = pair.Value;
            return true;
        }
    }

    public class LoadBalancingClient
    {
        public event Action<EventData> EventReceived;

        // An event arriving from the server.
        public void OnEvent(EventData photonEvent) => EventReceived?.Invoke(photonEvent);
    }
}

namespace Photon.Pun
{
    public static class PhotonNetwork
    {
        public static bool IsConnected { get; set; }
        public static bool IsMasterClient { get; set; }
        public static Room CurrentRoom { get; set; }
        public static bool InRoom => CurrentRoom != null;
        public static LoadBalancingClient NetworkingClient { get; } = new();
        public static List<EventData> SentEvents { get; } = new();

        public static bool RaiseEvent(byte eventCode, object eventContent, RaiseEventOptions raiseEventOptions, SendOptions sendOptions)
        {
            SentEvents.Add(new EventData { Code = eventCode, CustomData = eventContent });
            return true;
        }
    }
}
