/*
 * Stand-in for the retired weather web service: console start of WeatherServer.
 *   mono WeatherStandIn.exe <data file> [--port 8080]
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading;

namespace ObbeDex.Stubs.Weather
{
    /// <summary>
    /// Validates the data file and optional --port arguments (exit code 2 on failure), starts
    /// WeatherServer, then blocks forever.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port = WeatherServer.DefaultPort;
            if (args.Length == 3 && args[1] == "--port")
            {
                port = int.Parse(args[2], CultureInfo.InvariantCulture);
            }
            if ((args.Length != 1 && args.Length != 3) || !File.Exists(args[0]) || port <= 0)
            {
                Console.Error.WriteLine("usage: WeatherStandIn.exe <data file: id;city;temperature;unit;humidity a line> [--port 8080]");
                return 2;
            }
            var server = new WeatherServer(args[0], port) {Log = Console.Out};
            server.Start();
            Console.WriteLine("Weather stand-in listening on http://127.0.0.1:" + port + "/forecastrss?w=<id>");
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
