// Stand-in for the game server: listens on 127.0.0.1 and serves each connection. The first four
// bytes decide: "POST" is the log upload (HTTP), anything else game frames:
//   [int32 length][int32 command id][body], both big-endian, length = body bytes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace GameServer
{
    public class Server
    {
        private readonly ReplyFile replies;
        private readonly string uploadFolder;
        private readonly TextWriter log;
        private readonly object logLock = new object();
        private TcpListener listener;
        private readonly List<TcpClient> clients = new List<TcpClient>();

        public int Port { get; private set; }

        public Server(ReplyFile replies, string uploadFolder, TextWriter log)
        {
            this.replies = replies;
            this.uploadFolder = uploadFolder;
            this.log = log;
        }

        /// <summary>
        /// Starts listening; port 0 takes a free port, read back from Port.
        /// </summary>
        public void Start(int port)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            Thread accept = new Thread(AcceptLoop);
            accept.IsBackground = true;
            accept.Start();
        }

        /// <summary>
        /// Stops listening and closes the connections it serves.
        /// </summary>
        public void Stop()
        {
            listener.Stop();
            lock (clients)
                foreach (TcpClient client in clients)
                    client.Close();
        }

        public void Log(string line)
        {
            lock (logLock)
            {
                log.WriteLine(line);
                log.Flush();
            }
        }

        private void AcceptLoop()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = listener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return;
                }
                lock (clients)
                    clients.Add(client);
                Thread serve = new Thread(Serve);
                serve.IsBackground = true;
                serve.Start(client);
            }
        }

        private void Serve(object state)
        {
            using (TcpClient client = (TcpClient)state)
            {
                try
                {
                    NetworkStream stream = client.GetStream();
                    byte[] first = new byte[4];
                    if (!ReadFully(stream, first, 4))
                        return;
                    if (first[0] == 'P' && first[1] == 'O' && first[2] == 'S' && first[3] == 'T')
                        new HttpUpload(uploadFolder, this).Serve(stream, first);
                    else
                        ServeFrames(stream, first);
                }
                catch (Exception e)
                {
                    Log("connection ended: " + e.Message);
                }
            }
        }

        private void ServeFrames(NetworkStream stream, byte[] first)
        {
            byte[] header = new byte[8];
            Buffer.BlockCopy(first, 0, header, 0, 4);
            bool haveFirst = true;
            while (true)
            {
                if (haveFirst)
                {
                    if (!ReadFully(stream, header, 4, 4))
                        return;
                    haveFirst = false;
                }
                else if (!ReadFully(stream, header, 8))
                {
                    return;
                }
                int length = ReadInt(header, 0);
                int cmd = ReadInt(header, 4);
                if (length < 0 || length > 16 * 1024 * 1024)
                {
                    Log("bad frame length " + length + ", connection closed");
                    return;
                }
                byte[] body = new byte[length];
                if (!ReadFully(stream, body, length))
                    return;
                Log("request " + cmd + " " + Convert.ToBase64String(body));
                foreach (ReplyFile.Reply reply in replies.For(cmd))
                {
                    byte[] frame = new byte[8 + reply.Body.Length];
                    WriteInt(frame, 0, reply.Body.Length);
                    WriteInt(frame, 4, reply.Cmd);
                    Buffer.BlockCopy(reply.Body, 0, frame, 8, reply.Body.Length);
                    stream.Write(frame, 0, frame.Length);
                    Log("reply " + reply.Cmd + " " + Convert.ToBase64String(reply.Body));
                }
            }
        }

        public static bool ReadFully(Stream stream, byte[] buffer, int count)
        {
            return ReadFully(stream, buffer, 0, count);
        }

        public static bool ReadFully(Stream stream, byte[] buffer, int offset, int count)
        {
            int done = 0;
            while (done < count)
            {
                int n = stream.Read(buffer, offset + done, count - done);
                if (n <= 0)
                    return false;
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
