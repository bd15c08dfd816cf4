// Stand-in for the network layer (Bolt, UdpKit): it opens no connection; starting a server or a
// client is only recorded and logged.
using System.Collections.Generic;
using UnityEngine;

namespace Bolt
{
    public class GlobalEventListener : MonoBehaviour
    {
    }
}

namespace UdpKit
{
    public class UdpSession
    {
    }

    public class Map<TKey, TValue> : Dictionary<TKey, TValue>
    {
    }
}

public static class BoltLauncher
{
    // What was started, as recorded by the stand-in: the server's port (0 for none) and the client.
    public static int serverPort;
    public static bool clientStarted;

    public static void StartServer(int port)
    {
        serverPort = port;
        Debug.Log("Server started on port " + port);
    }

    public static void StartClient()
    {
        clientStarted = true;
        Debug.Log("Client started");
    }
}
