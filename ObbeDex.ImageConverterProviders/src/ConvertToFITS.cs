/*
 * Turns a camera raw file into a FITS image in two external steps and moves the result to a
 * destination folder. Convert checks that the source exists and that the ImageConvertToRawFITS
 * setting is on, then calls Execute. Execute runs dcraw.exe to write a TIFF beside the source,
 * then runs convert.exe to turn that TIFF into FITS. The FITS file is renamed, moved and reported,
 * and the intermediate files beside the source are deleted in a finally block. Both tools are
 * started from Application.StartupPath through nested BaseProcessRunner subclasses that differ
 * only in executable name.
 */
using ObbeDex.Basics.Diagnostics;
using ObbeDex.Common.Configurations;
using ObbeDex.Common.Extensions;
using ObbeDex.Common.Helpers;
using ObbeDex.Common.Localization;
using ObbeDex.Common.ProcessRunner;
using ObbeDex.Common.ProviderInterfaces;
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace ObbeDex.ImageConverterProviders
{
    #region Public Class Definition(s)

    public class ConvertToFITS : IImageConverterProvider
    {
        #region Interface Implementation(s)

        /// <summary>
        /// Returns quietly when the file is missing or the setting is off; Convert never supplies
        /// the optional name suffix of Execute, so the output keeps the source's base name.
        /// </summary>
        public void Convert(string fullname, string destinationFolder)
        {
            if (!File.Exists(fullname))
                return;
            if (ImageConvertToRawFITS.Value)
                Execute(fullname, destinationFolder, "-4 -T -D");
        }

        #endregion Interface Implementation(s)

        #region Private Method(s)

        /// <summary>
        /// A given name becomes a lowercase dot suffix: name "Red" with source "IMG_1.CR2" yields
        /// "IMG_1.red.FITS", while the default empty name yields "IMG_1.FITS" with intermediate
        /// "IMG_1.tiff".
        /// </summary>
        private static void Execute(string fullname, string destinationFolder, string options, string name = "")
        {
            if (!File.Exists(fullname))
                return;

            name = string.IsNullOrWhiteSpace(name) ? "" : "." + name;
            var fileInfo = new FileInfo(fullname);
            // tempFilename must match the name dcraw writes, "<base>.tiff". That only holds when
            // name is empty; with a suffix, convert.exe would be given a file that dcraw never
            // wrote.
            var tempFilename = Path.GetFileNameWithoutExtension(fileInfo.Name) + name.ToLowerInvariant() + ".tiff";
            var newFilename = Path.GetFileNameWithoutExtension(fileInfo.Name) + name.ToLowerInvariant() + ".FITS";

            // Sources already in FITS or JPEG form are skipped, in any letter case, so "img.fits"
            // returns here before any tool runs or any cleanup happens.
            if (fileInfo.Extension.Equals(".FIT", StringComparison.InvariantCultureIgnoreCase))
                return;
            if (fileInfo.Extension.Equals(".FITS", StringComparison.InvariantCultureIgnoreCase))
                return;
            if (fileInfo.Extension.Equals(".JPG", StringComparison.InvariantCultureIgnoreCase))
                return;
            if (fileInfo.Extension.Equals(".JPEG", StringComparison.InvariantCultureIgnoreCase))
                return;

            string errorMessage;
            try
            {
                // With the options Convert passes, dcraw writes 16-bit linear TIFF output of the
                // unprocessed raw data beside the source.
                var processRunnerDCRaw = new ConvertToolRunnerDCRaw();
                processRunnerDCRaw
                    .UsingPath(Application.StartupPath)
                    .WithOptions($"{options} \"{fileInfo.FullName}\"")
                    .WaitTime(-1) // Wait forever ...
                    .Run();

                // convert.exe flips the intermediate TIFF vertically and writes it as FITS, with
                // the fits: prefix selecting the output format; both paths are in the source
                // folder.
                var processRunner = new ConvertToolRunner();
                processRunner
                    .UsingPath(Application.StartupPath)
                    .WithOptions($"-flip \"{Path.Combine(fileInfo.DirectoryName, tempFilename)}\" fits:\"{Path.Combine(fileInfo.DirectoryName, newFilename)}\"")
                    .WaitTime(-1) // Wait forever ...
                    .Run();
                // With the default empty name, the source and target names here are the same.
                FileHelper.TryRename(Path.Combine(fileInfo.DirectoryName, Path.GetFileNameWithoutExtension(fileInfo.Name) + ".FITS"), newFilename);
                Thread.Sleep(1000);

                // Each step is followed by a one-second pause before the next one acts on the
                // file.
                FileHelper.TryMove(Path.Combine(fileInfo.DirectoryName, newFilename), destinationFolder, out errorMessage);
                Thread.Sleep(1000);

                // Success is reported to the UI only when the FITS file is found in the
                // destination folder.
                if (File.Exists(Path.Combine(destinationFolder, newFilename)))
                    Logger.LogUI(SystemText.Format_Downloaded.SafeFormat(newFilename));
            }
            catch (Exception e)
            {
                // Exceptions from the tool runs, rename or move are logged and not rethrown, so
                // the caller sees no failure.
                Logger.LogError(e);
            }
            finally
            {
                // Runs on success and failure alike, removing the intermediate TIFF and any FITS
                // file still left beside the source, such as one the move did not take.
                if (fileInfo.DirectoryName != null)
                {
                    FileHelper.TryDelete(Path.Combine(fileInfo.DirectoryName, tempFilename), 3);
                    FileHelper.TryDelete(Path.Combine(fileInfo.DirectoryName, newFilename), 3);
                }
            }
        }

        #endregion Private Method(s)

        #region Private Class(es)

        /// <summary>
        /// Runs convert.exe with the tool folder as working directory; the override only logs the
        /// full command line before handing off to the base runner.
        /// </summary>
        private class ConvertToolRunner : BaseProcessRunner
        {
            public override string ExecutableName => "convert.exe";

            protected override void RunCommand(string cmd, string options)
            {
                Logger.LogInfo($"Creating FITS file using '{ExecutableName} {options}'");

                WorkingDirectory(ToolPath);
                base.RunCommand(cmd, options);
            }
        }

        /// <summary>
        /// Same as ConvertToolRunner but for dcraw.exe; its log line also speaks of FITS creation
        /// because it serves this FITS path.
        /// </summary>
        private class ConvertToolRunnerDCRaw : BaseProcessRunner
        {
            public override string ExecutableName => "dcraw.exe";

            protected override void RunCommand(string cmd, string options)
            {
                Logger.LogInfo($"Creating FITS file using '{ExecutableName} {options}'");

                WorkingDirectory(ToolPath);
                base.RunCommand(cmd, options);
            }
        }

        #endregion Private Class(es)
    }

    #endregion Public Class Definition(s)
}
