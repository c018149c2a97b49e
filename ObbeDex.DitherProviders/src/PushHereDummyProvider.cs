/*
 * Dithers the telescope through a guiding program reached over TCP. Dither reads the configured
 * strength, settle threshold and host, then opens a socket and hands it to Execute. Execute sends
 * one move byte through SetAggressiveness, then keeps requesting the guide distance until it
 * reaches the threshold, 45 seconds pass or an abort arrives. The abort state is a flag that the
 * constructor wires to the message bus and Dispose unwires. Progress text and the current distance
 * are published on the message bus after each poll, and every failure in TestConnection or Dither
 * is logged and rethrown as PHDUnableToEstablishConnectionException.
 */
#region

using System;
using System.Globalization;
using System.Net.Sockets;
using System.Threading;
using ObbeDex.Basics.Diagnostics;
using ObbeDex.Basics.MessageBus;
using ObbeDex.Common;
using ObbeDex.Common.Configurations;
using ObbeDex.Common.Exceptions;
using ObbeDex.Common.Localization;
using ObbeDex.Common.MessageBusArgs;
using ObbeDex.Common.ProviderInterfaces;

#endregion

namespace ObbeDex.DitherProviders
{
    public class PushHereDummyProvider : IDitherProvider, IDisposable
    {
        /// <summary>
        /// Each value equals the matching SocketEnum MSG_MOVE1 to MSG_MOVE5 value, so casting one
        /// to a byte sends that move command.
        /// </summary>
        private enum AggressivenessEnum
        {
            LOW = 3,
            MEDIUM = 4,
            HIGH = 5,
            VERYHIGH = 12,
            EXTREME = 13
        }

        /// <summary>
        ///     Socket Commands
        /// </summary>
        private enum SocketEnum
        {
            MSG_PAUSE = 1,
            MSG_RESUME = 2,
            MSG_MOVE1 = 3,
            MSG_MOVE2 = 4,
            MSG_MOVE3 = 5,
            MSG_IMAGE = 6,
            MSG_GUIDE = 7,
            MSG_CAMCONNECT = 8,
            MSG_CAMDISCONNECT = 9,
            MSG_REQDIST = 10,
            MSG_REQFRAME = 11,
            MSG_MOVE4 = 12,
            MSG_MOVE5 = 13
        }

        #region Variables / Const

        /// <summary>
        /// Limits Execute's settle loop, counted from before the move byte is sent; it is checked
        /// only at the top of each pass, so a pass begun just before the limit can overrun it by
        /// one wait and read.
        /// </summary>
        private const int MaxDitherSeconds = 45;

        public static string DisplayName
        {
            get { return "PHD"; }
        }

        string IDitherProvider.DisplayName
        {
            get { return DisplayName; }
        }

        #endregion

        #region Abort flag

        /// <summary>
        /// Holds the value carried by the last AbortChangedArgs message and is not cleared when a
        /// dither starts; the settle loop and the move-reply read both stop on it.
        /// </summary>
        private bool Abort { get; set; }

        private void AbortChangedOnMessageRecieved(object sender,
            MessageBusEventArgs<AbortChangedArgs> messageBusEventArgs)
        {
            Abort = messageBusEventArgs.Message.Abort;
        }

        #endregion

        /// <summary>
        /// Subscribes to the shared abort bus; the instance stays subscribed until Dispose removes
        /// the handler.
        /// </summary>
        public PushHereDummyProvider()
        {
            MessageBus<AbortChangedArgs>.Instance.MessageRecieved += AbortChangedOnMessageRecieved;
        }

        public void Dispose()
        {
            MessageBus<AbortChangedArgs>.Instance.MessageRecieved -= AbortChangedOnMessageRecieved;
        }

        public void Configure()
        {
        }

        /// <summary>
        ///     Test Socket Connection
        /// </summary>
        public void TestConnection(string host)
        {
            try
            {
                // A null, empty or whitespace host falls back to the configured dithering host.
                if (string.IsNullOrWhiteSpace(host))
                {
                    host = DitheringHostIP.Value;
                }
                // The connection is opened and disposed at once and no command is sent, so success
                // only means the host accepted a TCP connection on the default port.
                using (NewConnection(host))
                {
                    Logger.LogUI("Connection: " + SystemText.Message_PHDCompleted);
                }
            }
            catch (Exception e)
            {
                Logger.LogUI(SystemText.Error_PHDConnection);
                Logger.LogError(e);
                throw new PHDUnableToEstablishConnectionException(e);
            }
        }

        /// <summary>
        ///     Connect and dither
        /// </summary>
        public void Dither()
        {
            try
            {
                // Settings are read once per call, so changes made during a dither apply only to
                // the next one.
                int ditherIntensity = DitheringAggresiveness.Value;
                double settleAt = DitheringSettleDitterAt.Value;

                Logger.LogInfo("PHD Dither is starting...");

                MessageBus<ProgressChangedArgs>.Instance.SendMessage(this,
                    new ProgressChangedArgs {Text = SystemText.Progress_PHDPort});

                // Each dither uses its own connection, which the finally block below closes.
                TcpClient cmd = NewConnection(DitheringHostIP.Value);
                if (cmd != null)
                {
                    try
                    {
                        MessageBus<ProgressChangedArgs>.Instance.SendMessage(this,
                            new ProgressChangedArgs {Text = SystemText.Progress_Dithering});
                        AggressivenessEnum moveX;
                        // Maps settings 1 to 5 onto LOW to EXTREME, and any other value onto LOW;
                        // for example, setting 4 becomes VERYHIGH and sends byte 12.
                        switch (ditherIntensity)
                        {
                            case 1:
                                moveX = AggressivenessEnum.LOW;
                                break;
                            case 2:
                                moveX = AggressivenessEnum.MEDIUM;
                                break;
                            case 3:
                                moveX = AggressivenessEnum.HIGH;
                                break;
                            case 4:
                                moveX = AggressivenessEnum.VERYHIGH;
                                break;
                            case 5:
                                moveX = AggressivenessEnum.EXTREME;
                                break;
                            default:
                                moveX = AggressivenessEnum.LOW;
                                break;
                        }
                        Execute(cmd, moveX, settleAt);
                    }
                    finally
                    {
                        // Runs after success, abort or an exception from Execute; an exception
                        // thrown while flushing or closing also reaches the outer catch.
                        try
                        {
                            Thread.Sleep(111);
                            cmd.GetStream().Flush();
                            Thread.Sleep(111);
                        }
                        finally
                        {
                            cmd.Close();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Logger.LogUI(SystemText.Error_PHDConnection);
                Logger.LogError(e);
                // Every failure, including one from the settle loop or from closing the socket, is
                // rethrown as this exception with the original as its inner exception.
                throw new PHDUnableToEstablishConnectionException(e);
            }
        }

        /// <summary>
        ///     Resumes PHD
        /// </summary>
        private static void Resume(TcpClient socket)
        {
            // Sends the single resume byte; a failed send is logged and not rethrown.
            try
            {
                if (socket != null)
                {
                    try
                    {
                        socket.Client.Send(new[] {(byte) SocketEnum.MSG_RESUME});
                        Logger.LogInfo("PHD Resumed!");
                    }
                    catch
                    {
                        throw;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
            }
        }

        /// <summary>
        /// The TcpClient constructor connects before returning, so an unreachable host throws here.
        /// </summary>
        private static TcpClient NewConnection(string host, int port = 4300)
        {
            return new TcpClient(host, port);
        }

        /// <summary>
        /// Sends the move, then polls the distance every ditherWait seconds; each reply is one byte
        /// divided by 100, so a byte of 37 reads as 0.37 and is compared with settleAt.
        /// </summary>
        private void Execute(TcpClient socket, AggressivenessEnum moveX, double settleAt)
        {
            MessageBus<ProgressChangedArgs>.Instance.SendMessage(this,
                new ProgressChangedArgs {Text = SystemText.Progress_Dithering, TimeSpan = "2.55"});
            DateTime start = DateTime.Now;
            DateTime maxEnd = start.AddSeconds(MaxDitherSeconds);
            // Blocks about one second while reading the reply, whose last byte sets the number of
            // seconds between polls, at least 1.
            int ditherWait = SetAggressiveness(socket, moveX);

            var recvBuf = new byte[1];
            int pixelValue = 255;
            // Starts at 2.55, the largest value a byte can give, so the loop cannot exit before
            // the first poll unless settleAt is 2.55 or more.
            float timeSpan = pixelValue/(float) 100;

            int runAtLeast = 0;
            while (true && !Abort)
            {
                //If we have been running for too long leave
                if (DateTime.Now > maxEnd || timeSpan <= settleAt)
                {
                    break;
                }

                //Wait for ditherIntensity
                Thread.Sleep(ditherWait*1000);

                socket.GetStream().Flush();
                // Replies are drained only while bytes are already waiting, and only the last byte
                // read counts; if nothing has arrived yet, the previous distance is kept for this
                // pass.
                socket.Client.Send(new[] {(byte) SocketEnum.MSG_REQDIST});

                //While we have something to read
                while (socket.Available > 0)
                {
                    //Read next char
                    socket.Client.Receive(recvBuf, 1, SocketFlags.None);

                    //Convert to string
                    pixelValue = int.Parse(recvBuf[0].ToString(CultureInfo.InvariantCulture));

                    //In a constant variable for easy access
                    timeSpan = pixelValue/(float) 100;

                    Logger.LogInfo("PHD Dithering pixel value = " + timeSpan.ToString(CultureInfo.InvariantCulture));
                }

                //It can conitually return 0.00 once the FUGGIN thing settles down
                // this is to prevent that.
                if (timeSpan > 0 && runAtLeast < 3)
                {
                    // During the first three passes (runAtLeast 0 to 2), any non-zero distance is
                    // replaced by 2.55 so it cannot end the loop, while a reading of exactly 0 is
                    // kept; a non-zero settled reading can therefore end the loop at the top of
                    // the fifth pass at the earliest.
                    timeSpan = 2.55f;
                }

                runAtLeast++;

                // Publishes the value the next exit check will use, formatted with two decimals.
                MessageBus<ProgressChangedArgs>.Instance.SendMessage(this,
                    new ProgressChangedArgs {Text = SystemText.Progress_Dithering, TimeSpan = timeSpan.ToString("0.00")});
            }
            // An abort is reported as cancelled, while a timeout is reported the same way as
            // settling, as completed.
            if (Abort)
            {
                Logger.LogUI(SystemText.Message_PHDCancelled);
            }
            else
            {
                Logger.LogUI(SystemText.Message_PHDCompleted);
                Logger.LogInfo(string.Format("PHD Dithering ran for {0:0} seconds", DateTime.Now.Subtract(start).TotalSeconds));
            }
        }

        /// <summary>
        ///     Sets the E W Aggression
        /// </summary>
        private int SetAggressiveness(TcpClient socket, AggressivenessEnum moveX)
        {
            // Sends the move byte, waits one second, then drains the reply and keeps the last byte
            // as the wait in seconds; a null socket, no reply or a reply of 0 gives 1. For
            // example, a reply of 4 makes Execute sleep 4000 ms between polls.
            var recvBuf = new byte[1];
            int returnValue = 0;
            if (socket != null)
            {
                //Clear the thing
                socket.GetStream().Flush();

                //Send move to ??? command.
                socket.Client.Send(new[] {(byte) moveX});

                //Wait for a second
                Thread.Sleep(1000);

                // Get max wait time
                while (!Abort && socket.Available > 0)
                {
                    //Read next char
                    socket.Client.Receive(recvBuf, 1, SocketFlags.None);

                    //Convert to string
                    returnValue = int.Parse(recvBuf[0].ToString(CultureInfo.InvariantCulture));
                }
            }

            //Make sure it is never zero or less
            return Math.Max(1, returnValue);
        }
    }
}
