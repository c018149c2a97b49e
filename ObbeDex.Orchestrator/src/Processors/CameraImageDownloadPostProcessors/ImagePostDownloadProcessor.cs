/*
 * Fans out the before-move step for each downloaded image to every registered
 * IImagePostDownloadProcessor. The processors run one after another, and an exception in one is
 * logged without stopping the rest.
 */
using System;
using System.Collections.Generic;
using ObbeDex.Basics.Diagnostics;
using StructureMap;

namespace ObbeDex.Orchestrator.Processors.CameraImageDownloadPostProcessors
{
    public static class ImagePostDownloadProcessor
    {
        public static void BeforeMoveToTargetFolder(string imagefullpath, string destinationFolder)
        {
            DoItemProcessors(x => x.BeforeMoveToTargetFolder(imagefullpath, destinationFolder));
        }

        /// <summary>
        /// Queries the container on every call, so the list covers whatever is registered at that
        /// moment. A null or empty list returns without doing anything.
        /// </summary>
        private static void DoItemProcessors(Action<IImagePostDownloadProcessor> action)
        {
            IList<IImagePostDownloadProcessor> processorCollection = ObjectFactory.GetAllInstances<IImagePostDownloadProcessor>();
            if (processorCollection == null || processorCollection.Count < 1) return;

            foreach (var imageProcessor in processorCollection)
            {
                try
                {
                    action(imageProcessor);
                }
                catch (Exception ex)
                {
                    Logger.LogError(ex);
                }
            }
        }
    }
}
