/*
 * Turns a camera raw file into a TIFF image with a single dcraw.exe run and moves it to a
 * destination folder. Convert checks that the source exists and that ImageConvertToRawTIFF is on,
 * and Execute further requires access to the ImageCreateTiffImageFile feature. dcraw writes
 * "<base>.tiff" beside the source. That file is renamed to the output name, moved to the
 * destination and reported if it arrived, and any copy left beside the source is deleted in a
 * finally block.
 */
using ObbeDex.Basics.Diagnostics;
using ObbeDex.Common.Configurations;
using ObbeDex.Common.Extensions;
using ObbeDex.Common.Helpers;
using ObbeDex.Common.Localization;
using ObbeDex.Common.ProcessRunner;
using ObbeDex.Common.ProviderInterfaces;
using ObbeDex.Common.Security;
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace ObbeDex.ImageConverterProviders
{
    #region Public Class Definition(s)

    public class ConvertToTIFF : IImageConverterProvider
    {
        #region Interface Implementation(s)

        /// <summary>
        /// Returns without action when the file is missing or the setting is off; the fixed dcraw
        /// options request 16-bit linear TIFF output of the unprocessed raw data.
        /// </summary>
        public void Convert(string fullname, string destinationFolder)
        {
            if (!File.Exists(fullname))
                return;
            if (ImageConvertToRawTIFF.Value)
                Execute(fullname, destinationFolder, "-4 -T -D");
        }

        #endregion Interface Implementation(s)

        #region Private Method(s)

        private static void Execute(string fullname, string destinationFolder, string options, string name = "")
        {
            if (!File.Exists(fullname))
                return;

            // Without the feature, the method returns before any file is created, so nothing is
            // written or cleaned up.
            if (!Features.HasAccess(Feature.ImageCreateTiffImageFile))
                return;

            name = string.IsNullOrWhiteSpace(name) ? "" : "." + name;
            var fileInfo = new FileInfo(fullname);
            // With source "IMG_1.CR2" and the default empty name this gives "IMG_1.TIFF"; name
            // "Red" would give "IMG_1.red.TIFF".
            var newFilename = Path.GetFileNameWithoutExtension(fileInfo.Name) + name.ToLowerInvariant() + ".TIFF";

            // Sources already in TIFF or JPEG form, in any letter case, are left alone and never
            // reach the tool.
            if (fileInfo.Extension.Equals(".TIFF", StringComparison.InvariantCultureIgnoreCase))
                return;
            if (fileInfo.Extension.Equals(".TIF", StringComparison.InvariantCultureIgnoreCase))
                return;
            if (fileInfo.Extension.Equals(".JPG", StringComparison.InvariantCultureIgnoreCase))
                return;
            if (fileInfo.Extension.Equals(".JPEG", StringComparison.InvariantCultureIgnoreCase))
                return;

            string errorMessage;
            try
            {
                var processRunner = new ConvertToolRunner();
                processRunner
                    .UsingPath(Application.StartupPath)
                    .WithOptions($"{options} \"{fileInfo.FullName}\"")
                    .WaitTime(-1) // Wait forever ...
                    .Run();
                // dcraw writes its output beside the source with a ".tiff" extension. The rename
                // gives it the suffixed name ending in ".TIFF".
                FileHelper.TryRename(Path.Combine(fileInfo.DirectoryName, Path.GetFileNameWithoutExtension(fileInfo.Name) + ".tiff"), newFilename);
                Thread.Sleep(1000);

                // The one-second pauses separate the rename, the move and the existence check
                // below.
                FileHelper.TryMove(Path.Combine(fileInfo.DirectoryName, newFilename), destinationFolder, 30, out errorMessage);
                Thread.Sleep(1000);

                // The downloaded message appears only when the TIFF is found in the destination
                // folder.
                if (File.Exists(Path.Combine(destinationFolder, newFilename)))
                    Logger.LogUI(SystemText.Format_Downloaded.SafeFormat(newFilename));
            }
            catch (Exception e)
            {
                // Failures are logged and swallowed, and the finally block still runs.
                Logger.LogError(e);
            }
            finally
            {
                // Deletes any TIFF with the output name still beside the source, for instance
                // after a failed move.
                if (fileInfo.DirectoryName != null)
                    FileHelper.TryDelete(Path.Combine(fileInfo.DirectoryName, newFilename), 3);
            }
        }

        #endregion Private Method(s)

        #region Private Class(es)

        /// <summary>
        /// Runner for dcraw.exe despite its name; it logs the command line and sets the tool folder
        /// as working directory before the base run.
        /// </summary>
        private class ConvertToolRunner : BaseProcessRunner
        {
            public override string ExecutableName => "dcraw.exe";

            protected override void RunCommand(string cmd, string options)
            {
                Logger.LogInfo($"Creating TIFF file using '{ExecutableName} {options}'");

                WorkingDirectory(ToolPath);
                base.RunCommand(cmd, options);
            }
        }

        #endregion Private Class(es)
    }

    #endregion Public Class Definition(s)
}
