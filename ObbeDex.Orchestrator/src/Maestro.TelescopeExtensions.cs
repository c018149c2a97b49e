/*
 * Routes telescope UI messages to the telescope provider held on the Maestro. Actions dispatch to
 * choose, connect, disconnect or halt, and slew requests move or stop the mount. Choosing uses a
 * temporary provider that is disposed after a driver is picked and broadcasts Chosen with its id.
 * Connecting replaces Maestro.TelescopeProvider with a fresh instance. Disconnecting disposes and
 * nulls the provider and broadcasts Disconnected, and this also runs after a failed connect.
 * Slewing and halting act only when a provider exists and reports being connected.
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
    internal static class MaestroTelescopeExtensions
    {

        /// <summary>
        /// Has no exception handling of its own. Choose, Connect and Disconnect catch internally,
        /// but an exception from AbortSlew in TelescopeHalt reaches the caller.
        /// </summary>
        internal static void TelescopePerformAction(this Maestro maestro, object sender, MessageBusEventArgs<TelescopePerformActionArgs> messageBusEventArgs)
        {
            switch (messageBusEventArgs.Message.Action)
            {
                case TelescopeActionEnum.Choose:
                    TelescopeChoose(maestro, messageBusEventArgs.Message.DriverName);
                    break;

                case TelescopeActionEnum.Connect:
                    TelescopeConnect(maestro, messageBusEventArgs.Message.DriverName);
                    break;

                case TelescopeActionEnum.Disconnect:
                    TelescopeDisconnect(maestro);
                    break;

                case TelescopeActionEnum.Halt:
                    TelescopeHalt(maestro);
                    break;

            }
        }

        /// <summary>
        /// Does nothing without a connected provider. The Stop direction is routed to
        /// TelescopeHalt, which calls AbortSlew. Any other direction is passed to Slew together
        /// with the requested speed.
        /// </summary>
        internal static void TelescopePerformSlew(this Maestro maestro, object sender, MessageBusEventArgs<TelescopePerformSlewArgs> messageBusEventArgs)
        {
            if (maestro.TelescopeProvider == null) return;
            if (!maestro.TelescopeProvider.IsConnected) return;

            if (messageBusEventArgs.Message.Direction.Equals(TelescopeSlewEnum.Stop))
            {
                TelescopeHalt(maestro);
            }
            else
            {
                maestro.TelescopeProvider.Slew(messageBusEventArgs.Message.Direction, messageBusEventArgs.Message.Speed);
            }

        }

        /// <summary>
        /// Both checks are needed so that AbortSlew is only sent to a provider that exists and
        /// reports being connected.
        /// </summary>
        private static void TelescopeHalt(this Maestro maestro)
        {
            if (maestro.TelescopeProvider == null)
                return;
            if (!maestro.TelescopeProvider.IsConnected)
                return;

            maestro.TelescopeProvider.AbortSlew();

        }

        /// <summary>
        /// Property update requested from UI
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="messageBusEventArgs"></param>
        internal static void TelescopePropertySet(this Maestro maestro, object sender, MessageBusEventArgs<TelescopePropertySetArgs> messageBusEventArgs)
        {
            var telescopeProvider = maestro.TelescopeProvider;

        }

        private static void TelescopeChoose(this Maestro maestro, string drivername)
        {
            try
            {
                // The using block disposes this temporary instance after choosing. The connected
                // Maestro.TelescopeProvider is left alone.
                using (var provider = ObjectFactory.TryGetInstance<ITelescopeProvider>())
                {
                    string driverid = provider.Choose(drivername.Trim());
                    // A blank id means nothing was chosen, and no message is sent. Otherwise the
                    // trimmed id is broadcast with the Chosen state.
                    if (!string.IsNullOrWhiteSpace(driverid))
                    {
                        MessageBus<TelescopeStateChangedArgs>.Instance.SendMessage(maestro, new TelescopeStateChangedArgs(TelescopeStateEnum.Chosen, driverid.Trim()));
                    }
                }

            }
            catch (Exception ex)
            {
                SoundHelper.PlayError();
                Logger.LogError(ex);
            }

        }

        private static void TelescopeConnect(this Maestro maestro, string drivername)
        {
            try
            {
                // Disposes any previous provider, which broadcasts Disconnected, before a new
                // instance is resolved.
                TelescopeDisconnect(maestro);
                maestro.TelescopeProvider = ObjectFactory.TryGetInstance<ITelescopeProvider>();
                maestro.TelescopeProvider.Connect(drivername);
                // Turns a connect that returns without connecting into an exception, so the catch
                // block cleans up.
                if (!maestro.TelescopeProvider.IsConnected)
                {
                    throw new Exception("Unable to connect Telescope drivername(" + drivername + ")");
                }
                MessageBus<TelescopeStateChangedArgs>.Instance.SendMessage(maestro, new TelescopeStateChangedArgs(TelescopeStateEnum.Connected, drivername));

            }
            catch (Exception ex)
            {
                // Releases the failed provider, then shows a disconnected message and a COM port
                // hint in the UI.
                TelescopeDisconnect(maestro);
                SoundHelper.PlayError();
                Logger.LogUI(SystemText.Error_AscomTelescopeDisconnected);
                Logger.LogUI(SystemText.Error_AscomWrongComPort);
                Logger.LogError(ex);
            }
        }

        /// <summary>
        /// Because the cleanup is in finally, the field is nulled and Disconnected is broadcast
        /// even when there was no provider or Dispose threw.
        /// </summary>
        internal static void TelescopeDisconnect(this Maestro maestro)
        {
            try
            {
                if (maestro.TelescopeProvider == null) return;
                maestro.TelescopeProvider.Dispose();
            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
            }
            finally
            {
                maestro.TelescopeProvider = null;
                MessageBus<TelescopeStateChangedArgs>.Instance.SendMessage(maestro, new TelescopeStateChangedArgs(TelescopeStateEnum.Disconnected));
            }

        }

    }
}
