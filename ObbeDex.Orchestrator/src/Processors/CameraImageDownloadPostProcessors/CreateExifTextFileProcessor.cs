/*
 * Writes a text file listing an image's exif tags, then moves it into the destination folder. It
 * runs only when the image exists, the text file option is on, exif reading is not bypassed and
 * the feature access check passes. Any failure while reading, writing or moving is logged and
 * swallowed, so the download carries on.
 */
using System;
using ObbeDex.Common.Configurations;
using ObbeDex.Common.Exif;
using ObbeDex.Common.Helpers;
using ObbeDex.Common.Localization;
using ObbeDex.Common.Security;
using ObbeDex.Basics.Diagnostics;

namespace ObbeDex.Orchestrator.Processors.CameraImageDownloadPostProcessors
{
    public class CreateExifTextFileProcessor : IImagePostDownloadProcessor
    {

        public string Descritpion { get { return SystemText.Title_ExifProcessorDescription; } }

        public void BeforeMoveToTargetFolder(string imagefullpath, string destinationFolder)
        {
            if (!System.IO.File.Exists(imagefullpath)) return;

            if (!ImageCreateExifTxtFile.Value) return;
            if (StabilityBypassExiftoolRead.Value) return;

            if (!Features.HasAccess(Feature.ImageSaveExifTextFile)) return;

            var file = new System.IO.FileInfo(imagefullpath);
            // Only the file name is used, so the text file is created relative to the process's
            // current directory before it is moved.
            var txtpath = file.Name + ".EXIF.txt";

            try
            {
                var tags = ExifDataRead.ExecuteSafe(imagefullpath);

                using (var outfile = new System.IO.StreamWriter(txtpath))
                {
                    outfile.WriteLine("----- ObbeDex exif tag list ------------------------------");

                    // Keys are left-aligned in 40 characters so the values line up in a column.
                    // The custom entries come first, followed by the full tag list.
                    ExifHelper.GetExifDataBackyard(tags).ForEach(x => outfile.WriteLine(String.Format("{0,-40}: {1}", x.Key, x.Value)));

                    if (!StabilityBypassExiftoolRead.Value)
                    {
                        outfile.WriteLine("");
                        outfile.WriteLine("----- Complete exif tag list ------------------------------");
                        tags.ForEach(x => outfile.WriteLine(String.Format("{0,-40}: {1}", x.Key, x.Value)));
                    }
                }

                // Move to target folder! 
                string targetwithfilename;
                Common.Helpers.FileHelper.TryMove(txtpath, destinationFolder, 30, out targetwithfilename);
            }
            catch (Exception ex)
            {
                Logger.LogError(String.Format("Unable to create {0}", txtpath));
                Logger.LogError(ex);
            }
        }

    }
}
