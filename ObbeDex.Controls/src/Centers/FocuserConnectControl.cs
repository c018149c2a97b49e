/*
 * The focuser's connect row (AscomDeviceConnectControl): it sends focuser requests, saves the
 * focuser driver name, and follows the Connected and Disconnected focuser state replies.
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
    /// Ties the shared connect row to the focuser: requests go out as FocuserPerformActionArgs,
    /// state replies come in as FocuserStateChangedArgs, and the driver name is kept in the focuser
    /// configuration setting. A Chosen reply goes through the base's ShowChosen, which saves the
    /// name here and then sends Connect.
    /// </summary>
    public class FocuserConnectControl : AscomDeviceConnectControl
    {
        #region Constructors

        public FocuserConnectControl()
            : base(Configurations.AscomFocuserDriverName.Value, Resources.LensFar1)
        {
            // The bus instance is shared, so this handler stays attached until Dispose removes it.
            MessageBus<FocuserStateChangedArgs>.Instance.MessageRecieved += FocuserStateChangedOnMessageRecieved;
        }
        #endregion

        #region Methods

        private void FocuserStateChangedOnMessageRecieved(object sender, MessageBusEventArgs<FocuserStateChangedArgs> messageBusEventArgs)
        {
            ShowState(() =>
            {
                // States other than the three listed change nothing, so the button keeps its last
                // checked state.
                switch (messageBusEventArgs.Message.State)
                {
                    case FocuserStateEnum.Chosen:
                        ShowChosen(messageBusEventArgs.Message.DriverName);
                        break;
                    case FocuserStateEnum.Connected:
                        ShowConnected(true);
                        break;
                    case FocuserStateEnum.Disconnected:
                        ShowConnected(false);
                        break;
                }
            });
        }

        protected override void SaveDriverName(string driverName)
        {
            Configurations.AscomFocuserDriverName.Value = driverName;
        }

        protected override void SendChoose(string driverName)
        {
            // The driver name may be blank here when the connect button is clicked before any
            // choice.
            MessageBus<FocuserPerformActionArgs>.Instance.SendMessage(this, new FocuserPerformActionArgs(FocuserActionEnum.Choose, driverName));
        }

        protected override void SendConnect(bool connect, string driverName)
        {
            MessageBus<FocuserPerformActionArgs>.Instance.SendMessage(this, new FocuserPerformActionArgs(connect ? FocuserActionEnum.Connect : FocuserActionEnum.Disconnect, driverName));
        }

        protected override void Dispose(bool disposing)
        {
            // Removed before base disposal so no late reply reaches the disposed control.
            MessageBus<FocuserStateChangedArgs>.Instance.MessageRecieved -= FocuserStateChangedOnMessageRecieved;
            base.Dispose(disposing);
        }
        #endregion
    }
}
