using System;
using System.Collections.Generic;
using System.Linq.Expressions;

using ObbeDex.Basics.Diagnostics;
using ObbeDex.Basics.MessageBus;
using ObbeDex.Common.Configurations;
using ObbeDex.Common.Exceptions;
using ObbeDex.Common.Extensions;
using ObbeDex.Common.Helpers;
using ObbeDex.Common.Localization;
using ObbeDex.Common.MessageBusArgs;
using ObbeDex.Common.ProviderInterfaces;
using StructureMap;

namespace ObbeDex.Orchestrator
{
    /// <summary>
    /// Maestro CameraDslrExtension
    /// </summary>
    internal static class MaestroCameraDslrExtension
    {
        /// <summary>
        /// Map PropertyValues on the start when connected, update as propertysets were performed
        /// </summary>
        private static readonly List<KeyValuePair<CameraPropertyEnum, string>> CameraPropertyCache = new List<KeyValuePair<CameraPropertyEnum,string>>();

        /// <summary>
        /// Convert CameraPropertyEnum to a list collection
        /// </summary>
        private static List<KeyValuePair<CameraPropertyEnum, string>> _propertyEnumList;

        /// <summary>
        /// Convert CameraIsSupportEnum to a list collection
        /// </summary>
        private static List<KeyValuePair<CameraIsSupportEnum, string>> _issupportEnumList;


        /// <summary>
        /// Gate for CameraFirePropertyValues: set after a good connect and cleared first in every
        /// disconnect.
        /// </summary>
        private static bool UpdateAliveProperties { get; set; }


        /// <summary>
        /// Initialize instance
        /// </summary>
        /// <returns></returns>
        private static bool CameraInitializeInstance(this Maestro maestro)
        {
            if (maestro.CameraProvider != null)
                return true;
            maestro.CameraProvider = ObjectFactory.GetNamedInstance<ICameraProvider>(SystemCameraController.Value);
            if (maestro.CameraProvider != null)
            {
                maestro.CameraProvider.InitializeController();
                return true;
            }
            SoundHelper.PlayError();
            Logger.LogUI(SystemText.Error_AscomNotInstalled);
            MessageBus<CameraStateChangedArgs>.Instance.SendMessage(maestro, new CameraStateChangedArgs(CameraStateEnum.Disconnected));
            return false;

        }

        /// <summary>
        /// Choosing always starts from a disconnected state, then connects at once to the chosen
        /// driver id.
        /// </summary>
        private static void CameraChoose(this Maestro maestro, string drivername)
        {
            try
            {
                CameraDisconnect(maestro);
                if (!CameraInitializeInstance(maestro))
                    return;

                string driverid = maestro.CameraProvider.Choose(drivername.Trim());
                if (string.IsNullOrWhiteSpace(driverid))
                    return;
                // postchoose true skips the second disconnect, which would otherwise throw away
                // the provider just used by the chooser.
                CameraConnect(maestro, driverid, true);

            }
            catch (Exception ex)
            {
                MessageBus<CameraStateChangedArgs>.Instance.SendMessage(maestro, new CameraStateChangedArgs(CameraStateEnum.Disconnected));
                Logger.LogError(ex);
            }

        }

        /// <summary>
        /// Unless called right after choose, it clears the old connection and the property cache
        /// before initializing.
        /// </summary>
        private static void CameraConnect(this Maestro maestro, string drivername, bool postchoose = false)
        {
            try
            {
                if (!postchoose)
                {
                    CameraDisconnect(maestro);
                    CameraPropertyCache.Clear();
                    if (!CameraInitializeInstance(maestro))
                        return;
                }

                maestro.CameraProvider.Connect(drivername);
                // Connect can return without throwing yet leave the camera unconnected, so this
                // check moves it to the failure path.
                if (!maestro.CameraProvider.IsConnected())
                {
                    throw new Exception("Unable to connect Camera (" + drivername + ")");
                }
                // Connected is sent before the property values so the UI knows the camera state
                // before values arrive.
                MessageBus<CameraStateChangedArgs>.Instance.SendMessage(maestro, new CameraStateChangedArgs(CameraStateEnum.Connected, maestro.CameraProvider.PropertyGet(CameraPropertyEnum.CameraName)));
                // Alive updates start only after a good connect; UpdateAliveProperties also lets
                // CameraFirePropertyValues run, so it is set before the first values are fired.
                UpdateAliveProperties = true;
                CameraFirePropertyValues(maestro);

                maestro.AlivePropertiesUpdateTimer.Enabled = true;


            }
            catch(EOSUtilityRunningException eosex)
            {
                MessageBus<CameraStateChangedArgs>.Instance.SendMessage(maestro, new CameraStateChangedArgs(CameraStateEnum.Disconnected));
                Logger.LogUI(eosex.Message);
                Logger.LogError(eosex);
            }
            catch(Exception ex)
            {
                MessageBus<CameraStateChangedArgs>.Instance.SendMessage(maestro, new CameraStateChangedArgs(CameraStateEnum.Disconnected));
                Logger.LogError(ex);
            }
        }


        /// <summary>
        /// The provider is disposed and cleared only when forced or when the SDK selector setting
        /// is on; otherwise it is kept for reuse on the next connect.
        /// </summary>
        internal static void CameraDisconnect(this Maestro maestro, bool forcedispose = false)
        {
            // Cleared before the null check so alive updates stop even when no provider exists.
            UpdateAliveProperties = false;
            if (maestro.CameraProvider == null) return;

            maestro.CameraProvider.Disconnect();
            if (SystemAskCameraSdkSelector.Value || forcedispose)
            {
                maestro.CameraProvider.Dispose();
                maestro.CameraProvider = null;
            }
            MessageBus<CameraStateChangedArgs>.Instance.SendMessage(maestro, new CameraStateChangedArgs(CameraStateEnum.Disconnected));
            

        }


        /// <summary>
        /// Property update requested from UI
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="messageBusEventArgs"></param>
        internal static void CameraPropertySet(this Maestro maestro, object sender, MessageBusEventArgs<CameraPropertySetArgs> messageBusEventArgs)
        {
            // Ignored when no camera provider exists.
            if (maestro.CameraProvider == null) return;

            switch (messageBusEventArgs.Message.Property)
            {
                case CameraPropertyEnum.Namex:
                    break;

                case CameraPropertyEnum.ImageProcessingDarkframeFolderPicker:
                    break;


            }

        }

        /// <summary>
        /// UI action performed 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="messageBusEventArgs"></param>
        internal static void CameraPerformAction(this Maestro maestro,object sender, MessageBusEventArgs<CameraPerformActionArgs> messageBusEventArgs)
        {
            try
            {
                switch (messageBusEventArgs.Message.Action)
                {
                    // NewInstance only creates the provider without connecting; DisposeInstance
                    // forces the provider to be released.
                    case CameraActionEnum.NewInstance:
                        CameraInitializeInstance(maestro);
                        break;

                    case CameraActionEnum.DisposeInstance:
                        CameraDisconnect(maestro, true);
                        break;

                    case CameraActionEnum.Choose:
                        // A null parameter becomes an empty string so Trim and Connect never get
                        // null.
                        CameraChoose(maestro, messageBusEventArgs.Message.Param ?? "");
                        break;

                    case CameraActionEnum.Connect:
                        CameraConnect(maestro, messageBusEventArgs.Message.Param ?? "");
                        break;

                    case CameraActionEnum.Disconnect:
                        CameraDisconnect(maestro);
                        break;

                    case CameraActionEnum.PropertyValuesFire:
                        CameraFirePropertyValues(maestro);
                        break;


                }
            }
            catch (Exception ex)
            {
                // Any failure in an action is logged here, so one bad request does not stop the
                // bus.
                Logger.LogError(ex);
            }

        }

        /// <summary>
        /// Built the first time it is asked for and cached afterwards; this is not thread-safe, so
        /// two threads calling at once may each build the list.
        /// </summary>
        private static List<KeyValuePair<CameraPropertyEnum, string>> GetPropertyEnumList()
        {
            return _propertyEnumList ?? (_propertyEnumList = EnumHelper.ConvertEnumToKvpList<CameraPropertyEnum>());
        }
        
        private static List<KeyValuePair<CameraIsSupportEnum, string> >GetIsSupportList()
        {
            return _issupportEnumList ?? (_issupportEnumList = EnumHelper.ConvertEnumToKvpList<CameraIsSupportEnum>());
        }

        /// <summary>
        /// Notify properties to update UI
        /// </summary>
        /// <param name="alivepropertiesonly">Fire only properties that are enabled to fire</param>
        internal static void CameraFirePropertyValues(this Maestro maestro, bool alivepropertiesonly = false)
        {
            try
            {
                if (!UpdateAliveProperties)
                    return;

                if (maestro.CameraProvider == null)
                    return;

                if (!maestro.CameraProvider.IsConnected())
                    return;

                var properties = maestro.CameraProvider;

            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
            }

        }

    }
}
