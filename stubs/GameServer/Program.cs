// Stand-in for the game server: the command line. Usage:
//   mono GameServer.exe REPLYFILE [PORT] [--uploads DIR]
// listens on 127.0.0.1:PORT (default 9100) until standard input ends or the process is killed.
using System;
using System.IO;
using System.Threading;

namespace GameServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string replyFile = null;
            int port = 9100;
            string uploads = Directory.GetCurrentDirectory();
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--uploads" && i + 1 < args.Length)
                    uploads = args[++i];
                else if (replyFile == null)
                    replyFile = args[i];
                else
                    port = int.Parse(args[i]);
            }
            if (replyFile == null)
            {
                Console.Error.WriteLine("usage: GameServer.exe REPLYFILE [PORT] [--uploads DIR]");
                return 2;
            }
            Server server = new Server(ReplyFile.Load(replyFile), uploads, Console.Out);
            server.Start(port);
            Console.Out.WriteLine("listening 127.0.0.1:" + server.Port);
            Console.Out.Flush();
            // Runs until standard input ends (or the process is killed).
            while (Console.In.ReadLine() != null)
            {
            }
            server.Stop();
            return 0;
        }
    }
}
