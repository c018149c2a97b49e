/*
 * Reads a file's exif data through ExifHelper from a temporary copy, while ExecuteSafe runs that
 * read on a worker thread capped at sixty seconds. Both paths return an empty list when the bypass
 * setting is on, and Execute also returns one when the file is missing or the read fails.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using ObbeDex.Basics.Diagnostics;
using ObbeDex.Common.Configurations;
using ObbeDex.Common.Helpers;
using ObbeDex.Common.Localization;

namespace ObbeDex.Common.Exif
{
    public class ExifDataRead
    {
        public static List<ExifHelper.ExifData> ExecuteSafe(string fullname)
        {
            var result = new List<ExifHelper.ExifData>();

            if (StabilityBypassExiftoolRead.Value) return result;

            // Deadline shared with the worker, which moves it to now in its finally block, so the
            // wait loop below ends as soon as the read finishes.
            var kill = DateTime.Now.AddSeconds(60);

            var thread = new Thread(() =>
            {
                Thread.CurrentThread.Name = "ExifDataRead.ExecuteSafe()";

                try
                {
                    result = ExifDataRead.Execute(fullname);
                }
                catch (Exception ex)
                {
                    Logger.LogUI(SystemText.Message_ExifToolUnableToExecute);
                    Logger.LogError("ERROR ExifDataRead.ExecuteSafe()");
                    Logger.LogError(ex);
                }
                finally
                {
                    kill = DateTime.Now;
                }
            });

            thread.Start();

            // Polls every 5 ms until the deadline; if the read takes longer than sixty seconds the
            // thread is aborted and the still empty list is returned.
            while (DateTime.Now < kill)
            {
                Thread.Sleep(5);
            }

            thread.Abort();

            return result;

        }

        public static List<ExifHelper.ExifData> Execute(string fullname)
        {
            var result = new List<ExifHelper.ExifData>();

            if (StabilityBypassExiftoolRead.Value) return result;

            if (!System.IO.File.Exists(fullname)) return result;

            Logger.LogInfo("Reading image exifdata...");

            var input = new System.IO.FileInfo(fullname);
            // The copy goes to a relative path, so it lands in the current working directory with
            // "img1" prefixed to the original file name.
            var tmpname = "img1" + input.Name;

            Logger.LogDebug("EXIF READ START THREAD");

            try
            {
                if (FileHelper.TryCopy(input.FullName, tmpname))
                {
                    result = ExifHelper.GetExifData(tmpname);
                }
            }
            catch (Exception)
            {
                Logger.LogError("EXIF READ ERROR!");
                result = new List<ExifHelper.ExifData>();
            }
            finally
            {
                // Runs whether the copy and read succeeded or threw.
                FileHelper.TryDelete(tmpname, 3);
            }

            Logger.LogDebug("EXIF READ END THREAD");

            return result;
        }
    }
}
