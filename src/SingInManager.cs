using System;
using UnityEngine;

/// <summary>
/// Holds the game server's address and the shape of its replies.
/// </summary>
public class SingInManager : MonoBehaviour
{
    // By default the game server stand-in on this machine.
    public static string url = "http://127.0.0.1:8080";

    [Serializable]
    public class ServerAnswer
    {
        public Response response;
    }

    [Serializable]
    public class Response
    {
        public bool success;
    }
}
