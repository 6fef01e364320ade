/*
 * Keeps one RobotSocket per player id on the object that set the singleton in Awake. It routes
 * sends to the matching socket and closes every socket when destroyed. All sockets share the
 * OnConnect delegate value they were given.
 */
using System.Collections.Generic;
using UnityEngine;

public class RobotSocketMgr : MonoBehaviour
{
    public System.Action OnConnect;

    private static RobotSocketMgr _instance;

    public Dictionary<int, RobotSocket> _robotSocketDict = new Dictionary<int, RobotSocket>();

    public static RobotSocketMgr Instance
    {
        // Null until an instance has awoken; no object is created on demand.
        get { return _instance; }
    }

    private void Awake()
    {
        _instance = this;
    }

    public void Connect(string host, int port, int playerId)
    {
        // A second Connect for the same player is ignored, even if the first one failed.
        if (_robotSocketDict.ContainsKey(playerId))
        {
            return;
        }

        RobotSocket socket = new RobotSocket(playerId);
        _robotSocketDict.Add(playerId, socket);
        // Copies the delegate as it is now, so handlers added to OnConnect later do not reach this
        // socket.
        socket.OnConnect = OnConnect;
        socket.Connect(host, port);
    }

    public void Send(int playerId, short childType, string msg)
    {
        // Sends for an unknown player id are dropped silently.
        if (!_robotSocketDict.ContainsKey(playerId))
        {
            return;
        }

        RobotSocket socket = _robotSocketDict[playerId];
        socket.Send(childType, msg);
    }

    private void OnDestroy()
    {
        foreach (var value in _robotSocketDict.Values)
        {
            value.Close();
        }
    }
}
