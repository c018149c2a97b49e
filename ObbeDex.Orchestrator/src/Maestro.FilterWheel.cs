/*
 * Routes filter wheel requests from the message bus: choosing a driver, connecting, disconnecting
 * and moving to a position. Connect always disconnects first, then resolves a provider from the
 * container and keeps it on the maestro as the current wheel, and move requests use that stored
 * provider. State changes are broadcast as filter wheel state messages. Errors are logged with an
 * error sound rather than thrown back to the sender.
 */
using System;
using StructureMap;
using ObbeDex.Basics.Diagnostics;
using ObbeDex.Basics.MessageBus;
using ObbeDex.Common.Helpers;
using ObbeDex.Common.Localization;
using ObbeDex.Common.MessageBusArgs;
using ObbeDex.Common.ProviderInterfaces;


namespace ObbeDex.Orchestrator
{

    internal static class MaestroFilterWheelExtensions
    {


        internal static void FilterWheelPerformAction(this Maestro maestro, object sender, MessageBusEventArgs<FilterWheelPerformActionArgs> messageBusEventArgs)
        {
            // Actions other than Choose, Connect and Disconnect are ignored.
            switch (messageBusEventArgs.Message.Action)
            {
                case FilterWheelActionEnum.Choose:
                    maestro.FilterWheelChoose(messageBusEventArgs.Message.DriverName);
                    break;
                case FilterWheelActionEnum.Connect:
                    maestro.FilterWheelConnect(messageBusEventArgs.Message.DriverName);
                    break;
                case FilterWheelActionEnum.Disconnect:
                    maestro.FilterWheelDisconnect();
                    break;
            }
        }

        internal static void FilterWheelPropertySet(this Maestro maestro, object sender, MessageBusEventArgs<FilterWheelPropertySetArgs> messageBusEventArgs)
        {
            if (maestro.FilterWheelProvider == null) return;
            var p = messageBusEventArgs.Message.Property;
            // Only Position is acted on, and nothing happens while no provider is stored.
            if (p != FilterWheelPropertyEnum.Position) return;
            int pos;
            // A value that does not parse leaves pos at 0, so the wheel is moved to position 0.
            int.TryParse(messageBusEventArgs.Message.NewStringValue, out pos);
            maestro.FilterWheelProvider.Move(pos);
        }

        private static void FilterWheelChoose(this Maestro maestro, string drivername)
        {
            try
            {

                // Choose uses its own provider instance, which is not stored on the maestro. A
                // non-blank result, trimmed, is announced as Chosen.
                using (var provider = ObjectFactory.TryGetInstance<IFilterWheelProvider>())
                {
                    var chosed = provider.Choose(drivername.Trim());
                    if (!String.IsNullOrWhiteSpace(chosed))
                    {
                        MessageBus<FilterWheelStateChangedArgs>
                            .Instance
                            .SendMessage(maestro, new FilterWheelStateChangedArgs(FilterWheelStateEnum.Chosen, chosed.Trim()));
                    }
                }

            }
            catch (Exception ex)
            {
                SoundHelper.PlayError();
                Logger.LogError(ex);
            }
        }


        private static void FilterWheelConnect(this Maestro maestro, string drivername)
        {
            try
            {
                // Disconnecting first disposes any previous provider and announces Unchosen before
                // the new connection starts.
                maestro.FilterWheelDisconnect();
                maestro.FilterWheelProvider = ObjectFactory.TryGetInstance<IFilterWheelProvider>();
                maestro.FilterWheelProvider.Connect(drivername);

                // A provider that reports it is not connected is treated as a failure, so the
                // catch block cleans up.
                if (!maestro.FilterWheelProvider.IsConnected)
                    throw new Exception("Unable to connect FilterWheel drivername(" + drivername + ")");

                MessageBus<FilterWheelStateChangedArgs>
                    .Instance
                    .SendMessage(maestro, new FilterWheelStateChangedArgs(FilterWheelStateEnum.Connected, drivername));

            }
            catch (Exception ex)
            {
                // On failure the partly connected provider is disposed and cleared.
                maestro.FilterWheelDisconnect();
                SoundHelper.PlayError();
                Logger.LogUI(SystemText.Error_AscomFilterWheelDisconnected);
                Logger.LogUI(SystemText.Error_AscomWrongComPort);
                Logger.LogError(ex);
            }
        }
        internal static void FilterWheelDisconnect(this Maestro maestro)
        {

            try
            {
                if (maestro.FilterWheelProvider == null) return;
                maestro.FilterWheelProvider.Dispose();
            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
            }
            finally
            {
                // The provider is cleared and Unchosen is announced even when dispose throws or
                // there was no provider, because the finally block also runs after the early
                // return.
                maestro.FilterWheelProvider = null;

                MessageBus<FilterWheelStateChangedArgs>
                    .Instance
                    .SendMessage(maestro, new FilterWheelStateChangedArgs(FilterWheelStateEnum.Unchosen, ""));
            }
        }

    }
}
