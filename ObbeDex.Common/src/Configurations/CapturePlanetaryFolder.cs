/*
 * Gives the planetary capture folder as a PLANETARY subfolder of the capture image download
 * folder, creating that directory on any read where it is missing.
 */
using System.IO;

namespace ObbeDex.Common.Configurations
{
    public class CapturePlanetaryFolder
    {
        public static string Value
        {
            get
            {
                var result = string.Format(@"{0}\PLANETARY", CaptureImageDownloadFolder.Value);

                if (!Directory.Exists(result)) Directory.CreateDirectory(result);

                return result;
            }
        }
    }
}
