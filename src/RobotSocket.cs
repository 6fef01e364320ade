/*
 * Runs one bot client over a raw TCP socket. Connect resolves the host, then a background task
 * connects, starts a receive thread and sends the first handshake frame. The receive thread
 * appends raw bytes to a ByteBuffer and queues parsing on the main thread, where complete frames
 * are read. A handshake reply of child type 2 makes the client send its player id, and child type
 * 3 raises OnConnect. Send frames game text behind a header and a two-byte child type, ending each
 * frame with a carriage return.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using RFramework;
using RFramework.Tool;
using RFramework.Net;
using UnityEngine;
using Random = UnityEngine.Random;

public class RobotSocket
{
    private Socket _socket;
    public int SleepTime = 10;
    /// <summary>
    /// A frame is read only once the buffer holds more than this many bytes and at least HeadSize +
    /// buffer.MsgLength + 1 in total.
    /// </summary>
    private int HeadSize = 6;
    private List<byte[]> _receiveMsgList = new List<byte[]>();
    private Thread _thread;
    private HeadData headData = new HeadData();
    /// <summary>
    /// Size of each receive read; a longer frame arrives over several reads and is joined in the
    /// buffer.
    /// </summary>
    private int MaxByteCount = 4096;
    private int MaxReconectCount = 2;
    private float _checkMsgTime = 0.0f;
    private bool _isShowConnectMsg = false;
    private bool _isConnected = false;
    /// <summary>
    /// Maps a sent child type to the reply types expected for it, filled by AddRelateMsg.
    /// </summary>
    private Dictionary<int, List<int>> _msgTypeRelateList = new Dictionary<int, List<int>>();
    /// <summary>
    /// Expected-reply lists for sent messages still waiting for an answer; CheckMsgCallBack removes
    /// the first list that contains a received type.
    /// </summary>
    private List<List<int>> _sendTypeList = new List<List<int>>();
    private float _checkNetTime = 0.0f;
    private int _playerId;
    /// <summary>
    /// Raised on the main thread when the handshake finishes, and also when connecting throws.
    /// </summary>
    public System.Action OnConnect;

    public RobotSocket(int playerId)
    {
        _playerId = playerId;
        _msgTypeRelateList = new Dictionary<int, List<int>>();
        _sendTypeList = new List<List<int>>();
    }

    public void Connect(string host, int port)
    {
        _isConnected = true;
        // The socket family follows the first resolved address; an empty result makes address[0]
        // throw here, on the caller's thread.
        IPAddress[] address = Dns.GetHostAddresses(host);
        if (address[0].AddressFamily == AddressFamily.InterNetworkV6)
        {
            _socket =
                new Socket(AddressFamily.InterNetworkV6, SocketType.Stream, ProtocolType.Tcp);
        }
        else
        {
            _socket =
                new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
        }

        // The blocking connect and handshake run off the main thread; on failure OnConnect is
        // still raised (on the main thread, as on success), so a listener cannot tell success from
        // failure by that event alone.
        RLoom.RunAsync(() =>
        {
            try
            {
                // Tries the whole resolved address list with the given port.
                _socket.Connect(address, port);
                // A fresh buffer is created before the receive thread starts, so bytes from an
                // earlier connection are discarded.
                buffer = new ByteBuffer();
                RunThread();
                // Sent after the reader is running so that the handshake reply is picked up.
                SendVerify();
            }
            catch (Exception e)
            {
                Debug.LogWarning(e.Message);
                RLoom.QueueOnMainThread(() => { ConnectEvent(); });
            }
        });
    }

    private void Receive()
    {
        // The loop ends when Close clears _thread, on a read of zero or fewer bytes, or on any
        // exception. While the socket is missing or not connected, it only sleeps and retries.
        while (_thread != null)
        {
            if (_socket == null || !_socket.Connected)
            {
                Thread.Sleep(SleepTime);
                continue;
            }

            try
            {
                byte[] recBytes = new byte[MaxByteCount];
                SocketError error;
                int count = _socket.Receive(recBytes, 0, recBytes.Length, SocketFlags.None, out error);
                if (count <= 0)
                {
                    Debug.LogError("socket receive Error " + error.ToString() + " code:" + count);
                    break;
                }

                // Only the bytes actually received are copied, so the buffer grows by exactly
                // count.
                byte[] byteData = new byte[count];
                Array.Copy(recBytes, byteData, count);
                buffer.WriteByte(byteData);

                // One parse is queued per read; a queued parse that finds no complete frame does
                // nothing.
                RLoom.QueueOnMainThread(() => { ParseReceiveData(); });
            }
            catch (Exception e)
            {
                Debug.Log("Receive Error:" + e.Message);
                break;
            }

            Thread.Sleep(SleepTime);
        }
    }

    private void ParseReceiveData()
    {
        // Loops so that several frames delivered in one read are all handled.
        while (buffer.Length > HeadSize)
        {
            // Example: with HeadSize 6 and MsgLength 10, the frame is read only once 17 bytes are
            // buffered; with fewer, the partial frame waits for the next read.
            if (buffer.Length < HeadSize + buffer.MsgLength + 1)
            {
                break;
            }

            int type = buffer.MsgType;
            byte[] receiveByte = buffer.ReadByte();
            HandleReceiveMsg(type, receiveByte);
        }
    }

    private void HandleReceiveMsg(int type, byte[] bytes)
    {
        // Only header type 2, the handshake, is acted on; frames of any other type are dropped
        // after being read.
        switch (type)
        {
            case 2:
                // The child type is the body's first two bytes, read in the machine's byte order.
                int childType = BitConverter.ToInt16(bytes, 0);
                if (childType == 2)
                {
                    // Child type 2 asks for the player key; child type 3 completes the handshake.
                    SendCheckKey();
                }
                else if (childType == 3)
                {
                    Debug.LogError("连接成功!");
                    ConnectEvent();
                }

                break;
        }
    }

    private void ConnectEvent()
    {
        if (OnConnect != null)
        {
            OnConnect();
        }
    }

    private bool IsSocketNormal(SocketError error)
    {
        if (error == SocketError.WouldBlock || error == SocketError.Success || error == SocketError.IsConnected ||
            error == SocketError.TimedOut || error == SocketError.Interrupted)
        {
            return true;
        }

        return false;
    }

    private void Send(byte[] bytes)
    {
        try
        {
            // Errors are logged, not rethrown, so callers do not learn that a send failed.
            _socket.Send(bytes, bytes.Length, SocketFlags.None);
        }
        catch (Exception e)
        {
            Debug.LogError("send error:" + e.ToString());
        }
    }

    public void Send(short childType, string msg)
    {
        byte[] bytes = Encoding.UTF8.GetBytes(msg);
        // Type 4 marks game messages. The size counts the 2-byte child type plus the UTF-8 body,
        // not the header or the trailing '\r'; for example, "hi" gives size 4.
        headData.type = 4;
        headData.size = (ushort) (2 + bytes.Length);
        // The sequence wraps from 255 back to 0; the handshake frames share headData and reset it
        // to 0.
        headData.sequence = (headData.sequence + 1) % 256;
        headData.checkNum = 1;
        List<byte> byteList = headData.ToBytes();
        byteList.AddRange(BitConverter.GetBytes(childType));
        byteList.AddRange(bytes);
        byteList.Add(Convert.ToByte('\r'));
        // Records the expected replies only if AddRelateMsg registered some for this child type.
        SetSendRelate(childType);

        Debug.Log("发送消息:" + childType);
        Send(byteList.ToArray());
    }

    private void SendVerify()
    {
        headData.type = 2;
        // The size of 10 covers the body after the header: one type byte 0, two 4-byte zero ints
        // and one byte 1; the '\r' is not counted.
        headData.size = 10;
        headData.sequence = 0;
        headData.checkNum = 0;
        List<byte> checkByte = headData.ToBytes();
        int type = 0;
        checkByte.Add(Convert.ToByte(type));
        checkByte.AddRange(BitConverter.GetBytes(0));
        checkByte.AddRange(BitConverter.GetBytes(0));
        checkByte.Add(Convert.ToByte(1));
        checkByte.Add(Convert.ToByte('\r'));
        Send(checkByte.ToArray());
    }

    private void SendCheckKey()
    {
        headData.type = 2;
        // The size of 13 covers one type byte 1, two 4-byte zero ints and the 4-byte player id.
        headData.size = 13;
        headData.sequence = 0;
        headData.checkNum = 0;
        List<byte> checkByte = headData.ToBytes();
        int type = 1;
        checkByte.Add(Convert.ToByte(type));
        checkByte.AddRange(BitConverter.GetBytes(0));
        checkByte.AddRange(BitConverter.GetBytes(0));
        checkByte.AddRange(BitConverter.GetBytes(_playerId));
        checkByte.Add(Convert.ToByte('\r'));
        Send(checkByte.ToArray());
    }

    private void OnDestroy()
    {
        Close();
    }

    /// <summary>
    /// Clearing _thread also ends the receive loop's condition; the socket is closed after the
    /// thread is stopped.
    /// </summary>
    public void Close()
    {
        if (_thread != null)
        {
            _thread.Abort();
            _thread = null;
        }

        CloseSocket();
    }

    /// <summary>
    /// Written by the receive thread and read by main-thread parsing; replaced on each successful
    /// connect.
    /// </summary>
    ByteBuffer buffer = new ByteBuffer();

    private void CloseSocket()
    {
        if (_socket != null)
        {
            _socket.Close();
            _socket = null;
        }
    }

    public bool IsNetConnect()
    {
        return RHttp.IsConnect();
    }

    /// <summary>
    /// Starts a receive thread if there is none, or replaces one that is neither running nor
    /// sleeping.
    /// </summary>
    public void RunThread()
    {
        if (_thread == null)
        {
            _thread = new Thread(Receive);
            _thread.Start();
        }
        else if (_thread.ThreadState != ThreadState.Running && _thread.ThreadState != ThreadState.WaitSleepJoin)
        {
            _thread.Abort();
            _thread = new Thread(Receive);
            _thread.Start();
        }
    }

    /// <summary>
    /// 添加关联消息
    /// </summary>
    /// <param name="sendType">发送的消息</param>
    /// <param name="receiveType">关联的消息</param>
    public void AddRelateMsg(int sendType, int receiveType)
    {
        // Duplicates are kept, so the same reply type can be listed twice for one send type.
        if (_msgTypeRelateList.ContainsKey(sendType))
        {
            _msgTypeRelateList[sendType].Add(receiveType);
        }
        else
        {
            _msgTypeRelateList.Add(sendType, new List<int>() {receiveType});
        }
    }

    private void SetSendRelate(int sendType)
    {
        if (!_msgTypeRelateList.ContainsKey(sendType))
        {
            return;
        }

        _sendTypeList.Add(_msgTypeRelateList[sendType]);
    }

    private void CheckMsgCallBack(int receiveType)
    {
        if (_sendTypeList.Count == 0)
        {
            return;
        }

        // Only the first pending list holding the type is removed; with two identical sends
        // pending, one reply clears just one of them.
        for (int i = 0; i < _sendTypeList.Count; i++)
        {
            List<int> list = _sendTypeList[i];
            for (int j = 0; j < list.Count; j++)
            {
                if (list[j] == receiveType)
                {
                    _sendTypeList.RemoveAt(i);
                    return;
                }
            }
        }
    }
}
