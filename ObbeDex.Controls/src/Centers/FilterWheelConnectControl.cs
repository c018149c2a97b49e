/*
 * The filter wheel's connect row (AscomDeviceConnectControl): it sends filter wheel requests, saves
 * the filter wheel driver name, and follows its state replies: Connected checks the connect button;
 * Disconnected and Unchosen (sent when the wheel is let go) uncheck it.
 */
#region Imports
using ObbeDex.Basics.MessageBus;
using ObbeDex.Common.MessageBusArgs;
using ObbeDex.Controls.Properties;
using Configurations = ObbeDex.Common.Configurations;
#endregion

namespace ObbeDex.Controls.Centers
{
    /// <summary>
    /// Ties the shared connect row to the filter wheel: requests go out as
    /// FilterWheelPerformActionArgs, state replies come in as FilterWheelStateChangedArgs, and the
    /// driver name lives in the filter wheel configuration setting. A Chosen reply passes through
    /// the base's ShowChosen, which calls back into SaveDriverName and then SendConnect here, so
    /// picking a driver leads straight to a connect request. The bus subscription made in the
    /// constructor is removed in Dispose.
    /// </summary>
    public class FilterWheelConnectControl : AscomDeviceConnectControl
    {
        #region Constructors

        /// <summary>
        /// The saved driver name is read once here; afterwards the shown driver changes only
        /// through a Chosen reply.
        /// </summary>
        public FilterWheelConnectControl()
            : base(Configurations.AscomFilterWheelDriverName.Value, Resources.FilterWheel128)
        {
            MessageBus<FilterWheelStateChangedArgs>.Instance.MessageRecieved += FilterWheelStateChangedOnMessageRecieved;
        }
        #endregion

        #region Methods

        private void FilterWheelStateChangedOnMessageRecieved(object sender, MessageBusEventArgs<FilterWheelStateChangedArgs> messageBusEventArgs)
        {
            // Replies may arrive off the UI thread; ShowState moves the switch onto it and drops
            // the reply once the control is disposed.
            ShowState(() =>
            {
                // Any state not listed falls through and leaves the button as it is.
                switch (messageBusEventArgs.Message.State)
                {
                    case FilterWheelStateEnum.Chosen:
                        ShowChosen(messageBusEventArgs.Message.DriverName);
                        break;
                    case FilterWheelStateEnum.Connected:
                        ShowConnected(true);
                        break;
                    case FilterWheelStateEnum.Disconnected:
                    // Only the button is unchecked; the driver name stays, so the next connect
                    // click reuses it.
                    case FilterWheelStateEnum.Unchosen:
                        ShowConnected(false);
                        break;
                }
            });
        }

        protected override void SaveDriverName(string driverName)
        {
            Configurations.AscomFilterWheelDriverName.Value = driverName;
        }

        protected override void SendChoose(string driverName)
        {
            MessageBus<FilterWheelPerformActionArgs>.Instance.SendMessage(this, new FilterWheelPerformActionArgs(FilterWheelActionEnum.Choose, driverName));
        }

        protected override void SendConnect(bool connect, string driverName)
        {
            // A checked button sends Connect, an unchecked one Disconnect, both with the current
            // driver name.
            MessageBus<FilterWheelPerformActionArgs>.Instance.SendMessage(this, new FilterWheelPerformActionArgs(connect ? FilterWheelActionEnum.Connect : FilterWheelActionEnum.Disconnect, driverName));
        }

        protected override void Dispose(bool disposing)
        {
            // Unsubscribing first keeps the shared bus from calling into a control that is being
            // torn down.
            MessageBus<FilterWheelStateChangedArgs>.Instance.MessageRecieved -= FilterWheelStateChangedOnMessageRecieved;
            base.Dispose(disposing);
        }
        #endregion
    }
}
