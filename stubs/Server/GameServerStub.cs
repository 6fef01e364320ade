// Stands in for the game's TCP server: the two-step handshake, heartbeats and the answers to game messages.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace ServerStub
{
    /// <summary>
    /// One frame as SocketMgr/RobotSocket write it: type (1 byte), body size (ushort), sequence (1 byte),
    /// check number (ushort), body, '\r'.
    /// </summary>
    public class Frame
    {
        public int Type;
        public int Sequence;
        public int Check;
        public byte[] Body;

        /// <summary>A game message's child type (the body's first two bytes).</summary>
        public int ChildType
        {
            get { return Body.Length < 2 ? -1 : BitConverter.ToInt16(Body, 0); }
        }

        /// <summary>A game message's text (the body after the child type).</summary>
        public string Text
        {
            get { return Body.Length < 2 ? "" : Encoding.UTF8.GetString(Body, 2, Body.Length - 2); }
        }
    }

    public class GameConnection
    {
        internal readonly Socket Socket;
        readonly List<Frame> _frames = new List<Frame>();

        internal GameConnection(Socket socket)
        {
            Socket = socket;
        }

        /// <summary>The player id of the key frame; null until the key frame came.</summary>
        public int? PlayerId { get; internal set; }

        public bool Closed { get; internal set; }

        public Frame[] Frames
        {
            get { lock (_frames) return _frames.ToArray(); }
        }

        internal void Add(Frame frame)
        {
            lock (_frames) _frames.Add(frame);
            Console.WriteLine("tcp player " + PlayerId + " frame type " + frame.Type + (frame.Type == 4 ? " child " + frame.ChildType + " " + frame.Text : ""));
        }

        /// <summary>Closes the connection from the server's side.</summary>
        public void Drop()
        {
            try
            {
                Socket.Shutdown(SocketShutdown.Both);
            }
            catch (Exception) { }
            Socket.Close();
            Closed = true;
        }

        /// <summary>Writes raw bytes to the client (a frame in pieces, or several frames at once).</summary>
        public void Write(byte[] bytes)
        {
            lock (this) Socket.Send(bytes);
        }

        internal void Send(int type, int sequence, int check, byte[] body)
        {
            var bytes = new List<byte> { (byte)type };
            bytes.AddRange(BitConverter.GetBytes((ushort)body.Length));
            bytes.Add((byte)sequence);
            bytes.AddRange(BitConverter.GetBytes((ushort)check));
            bytes.AddRange(body);
            bytes.Add((byte)'\r');
            lock (this) Socket.Send(bytes.ToArray());
        }
    }

    /// <summary>The game server on 127.0.0.1, a thread per client.</summary>
    public class GameServerStub
    {
        const int VerifyType = 2, GameType = 4, Heartbeat = 999;
        readonly List<GameConnection> _connections = new List<GameConnection>();
        TcpListener _listener;

        /// <summary>Set false to leave heartbeats (child type 999) unanswered.</summary>
        public volatile bool AnswerHeartbeats = true;

        /// <summary>Set false to leave game messages other than heartbeats unanswered.</summary>
        public volatile bool AnswerMessages = true;

        public int Port { get; private set; }

        public GameConnection[] Connections
        {
            get { lock (_connections) return _connections.ToArray(); }
        }

        /// <summary>Listens on 127.0.0.1:port (0 picks a free port, see Port).</summary>
        public void Start(int port)
        {
            _listener = HttpServerStub.Listen(port, client =>
            {
                var connection = new GameConnection(client.Client);
                lock (_connections) _connections.Add(connection);
                Serve(connection);
            });
            Port = ((IPEndPoint)_listener.LocalEndpoint).Port;
        }

        public void Stop()
        {
            _listener.Stop();
            DropAll();
        }

        /// <summary>Drops every open connection (the clients see the server close them).</summary>
        public void DropAll()
        {
            foreach (var connection in Connections) connection.Drop();
        }

        void Serve(GameConnection connection)
        {
            var buffer = new List<byte>();
            var chunk = new byte[4096];
            try
            {
                int count;
                while ((count = connection.Socket.Receive(chunk)) > 0)
                {
                    buffer.AddRange(new ArraySegment<byte>(chunk, 0, count));
                    // A whole frame is header + body + the end byte, as the client's ByteBuffer reads it.
                    while (buffer.Count > 6 && buffer.Count >= 7 + (buffer[1] | buffer[2] << 8))
                    {
                        int size = buffer[1] | buffer[2] << 8;
                        var frame = new Frame { Type = buffer[0], Sequence = buffer[3], Check = buffer[4] | buffer[5] << 8, Body = buffer.GetRange(6, size).ToArray() };
                        buffer.RemoveRange(0, buffer[6 + size] == '\r' ? 7 + size : 6 + size);
                        connection.Add(frame);
                        Answer(connection, frame);
                    }
                }
            }
            catch (Exception) { }
            connection.Drop();
        }

        void Answer(GameConnection connection, Frame frame)
        {
            if (frame.Type == VerifyType && frame.Body.Length > 0)
            {
                // Verify (kind 0) is answered with child type 2; the key (kind 1, player id at bytes 9-12) with 3.
                int kind = frame.Body[0];
                if (kind == 1 && frame.Body.Length >= 13) connection.PlayerId = BitConverter.ToInt32(frame.Body, 9);
                if (kind <= 1) connection.Send(VerifyType, 0, 0, BitConverter.GetBytes((short)(kind + 2)));
            }
            else if (frame.Type == GameType && frame.Body.Length >= 2 && (frame.ChildType == Heartbeat ? AnswerHeartbeats : AnswerMessages))
            {
                connection.Send(GameType, frame.Sequence, frame.Check, frame.Body);
            }
        }
    }
}
