namespace ObbeDex.Common.MessageBusArgs
{
    using ObbeDex.Basics.MessageBus;

	/// <summary>
	/// Message MessageBus event argument for notifying that a control center activation has changed
	/// </summary>
    public class ControlCentersActivatedChangedArgs : MessageBusBaseArgs
	{
		#region Properties
        public ControlCentersVisibeEnum Center { get; private set; }
        public bool IsActivated { get; private set; }
        #endregion

        public ControlCentersActivatedChangedArgs(ControlCentersVisibeEnum center, bool isactivated)
        {
            // One message per center; each change to a center's activation sends its own message.
            Center = center;
            IsActivated = isactivated;
        }
    }
}
