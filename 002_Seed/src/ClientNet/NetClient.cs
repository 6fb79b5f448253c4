using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using ProtoBuf;
using proto.cmd;
using Seed;

namespace ClientNet
{
    /// <summary>
    /// The game's one connection to the game server. Send writes whole frames from the main
    /// thread; a background thread reads whole frames into a queue; Dispatch, called once a frame
    /// from App.Update, runs on the main thread the handler registered for each received command.
    /// Frame: [int32 length][int32 command id][body], both ints big-endian (network order); length
    /// counts the body bytes only; the body is the protobuf-serialized message.
    /// </summary>
    public class NetClient
    {
        private static NetClient instance = null;
        public static NetClient Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new NetClient();
                }
                return instance;
            }
        }

        /// <summary>
        /// A frame larger than this is taken as a broken stream and closes the connection.
        /// </summary>
        public const int MaxBodyLength = 16 * 1024 * 1024;

        private TcpClient client = null;
        private NetworkStream stream = null;
        private Thread receiveThread = null;
        private readonly object sendLock = new object();
        private readonly Queue<KeyValuePair<Cmd, byte[]>> received = new Queue<KeyValuePair<Cmd, byte[]>>();
        private readonly Dictionary<Cmd, Action<byte[]>> handlers = new Dictionary<Cmd, Action<byte[]>>();
        private volatile bool lost = false;

        public bool IsConnected
        {
            get { return client != null && client.Connected; }
        }

        /// <summary>
        /// Connects to the game server. A failure is logged and the game runs on without a
        /// connection; requests sent then are dropped.
        /// </summary>
        public bool Connect(string host, int port)
        {
            Close();
            try
            {
                client = new TcpClient();
                client.NoDelay = true;
                client.Connect(host, port);
                stream = client.GetStream();
                receiveThread = new Thread(ReceiveLoop);
                receiveThread.IsBackground = true;
                receiveThread.Name = "ClientNet receive";
                receiveThread.Start(stream);
                Debuger.Log("ClientNet: connected to " + host + ":" + port);
                return true;
            }
            catch (Exception e)
            {
                Debuger.Log("ClientNet: cannot connect to " + host + ":" + port + ": " + e.Message + "; the game runs on without the server");
                Close();
                return false;
            }
        }

        public void Close()
        {
            TcpClient old = client;
            client = null;
            stream = null;
            receiveThread = null;
            if (old != null)
            {
                old.Close();
            }
            lock (received)
            {
                received.Clear();
            }
        }

        /// <summary>
        /// Sends one request: the message is serialized with protobuf as the frame's body.
        /// </summary>
        public void Send<T>(Cmd cmd, T message)
        {
            byte[] body;
            using (MemoryStream ms = new MemoryStream())
            {
                Serializer.Serialize(ms, message);
                body = ms.ToArray();
            }
            SendBody(cmd, body);
        }

        public void SendBody(Cmd cmd, byte[] body)
        {
            NetworkStream s = stream;
            if (s == null)
            {
                Debuger.Log("ClientNet: not connected, request " + cmd + " dropped");
                return;
            }
            byte[] frame = new byte[8 + body.Length];
            WriteInt(frame, 0, body.Length);
            WriteInt(frame, 4, (int)cmd);
            Buffer.BlockCopy(body, 0, frame, 8, body.Length);
            try
            {
                lock (sendLock)
                {
                    s.Write(frame, 0, frame.Length);
                }
            }
            catch (Exception e)
            {
                Debuger.LogError("ClientNet: send " + cmd + " failed: " + e.Message);
                Close();
            }
        }

        public void Register(Cmd cmd, Action<byte[]> handler)
        {
            handlers[cmd] = handler;
        }

        public void UnRegister(Cmd cmd)
        {
            handlers.Remove(cmd);
        }

        /// <summary>
        /// Runs the handler of each reply received since the last call, in order, on the caller's
        /// (the main) thread. A reply whose command has no handler is dropped. Once the replies
        /// before it are handled, a connection the server closed is closed here too and the
        /// Disconnect view is shown.
        /// </summary>
        public void Dispatch()
        {
            bool closedByServer = lost;
            while (true)
            {
                KeyValuePair<Cmd, byte[]> reply;
                lock (received)
                {
                    if (received.Count == 0)
                    {
                        break;
                    }
                    reply = received.Dequeue();
                }
                Action<byte[]> handler;
                if (!handlers.TryGetValue(reply.Key, out handler))
                {
                    Debuger.Log("ClientNet: no handler for command " + (int)reply.Key + ", reply dropped");
                    continue;
                }
                handler(reply.Value);
            }
            if (closedByServer)
            {
                lost = false;
                Close();
                App.game.resMgr.Instantiate("Disconnect", false);
            }
        }

        /// <summary>
        /// Reads a reply body as message T.
        /// </summary>
        public static T Parse<T>(byte[] body)
        {
            using (MemoryStream ms = new MemoryStream(body))
            {
                return Serializer.Deserialize<T>(ms);
            }
        }

        private void ReceiveLoop(object state)
        {
            NetworkStream s = (NetworkStream)state;
            byte[] header = new byte[8];
            try
            {
                while (ReadFully(s, header, 8))
                {
                    int length = ReadInt(header, 0);
                    int cmd = ReadInt(header, 4);
                    if (length < 0 || length > MaxBodyLength)
                    {
                        Debuger.LogError("ClientNet: bad frame length " + length + ", connection closed");
                        break;
                    }
                    byte[] body = new byte[length];
                    if (!ReadFully(s, body, length))
                    {
                        break;
                    }
                    lock (received)
                    {
                        received.Enqueue(new KeyValuePair<Cmd, byte[]>((Cmd)cmd, body));
                    }
                }
            }
            catch (Exception e)
            {
                if (stream == s)
                {
                    Debuger.Log("ClientNet: receive ended: " + e.Message);
                }
            }
            if (stream == s)
            {
                Debuger.Log("ClientNet: connection closed by the server");
                lost = true;
            }
        }

        private static bool ReadFully(NetworkStream s, byte[] buffer, int count)
        {
            int done = 0;
            while (done < count)
            {
                int n = s.Read(buffer, done, count - done);
                if (n <= 0)
                {
                    return false;
                }
                done += n;
            }
            return true;
        }

        private static void WriteInt(byte[] buffer, int offset, int value)
        {
            buffer[offset] = (byte)(value >> 24);
            buffer[offset + 1] = (byte)(value >> 16);
            buffer[offset + 2] = (byte)(value >> 8);
            buffer[offset + 3] = (byte)value;
        }

        private static int ReadInt(byte[] buffer, int offset)
        {
            return (buffer[offset] << 24) | (buffer[offset + 1] << 16) | (buffer[offset + 2] << 8) | buffer[offset + 3];
        }
    }
}
