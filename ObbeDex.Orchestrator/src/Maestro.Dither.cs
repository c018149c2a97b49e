/*
 * Handles dither requests from the message bus. A connection test or a dither command goes to a
 * guiding provider, which is resolved from the container under the name of the configured guider
 * controller. Dither counts every frame. It skips the frame when dithering is disabled or the
 * configured frequency has not been reached. Otherwise it asks the provider to dither and then
 * waits out a configured calm-down period with a countdown. Each path reports its result, either
 * null or the caught exception, through the message's callback, and a new provider is resolved and
 * disposed for each request.
 */
using System;
using StructureMap;
using ObbeDex.Basics.Diagnostics;
using ObbeDex.Basics.MessageBus;
using ObbeDex.Common.Configurations;
using ObbeDex.Common.Helpers;
using ObbeDex.Common.Localization;
using ObbeDex.Common.MessageBusArgs;
using ObbeDex.Common.ProviderInterfaces;


namespace ObbeDex.Orchestrator
{


    internal static class MaestroDitherExtensions
    {

        /// <summary>
        /// Serialises dither requests, so the image counter and the dither plus calm-down sequence
        /// never run twice at once.
        /// </summary>
        private static readonly object Ditherlocker = new object();

        /// <summary>
        /// Returns null instead of throwing when the named instance cannot be resolved, and logs
        /// the error.
        /// </summary>
        private static IDitherProvider GetInstance()
        {
            try
            {
                return ObjectFactory.GetNamedInstance<IDitherProvider>(SystemGuiderController.Value);
            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
            }
            return null;
        }


        public static void DitherChanged(this Maestro maestro, object sender, MessageBusEventArgs<DitherChangedArgs> messageBusEventArgs)
        {
            maestro.DitherEnabled = messageBusEventArgs.Message.Enabled;
        }

        internal static void DitherPerformAction(this Maestro maestro, object sender, MessageBusEventArgs<DitherPerformActionArgs> messageBusEventArgs)
        {
            switch (messageBusEventArgs.Message.Action)
            {
                case DitherActionEnum.Connection:
                    maestro.TestConnection(messageBusEventArgs);
                    break;
                case DitherActionEnum.Dither:
                    maestro.Dither(messageBusEventArgs);
                    break;
                // Any other action still gets its callback, with an exception that names the
                // action.
                default:
                    messageBusEventArgs.Message.InvokeCallback(
                        new Exception("Dither " + messageBusEventArgs.Message.Action + " exception."));
                    break;
            }
        }

        private static void TestConnection(this Maestro maestro, MessageBusEventArgs<DitherPerformActionArgs> messageBusEventArgs)
        {
            if (messageBusEventArgs.Message.Action != DitherActionEnum.Connection) return;
            Exception msgerr = null;
            IDitherProvider provider = null;
            try
            {
                provider = GetInstance();
                // If GetInstance returned null, this call throws, and the exception is logged and
                // handed to the callback like any other failure.
                provider.TestConnection(messageBusEventArgs.Message.Host);
            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
                msgerr = ex;
            }
            finally
            {
                if (provider != null) provider.Dispose();
                messageBusEventArgs.Message.InvokeCallback(msgerr);
            }
        }

        private static void Dither(this Maestro maestro, MessageBusEventArgs<DitherPerformActionArgs> messageBusEventArgs) {

            if (messageBusEventArgs.Message.Action != DitherActionEnum.Dither) return;

            lock (Ditherlocker)
            {
                // The counter goes up before the enabled check, so frames taken while dithering is
                // off still advance the frequency count.
                maestro.DitherImageCounter++;

                if (!maestro.DitherEnabled)
                {
                    messageBusEventArgs.Message.InvokeCallback(null);
                    return;
                }

                var freq = DitheringFrequency.Value;
                // With a frequency of 3, counter values 1 and 2 skip and 3 dithers. A frequency of
                // 0 or 1 dithers on every frame.
                if (freq>1 && maestro.DitherImageCounter % freq != 0)
                {
                    messageBusEventArgs.Message.InvokeCallback(null);
                    return;
                }

                Exception msgerr = null;
                IDitherProvider provider = null;
                try
                {
                    provider = GetInstance();

                    if (provider == null)
                    {
                        SoundHelper.PlayError();
                        Logger.LogUI(SystemText.Error_PHDConnection);
                        // Returning here still passes through the finally block, so the callback
                        // runs with no exception.
                        return;
                    }

                    provider.Dither();
                    // The calm-down runs inside the lock and before the callback, so the caller
                    // hears back only once the wait has ended.
                    maestro.Calmdown();
                }
                catch (Exception exception)
                {
                    Logger.LogError(exception);
                    msgerr = exception;
                }
                finally
                {
                    if (provider != null) provider.Dispose();
                    messageBusEventArgs.Message.InvokeCallback(msgerr);
                }
            }

        }

        private static void Calmdown(this Maestro maestro) {

            var seconds = DitheringCalmDown.Value;
            if (seconds <= 0) return;
            for (var sec = seconds; sec > 0; sec--)
            {
                MessageBus<ProgressChangedArgs>.Instance.SendMessage(maestro,
                    new ProgressChangedArgs {Text = SystemText.Progress_CalmDown, TimeSpan = sec.ToString("0")});

                System.Threading.Thread.Sleep(1000);

                // Setting sec to -1 ends the loop after the decrement, and the final "0" message
                // is sent either way. With 5 seconds the countdown shows 5, 4, 3, 2, 1 and then 0.
                if (maestro.Abort) sec = -1;
            }
            MessageBus<ProgressChangedArgs>.Instance.SendMessage(maestro,
                    new ProgressChangedArgs { Text = SystemText.Progress_CalmDown, TimeSpan ="0" });

        }

    }
}
