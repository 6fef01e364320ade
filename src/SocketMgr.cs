/*
 * Runs a TCP client link to a game server: it connects, passes a two-step verification, keeps the
 * link alive with pings, reconnects after failures, and delivers received game messages to Lua
 * through LuaTools. A background thread reads the socket into a ByteBuffer, and parsing runs in
 * callbacks queued with RLoom.QueueOnMainThread. Each frame Update advances the verify and prompt
 * timers, sends pings, hands at most one queued message to Lua, and starts a reconnect once one
 * has been pending for over a second. Every packet, sent or received, is a six-byte header, a body
 * whose length header bytes 1–2 give, and a '\r' terminator.
 */
using System.Net;
using UnityEngine;
using System;
using System.IO;
using System.Threading;
using System.Net.Sockets;
using RFramework;
using RFramework.Tool;
using System.Collections.Generic;
using RFramework.Net;
using System.Runtime.CompilerServices;

public class SocketMgr : MonoBehaviour
{
    private static SocketMgr _instance;

    private Socket _socket;
    private Thread _thread;
    /// <summary>
    /// 线程休眠时间
    /// </summary>
    public int SleepTime = 10;
    /// <summary>
    /// Header length in bytes: type 1, size 2, sequence 1 and check number 2, as HeadData.ToBytes
    /// writes them.
    /// </summary>
    private int HeadSize = 6;


    /// <summary>
    /// Seconds that a sent message with related reply types has waited in Connect state; it drives
    /// the waiting prompt in ShowConnectMsg.
    /// </summary>
    private float _checkMsgTime;
    private bool _isShowConnectMsg;
    /// <summary>
    /// Set true by Connect; while false, Update skips the ping, timeout and reconnect checks, and
    /// Reconnect returns at once.
    /// </summary>
    private bool _isConnected;

    /// <summary>
    /// Bodies of received game messages, filled on the main thread by HandleReceiveMsg and taken
    /// one per frame by Update.
    /// </summary>
    private List<byte[]> _receiveMsgList = new List<byte[]>();
    /// <summary>
    /// One header object is reused for every outgoing packet, so its sequence carries over between
    /// game sends.
    /// </summary>
    private HeadData headData = new HeadData();
    /// <summary>
    /// 消息类型对应数据表
    /// key msg type
    /// value 与key返回的msg type
    /// </summary>
    private Dictionary<int, List<int>> _msgTypeRelateList;
    /// <summary>
    /// Holds one entry per sent message that has related reply types. Each entry is the shared list
    /// from _msgTypeRelateList and is removed when one of its reply types arrives.
    /// </summary>
    private List<List<int>> _sendTypeList;
    /// <summary>
    /// 连接状态
    /// </summary>
    private ConnectState _conState = ConnectState.Default;

    /// <summary>
    /// 单次接受数量上限
    /// </summary>
    private int MaxByteCount = 1024 * 4;
    /// <summary>
    /// 重连上限
    /// </summary>
    private int MaxReconectCount = 3;
    //====================check
    private float _checkNetTime;
    /// <summary>
    /// Set when the link fails while the network is up; Update then calls Reconnect after one
    /// second.
    /// </summary>
    private bool _needReconnect;
    /// <summary>
    /// Connect attempts since the last successful verification; CheckSocketState gives up once this
    /// exceeds MaxReconectCount.
    /// </summary>
    private int _reconnectCount;
    private float _reconnectTime;
    /// <summary>
    /// Time of the last ping, or of the last frame spent outside Connect state, from
    /// Time.realtimeSinceStartup.
    /// </summary>
    private float _pingTime;

    /// <summary>
    /// Receive appends to it on the reader thread and ParseReceiveData consumes it; each new link
    /// replaces it with an empty buffer.
    /// </summary>
    private ByteBuffer buffer = new ByteBuffer();
    /// <summary>
    /// Cleared when a ping is sent and set again by its reply (child type 999); if it is still
    /// false at the next ping time, the reply never came.
    /// </summary>
    private bool _isPingOk = true;

    enum ConnectState
    {
        NetDisconnect,      //无网络
        ServerNoRespond,    //服务器无响应
        Connect,            //已连接
        VerifyMsg,          //验证消息,已发送未返回
        ServerDisconnect,   //服务器断线
        Reconnect,          //正在重连
        Default
    }

    /// <summary>
    /// With default numbering these are the child types in verify packets: 0 the first verify, 1
    /// the key, 2 the server's request for the key, 3 success.
    /// </summary>
    enum Packet_Child_Enum
    {
        Accept_Connect,
        Accept_CheckKey,
        Accept_CheckResponse,   //返回第二次验证
        Accept_Check_Success,
        Accept_Connect_Other
    }

    /// <summary>
    /// Header type byte of each packet kind; any other received type is handled as a game message.
    /// </summary>
    enum SendMsgType
    {
        VerifyMsgType = 2,
        PingMsgType = 3,
        GameMsgType = 4,
    }


    public static SocketMgr Instance
    {
        get { return _instance; }
    }

    private void Awake()
    {
        _instance = this;
        _msgTypeRelateList = new Dictionary<int, List<int>>();
        _sendTypeList = new List<List<int>>();
    }

    private void SetConnectState(ConnectState state)
    {
        // Once ServerNoRespond is reached, for example through GameQuit, the state never changes
        // again and no further Lua notices are sent.
        if (_conState == ConnectState.ServerNoRespond)
        {
            return;
        }

        if (state != _conState)
        {
            // Lua is told only on a real change and only for these three states; Connect,
            // VerifyMsg and Reconnect are set without a notice.
            switch (state)
            {
                case ConnectState.NetDisconnect:
                    LuaTools.CallMethod("SocketClient", "Disconnect");
                    break;
                case ConnectState.ServerNoRespond:
					Close();
					LuaTools.CallMethod("SocketClient", "ServerNoRespond");
					break;
                case ConnectState.ServerDisconnect:
					LuaTools.CallMethod("SocketClient", "ServerDisconnect");
					break;
            }
        }

        _conState = state;
    }

    private void Update()
    {
        ShowConnectMsg();

        // Until Connect is called no ping, timeout or reconnect checks run. The state stays Default
        // until the first socket connects, so a first attempt that fails still gets its reconnects.
        if (_conState == ConnectState.ServerNoRespond || !_isConnected)
        {
            return;
        }


        CheckNetState();
        CheckPing();

        if (_receiveMsgList.Count > 0)
        {
            // Only one message is delivered per frame, oldest first; its first two bytes are the
            // Int16 child type and the rest is UTF-8 text.
            var bytes = _receiveMsgList[0];
            _receiveMsgList.RemoveAt(0);

            int type = BitConverter.ToInt16(bytes, 0);
            string msg = System.Text.Encoding.UTF8.GetString(bytes, 2, bytes.Length - 2);

            // The pending send that this reply answers is cleared before the Lua call.
            CheckMsgCallBack(type);
            LuaTools.CallMethod("SocketClient", "OnReceive", type, msg);
        }

        if (IsNetConnect() && (_conState == ConnectState.NetDisconnect || _needReconnect))
        {
            // Example: with the network up and a reconnect pending, about one second of frames
            // passes before Reconnect runs. That call makes the condition false, so the next frame
            // resets the timer.
            _reconnectTime += Time.deltaTime;
            if (_reconnectTime > 1.0f)
            {                    
                Reconnect();
            }
        }
        else
        {
            _reconnectTime = 0;
        }
    }

    /// <summary>
    /// 心跳包 定时发送
    /// </summary>
    void CheckPing()
    {
        if (_conState != ConnectState.Connect)
        {
            // Outside Connect the ping clock restarts every frame, so the first ping goes out five
            // seconds after verification succeeds.
            _isPingOk = true;
            _pingTime = Time.realtimeSinceStartup;
            return;
        }
        // Example: if a ping sent at 5 s has had no reply by 10 s, the check at 10 s calls
        // CheckSocketState instead of sending another ping.
        if (Time.realtimeSinceStartup - _pingTime > 5f)
        {
            _pingTime = Time.realtimeSinceStartup;
            if (!_isPingOk)
            {
                CheckSocketState();
                return;
            }
            _isPingOk = false;
            SendPing();
        }
    }

    /// <summary>
    /// 检测网络是否可用
    /// </summary>
    void CheckNetState()
    {
        // Example: staying in VerifyMsg or Reconnect for more than 12 seconds without leaving
        // those states ends in ServerDisconnect.
        if (_conState == ConnectState.VerifyMsg || _conState == ConnectState.Reconnect)
        {
            _checkNetTime += Time.deltaTime;
            if (_checkNetTime > 12)
            {
                _checkNetTime = 0;
                SetConnectState(ConnectState.ServerDisconnect);
            }
        }
        else
        {
            _checkNetTime = 0;
        }
    }

    /// <summary>
    /// 弹出等待提示窗
    /// </summary>
    void ShowConnectMsg()
    {
        if (_conState == ConnectState.Connect)
        {
            //调用lua层 提示消息正在发送
            if (_sendTypeList.Count > 0)
            {
                // After 0.3 s of waiting the prompt is shown once. Past 3 s the hide call is made
                // on every frame while the reply is still awaited, and the timer resets only once
                // nothing is pending.
                _checkMsgTime += Time.deltaTime;
                if (_checkMsgTime > 3.0f)
                {
                    CallLuaConnectMsg(false);
                }
                else if (_checkMsgTime > 0.3f && !_isShowConnectMsg)
                {
                    CallLuaConnectMsg(true);
                }
            }
            else
            {
                _checkMsgTime = 0;
            }
        }

        //正在等待返回 检查取消提示
        if (_isShowConnectMsg)
        {
            // The prompt is also hidden as soon as the link leaves Connect state.
            if (_conState != ConnectState.Connect || (_conState == ConnectState.Connect && _sendTypeList.Count == 0))
            {
                _checkMsgTime = 0;
                CallLuaConnectMsg(false);
            }
        }
    }

    void CallLuaConnectMsg(bool isShow)
    {
        _isShowConnectMsg = isShow;

        LuaTools.CallMethod("SocketClient", "ConnectMessage", isShow);
    }

    #region 公共API

    /// <summary>
    /// 网络重连
    /// </summary>
    public void Reconnect()
    {
        // Nothing happens before the first Connect call.
        if (!_isConnected)
        {
            return;
        }

        _needReconnect = false;
        SetConnectState(ConnectState.Reconnect);        
        // No socket is opened here; this only sets the state and calls the Lua ReConnect method.
        LuaTools.CallMethod("SocketClient", "ReConnect");
    }

    /// <summary>
    /// 建立连接
    /// </summary>
    public void Connect(string host, int port)
    {
        // A call made while verified is ignored; in any other state the old socket is closed and a
        // new attempt starts.
        if (_conState == ConnectState.Connect)
        {
            return;
        }

        _isConnected = true;

        CloseSocket();

        // The lookup and socket creation run inside the TimerMgr callback, not during this call.
        TimerMgr.Instance.Add(1, () =>
        {
            IPAddress[] address = null;
            try
            {
                address = Dns.GetHostAddresses(host);
            }
            catch (Exception e)
            {
                Debug.LogWarning(e.Message);
            }

            // A failed lookup counts as a failed attempt, as a failed connect does.
            if (address == null || address.Length == 0)
            {
                _reconnectCount++;
                CheckSocketState();
                return;
            }

            // The socket family follows the first resolved address, and Socket.Connect is then
            // given the whole address array.
            if (address[0].AddressFamily == AddressFamily.InterNetworkV6)
            {
                _socket = new Socket(AddressFamily.InterNetworkV6, SocketType.Stream, ProtocolType.Tcp);
            }
            else
            {
                _socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            }

            // Every attempt counts. With MaxReconectCount at 3, the fourth failed attempt in a row
            // makes CheckSocketState report ServerDisconnect instead of asking for another
            // reconnect.
            _reconnectCount ++;

            RLoom.RunAsync(() =>
            {
                try
                {
                    _socket.Connect(address, port);

                    // A fresh buffer drops any partial packet left over from the old link.
                    buffer = new ByteBuffer();

                    RunThread();

                    // The link is usable only after the server confirms verification; until then
                    // the state stays VerifyMsg, and CheckNetState ends it after 12 seconds.
                    SetConnectState(ConnectState.VerifyMsg);

                    SendVerify();
                }
                catch (Exception e)
                {
                    Debug.LogWarning(e.Message);

                    RLoom.QueueOnMainThread(() =>
                    {
                        CheckSocketState();
                    });
                }
            });

        });
    }
    #endregion

    /// <summary>
    /// 线程接收消息
    /// </summary>
    void Receive()
    {
        while (_thread != null)
        {
            // The loop keeps polling while the socket is not connected. It exits only when the
            // thread reference is cleared or an error breaks it. The socket is read once per pass,
            // because Connect closes and replaces it while this thread may be reading it.
            Socket socket = _socket;
            if (socket == null || !socket.Connected)
            {
                Thread.Sleep(SleepTime);
                continue;
            }
            SocketError socketError = SocketError.Success;

            try
            {
                // Each call reads at most MaxByteCount bytes, so one read may hold part of a
                // packet or several packets, which ParseReceiveData separates.
                byte[] recBytes = new byte[MaxByteCount];
                /* SocketFlags：定义发送和接收指定的常量的作用 
                 * SocketError：当发生催命特定 Windows5 sockets 错误代码 
                 * 
                 * Socket.Receive Method (Byte[], Int32, Int32, SocketFlags, SocketError)接收返回接收的字节数量
                 *      param name="recBytes" 接收数据的字节数组。 
                 *      param name="0" 从第0个索引位置( recBytes)接收数据。 
                 *      param name="recBytes.Length" 接收数据的可用缓冲区的大小的字节数。 
                 *      param name="SocketFlags.None" 显示调用将没有标志设置。 有关可能值的枚举。此成员使用按位运算一起检索数据。 
                 *      param name="socketError" 当发生在基础请求特定 Windows 环境中的错误时请参阅 MSDN 中的 WinSock 规范。 WinSock 规范表示此错误只是信息，并不一定表示连接已终止。
                 */
                int recCount = socket.Receive(recBytes, 0, recBytes.Length, SocketFlags.None, out socketError);
                // A count of 0 with a harmless error code, or from a socket Connect has closed,
                // keeps receiving; 0 with Success is the server closing the link, which, like a real
                // error, ends the thread after the main thread has been told.
                if (recCount <= 0)
                {
                    Debug.LogError("socket receive Error " + socketError.ToString() + " code:" + recCount);
                    //非致命错误 继续接收
                    if (socket != _socket || socketError != SocketError.Success && IsSocketNormal(socketError))
                    {
                        // && binds tighter than ||: a replaced socket always continues, and
                        // otherwise only a non-Success error listed by IsSocketNormal does.
                        continue;
                    }

                    RLoom.QueueOnMainThread(() =>
                    {
                        ChangeServerState(recCount, socketError);
                    });

                    break;
                }

                // The bytes are copied into an array of exact size so that only received data
                // reaches the buffer.
                byte[] receiveBytes = new byte[recCount];
                Array.Copy(recBytes, receiveBytes, recCount);
                // buffer is appended on this thread and read on the main thread; each takes the
                // buffer's lock.
                buffer.WriteByte(receiveBytes);

                RLoom.QueueOnMainThread(() =>
                {

                    // One parse call is queued per chunk; a call that finds an incomplete packet
                    // leaves it for a later chunk.
                    ParseReceiveData();

                });

            }
            catch (Exception e)
            {
                Debug.Log("Receive Error:" + e.Message);
                // A socket Connect has closed is no fault of the link: wait for the new one.
                if (socket != _socket)
                {
                    continue;
                }
                RLoom.QueueOnMainThread(() =>
                {
                    CheckSocketState();
                });
                break;
            }
            Thread.Sleep(SleepTime);
        }
    }

    /// <summary>
    /// 变更服务器状态
    /// </summary>
    void ChangeServerState(int code, SocketError error)
    {        
        //网络异常 服务器无异常
        if (code == 0 && IsNetConnect())
        {
            // A zero-byte read while the network is up asks for a reconnect directly, without the
            // attempt-count check in CheckSocketState.
            _needReconnect = true;
        }
        else
        {
            CheckSocketState();
        }
    }

    void ParseReceiveData()
    {
        // A packet is taken only when its header, its MsgLength body bytes and one terminator byte
        // are all present. Example: MsgLength 10 needs 17 bytes, so with 16 buffered the loop
        // stops and waits for more.
        while (buffer.Length > HeadSize)
        {
           
            if (buffer.Length < HeadSize + buffer.MsgLength + 1)
            {
                break;
            }

            // The type is read before ReadByte, which removes the packet and shifts the next one
            // to the front.
            int type = buffer.MsgType;
            HandleReceiveMsg(type, buffer.ReadByte());
        }
    }

    void HandleReceiveMsg(int type, byte[] bytes)
    {
        // ReadByte returns null when extracting a packet fails; such packets, and bodies too short
        // to hold a child type, are dropped.
        if (bytes == null || bytes.Length < 2)
        {
            Debug.LogWarning("消息长度错误 消息类型:" + type);
            return;
        }

        switch (type)
        {
            case (int)SendMsgType.VerifyMsgType:
                // The first two bytes of a verify body are read as the Int16 child type; other
                // child types are ignored.
                int childType = BitConverter.ToInt16(bytes, 0);
                if (childType == (int)Packet_Child_Enum.Accept_CheckResponse)
                {
                    SendCheckKey();
                }
                else if (childType == (int)Packet_Child_Enum.Accept_Check_Success)
                {
                    // Success resets the attempt count, so later failures again get their full
                    // number of reconnects.
                    _reconnectCount = 0;
                    SetConnectState(ConnectState.Connect);
                    LuaTools.CallMethod("SocketClient", "VerifySuccess");
                }
                break;
            case (int)SendMsgType.PingMsgType:
                // Packets with the ping header type carry nothing that is used.
                break;
            default:     //游戏消息                
                int ptype = BitConverter.ToInt16(bytes, 0);
                // Child type 999 is the reply to SendPing, which sends that child type with an
                // empty body; it only marks the ping as answered and never reaches Lua.
                if(ptype == 999)
                {
                    _isPingOk = true;
                }
                else
                {
                    _receiveMsgList.Add(bytes);
                }
                break;
        }
    }

    /// <summary>
    /// Lists the error codes treated as not ending the link; with any of them, a zero-byte read
    /// keeps the thread receiving.
    /// </summary>
    bool IsSocketNormal(SocketError error)
    {
        if (error == SocketError.WouldBlock
            || error == SocketError.Success
            || error == SocketError.IsConnected
            || error == SocketError.TimedOut
            || error == SocketError.Interrupted)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// 发送协议
    /// </summary>
    /// <param name="bytes"></param>
    void Send(byte[] bytes)
    {
        try
        {
            // Runs on whichever thread calls it; any failure, a null socket included, goes to
            // CheckSocketState.
            _socket.Send(bytes, bytes.Length, SocketFlags.None);
        }
        catch (Exception e)
        {
            Debug.LogError("send error:" + e.ToString());
            CheckSocketState();
        }
    }

    /// <summary>
    /// 发送游戏数据
    /// </summary>
    /// <param name="childType"></param>
    /// <param name="msg">json string</param>
    public void Send(Int16 childType, string msg)
    {
        // Only game messages need the verified state; verify packets go through the private Send
        // before it.
        if (_conState != ConnectState.Connect)
        {
            Debug.LogWarning("没连接到服务器 state:" + _conState);
            return;
        }

        byte[] msgBytes = System.Text.Encoding.UTF8.GetBytes(msg);

        headData.type = (int)SendMsgType.GameMsgType;
        //消息类型+消息体
        headData.size = (ushort)(2 + msgBytes.Length);
        // The sequence wraps within one byte, so 255 is followed by 0. Verify packets reset it to
        // 0, so the first game message after verifying carries 1.
        headData.sequence = (headData.sequence + 1) % 256;
        headData.checkNum = 1;

        // Example: msg "{}" is 2 UTF-8 bytes, so size is 4 and the packet is 6 + 2 + 2 + 1 = 11
        // bytes.
        List<byte> bytes = headData.ToBytes();
        //内容子类型
        bytes.AddRange(BitConverter.GetBytes(childType));
        //业务数据
        bytes.AddRange(msgBytes);
        //尾部添加结束字符
        bytes.Add(Convert.ToByte('\r'));

        // The wait for a reply is recorded before the send is attempted.
        SetSendRelate(childType);

        Send(bytes.ToArray());
    }

    //发送第一次验证
    void SendVerify()
    {
        headData.type = (int)SendMsgType.VerifyMsgType;
        // Ten body bytes: the 1-byte child type, two 4-byte ints and a final 1-byte value.
        headData.size = 10;
        headData.sequence = 0;
        headData.checkNum = 0;

        List<byte> bytes = headData.ToBytes();

        var firstVerifyType = (int)Packet_Child_Enum.Accept_Connect;
        var version = 0;

        bytes.Add(Convert.ToByte(firstVerifyType));
        bytes.AddRange(BitConverter.GetBytes(version));
        bytes.AddRange(BitConverter.GetBytes(0));
        bytes.Add(Convert.ToByte(1));

        bytes.Add(Convert.ToByte('\r'));

        Send(bytes.ToArray());
    }

    void SendCheckKey()
    {
        headData.type = (int)SendMsgType.VerifyMsgType;
        // Thirteen body bytes: the child type byte and three 4-byte values, with the size counting
        // LuaConfig.PlayerId as the last of them.
        headData.size = 1 + 4 * 3;
        headData.sequence = 0;
        headData.checkNum = 0;

        List<byte> bytes = headData.ToBytes();

        var verifyType = (int)Packet_Child_Enum.Accept_CheckKey;
        var version = 0;
        var playerId = LuaConfig.PlayerId;

        bytes.Add(Convert.ToByte(verifyType));
        bytes.AddRange(BitConverter.GetBytes(version));
        bytes.AddRange(BitConverter.GetBytes(0));
        bytes.AddRange(BitConverter.GetBytes(playerId));

        bytes.Add(Convert.ToByte('\r'));

        Send(bytes.ToArray());
    }

    void SendPing()
    {
        // Goes through the game-message path, so pings are sent only in Connect state.
        Send((short)999, string.Empty);
    }

    /// <summary>
    /// 检测通讯状态
    /// </summary>
    void CheckSocketState()
    {
        if(_conState == ConnectState.ServerNoRespond)
        {
            return;
        }

        if (IsNetConnect())
        {
            // The count is compared after Connect has already counted the failed attempt.
            if (_reconnectCount > MaxReconectCount)
            {
                SetConnectState(ConnectState.ServerDisconnect);
            }
            else
            {
                _needReconnect = true;
            }
        }
        else
        {
            // Without a network the state becomes NetDisconnect, and Update reconnects once the
            // network returns.
            SetConnectState(ConnectState.NetDisconnect);
        }
    }

    /// <summary>
    /// 结束游戏
    /// </summary>
    public void GameQuit()
    {
        // ServerNoRespond closes the link, notifies Lua and freezes the state, which stops all
        // checks in Update.
        SetConnectState(ConnectState.ServerNoRespond);
    }
    #region 系统函数

    void OnDestroy()
    {
        Close();
    }
    public void Close()
    {
        if (_thread != null)
        {
            // Clearing _thread also ends the loop in Receive, which runs only while the field is
            // non-null.
            _thread.Abort();
            _thread = null;
        }

        CloseSocket();
    }
    void CloseSocket()
    {
        if (_socket != null)
        {
            // Cleared before the close, so the receive thread sees the socket replaced when its
            // read ends.
            Socket socket = _socket;
            _socket = null;
            socket.Close();
        }
    }

    public bool IsNetConnect()
    {
        // Reports network availability as RHttp gives it, not the state of this socket.
        return RHttp.IsConnect();
    }

    #endregion

    #region 线程

    /// <summary>
    /// 运行线程
    /// </summary>
    public void RunThread()
    {
        if (_thread == null)
        {
            _thread = new Thread(Receive);
            _thread.Start();
        }
        else
        {
            // A thread that is running or sleeping is reused; any other state, such as a thread
            // that has left its loop, gets a new thread.
            if (_thread.ThreadState != ThreadState.Running && _thread.ThreadState != ThreadState.WaitSleepJoin)
            {
                _thread.Abort();
                _thread = new Thread(Receive);
                _thread.Start();
            }
        }
    }
    #endregion

    #region 协议关联

    /// <summary>
    /// 添加关联协议 
    /// </summary>
    /// <param name="sendType">发送类型</param>
    /// <param name="receiveType">接收类型</param>
    public void AddRelateMsg(int sendType, int receiveType)
    {
        if (_msgTypeRelateList.ContainsKey(sendType))
        {
            // Reply types accumulate, so adding the same pair twice stores the type twice.
            _msgTypeRelateList[sendType].Add(receiveType);
        }
        else
        {
            _msgTypeRelateList.Add(sendType, new List<int>() { receiveType });
        }
    }

    /// <summary>
    /// 增加发送关联
    /// </summary>
    void SetSendRelate(int sendType)
    {
        if (!_msgTypeRelateList.ContainsKey(sendType))
        {
            return;
        }

        // The list itself is stored and shared by all pending sends of that type; each send adds
        // one entry, so two sends wait for two replies.
        _sendTypeList.Add(_msgTypeRelateList[sendType]);
    }

    /// <summary>
    /// 检测消息关联返回
    /// </summary>
    /// <param name="receiveType"></param>
    void CheckMsgCallBack(int receiveType)
    {
        if (_sendTypeList.Count == 0)
        {
            return;
        }

        // Only the first pending entry that contains the received type is removed. Example:
        // AddRelateMsg(101, 201) and AddRelateMsg(101, 202), followed by Send(101, ...), add [201,
        // 202]; a reply of type 202 clears that entry.
        for (int i = 0; i < _sendTypeList.Count; i++)
        {
            var list = _sendTypeList[i];
            for (int j = 0; j < list.Count; j++)
            {
                if (list[j] == receiveType)
                {
                    _sendTypeList.RemoveAt(i);
                    return ;
                }
            }
        }
    }
    #endregion
}


/// <summary>
/// ToBytes writes type and sequence as single bytes, so both must stay within 0–255 or
/// Convert.ToByte throws.
/// </summary>
public class HeadData
{
    public int type;
    public ushort size;
    public int sequence;
    public ushort checkNum;

    /// <summary>
    /// 返回消息头
    /// </summary>
    /// <returns></returns>
    public List<byte> ToBytes()
    {
        List<byte> bytes = new List<byte>();

        bytes.Add(Convert.ToByte(type));
        // BitConverter writes in the machine's byte order, and the receiving MsgLength reads with
        // the same BitConverter.
        bytes.AddRange(BitConverter.GetBytes(size));
        bytes.Add(Convert.ToByte(sequence));
        bytes.AddRange(BitConverter.GetBytes(checkNum));

        return bytes;
    }

    /// <summary>
    /// 解析消息头
    /// </summary>
    /// <param name="bytes"></param>
    public void Parse(byte[] bytes)
    {
        // For any length other than six, all fields keep their values after the warning.
        if (bytes.Length != 6)
        {
            Debug.LogWarning("消息头 解析错误");
            return;
        }

        type = Convert.ToInt32(bytes[0]);
        size = BitConverter.ToUInt16(bytes, 1);
        sequence = Convert.ToInt32(bytes[3]);
        checkNum = BitConverter.ToUInt16(bytes, 4);
    }
}

/// <summary>
/// 字节流管理
/// </summary>
public class ByteBuffer
{
    /// <summary>
    /// Holds the whole stream as one array; each write and each read replaces it with a new copy.
    /// </summary>
    byte[] buf = new byte[0];
    int HeadSize = 6;

    /// <summary>
    /// 获取消息类型
    /// type 1byte
    /// </summary>
    public int MsgType
    {
        get
        {
            return Convert.ToInt32(buf[0]);
        }
    }

    /// <summary>
    /// 获取封包长度
    /// bytes 1-2
    /// </summary>
    public int MsgLength
    {
        get
        {
            // Bytes 1–2 of the front packet's header: the body length, not counting the header or
            // the terminator.
            return BitConverter.ToUInt16(buf, 1);
        }
    }


    public int Length
    {
        get
        {
            return buf.Length;
        }
    }

    /// <summary>
    /// 读取前端的消息数据
    /// </summary>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public byte[] ReadByte()
    {
        try
        {
            // Example: with 14 bytes buffered and MsgLength 4, bytes 6–9 form the body, byte 10
            // should be '\r' and is skipped, and the 3 bytes after it become the new front of the
            // buffer.
            byte[] bytes = new byte[MsgLength];
            Array.Copy(buf, HeadSize, bytes, 0, bytes.Length);

            //消息结束字符索引
            int endChar = HeadSize + MsgLength;
            // A wrong terminator is logged but not consumed, so that byte becomes the first byte
            // of the next packet.
            if (Convert.ToChar(buf[endChar]) != '\r')
            {
                Debug.LogError("消息结束字符错误 " + "消息类型:" + MsgType + "消息长度:" + MsgLength);
            }
            else
            {
                endChar++;
            }

            byte[] buf2 = new byte[buf.Length - endChar];
            Array.Copy(buf, endChar, buf2, 0, buf2.Length);
            buf = buf2;

            return bytes;
        }
        catch (Exception e)
        {
            // On failure the header and MsgLength body bytes are dropped and null is returned,
            // which HandleReceiveMsg discards.
            Debug.LogError(e);
            int endChar = HeadSize + MsgLength;
            byte[] buf2 = new byte[buf.Length - endChar];
            Array.Copy(buf, endChar, buf2, 0, buf2.Length);
            buf = buf2;
        }

        return null;
    }

    /// <summary>
    /// 写入数据
    /// </summary>
    /// <param name="data"></param>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void WriteByte(byte[] data)
    {
        // Synchronized locks on this ByteBuffer instance; MsgType, MsgLength and Length take no
        // lock.
        byte[] buf2 = new byte[buf.Length + data.Length];
        Array.Copy(buf, 0, buf2, 0, buf.Length);
        Array.Copy(data, 0, buf2, buf.Length, data.Length);
        buf = buf2;
    }
}
