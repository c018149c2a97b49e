/*
 * Runs autofocus requests on a thread-pool thread so the message bus sender is not blocked. A
 * request is refused with an exception when the camera or focuser is not connected or a run is
 * already marked in progress. The Liveview action records the focuser position, collects live view
 * frames and averages FWHM and HFD over a 64 by 64 crop at the requested point. The result always
 * reaches the message's callback, as null or the caught exception, and the in-progress flag is
 * cleared before the callback runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using ObbeDex.Basics.MessageBus;
using ObbeDex.Common.Exceptions;
using ObbeDex.Common.Extensions;
using ObbeDex.Common.MessageBusArgs;
using ObbeDex.Common.ProviderInterfaces;
using StructureMap;


namespace ObbeDex.Orchestrator
{



    internal static class MaestroAutoFocusExtentions
    {
        private static readonly object AutoFocusLock = new object();

        internal static void AutoFocusPerformAction(this Maestro maestro, object sender, MessageBusEventArgs<AutoFocusPerformActionArgs> messageBusEventArgs)
        {
            ThreadPool.QueueUserWorkItem(state =>
            {
                Exception msgerr = null;
                bool ownsFlag = false;
                try
                {
                    if (!maestro.IsCameraConnected()) throw new CameraNotFoundException();
                    if (!maestro.IsFocuserConnected()) throw new FocuserNotFoundException();
                    lock (AutoFocusLock)
                    {
                        if (maestro.IsAutoFocusInProgress) throw new AutoFocusAlreadyInProgressException();
                        maestro.IsAutoFocusInProgress = true;
                        ownsFlag = true;
                    }

                    // Only Liveview is handled. Any other action ends in a NotImplementedException
                    // passed to the callback.
                    switch (messageBusEventArgs.Message.Action)
                    {
                        case AutoFocusActionEnum.Liveview:
                            AutoFocusLiveviewProcessor.Instance.Execute(maestro, messageBusEventArgs.Message);
                            break;
                        default:
                            throw new NotImplementedException("AutoFocus exception: " + messageBusEventArgs.Message.Action);
                    }
                }
                catch (Exception ex)
                {
                    msgerr = ex;
                }
                finally
                {
                    if (ownsFlag) maestro.IsAutoFocusInProgress = false;
                    messageBusEventArgs.Message.Callback(msgerr);
                }

            });
        }


        private class AutoFocusLiveviewProcessor : IDisposable
        {

            private Maestro Maestro { get; set; }
            private AutoFocusPerformActionArgs AutoFocusPerformActionArgs { get; set; }


            public void Dispose()
            {

            }

            /// <summary>
            /// Each access creates a new processor, so no state carries over between runs.
            /// </summary>
            public static AutoFocusLiveviewProcessor Instance { get { return new AutoFocusLiveviewProcessor(); } }

            public void Execute(Maestro maestro, AutoFocusPerformActionArgs autofocusargs)
            {
                // Stored so the helper methods can reach the providers and the target point.
                Maestro = maestro;
                AutoFocusPerformActionArgs = autofocusargs;

                int initialposition;
                double initialfwhm;
                double initialhfd;
                GetInitialData(out initialposition, out initialfwhm, out initialhfd);
                return; 
            }

            private void GetInitialData(out int position, out double fwhm, out double hfd)
            {
                position = Maestro.FocuserProvider.Position;
                fwhm = 0;
                hfd = 0;

                // Collect ten liveview images...
                var liveviewList = new List<Byte[]>();

                // Up to ten frames are collected. An abort stops collection early, and null frames
                // are retried after a short wait without being counted.
                while (liveviewList.Count < 10)
                {
                    if (Maestro.Abort) break;
                    var liveview = Maestro.CameraProvider.GetLiveviewStream();
                    if (liveview == null) { Thread.Sleep(100); continue; } // lazy... 
                    liveviewList.Add(liveview);
                }


                double svr_fwhm = 0;
                double svr_hfd = 0;
                foreach (var byteimage in liveviewList)
                {
                    using (var stream = new MemoryStream(byteimage))
                    using (var full = new System.Drawing.Bitmap(stream))
                    using (var crop = full
                        .Crop(new System.Drawing.Size(64, 64), AutoFocusPerformActionArgs.Point, 1))
                    {
                        // New metric providers are resolved for each frame, and both measure the same
                        // crop.
                        var prfwhm = ObjectFactory.GetNamedInstance<IFocusMetricProvider>("ObbeDex.IFocusMetric.FWHM");
                        var prhfd = ObjectFactory.GetNamedInstance<IFocusMetricProvider>("ObbeDex.IFocusMetric.HFD");
                        prfwhm.SetImage(crop);
                        prhfd.SetImage(crop);
                        svr_fwhm += prfwhm.FocusMetric;
                        svr_hfd += prhfd.FocusMetric;
                    }
                }
                // Averages are taken over the frames actually collected. For example, ten frames
                // with an FWHM sum of 25 give 2.5.
                fwhm = svr_fwhm / liveviewList.Count;
                hfd = svr_hfd / liveviewList.Count;

            }

        }
    }

}
