/*
 * Keeps one process-wide cable provider in a static field. CableInit resolves the named provider
 * through StructureMap, announces progress on the message bus and connects it. CableDisconnect
 * releases it. A null, blank or camera-USB name leaves no provider connected.
 */
using ObbeDex.Basics.Diagnostics;
using ObbeDex.Basics.MessageBus;
using ObbeDex.Common.Localization;
using ObbeDex.Common.MessageBusArgs;
using StructureMap;

namespace ObbeDex.Common.Cable
{
    public class CableShutter
    {
        private static ICableProvider _cable;
        public static ICableProvider Cable
        {
            get { return _cable; }
        }

        public static void CableInit(string cable = null)
        {
            // The current provider is dropped when the requested name resolves to nothing or to a
            // provider with a different DisplayName; a matching one is kept and connected again
            // below.
            if (_cable != null)
            {
                var cableObj = ObjectFactory.TryGetInstance<ICableProvider>(cable);
                if (cableObj == null || !_cable.DisplayName.Equals(cableObj.DisplayName))
                {
                    _cable.Disconnect();
                    _cable = null;
                }
            }

            if (string.IsNullOrWhiteSpace(cable))
                return;

            // Camera USB needs no external cable provider.
            if (cable.Equals(Configurations.CaptureCable.CABLE_CAMERAUSB))
                return;


            if (_cable == null)
            {
                try
                {
                    MessageBus<ProgressChangedArgs>.Instance.SendMessage("CableShutter", new ProgressChangedArgs { Text = SystemText.Progress_BulbCableInit, TimeSpan = "" });
                    _cable = ObjectFactory.GetNamedInstance<ICableProvider>(cable);
                }
                catch (System.Exception ex)
                {
                    // A failed resolve leaves no provider, so Connect below is skipped.
                    _cable = null;
                    Logger.LogError(ex);
                }
            }

            if (_cable != null)
                _cable.Connect();
        }

        public static void CableDisconnect()
        {
            if (_cable == null)
                return;

            try
            {
                _cable.Disconnect();
                // Cleared only after Disconnect returns; if Disconnect throws, the provider stays
                // assigned.
                _cable = null;
            }
            catch (System.Exception e)
            {
                Logger.LogError("Cable.Disconnect error");
                Logger.LogError(e);
            }
        }
    }
}
