// Stands in for the game's servers (HTTP and TCP) as one loopback program: Server.exe [--http PORT] [--tcp PORT] [--files DIR]
using System;
using System.Threading;

namespace ServerStub
{
    static class Program
    {
        static int Main(string[] args)
        {
            int http = -1, tcp = -1;
            string files = null;
            try
            {
                for (int i = 0; i < args.Length; i++)
                {
                    string name = args[i], value = i + 1 < args.Length ? args[++i] : "";
                    if (name == "--http") http = int.Parse(value);
                    else if (name == "--tcp") tcp = int.Parse(value);
                    else if (name == "--files" && value != "") files = value;
                    else throw new FormatException();
                }
            }
            catch (FormatException)
            {
                http = tcp = -1;
            }
            if (http < 0 && tcp < 0)
            {
                Console.Error.WriteLine("usage: Server.exe [--http PORT] [--tcp PORT] [--files DIR]");
                return 1;
            }
            string line = "listening on 127.0.0.1";
            if (http >= 0)
            {
                var h = new HttpServerStub(files);
                h.Start(http);
                line += ", http " + h.Port + (files != null ? ", files " + files : "");
            }
            if (tcp >= 0)
            {
                var g = new GameServerStub();
                g.Start(tcp);
                line += ", tcp " + g.Port;
            }
            Console.WriteLine(line);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
