/*
 * Runs a blocking, abortable countdown on the calling thread. Execute creates a short-lived
 * instance that subscribes to abort messages while it exists, then polls the clock and publishes
 * the remaining seconds as progress messages until time is up or an abort arrives. The using block
 * unsubscribes the handler on every exit path.
 */
using System;
using System.Threading;
using ObbeDex.Basics.Diagnostics;
using ObbeDex.Basics.MessageBus;
using ObbeDex.Common.Localization;
using ObbeDex.Common.MessageBusArgs;

namespace ObbeDex.Orchestrator
{

    /// <summary>
    /// Спілкується зі світом через MessageBus.
    /// </summary>
    public class Pause : IDisposable
    {

        /// <summary>
        /// Set by the bus handler, possibly from another thread, and read by the countdown loop
        /// after each sleep.
        /// </summary>
        private bool Abort { get; set; }

        void AbortChangedOnMessageRecieved(object sender, MessageBusEventArgs<AbortChangedArgs> messageBusEventArgs)
        {
            Abort = messageBusEventArgs.Message.Abort;
        }


        private Pause()
        {
            MessageBus<AbortChangedArgs>.Instance.MessageRecieved += AbortChangedOnMessageRecieved;

        }

        public void Dispose()
        {
            MessageBus<AbortChangedArgs>.Instance.MessageRecieved -= AbortChangedOnMessageRecieved;
        }

        public static void Execute(int seconds, string message = "")
        {
            using (var pause = new Pause())
            {
                // Zero or negative durations return at once, and no progress message is sent.
                if (seconds <= 0) return;
                if (pause.Abort) return;

                // controller is pausing.. 
                if (string.IsNullOrWhiteSpace(message))
                    message = SystemText.Progress_Pausing;

                Logger.LogInfo(string.Format("{0} {1} seconds", message, seconds));

                var start = DateTime.Now;
                var fin = start.AddSeconds(seconds);
                while (DateTime.Now < fin)
                {
                    // .. update progress text, so user see progress without logging... 
                    MessageBus<ProgressChangedArgs>.Instance
                        .SendMessage(pause, new ProgressChangedArgs { Text = message, TimeSpan = (seconds - DateTime.Now.Subtract(start).TotalSeconds).ToString("0") });

                    // The 50 ms sleep sets both how often progress is sent and how quickly an
                    // abort is noticed. Remaining time is rounded, so 10 seconds with 3.4 elapsed
                    // shows "7".
                    Thread.Sleep(50); // Wait Delay
                    if (pause.Abort) break;
                }
                // Control is complete!. 
                MessageBus<ProgressChangedArgs>.Instance.SendMessage(pause, new ProgressChangedArgs { Text = message, TimeSpan = "0" });

            } // dispose 
        }



    }
}
