/*
 * Contract every camera provider implements. It covers initialization, driver choice, connection,
 * feature support queries, property reads as text, value lists or images, and the liveview stream
 * as raw bytes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using ObbeDex.Common.MessageBusArgs;

namespace ObbeDex.Common.ProviderInterfaces
{
    public interface ICameraProvider : IDisposable
    {
        string Provider { get; }

        void InitializeController(bool on = true, bool silent = false);

        string Choose(string drivername);

        void Connect(string device);

        void Disconnect();
        bool IsConnected();

        /// <summary>
        /// Lets callers check a CameraIsSupportEnum feature before relying on it.
        /// </summary>
        bool IsSupport(CameraIsSupportEnum function);

        string PropertyGet(CameraPropertyEnum property);

        List<string> PropertyGetValues(CameraPropertyEnum property);

        Bitmap PropertyGetImage(CameraPropertyEnum property);

        byte[] GetLiveviewStream();
    }
}
