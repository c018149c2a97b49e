/*
 * Processes planetary capture folders one at a time on a single background worker. Each folder is
 * encoded into an AVI, or its JPGs are copied when encoding is skipped, and the results land in a
 * PLANETARY folder. EnQueue adds work under a lock, broadcasts the queue count and starts the
 * worker on first use. The worker polls once a second, peeks the head item, processes it, and only
 * then dequeues it. The queue count therefore includes the item in progress. ProcessAvi blocks the
 * worker until the pool-thread work for that item has finished.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

using ObbeDex.Basics.Diagnostics;
using ObbeDex.Basics.MessageBus;
using ObbeDex.Common.Configurations;
using ObbeDex.Common.Extensions;
using ObbeDex.Common.Helpers;
using ObbeDex.Common.Localization;
using ObbeDex.Common.MessageBusArgs;
using ObbeDex.Common.ProviderInterfaces;
using ObbeDex.Common.Video;
using StructureMap;

namespace ObbeDex.Orchestrator.Processors
{
    internal class PlanetaryAviEncoderProcessor
    {
        private static readonly Queue<PlanetaryAviEncoderProcessorArgs> AviQueue = new Queue<PlanetaryAviEncoderProcessorArgs>();
        /// <summary>
        /// Set true by the first EnQueue and never reset here, so a single worker thread is started
        /// for the life of the process.
        /// </summary>
        private static bool _isQueueRunning;

        internal static void EnQueue(PlanetaryAviEncoderProcessorArgs process)
        {
            int queued;
            bool running;
            // The count and the running flag are read and updated under the same lock, so only one
            // caller can see running as false and start the worker.
            lock (AviQueue)
            {
                AviQueue.Enqueue(process);
                queued = AviQueue.Count;
                running = _isQueueRunning;
                _isQueueRunning = true;
            }
            // The count includes the new item. For example, enqueueing into an empty queue reports
            // 1.
            MessageBus<PlanetaryAviEncoderQueueCountChangedArgs>.Instance.SendMessage(null, new PlanetaryAviEncoderQueueCountChangedArgs(queued));
            if (running)
                return;
            (new Thread(delegate()
            {
                // The thread runs at lowest priority. As a background thread, it does not keep the
                // process alive at shutdown.
                Thread.CurrentThread.Name = "PlanetaryAviEncoderProcessor";
                Thread.CurrentThread.Priority = ThreadPriority.Lowest;
                Thread.CurrentThread.IsBackground = true;
                Logger.LogInfo("PlanetaryAviEncoderProcessor");
                while (true)
                {
                    // The item stays in the queue while it is processed, so counts reported by
                    // EnQueue during processing include it.
                    if (AviQueue.Count > 0)
                    {
                        try
                        {
                            PlanetaryAviEncoderProcessorArgs next;
                            lock (AviQueue)
                                next = AviQueue.Peek();
                            ProcessAvi(next);
                        }
                        catch (Exception ex)
                        {
                            Logger.LogError(ex);
                        }
                        finally
                        {
                            int remaining;
                            lock (AviQueue)
                            {
                                // Dequeuing in finally removes the item even when processing
                                // threw, so a failed folder is not retried. For example, with 2
                                // queued, finishing the first reports 1.
                                AviQueue.Dequeue();
                                remaining = AviQueue.Count;
                            }
                            MessageBus<PlanetaryAviEncoderQueueCountChangedArgs>.Instance.SendMessage(null, new PlanetaryAviEncoderQueueCountChangedArgs(remaining));
                        }

                    }
                    // The worker sleeps one second after every iteration, including right after
                    // finishing an item.
                    Thread.Sleep(1000);

                }
            })).Start();

        }


        /// <summary>
        /// Returns at once for a null item or a missing source folder. Otherwise it runs the work
        /// on a pool thread and polls imdone every 100 ms, so the calling worker handles exactly
        /// one folder at a time.
        /// </summary>
        private static void ProcessAvi(PlanetaryAviEncoderProcessorArgs item)
        {
            if (item == null) return;
            if (!Directory.Exists(item.SourceFolder)) return;

            var imdone = false;
            ThreadPool.QueueUserWorkItem(state =>
            {
                var fi = new DirectoryInfo(item.SourceFolder);
                // Pool threads are reused, and a thread's name can be assigned only once, so the
                // name is set only when none exists.
                if (Thread.CurrentThread.Name == null)
                    Thread.CurrentThread.Name = "AviEncoder " + fi.Name;
                Thread.CurrentThread.Priority = ThreadPriority.Lowest;

                try
                {

                    // When encoding is skipped, the source folder is copied to a subfolder of
                    // TargetFolder with the same name, on a separate pool thread.
                    if (PlanetarySkipAviEncoding.Value)
                    {
                        var donecopying = false;
                        ThreadPool.QueueUserWorkItem(state2 =>
                        {
                            try
                            {
                                FileHelper.TryCopyFolder(item.SourceFolder, Path.Combine(TargetFolder, fi.Name), 45);
                                Logger.LogUI(SystemText.Format_Downloaded.SafeFormat(fi.Name + @".jpg(s)"));
                            }
                            catch (Exception ex)
                            {
                                Logger.LogError(ex);
                            }
                            finally
                            {
                                donecopying = true;
                            }

                        });
                        // imdone is set only after this wait returns, so the queue stays blocked
                        // while the copy is pending.
                        Thread.CurrentThread.Sleep(60000, () => donecopying);
                        return;
                    }

                    // The encoder is run on the folder path. The AVI is then expected beside the
                    // folder with ".avi" appended: for example, C:\cap\Jupiter_01 becomes
                    // C:\cap\Jupiter_01.avi, which is moved into TargetFolder.
                    VideoHelper.GetEncoder().Execute(fi.FullName, item.FramesPerSecond);

                    var copy = false;
                    ThreadPool.QueueUserWorkItem(state2 =>
                    {
                        try
                        {
                            string reason;
                            FileHelper.TryMove(fi.FullName + ".avi", TargetFolder, 15, out reason);

                            // After the move, the JPG frames are either copied into TargetFolder
                            // under the folder's name or the source folder is deleted, depending
                            // on CapturePlanetarySaveJpgs.
                            if (CapturePlanetarySaveJpgs.Value)
                                FileHelper.TryCopyFolder(item.SourceFolder, Path.Combine(TargetFolder, fi.Name), 45);
                            else
                                FileHelper.TryDeleteFolder(item.SourceFolder, 45, true);

                            Logger.LogUI(SystemText.Format_Downloaded.SafeFormat(fi.Name + @".avi"));
                        }
                        catch (Exception ex)
                        {
                            Logger.LogError(ex);
                        }
                        finally
                        {
                            copy = true;
                        }
                    });
                    Thread.CurrentThread.Sleep(60000, () => copy);

                }
                catch (Exception ex)
                {
                    Logger.LogError(ex);
                }
                finally
                {
                    // Set in finally, so the polling loop in ProcessAvi also ends when encoding or
                    // copying throws.
                    imdone = true;
                }
            });

            while (!imdone)
            {
                Thread.Sleep(100);
            }

        }


        /// <summary>
        /// Recomputed on each access from CaptureImageDownloadFolder, and created if missing. For
        /// example, D:\Images gives D:\Images\PLANETARY.
        /// </summary>
        private static string TargetFolder
        {
            get
            {
                var folder = Path.Combine(CaptureImageDownloadFolder.Value, @"PLANETARY");
                if (!Directory.Exists(folder))
                    Directory.CreateDirectory(folder);
                return folder;
            }
        }

    }
}
