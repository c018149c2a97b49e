/*
 * Gives string-valued camera properties a fixed buffer Size and two EDSDK helpers that subclasses
 * call from Download and from the Value setter. Uploading trims the text and sends it with
 * EdsSetPropertyData. Downloading asks EdsGetPropertySize first, then reads into an unmanaged
 * buffer of that size and converts it with PtrToStringAnsi. Both helpers store the SDK result in
 * the inherited err field and also return it.
 */
using System;
using System.Runtime.InteropServices;
using ObbeDex.Camera.Canon210.EDSDKLib;
using static ObbeDex.Camera.Canon210.EDSDKLib.EDSDK;
using ObbeDex.Common.MessageBusArgs;
using ObbeDex.Common.Misc;

namespace ObbeDex.Camera.Canon210
{
    public abstract partial class PropertyBaseString : PropertyBase
    {
        #region Constructors & Destructors

        /// <summary>
        /// When no size is given, 32 is used; PropertyFirmware and PropertyOwner rely on this
        /// default.
        /// </summary>
        public PropertyBaseString(CameraModel cameramodel, CameraPropertyEnum name, bool isreadonly)
            : this(cameramodel, name, isreadonly, 32)
        {
        }

        public PropertyBaseString(CameraModel cameramodel, CameraPropertyEnum name, bool isreadonly, int size)
            : base(cameramodel, name, isreadonly)
        {
            Size = size;
        }

        #endregion

        #region Protected Properties

        public int Size { get; private set; }

        protected UInt32 UploadPropertyValueToCamera(uint propertyid, int param, string value)
        {
            // Keeps at most Size - 1 characters, one fewer than the byte count passed to the SDK.
            // With Size 32, a 40-character string is cut to its first 31. A null value throws here
            // before any SDK call.
            if (value.Length > Size - 1)
                value = value.Substring(0, Size - 1);

            err = CameraModel.Controller.RunAndThrow(() =>
                                                     EDSDK.EdsSetPropertyData(CameraModel.Controller.CameraRef,
                                                                              propertyid, param, Size, value),
                                                     "EDSDK.EdsSetPropertyData(cameraRef, " + FormatProperty(propertyid)
                                                     + ", " + param + ", " + FormatPropertySize(Size) + ", " + value + ")");

            return err;
        }

        protected UInt32 DownloadPropertyValueFromCamera(uint propertyid, int param, out string value)
        {
            // Callers get an empty string, not null, whenever either SDK call fails.
            value = string.Empty;

            var edsDataType = EdsDataType.Unknown;
            int size = 0;
            err = CameraModel.Controller.Run(() => EDSDK.EdsGetPropertySize(CameraModel.Controller.CameraRef, propertyid,
                                                                             param, out edsDataType, out size), false);

            // A failed size query skips allocation, so nothing needs freeing on that path.
            if (err == 0)
            {
                var buff = Marshal.AllocHGlobal(size);
                err = CameraModel.Controller.RunAndLog(() =>
                                                      EDSDK.EdsGetPropertyData(CameraModel.Controller.CameraRef,
                                                                               propertyid, param, size, buff),
                                                      "EDSDK.EdsGetPropertyData(CameraRef, " + FormatProperty(propertyid)
                                                      + ", " + param + ", " + FormatPropertySize(size) + ", intPtr)");

                if (err == 0)
                    value = Marshal.PtrToStringAnsi(buff);

                // Freed whether or not the data read returned zero.
                Marshal.FreeHGlobal(buff);
            }

            return err;
        }

        #endregion
    }
}
