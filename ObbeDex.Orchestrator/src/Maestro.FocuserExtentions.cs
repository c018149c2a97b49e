/*
 * Routes focuser UI messages to the focuser provider held on the Maestro. Actions dispatch to
 * choose, connect, disconnect, halt or reset, and property sets handle Move. Choosing uses a
 * temporary provider that is disposed after a driver is picked and only broadcasts Chosen with its
 * id. Connecting replaces Maestro.FocuserProvider with a fresh instance. Disconnecting disposes
 * and nulls the provider, then broadcasts Disconnected, and this also runs after a failed connect.
 */
using System;
using ObbeDex.Basics.Diagnostics;
using ObbeDex.Basics.MessageBus;
using ObbeDex.Common.Configurations;
using ObbeDex.Common.Helpers;
using ObbeDex.Common.Localization;
using ObbeDex.Common.MessageBusArgs;
using ObbeDex.Common.ProviderInterfaces;
using StructureMap;

namespace ObbeDex.Orchestrator
{
    internal static class MaestroFocuserExtensions
    {

        /// <summary>
        /// Has no exception handling of its own. Choose, Connect and Disconnect catch internally,
        /// but exceptions from Halt or ResetRelativePosition reach the caller.
        /// </summary>
        internal static void FocuserPerformAction(this Maestro maestro, object sender, MessageBusEventArgs<FocuserPerformActionArgs> messageBusEventArgs)
        {
            switch (messageBusEventArgs.Message.Action)
            {
                case FocuserActionEnum.Choose:
                    FocuserChoose(maestro, messageBusEventArgs.Message.DriverName);
                    break;

                case FocuserActionEnum.Connect:
                    FocuserConnect(maestro, messageBusEventArgs.Message.DriverName);
                    break;

                case FocuserActionEnum.Disconnect:
                    FocuserDisconnect(maestro);
                    break;

                case FocuserActionEnum.Halt:
                    FocuserHalt(maestro);
                    break;

                case FocuserActionEnum.ResetRelativePosition:
                    FocuserResetRelativePosition(maestro);
                    break;

            }
        }

        /// <summary>
        /// Checks only for a null provider before halting. It does not check IsConnected.
        /// </summary>
        private static void FocuserHalt(this Maestro maestro)
        {
            if (maestro.FocuserProvider == null)
                return;

            maestro.FocuserProvider.Halt();

        }

        private static void FocuserResetRelativePosition(this Maestro maestro)
        {
            if (maestro.FocuserProvider == null)
                return;

            maestro.FocuserProvider.ResetRelativePosition();

        }

        /// <summary>
        /// Property update requested from UI
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="messageBusEventArgs"></param>
        internal static void FocuserPropertySet(this Maestro maestro, object sender, MessageBusEventArgs<FocuserPropertySetArgs> messageBusEventArgs)
        {
            if (maestro.FocuserProvider == null) return;

            switch (messageBusEventArgs.Message.Property)
            {
                case FocuserPropertyEnum.Move:
                    int p;
                    // A value that fails to parse leaves p at 0. For example, "1500" moves to
                    // 1500, but "abc" or null calls Move(0).
                    int.TryParse(messageBusEventArgs.Message.NewStringValue, out p);
                    maestro.FocuserProvider.Move(p);
                    break;

            }
        }

        private static void FocuserChoose(this Maestro maestro, string drivername)
        {
            try
            {
                // The using block disposes this temporary instance once the choice is made. It is
                // separate from Maestro.FocuserProvider and does not affect any current
                // connection.
                using (var provider = ObjectFactory.TryGetInstance<IFocuserProvider>())
                {
                    string driverid = provider.Choose(drivername.Trim());
                    // A blank id means nothing was chosen, and no message is sent. Otherwise the
                    // trimmed id goes out with the Chosen state.
                    if (!string.IsNullOrWhiteSpace(driverid))
                    {
                        MessageBus<FocuserStateChangedArgs>.Instance.SendMessage(maestro, new FocuserStateChangedArgs(FocuserStateEnum.Chosen, driverid.Trim()));
                    }
                }

            }
            catch (Exception ex)
            {
                SoundHelper.PlayError();
                Logger.LogError(ex);
            }

        }

        private static void FocuserConnect(this Maestro maestro, string drivername)
        {
            try
            {
                // Disposes any previous provider, which also broadcasts Disconnected, before a new
                // instance is resolved.
                FocuserDisconnect(maestro);
                maestro.FocuserProvider = ObjectFactory.TryGetInstance<IFocuserProvider>();
                maestro.FocuserProvider.Connect(drivername);
                // Turns a silent connect failure into an exception, so the catch block cleans up
                // and reports it.
                if (!maestro.FocuserProvider.IsConnected)
                {
                    throw new Exception("Unable to connect focuser drivername(" + drivername + ")");
                }
                MessageBus<FocuserStateChangedArgs>.Instance.SendMessage(maestro, new FocuserStateChangedArgs(FocuserStateEnum.Connected, drivername));

            }
            catch (Exception ex)
            {
                // Tears down the partly connected provider, then shows both a disconnected message
                // and a COM port hint in the UI.
                FocuserDisconnect(maestro);
                SoundHelper.PlayError();
                Logger.LogUI(SystemText.Error_AscomFocuserDisconnected);
                Logger.LogUI(SystemText.Error_AscomWrongComPort);
                Logger.LogError(ex);
            }
        }

        /// <summary>
        /// The finally block runs even after the early return for a null provider. So the field is
        /// nulled and Disconnected is broadcast on every call, including when nothing was connected
        /// or Dispose threw.
        /// </summary>
        internal static void FocuserDisconnect(this Maestro maestro)
        {
            try
            {
                if (maestro.FocuserProvider == null) return;
                maestro.FocuserProvider.Dispose();
            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
            }
            finally
            {
                maestro.FocuserProvider = null;
                MessageBus<FocuserStateChangedArgs>.Instance.SendMessage(maestro, new FocuserStateChangedArgs(FocuserStateEnum.Disconnected));
            }

        }

    }
}
