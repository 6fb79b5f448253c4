// Stand-in for the game server: the log upload, an HTTP POST to /game/Upload whose multipart
// form carries the log as its "file" part (Main.PostLog). The part that has a file name is saved
// under that name in the upload folder, and the answer is 200.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace GameServer
{
    public class HttpUpload
    {
        private readonly string folder;
        private readonly Server server;

        public HttpUpload(string folder, Server server)
        {
            this.folder = folder;
            this.server = server;
        }

        public void Serve(Stream stream, byte[] first)
        {
            MemoryStream head = new MemoryStream();
            head.Write(first, 0, first.Length);
            // The header ends at the first empty line.
            while (!EndsWith(head, "\r\n\r\n"))
            {
                int b = stream.ReadByte();
                if (b < 0)
                    return;
                head.WriteByte((byte)b);
                if (head.Length > 64 * 1024)
                    return;
            }
            string[] lines = Encoding.ASCII.GetString(head.ToArray()).Split(new[] { "\r\n" }, StringSplitOptions.None);
            string[] requestLine = lines[0].Split(' ');
            string path = requestLine.Length > 1 ? requestLine[1] : "";
            Dictionary<string, string> headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            for (int i = 1; i < lines.Length; i++)
            {
                int colon = lines[i].IndexOf(':');
                if (colon > 0)
                    headers[lines[i].Substring(0, colon).Trim()] = lines[i].Substring(colon + 1).Trim();
            }
            string value;
            if (headers.TryGetValue("Expect", out value) && value.Equals("100-continue", StringComparison.OrdinalIgnoreCase))
                Write(stream, "HTTP/1.1 100 Continue\r\n\r\n");
            byte[] body = ReadBody(stream, headers);
            server.Log("http POST " + path + " " + body.Length + " bytes");
            if (path.Split('?')[0] != "/game/Upload")
            {
                Answer(stream, "404 Not Found", "not found");
                return;
            }
            string boundary = null;
            if (headers.TryGetValue("Content-Type", out value))
            {
                foreach (string piece in value.Split(';'))
                {
                    string p = piece.Trim();
                    if (p.StartsWith("boundary=", StringComparison.OrdinalIgnoreCase))
                        boundary = p.Substring(9).Trim('"');
                }
            }
            if (boundary == null)
            {
                Answer(stream, "400 Bad Request", "multipart form expected");
                return;
            }
            int saved = 0;
            foreach (Part part in Parts(body, boundary))
            {
                if (part.Name != "file" || string.IsNullOrEmpty(part.FileName))
                    continue;
                Directory.CreateDirectory(folder);
                string target = Path.Combine(folder, Path.GetFileName(part.FileName));
                File.WriteAllBytes(target, part.Data);
                server.Log("upload " + target + " " + part.Data.Length + " bytes");
                saved++;
            }
            if (saved == 0)
                Answer(stream, "400 Bad Request", "no file part");
            else
                Answer(stream, "200 OK", "OK");
        }

        private struct Part
        {
            public string Name;
            public string FileName;
            public byte[] Data;
        }

        private static IEnumerable<Part> Parts(byte[] body, string boundary)
        {
            byte[] delimiter = Encoding.ASCII.GetBytes("--" + boundary);
            int at = IndexOf(body, delimiter, 0);
            while (at >= 0)
            {
                int start = at + delimiter.Length;
                if (start + 2 <= body.Length && body[start] == '-' && body[start + 1] == '-')
                    yield break;
                start += 2; // CRLF after the delimiter
                int next = IndexOf(body, delimiter, start);
                if (next < 0)
                    yield break;
                int headEnd = IndexOf(body, Encoding.ASCII.GetBytes("\r\n\r\n"), start);
                if (headEnd < 0 || headEnd > next)
                    yield break;
                string partHead = Encoding.UTF8.GetString(body, start, headEnd - start);
                int dataStart = headEnd + 4;
                int dataEnd = next - 2; // CRLF before the next delimiter
                Part part = new Part();
                foreach (string line in partHead.Split(new[] { "\r\n" }, StringSplitOptions.None))
                {
                    if (!line.StartsWith("Content-Disposition", StringComparison.OrdinalIgnoreCase))
                        continue;
                    foreach (string piece in line.Split(';'))
                    {
                        string p = piece.Trim();
                        if (p.StartsWith("name=", StringComparison.OrdinalIgnoreCase))
                            part.Name = p.Substring(5).Trim('"');
                        else if (p.StartsWith("filename=", StringComparison.OrdinalIgnoreCase))
                            part.FileName = p.Substring(9).Trim('"');
                    }
                }
                part.Data = new byte[Math.Max(0, dataEnd - dataStart)];
                Buffer.BlockCopy(body, dataStart, part.Data, 0, part.Data.Length);
                yield return part;
                at = next;
            }
        }

        private static byte[] ReadBody(Stream stream, Dictionary<string, string> headers)
        {
            string value;
            if (headers.TryGetValue("Content-Length", out value))
            {
                byte[] body = new byte[int.Parse(value)];
                if (!Server.ReadFully(stream, body, body.Length))
                    throw new IOException("upload body cut short");
                return body;
            }
            MemoryStream all = new MemoryStream();
            if (headers.TryGetValue("Transfer-Encoding", out value) && value.IndexOf("chunked", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                while (true)
                {
                    int size = Convert.ToInt32(ReadLine(stream).Split(';')[0].Trim(), 16);
                    if (size == 0)
                    {
                        while (ReadLine(stream).Length > 0)
                        {
                        }
                        return all.ToArray();
                    }
                    byte[] chunk = new byte[size];
                    if (!Server.ReadFully(stream, chunk, size))
                        throw new IOException("upload chunk cut short");
                    all.Write(chunk, 0, size);
                    ReadLine(stream);
                }
            }
            return all.ToArray();
        }

        private static string ReadLine(Stream stream)
        {
            StringBuilder line = new StringBuilder();
            while (true)
            {
                int b = stream.ReadByte();
                if (b < 0 || b == '\n')
                    return line.ToString().TrimEnd('\r');
                line.Append((char)b);
            }
        }

        private static void Answer(Stream stream, string status, string text)
        {
            Write(stream, "HTTP/1.1 " + status + "\r\nContent-Type: text/plain\r\nContent-Length: " + text.Length + "\r\nConnection: close\r\n\r\n" + text);
        }

        private static void Write(Stream stream, string text)
        {
            byte[] bytes = Encoding.ASCII.GetBytes(text);
            stream.Write(bytes, 0, bytes.Length);
            stream.Flush();
        }

        private static bool EndsWith(MemoryStream ms, string tail)
        {
            if (ms.Length < tail.Length)
                return false;
            byte[] buffer = ms.GetBuffer();
            int start = (int)ms.Length - tail.Length;
            for (int i = 0; i < tail.Length; i++)
            {
                if (buffer[start + i] != tail[i])
                    return false;
            }
            return true;
        }

        private static int IndexOf(byte[] data, byte[] pattern, int from)
        {
            for (int i = from; i <= data.Length - pattern.Length; i++)
            {
                int j = 0;
                while (j < pattern.Length && data[i + j] == pattern[j])
                    j++;
                if (j == pattern.Length)
                    return i;
            }
            return -1;
        }
    }
}
