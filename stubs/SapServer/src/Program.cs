// Stand-in for the SAP backend so the app runs without SAP: console entry point.
// Usage: mono SapServer.exe PORT [DATAFILE]   (DATAFILE defaults to data/sapdata.xml beside the exe)
// The app reaches it with http_proxy=http://127.0.0.1:PORT and the preference
// prefConnectionType = CONNECTION_DEVELOP.
using System;
using System.IO;
using System.Threading;

namespace Vallalor.Babel.Stubs.SapServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: SapServer PORT [DATAFILE]");
                return 2;
            }
            int port = int.Parse(args[0]);
            string dataFile = args.Length > 1 ? args[1]
                : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "sapdata.xml");

            SapData data = SapData.Load(dataFile);
            var backend = new Backend(data);
            var server = new HttpServer(port, backend.Handle);
            server.Start();
            Console.WriteLine("SapServer listening on 127.0.0.1:" + server.Port + " with " + Path.GetFullPath(dataFile));
            Console.Out.Flush();
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
