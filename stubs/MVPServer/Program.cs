// Start command of the MVP web service stand-in: MVPServer.exe <port> <data folder>
using System;
using System.Threading;

namespace MVPServer
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            int port;
            if (args.Length != 2 || !int.TryParse(args[0], out port))
            {
                Console.Error.WriteLine("usage: MVPServer.exe <port> <data folder>");
                return 2;
            }
            ManualResetEvent stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
            using (Server server = new Server(args[1], port))
            {
                server.Start();
                Console.WriteLine("MVP stand-in server at " + server.Url + " (data: " + server.DataFolder + "); Ctrl+C stops it.");
                stop.WaitOne();
            }
            return 0;
        }
    }
}
