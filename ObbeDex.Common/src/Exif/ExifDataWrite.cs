/*
 * Writes a list of EXIF entries into an image file through ExifHelper, with a setting that skips
 * the write entirely. ExecuteSafe runs Execute on a separate thread and blocks the caller until
 * that thread ends or 60 seconds pass, then aborts the thread.
 */
using ObbeDex.Basics.Diagnostics;
using ObbeDex.Common.Configurations;
using ObbeDex.Common.Helpers;
using ObbeDex.Common.Localization;
using System;
using System.Collections.Generic;
using System.Threading;

namespace ObbeDex.Common.Exif
{
    public class ExifDataWrite
    {
        public static void ExecuteSafe(List<ExifHelper.ExifData> writableExif, string filename)
        {
            if (StabilityBypassExiftoolWrite.Value)
                return;

            // Deadline shared with the worker thread. The caller polls it every 5 ms, and the
            // worker's finally block moves it to the present, so the wait ends as soon as the
            // write returns or throws.
            var killTime = DateTime.Now.AddSeconds(60);

            Thread thread = new Thread(() =>
            {
                Thread.CurrentThread.Name = "ExifDataWrite.ExecuteSafe()";
                try
                {
                    Execute(writableExif, filename);
                }
                catch (Exception ex)
                {
                    Logger.LogUI(SystemText.Message_ExifToolUnableToExecute);
                    Logger.LogError("ERROR ExifDataWrite.ExecuteSafe()");
                    Logger.LogError(ex);
                }
                finally
                {
                    killTime = DateTime.Now;
                }
            });

            thread.Start();
            while (DateTime.Now < killTime)
                Thread.Sleep(5);
            
            // Reached either after the worker finished or after the 60-second limit ran out. In
            // the second case the unfinished write is cut off here.
            thread.Abort();
        }

        public static void Execute(List<ExifHelper.ExifData> writableExif, string filename)
        {
            // The bypass is checked here too, so direct calls skip the write as well.
            if (StabilityBypassExiftoolWrite.Value)
                return;

            Logger.LogInfo("Writing image exifdata...");
            try
            {
                // Any exception from the write is logged and swallowed, so this method returns
                // normally after a failed write.
                ExifHelper.WriteExifData(writableExif, filename);
            }
            catch
            {
                Logger.LogError("EXIF WRITE ERROR!");
            }

        }
    }
}
