/*
 * Message bus argument that carries a new camera state and an optional camera name. It writes one
 * info log line when it is constructed.
 */
namespace ObbeDex.Common.MessageBusArgs
{
    using ObbeDex.Basics.Diagnostics;
    using ObbeDex.Basics.MessageBus;

	/// <summary>
	/// Message MessageBus event argument for notifying that the camera state has changed
	/// </summary>
    public class CameraStateChangedArgs : MessageBusBaseArgs
	{
		#region Properties
        public CameraStateEnum State { get; private set; }
        public string Name { get; private set; }
        #endregion

        public CameraStateChangedArgs(CameraStateEnum state, string name = "")
        {
            State = state;
            Name = name;
            // An empty or whitespace name gives "Camera state changed: 'state'". Otherwise the
            // name comes first, as in "Camera state changed: name = 'state'".
            Logger.LogInfo(string.IsNullOrWhiteSpace(Name)
                ? string.Format("Camera state changed: '{0}'", state)
                : string.Format("Camera state changed: {0} = '{1}'", name, state)
                );
        }
    }
}
