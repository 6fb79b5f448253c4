// Stand-in for the game server: the reply file, one reply a line:
//   <request command id> <reply command id> [<reply body in base64>]
// '#' starts a comment line; blank lines are skipped. Several lines for one request are sent in
// their order; a request with no line gets no answer.
using System;
using System.Collections.Generic;
using System.IO;

namespace GameServer
{
    public class ReplyFile
    {
        public struct Reply
        {
            public int Cmd;
            public byte[] Body;
        }

        private readonly Dictionary<int, List<Reply>> replies = new Dictionary<int, List<Reply>>();

        public static ReplyFile Load(string path)
        {
            return Parse(File.ReadAllLines(path));
        }

        public static ReplyFile Parse(IEnumerable<string> lines)
        {
            ReplyFile file = new ReplyFile();
            int number = 0;
            foreach (string raw in lines)
            {
                number++;
                string line = raw.Trim();
                if (line.Length == 0 || line.StartsWith("#"))
                    continue;
                string[] parts = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length < 2 || parts.Length > 3)
                    throw new FormatException("reply file line " + number + ": expected <request id> <reply id> [<base64 body>]");
                Reply reply = new Reply();
                reply.Cmd = int.Parse(parts[1]);
                reply.Body = parts.Length == 3 ? Convert.FromBase64String(parts[2]) : new byte[0];
                int request = int.Parse(parts[0]);
                List<Reply> list;
                if (!file.replies.TryGetValue(request, out list))
                {
                    list = new List<Reply>();
                    file.replies[request] = list;
                }
                list.Add(reply);
            }
            return file;
        }

        public IList<Reply> For(int requestCmd)
        {
            List<Reply> list;
            return replies.TryGetValue(requestCmd, out list) ? list : new List<Reply>();
        }
    }
}
