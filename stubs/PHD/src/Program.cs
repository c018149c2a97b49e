/*
 * Stand-in for the PHD guiding server: console start of PhdGuidingServer.
 *   mono PhdStandIn.exe [--port 4300] [--cycle 1] [--correction 0.6] [--jitter 0.03]
 */
using System;
using System.Globalization;
using System.Threading;

namespace ObbeDex.Stubs.Phd
{
    /// <summary>
    /// Reads flag/value pairs into a PhdGuidingServer, starts it and sleeps forever; an unknown
    /// flag prints usage and returns 2, and a lone trailing flag is ignored.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port = PhdGuidingServer.DefaultPort;
            int cycle = 1;
            double correction = 0.6;
            double jitter = 0.03;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--port": port = int.Parse(args[i + 1], CultureInfo.InvariantCulture); break;
                    case "--cycle": cycle = int.Parse(args[i + 1], CultureInfo.InvariantCulture); break;
                    case "--correction": correction = double.Parse(args[i + 1], CultureInfo.InvariantCulture); break;
                    case "--jitter": jitter = double.Parse(args[i + 1], CultureInfo.InvariantCulture); break;
                    default:
                        Console.Error.WriteLine("usage: PhdStandIn.exe [--port 4300] [--cycle 1] [--correction 0.6] [--jitter 0.03]");
                        return 2;
                }
            }
            var server = new PhdGuidingServer(port) {CycleSeconds = cycle, Correction = correction, Jitter = jitter, Log = Console.Out};
            server.Start();
            Console.WriteLine("PHD stand-in listening on 127.0.0.1:" + server.Port);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
