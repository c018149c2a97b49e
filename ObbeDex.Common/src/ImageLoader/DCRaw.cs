/*
 * Loads a picture file as a Bitmap, optionally shrunk to a thumbnail. JPG and JPEG files are read
 * directly. Any other existing file is copied under a timestamped name into the temp download
 * folder and run through dcraw.exe with the given options, and the resulting ".thumb.jpg" is read
 * with retries. Both temporary files are deleted afterward, and a null result plays an error sound
 * and is logged to the UI.
 */
using ObbeDex.Common.Extensions;
using ObbeDex.Common.Helpers;
using ObbeDex.Common.ProcessRunner;
using System;
using System.IO;
using System.IO.Ports;


namespace ObbeDex.Common.ImageLoader
{
    public class DCRaw
    {
        /// <summary>
        /// Process runner bound to dcraw.exe. It logs the full command and sets the working
        /// directory to ToolPath before running.
        /// </summary>
        class ConvertToolRunner : BaseProcessRunner
        {
            public override string ExecutableName
            {
                get
                {
                    return "dcraw.exe";
                }
            }

            protected override void RunCommand(string cmd, string options)
            {
                Basics.Diagnostics.Logger.LogInfo($"Loading image using '{ExecutableName} {options}'");
                this.WorkingDirectory(ToolPath);
                base.RunCommand(cmd, options);
            }
        }

        public static System.Drawing.Bitmap LoadImage(string fullname, bool thumbnail)
        {
            if (!File.Exists(fullname))
                return null;

            return Execute(fullname, "-4 -e", thumbnail); // -e for extract thumbnail only
        }

        static System.Drawing.Bitmap Execute(string fullname, string options, bool thumbnail)
        {
            System.Drawing.Bitmap bitmap = null;

            if (!File.Exists(fullname))
                return bitmap;

            FileInfo fileinfo = new FileInfo(fullname);

            if (fileinfo.Extension.Equals(".JPG", StringComparison.InvariantCultureIgnoreCase))
                return LoadJpgImageFile(fileinfo, thumbnail);
            if (fileinfo.Extension.Equals(".JPEG", StringComparison.InvariantCultureIgnoreCase))
                return LoadJpgImageFile(fileinfo, thumbnail);

            // A timestamped base name keeps the temp files of separate calls apart and makes the
            // output path predictable.
            var filename = $"dcraw-{FileHelper.DateYMDHMSms()}";
            var tempraw = Path.Combine(
                Basics.Configurations.TempDownloadFolder.Value,
                $"{filename}{fileinfo.Extension}"
                );
            // Expected path of dcraw's extracted thumbnail for the temp copy: for example,
            // "dcraw-<stamp>.ext" yields "dcraw-<stamp>.thumb.jpg".
            var tempjpg = Path.Combine(
                Basics.Configurations.TempDownloadFolder.Value,
                $"{filename}.thumb.jpg"
                );

            try
            {
                FileHelper.TryCopy(fullname, tempraw);

                // There are fixed one-second pauses before and after the conversion.
                System.Threading.Thread.Sleep(1000);
                new ConvertToolRunner().UsingPath(System.Windows.Forms.Application.StartupPath)
                    .WithOptions($"{options} \"{tempraw}\"")
                    .WaitTime(-1)
                    .Run();

                System.Threading.Thread.Sleep(1000);
                // If no output file appears, bitmap stays null, and that is reported below like
                // any other failure.
                if (File.Exists(tempjpg))
                    bitmap = TryLoadJpgImageFile(new FileInfo(tempjpg), thumbnail, 5);

            }
            catch (Exception ex)
            {
                Helpers.SoundHelper.PlayError();
                Basics.Diagnostics.Logger.LogUI("DCRaw.Execute = " + ex.Message);
                Basics.Diagnostics.Logger.LogError(ex);
            }
            finally
            {
                // These deletes run whether or not the conversion succeeded. The bitmap was copied
                // out of its stream, so it no longer needs the file.
                ObbeDex.Common.Helpers.FileHelper.TryDelete(tempraw, 3);
                ObbeDex.Common.Helpers.FileHelper.TryDelete(tempjpg, 3);
            }

            if (bitmap == null)
            {
                Helpers.SoundHelper.PlayError();
                Basics.Diagnostics.Logger.LogUI("DCRaw.Execute = NULL");
            }

            return bitmap;
        }

        /// <summary>
        /// Calls LoadJpgImageFile up to tries times and waits one second after each failed
        /// try. Full-size loads first wait 555 ms. After the last failed try it returns null.
        /// </summary>
        static System.Drawing.Bitmap TryLoadJpgImageFile(FileInfo fileinfo, bool thumbnail, int tries)
        {
            if (!thumbnail)
                System.Threading.Thread.Sleep(555);
            for (int i = 1; i <= tries; i++)
            {
                try
                {
                    Basics.Diagnostics.Logger.LogDebug($"Loading jpg image try {i} in progress...");
                    var bitmap = LoadJpgImageFile(fileinfo, thumbnail);
                    if (bitmap != null)
                        return bitmap;
                    System.Threading.Thread.Sleep(1000);
                }
                catch (Exception ex)
                {
                    System.Threading.Thread.Sleep(1000);
                    Basics.Diagnostics.Logger.LogError(ex.Message);
                    Basics.Diagnostics.Logger.LogError(ex);
                }
            }
            return null;
        }

        /// <summary>
        /// Opens the file read-only while letting others delete it. It copies the decoded image
        /// into a new Bitmap so the result outlives the stream, and shrinks it with Thumbnail when
        /// asked. Errors are logged and yield null.
        /// </summary>
        static System.Drawing.Bitmap LoadJpgImageFile(FileInfo fileinfo, bool thumbnail)
        {
            System.Drawing.Bitmap bitmap = null;
            // Stream.Null marks that no file was opened, so the finally block only closes a real
            // stream.
            Stream stream = System.IO.Stream.Null;
            try
            {
                stream = File.Open(fileinfo.FullName, FileMode.Open, FileAccess.Read, System.IO.FileShare.Delete);
                using (var image = System.Drawing.Image.FromStream(stream))
                    bitmap = new System.Drawing.Bitmap(image);

                if (thumbnail)
                {
                    bitmap = bitmap.Thumbnail();
                }
            }
            catch (Exception ex)
            {
                ObbeDex.Basics.Diagnostics.Logger.LogError("DCRaw.LoadJpgImageFile()");
                ObbeDex.Basics.Diagnostics.Logger.LogError(ex);
            }
            finally
            {
                if (stream != Stream.Null)
                {
                    stream.Close();
                    stream.Dispose();
                }
            }
            return bitmap;
        }
    }
}
