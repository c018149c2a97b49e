/*
 * Loads JPEG and BMP files into GDI+ bitmaps. It makes up to three attempts, one second apart, so
 * that a file still locked or being written can be read on a later try. A blank path, a missing
 * file, an unsupported extension or three failed attempts all give null.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading;
using ObbeDex.Basics.Diagnostics;
using ObbeDex.Common.ProviderInterfaces;

namespace ObbeDex.ImageLoaderProviders
{
    public class JpgProvider : IImageLoaderProvider
    {
        List<string> IImageLoaderProvider.Extensions => Extensions;

        /// <summary>
        /// Each access builds a new list; Load compares against it after upper-casing the file's
        /// extension.
        /// </summary>
        public static List<string> Extensions { get { return new List<string> { ".JPG",".JPEG",".BMP" }; } }

        public Bitmap Load(string fullname)
        {
            if (string.IsNullOrWhiteSpace(fullname)) { return null; }
            if (!File.Exists(fullname)) { return null; }
            Bitmap result = null;
            FileInfo fileinfo = new FileInfo(fullname);
            if (Extensions.Contains(fileinfo.Extension.ToUpperInvariant()))
            {
                // Three attempts at most. The log counts them from 0, and a one-second pause
                // follows each failed attempt, including the last one.
                for (var retry = 0; retry < 3; retry++)
                {
                    try
                    {
                        // FileShare.Delete lets other processes delete or rename the file while it
                        // is open here, but not open it for reading or writing.
                        using (var stream = File.Open(fileinfo.FullName, FileMode.Open, FileAccess.Read, FileShare.Delete))
                        {
                            using (var image = Image.FromStream(stream))
                            {
                                // Copying into a new Bitmap detaches the result from the stream.
                                // Both the stream and the decoded image can then be disposed
                                // before the method returns.
                                result = new Bitmap(image);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Reset so that an exception after a partial success still counts as a
                        // failed attempt and the loop retries.
                        result = null;
                        Logger.LogError(string.Format("Fail to load '{0}' attempt {1}", fileinfo.Name, retry));
                        Logger.LogError(ex);
                    }
                    if (result != null) { break; }
                    Thread.Sleep(1000);
                }
            }
            return result;
        }
    }
}
