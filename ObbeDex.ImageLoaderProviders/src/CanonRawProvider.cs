using System;
using System.Collections.Generic;
using System.IO;
using ObbeDex.Basics.Diagnostics;
using ObbeDex.Common.Exceptions;
using ObbeDex.Common.ProviderInterfaces;
using System.Drawing;
using System.Threading;
using ObbeDex.Camera.Canon210.EDSDKLib;
using System.Drawing.Imaging;
using System.EnterpriseServices;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ObbeDex.ImageLoaderProviders
{
    public class CanonRawProvider : IImageLoaderProvider
    {
        List<string> IImageLoaderProvider.Extensions => Extensions;

        public static List<string> Extensions {get { return new List<string> {".CR2",".CRW"};}}

        public Bitmap Load(string fullname)
        {
            if (string.IsNullOrWhiteSpace(fullname)) { return null; }
            if (!File.Exists(fullname)) { return null; }
            Bitmap result = null;
            FileInfo fileinfo = new FileInfo(fullname);
            try
            {

                if (Extensions.Contains(fileinfo.Extension.ToUpperInvariant()))
                {
                    using (CameraController cameraController = new CameraController())
                    {
                        result = cameraController.LoadImage(fileinfo.FullName);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
            }
            return result;
        }

        /// <summary>
        /// This is shared across all controllers and guarded by _initializeLocker, so the SDK is
        /// initialized at most once per process.
        /// </summary>
        private static bool IsInitialized { get; set; }

        private static readonly object _initializeLocker=new object();

        [Synchronization(SynchronizationOption.Required)]
        public class CameraController : ContextBoundObject, IDisposable
        {
            readonly object _cameraLockDork = new object();

            #region Control Exception and Converter to ObbeDex.Common.Exceptions
            /// <summary>
            /// This re-invokes the call every 333 ms while the SDK reports busy, for up to 15 s by
            /// default. On timeout it returns the last busy code rather than throwing.
            /// </summary>
            private uint RunBusy(Func<uint> function, int milliseconds = 15000)
            {
                uint resultBusy;
                lock (_cameraLockDork)
                {
                    resultBusy = 0;
                    var tries = 0;
                    var time = DateTime.Now.AddMilliseconds(milliseconds);
                    while (DateTime.Now <= time)
                    {
                        tries++;
                        resultBusy = function();
                        if (EDSDK.EDS_ERR_DEVICE_BUSY != resultBusy) { break; }
                        Logger.LogDebug(string.Format("BUSY try {0}", tries));
                        Thread.Sleep(333);
                    }
                }
                return resultBusy;
            }

            /// <summary>
            /// A failing code is only logged and returned, so a later step may still run after an
            /// earlier one failed.
            /// </summary>
            private uint RunAndLog(Func<uint> function, string info)
            {
                uint resultAction;
                lock (_cameraLockDork)
                {
                    Logger.LogInfo(string.Format("Running (log): {0}", info));
                    resultAction = RunBusy(function);

                    if (resultAction == EDSDK.EDS_ERR_OK)
                    {
                        Logger.LogInfo(string.Format("Success: {0}", info));
                    }
                    else if (resultAction == (uint) ErrorCodeENUM.EDS_ERR_OBJECT_NOTREADY)
                    {

                        Logger.LogInfo(string.Format("WARNING {0} : {1} ", (ErrorCodeENUM) resultAction, info));
                        Thread.Sleep(10);
                    }
                    else
                    {
                        Logger.LogInfo(string.Format("WARNING {0} : {1} ", (ErrorCodeENUM)resultAction, info));
                    }
                }
                return resultAction;
            }

            /// <summary>
            /// Any code other than OK is converted to an exception; the return statement is reached
            /// only on success.
            /// </summary>
            private uint RunAndThrow(Func<uint> function, string info)
            {
                uint resultAction;
                lock (_cameraLockDork)
                {
                    try
                    {
                        Logger.LogInfo(string.Format("Running (throw): {0}", info));
                        resultAction = RunBusy(function);

                        if (resultAction == EDSDK.EDS_ERR_OK)
                        {
                            Logger.LogInfo(string.Format("Success: {0}", info));
                        }
                        else if (resultAction == (uint)ErrorCodeENUM.EDS_ERR_TAKE_PICTURE_AF_NG)
                        {
                            throw new CameraNotAbleToFocusException();
                        }
                        else if (resultAction.Equals(0xAD19U))
                        {
                            throw new CameraCaptureException(resultAction);
                        }
                        else
                        {
                            throw new Exception(string.Format("ERROR {0} : {1} ", (ErrorCodeENUM)resultAction, info));
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.LogError(ex);
                        throw;
                    }
                }
                return resultAction;

            }
            #endregion

            /// <summary>
            /// Initialization runs under the static lock, and IsInitialized is set only after
            /// EdsInitializeSDK succeeds, so a failed attempt is retried by the next controller.
            /// </summary>
            public CameraController()
            {
                lock(_initializeLocker)
                {
                    if (!IsInitialized)
                    {
                        RunAndThrow(EDSDK.EdsInitializeSDK, "EDSDK.EdsInitializeSDK(ImageLoaderProviders.CanonRawProvider)");
                        IsInitialized = true;
                    }
                }
            }

            public void Dispose()
            {
            }

            public Bitmap LoadImage(string fullpath)
            {
                DateTime now = DateTime.Now;
                FileInfo fileinfo = new FileInfo(fullpath);
                Logger.LogDebug(string.Format("Loading image '{0}'...", fileinfo.Name));
                IntPtr imgStrm = IntPtr.Zero;
                IntPtr imgRef = IntPtr.Zero;
                IntPtr stream = IntPtr.Zero;
                IntPtr streamPointer = IntPtr.Zero;
                EDSDK.EdsImageInfo imageInfo = new EDSDK.EdsImageInfo();
                EDSDK.EdsImageSource imageSource = EDSDK.EdsImageSource.Preview;
                // These 1x1 placeholders make sure the Dispose in finally and the return never see
                // null.
                Bitmap result = new Bitmap(1,1);
                Bitmap converted = new Bitmap(1, 1);
                try
                {
                    EDSDK.EdsSize outputSize;
                    RunAndLog(() =>
                        EDSDK.EdsCreateFileStream(fileinfo.FullName,
                        EDSDK.EdsFileCreateDisposition.OpenExisting,
                        EDSDK.EdsAccess.Read, out imgStrm)
                        , "EDSDK.EdsCreateFileStream(inFileName, EDSDK.EdsFileCreateDisposition.OpenExisting, " +
                          "EDSDK.EdsAccess.Read, out img_strm)");

                    RunAndLog(() => EDSDK.EdsCreateImageRef(imgStrm, out imgRef),
                        "EDSDK.EdsCreateImageRef(img_strm, out img_ref)");
                    RunAndLog(() => EDSDK.EdsGetImageInfo(imgRef, imageSource, out imageInfo),
                        "EDSDK.EdsGetImageInfo(img_ref, imageSource, out imageInfo)");

                    outputSize.height = imageInfo.EffectiveRect.height;
                    outputSize.width = imageInfo.EffectiveRect.width;
                    // Wide images are requested at exactly 3600x2400 regardless of their aspect
                    // ratio; narrower ones keep their effective size.
                    if ((long)outputSize.width > 3600)
                    {
                        outputSize.height = 2400;
                        outputSize.width = 3600;
                    }

                    // The byte count is components times height times width, for example 3 * 2400
                    // * 3600 = 25,920,000.
                    uint bufferSize = (uint)((long)imageInfo.NumOfComponents * (long)outputSize.height *
                        (long)outputSize.width);

                    EDSDK.EdsTargetImageType bitmapImageType = EDSDK.EdsTargetImageType.RGB;

                    // Each row is padded up to a multiple of 4 bytes, as GDI+ requires. For a
                    // width of 1001, 3003 + 3 = 3006, and masking off the low bits gives 3004.
                    int stride = outputSize.width * 3 + 3 & ~3;
                    // The SDK writes packed rows; the buffer has room for the padded ones.
                    byte[] buffer = new byte[(long)stride * outputSize.height];

                    RunAndLog(() =>
                        EDSDK.EdsCreateMemoryStreamFromPointer(buffer, bufferSize, out stream),
                        "EDSDK.EdsCreateMemoryStreamFromPointer(buffPtr, bufferSize, out stream)");

                    RunAndLog(() =>
                                          EDSDK.EdsGetImage(imgRef,
                                          imageSource,
                                          bitmapImageType,
                                          imageInfo.EffectiveRect,
                                          outputSize,
                                          stream),
                                          "EDSDK.EdsGetImage("+
                                          "img_ref, " +
                                          "imageSource, "+
                                          "bitmapImageType, "+
                                          "imageInfo.EffectiveRect, "+
                                          "outputSize, "+
                                          "stream)");
                    // When the width is divisible by 4, width * 3 is already 4-aligned and rows
                    // need no padding, so the buffer is swapped in one pass.
                    if (outputSize.width % 4 == 0)
                    {
                        byte bytes;

                        for (int index1 = 0; index1 < (long)bufferSize; index1 += 3)
                        {
                            bytes = buffer[index1];
                            // The SDK writes RGB, but Format24bppRgb stores bytes in BGR order, so
                            // the first and third bytes of each pixel are exchanged.
                            buffer[index1] = buffer[index1 + 2];
                            buffer[index1 + 2] = bytes;
                        }
                    }
                    else
                    {
                        byte bytes;
                        // Rows are walked from last to first because each padded row lands at or
                        // after its packed position. Copying top-down would overwrite rows that
                        // have not been moved yet.
                        for (int index = outputSize.height - 1; index > -1; --index)
                        {
                            int index1 = outputSize.width * 3 * index;
                            int index2 = (int)stride* index;
                            Array.Copy(buffer, index1, buffer, index2, outputSize.width * 3);
                            for (int index3 = index2; index3 < index2 + outputSize.width * 3; index3 += 3)
                            {
                                bytes = buffer[index3];
                                buffer[index3] = buffer[index3 + 2];
                                buffer[index3 + 2] = bytes;
                            }
                        }
                    }

                    RunAndLog(() => EDSDK.EdsGetPointer(stream, out streamPointer),
                            "EDSDK.EdsGetPointer(stream, out streamPointer)");

                    RunAndLog(() =>
                        EDSDK.EdsRelease(stream),
                            "EDSDK.EdsRelease(stream)");

                    RunAndLog(() => EDSDK.EdsRelease(imgRef),
                        "EDSDK.EdsRelease(img_ref)");
                    RunAndLog(() => EDSDK.EdsRelease(imgStrm),
                        "EDSDK.EdsRelease(img_strm)");
                    imgStrm = imgRef = stream = IntPtr.Zero;

                    // The rows are copied into a bitmap of its own (one wrapping the buffer memory
                    // draws as transparent black under Mono); converted is drawn from it before
                    // result is disposed in finally.
                    result = new Bitmap(outputSize.width, outputSize.height, PixelFormat.Format24bppRgb);
                    BitmapData bits = result.LockBits(new Rectangle(Point.Empty, result.Size), ImageLockMode.WriteOnly, PixelFormat.Format24bppRgb);
                    Marshal.Copy(buffer, 0, bits.Scan0, stride * outputSize.height);
                    result.UnlockBits(bits);

                    Size converterResolution = result.Size;
                    if (converterResolution.Height>2596)
                    {
                        // Images taller than 2596 are resized to exactly 3894x2596 (a 3:2 ratio);
                        // smaller images keep their size.
                        converterResolution = new Size(Convert.ToInt32(3894.0), 2596);
                    }
                    converted = new Bitmap(result, converterResolution);
                    buffer = null;
                }
                catch (Exception ex)
                {
                    Logger.LogError("Canon.CameraController.LoadRawImageFile()");
                    Logger.LogError(ex);
                    throw new CameraNotAbleToLoadImageException(ex);
                }
                finally
                {
                    // Releases what a failure left open; the try block zeroes the handles it has
                    // released, so none is released twice. Failures are only logged, not thrown.
                    if (stream != IntPtr.Zero) RunAndLog(() =>
                        EDSDK.EdsRelease(stream),
                            "EDSDK.EdsRelease(stream)");

                    if (imgRef != IntPtr.Zero) RunAndLog(() => EDSDK.EdsRelease(imgRef),
                        "EDSDK.EdsRelease(img_ref)");
                    if (imgStrm != IntPtr.Zero) RunAndLog(() => EDSDK.EdsRelease(imgStrm),
                        "EDSDK.EdsRelease(img_strm)");

                    imgStrm = IntPtr.Zero;
                    imgRef = IntPtr.Zero;
                    stream = IntPtr.Zero;
                    streamPointer = IntPtr.Zero;
                    
                    // Only the wrapper is disposed here; converted owns its own pixels and is
                    // returned to the caller.
                    result.Dispose();
                    Logger.LogInfo("Read RAW Image/Bitmap: END");
                }

                Logger.LogDebug("TOTAL .CR2 LOAD TIME ms = " + DateTime.Now.Subtract(now).TotalMilliseconds);
                return converted;
            }
        }
    }
}
