using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

using ObbeDex.Basics.Diagnostics;
using ObbeDex.Basics.MessageBus;
using ObbeDex.Common.Exif;
using ObbeDex.Common.Extensions;
using ObbeDex.Common.Helpers;
using ObbeDex.Common.Localization;
using ObbeDex.Common.MessageBusArgs;
using ObbeDex.Orchestrator.Exif;
using ObbeDex.Orchestrator.Processors.CameraImageDownloadPostProcessors;

namespace ObbeDex.Orchestrator.Processors
{
    /// <summary>
    /// Download queue: per downloaded RAW/JPG pair, EXIF is built, read, completed and written, the
    /// files are renamed from the template, post-processed and moved into the destination folder;
    /// then the image is shown and the sender's callback gets the final paths.
    /// </summary>
    internal class CameraImageDownloadProcessor
    {
        /// <summary>
        /// This queue is shared by the threads that enqueue and the single worker that dequeues.
        /// </summary>
        private static readonly Queue<CameraImageDownloadProcessorArgs> ImageQueue = new Queue<CameraImageDownloadProcessorArgs>();
        private static bool _isQueueRunning;

        /// <summary>
        /// The first call starts one background worker that runs for the rest of the process; later
        /// calls only add work to the queue.
        /// </summary>
        internal static void EnQueue(CameraImageDownloadProcessorArgs process)
        {
            int queued;
            bool running;
            lock (ImageQueue)
            {
                ImageQueue.Enqueue(process);
                queued = ImageQueue.Count;
                running = _isQueueRunning;
                _isQueueRunning = true;
            }
            MessageBus<CameraImageDownloadQueueCountChangedArgs>.Instance.SendMessage(null, new CameraImageDownloadQueueCountChangedArgs(queued));
            if (running)
                return;
            (new Thread(delegate()
            {
                Thread.CurrentThread.Name = "CameraImageDownloadProcessor";
                Thread.CurrentThread.IsBackground = true;
                Logger.LogInfo("CameraImageDownloadProcessor");
                while (true)
                {
                    if (ImageQueue.Count > 0)
                    {
                        try
                        {
                            // Peek keeps the item counted as queued while it is processed.
                            CameraImageDownloadProcessorArgs next;
                            lock (ImageQueue)
                                next = ImageQueue.Peek();
                            ProcessImage(next);
                        }
                        catch (Exception ex)
                        {
                            Logger.LogError(ex);
                        }
                        finally
                        {
                            int remaining;
                            lock (ImageQueue)
                            {
                                ImageQueue.Dequeue();
                                remaining = ImageQueue.Count;
                            }
                            MessageBus<CameraImageDownloadQueueCountChangedArgs>.Instance.SendMessage(null, new CameraImageDownloadQueueCountChangedArgs(remaining));
                        }
                        continue;
                    }
                    Thread.Sleep(100);
                }
            })).Start();
        }

        /// <summary>
        /// The callback always runs, with the moved files or with the exception that stopped them.
        /// </summary>
        private static void ProcessImage(CameraImageDownloadProcessorArgs item)
        {
            if (item == null) return;
            var raw = item.ImageRAW ?? "";
            var jpg = item.ImageJPG ?? "";
            try
            {
                var properties = item.FileNameProperties;

                string newname = null;
                raw = ProcessFile(item, raw, properties, ref newname);
                jpg = ProcessFile(item, jpg, properties, ref newname);
            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
                item.InvokeSychronousCallback(raw, jpg, ex);
                return;
            }

            DisplayImage(item.ImageSource, File.Exists(jpg) ? jpg : raw);
            item.InvokeSychronousCallback(raw, jpg);
        }

        /// <summary>
        /// The JPG is quicker to load, so it is the one shown when both exist. A file no image
        /// loader can read is logged and not shown.
        /// </summary>
        private static void DisplayImage(ImageSourceEnum source, string fullname)
        {
            if (!File.Exists(fullname)) return;
            try
            {
                var bitmap = Common.ImageLoader.ImageLoader.Load(fullname);
                MessageBus<ImageDisplayImageArgs>.Instance.SendMessage(null, new ImageDisplayImageArgs(source, bitmap, Path.GetFileName(fullname), null, fullname, true));
            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
            }
        }

        /// <summary>
        /// A RAW and its JPG share one name: the template is filled for the first file and its base
        /// name reused for the second. Returns the moved file's full path (the input when absent).
        /// </summary>
        private static string ProcessFile(CameraImageDownloadProcessorArgs item, string fullname, List<KeyValuePair<FileNamePropertyEnum, string>> properties, ref string newname)
        {
            if (string.IsNullOrWhiteSpace(fullname) || !File.Exists(fullname)) return fullname;

            // Bulb exposures carry the measured duration, which replaces the camera's own value.
            var isbulb = CollectionHelper.GetValue(properties, FileNamePropertyEnum.Tv).Equals("BULB", StringComparison.InvariantCultureIgnoreCase);

            var writableExifData = ExifDataInitializeBasicData.Execute(properties);
            var imageExifData = ExifDataRead.ExecuteSafe(fullname);
            writableExifData = ExifDataAddCaptureData.Execute(writableExifData, imageExifData, isbulb);
            ExifDataWrite.ExecuteSafe(writableExifData, fullname);

            var extension = Path.GetExtension(fullname);
            if (newname == null)
            {
                newname = Path.GetFileNameWithoutExtension(FileName(item.ImageSource, fullname, properties));
            }
            var renamed = FileHelper.TryRename(fullname, newname + extension);

            var destinationFolder = GetDestinationFolder.Execute(writableExifData, properties);
            ImagePostDownloadProcessor.BeforeMoveToTargetFolder(renamed, destinationFolder);

            string newlocation;
            FileHelper.TryMove(renamed, destinationFolder, out newlocation);
            Logger.LogUI(SystemText.Format_Downloaded.SafeFormat(Path.GetFileName(newlocation)));
            return newlocation;
        }

        private static string FileName(ImageSourceEnum source, string fullname, List<KeyValuePair<FileNamePropertyEnum, string>> properties)
        {
            switch (source)
            {
                case ImageSourceEnum.Capture: return FileHelper.FileNameCAPTURE(fullname, properties);
                case ImageSourceEnum.Snap: return FileHelper.FileNameSNAP(fullname, properties);
                case ImageSourceEnum.Preview: return FileHelper.FileNamePREVIEW(fullname);
                default: return FileHelper.FileNameORPHAN(fullname);
            }
        }
    }
}
