/*
 * Runs as an image post-download processor. Before a capture is moved to its destination folder,
 * it hands the file to every registered image converter, so a failure in one converter does not
 * stop the others.
 */
using System;
using System.Collections.Generic;
using ObbeDex.Basics.Diagnostics;
using ObbeDex.Common.ProviderInterfaces;
using StructureMap;

namespace ObbeDex.Orchestrator.Processors.CameraImageDownloadPostProcessors
{
    public class ConvertImageProcessor : IImagePostDownloadProcessor
    {
        public string Descritpion { get { return @"ConvertImageProcessor"; } }

        public void BeforeMoveToTargetFolder(string captureFileName, string destinationFolder)
        {
           DoConvertImages(c => c.Convert(captureFileName, destinationFolder));
        }

        /// <summary>
        /// Resolves all IImageConverterProvider instances on each call. A null or empty result
        /// returns at once. Each converter runs inside its own try, and any exception is logged
        /// before the loop continues.
        /// </summary>
        private static void DoConvertImages(Action<IImageConverterProvider> action)
        {
            IList<IImageConverterProvider> ici = ObjectFactory.GetAllInstances<IImageConverterProvider>();
            if (ici == null || ici.Count < 1) return;
            foreach (IImageConverterProvider imageConverterProvider in ici)
            {
                try
                {
                    action(imageConverterProvider);
                }
                catch (Exception ex)
                {
                    Logger.LogError(ex);
                }
            }
        }

    }
}
