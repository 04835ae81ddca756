// Stand-in for Photon PUN and its cloud: no server, one client alone on this machine. Connecting
// succeeds, a random join finds no room, a created room is joined as player 1, network Instantiate
// makes the prefab registered under that name, an RPC to All runs here, and leaving destroys this
// player's network objects. A test's own call to Room.AddPlayer brings in a second player.
// Photon.MonoBehaviour shares its name with Unity's: a script that imports both namespaces (Portale)
// means Unity's.
global using MonoBehaviour = UnityEngine.MonoBehaviour;

using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Photon
{
    /// <summary>
    /// Every call here completes at once and runs its callbacks before it returns, where PUN
    /// answers room calls later from the server.
    /// </summary>
    public class MonoBehaviour : UnityEngine.MonoBehaviour
    {
        public PhotonView photonView { get { return GetComponent<PhotonView>(); } }
    }

    public class PunBehaviour : MonoBehaviour
    {
        public virtual void OnJoinedRoom()
        {
        }

        public virtual void OnPhotonRandomJoinFailed(object[] codeAndMsg)
        {
        }

        public virtual void OnPhotonPlayerConnected(PhotonPlayer newPlayer)
        {
        }
    }
}

[AttributeUsage(AttributeTargets.Method)]
public class PunRPC : Attribute
{
}

public enum PhotonTargets
{
    All,
    Others,
    MasterClient
}

public class PhotonPlayer
{
    public readonly int ID;

    public PhotonPlayer(int id)
    {
        ID = id;
    }
}

public class RoomOptions
{
    public byte MaxPlayers;
}

public class TypedLobby
{
}

public class Room
{
    public readonly byte MaxPlayers;
    public int PlayerCount { get; private set; }

    internal Room(byte maxPlayers)
    {
        MaxPlayers = maxPlayers;
        PlayerCount = 1;
    }

    /// <summary>
    /// Nothing here checks MaxPlayers, so the count can pass it, where PUN turns away joins to a
    /// full room.
    /// </summary>
    public void AddPlayer()
    {
        PlayerCount++;
        PhotonNetwork.Callback(b => b.OnPhotonPlayerConnected(new PhotonPlayer(PlayerCount)));
    }
}

public static class PhotonNetwork
{
    static readonly List<GameObject> mine = new List<GameObject>();

    public static PhotonPlayer player = new PhotonPlayer(-1);
    public static Room room;
    public static bool connected;

    public static bool inRoom { get { return room != null; } }

    public static bool ConnectUsingSettings(string gameVersion)
    {
        connected = true;
        return true;
    }

    public static bool JoinRandomRoom()
    {
        if (!connected || inRoom)
        {
            return false;
        }
        Callback(b => b.OnPhotonRandomJoinFailed(new object[] { (short)32760, "No match found" }));
        return true;
    }

    public static bool CreateRoom(string roomName, RoomOptions roomOptions, TypedLobby typedLobby)
    {
        if (!connected || inRoom)
        {
            return false;
        }
        room = new Room(roomOptions == null ? (byte)0 : roomOptions.MaxPlayers);
        player = new PhotonPlayer(1);
        Callback(b => b.OnJoinedRoom());
        return true;
    }

    /// <summary>
    /// No OnLeftRoom callback follows here, unlike PUN.
    /// </summary>
    public static bool LeaveRoom()
    {
        if (!inRoom)
        {
            return false;
        }
        foreach (GameObject go in mine)
        {
            UnityEngine.Object.Destroy(go);
        }
        mine.Clear();
        room = null;
        player = new PhotonPlayer(-1);
        return true;
    }

    public static void Disconnect()
    {
        LeaveRoom();
        connected = false;
    }

    /// <summary>
    /// The group argument is ignored here, where PUN uses it as the object's interest group.
    /// </summary>
    public static GameObject Instantiate(string prefabName, Vector3 position, Quaternion rotation, byte group)
    {
        GameObject prefab;
        if (!inRoom || !Host.prefabs.TryGetValue(prefabName, out prefab) || prefab.GetComponent<PhotonView>() == null)
        {
            Debug.LogError("PhotonNetwork.Instantiate: not in a room, or no prefab " + prefabName + " with a PhotonView");
            return null;
        }
        GameObject go = UnityEngine.Object.Instantiate(prefab, position, rotation);
        go.GetComponent<PhotonView>().ownerId = player.ID;
        mine.Add(go);
        return go;
    }

    internal static void Callback(Action<Photon.PunBehaviour> call)
    {
        foreach (UnityEngine.MonoBehaviour b in Host.Behaviours())
        {
            if (b is Photon.PunBehaviour pun && b.gameObject.activeInHierarchy)
            {
                call(pun);
            }
        }
    }
}

public class PhotonView : UnityEngine.MonoBehaviour
{
    // 0 for a scene object, else the player who instantiated it.
    public int ownerId;

    /// <summary>
    /// A scene object counts as mine on every client here, where PUN gives it to the master client
    /// only.
    /// </summary>
    public bool isMine { get { return ownerId == 0 || ownerId == PhotonNetwork.player.ID; } }

    public void RPC(string methodName, PhotonTargets target, params object[] parameters)
    {
        if (target == PhotonTargets.Others)
        {
            return;
        }
        foreach (Component b in gameObject.components.ToArray())
        {
            MethodInfo m = b.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m != null && m.IsDefined(typeof(PunRPC)))
            {
                m.Invoke(b, parameters);
            }
        }
    }
}

public class PhotonStream
{
    readonly Queue<object> data = new Queue<object>();
    public readonly bool isWriting;

    public PhotonStream(bool write)
    {
        isWriting = write;
    }

    public void SendNext(object obj)
    {
        data.Enqueue(obj);
    }

    public object ReceiveNext()
    {
        return data.Dequeue();
    }
}

public struct PhotonMessageInfo
{
}
