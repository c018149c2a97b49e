/*
 * Stand-in for the PHD guiding server, the host ObbeDex.DitherProviders' PushHereDummyProvider talks to (it cannot be had
 * here). It speaks the part of the socket protocol that client uses, worked out from the client:
 * every command is one byte, every answer one byte.
 *   move (3, 4, 5, 12, 13)  the guide star is pushed off its lock position by a random offset whose
 *                           size grows with the move (1.0, 1.5, 2.0, 2.5, 3.0 pixels); the answer is
 *                           the guide cycle in seconds, how long to wait between distance requests.
 *   distance request (10)   the answer is the current distance from the lock position in hundredths
 *                           of a pixel, at most 255.
 * Other bytes get no answer. The offset is modelled, not scripted: once per guide cycle the guiding
 * takes away a share of it, and every reading carries a little seeing jitter, so the distance jumps
 * on a dither and then decays toward 0.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace ObbeDex.Stubs.Phd
{
    public class PhdGuidingServer : IDisposable
    {
        public const int DefaultPort = 4300;

        private const byte MsgRequestDistance = 10;

        private static readonly Dictionary<byte, double> MovePixels = new Dictionary<byte, double>
        {
            {3, 1.0}, {4, 1.5}, {5, 2.0}, {12, 2.5}, {13, 3.0}
        };

        private readonly object _lock = new object();
        private readonly Random _random = new Random();
        private readonly TcpListener _listener;
        private Thread _acceptThread;
        private volatile bool _stopping;

        // The offset from the lock position left right after the last dither, and when that was.
        private double _offsetX;
        private double _offsetY;
        private DateTime _ditheredAt = DateTime.Now;

        /// <summary>
        /// Seconds of one guide cycle (exposure plus correction).
        /// </summary>
        public int CycleSeconds { get; set; } = 1;

        /// <summary>
        /// Share of the offset one guide correction takes away.
        /// </summary>
        public double Correction { get; set; } = 0.6;

        /// <summary>
        /// Standard deviation, in pixels, of the seeing jitter on each axis of a reading.
        /// </summary>
        public double Jitter { get; set; } = 0.03;

        public TextWriter Log { get; set; } = TextWriter.Null;

        /// <summary>
        /// Listens on 127.0.0.1; port 0 takes a free port, which Port then tells.
        /// </summary>
        public PhdGuidingServer(int port = DefaultPort)
        {
            _listener = new TcpListener(IPAddress.Loopback, port);
        }

        public int Port
        {
            get { return ((IPEndPoint) _listener.LocalEndpoint).Port; }
        }

        public void Start()
        {
            _listener.Start();
            _acceptThread = new Thread(AcceptClients) {IsBackground = true, Name = "PHD stand-in"};
            _acceptThread.Start();
        }

        public void Dispose()
        {
            _stopping = true;
            _listener.Stop();
        }

        /// <summary>
        /// The current distance of the guide star from its lock position, in pixels.
        /// </summary>
        public double Distance()
        {
            lock (_lock)
            {
                int cycles = (int) (DateTime.Now - _ditheredAt).TotalSeconds / Math.Max(1, CycleSeconds);
                double left = Math.Pow(1 - Correction, cycles);
                double x = _offsetX * left + Gaussian() * Jitter;
                double y = _offsetY * left + Gaussian() * Jitter;
                return Math.Sqrt(x * x + y * y);
            }
        }

        private void Dither(double pixels)
        {
            lock (_lock)
            {
                double angle = _random.NextDouble() * 2 * Math.PI;
                int cycles = (int) (DateTime.Now - _ditheredAt).TotalSeconds / Math.Max(1, CycleSeconds);
                double left = Math.Pow(1 - Correction, cycles);
                _offsetX = _offsetX * left + pixels * Math.Cos(angle);
                _offsetY = _offsetY * left + pixels * Math.Sin(angle);
                _ditheredAt = DateTime.Now;
            }
        }

        private double Gaussian()
        {
            double u = 1 - _random.NextDouble();
            return Math.Sqrt(-2 * Math.Log(u)) * Math.Cos(2 * Math.PI * _random.NextDouble());
        }

        private void AcceptClients()
        {
            while (!_stopping)
            {
                TcpClient client;
                try
                {
                    client = _listener.AcceptTcpClient();
                }
                catch (SocketException)
                {
                    return;
                }
                catch (ObjectDisposedException)
                {
                    return;
                }
                new Thread(() => Serve(client)) {IsBackground = true}.Start();
            }
        }

        private void Serve(TcpClient client)
        {
            Log.WriteLine("client connected from " + client.Client.RemoteEndPoint);
            using (client)
            {
                NetworkStream stream = client.GetStream();
                try
                {
                    int command;
                    while (!_stopping && (command = stream.ReadByte()) >= 0)
                    {
                        byte? answer = Answer((byte) command);
                        Log.WriteLine("command " + command + (answer.HasValue ? " -> " + answer.Value : " (no answer)"));
                        if (answer.HasValue)
                        {
                            stream.WriteByte(answer.Value);
                        }
                    }
                }
                catch (IOException)
                {
                }
            }
            Log.WriteLine("client disconnected");
        }

        private byte? Answer(byte command)
        {
            double pixels;
            if (MovePixels.TryGetValue(command, out pixels))
            {
                Dither(pixels);
                return (byte) Math.Min(255, Math.Max(1, CycleSeconds));
            }
            if (command == MsgRequestDistance)
            {
                return (byte) Math.Min(255, Math.Round(Distance() * 100));
            }
            return null;
        }
    }
}
