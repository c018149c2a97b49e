/*
 * Sets up the shared process runner for exiftool.exe, adds fixed flags to every call, and turns
 * errors left after the retries into an exception.
 */
namespace ObbeDex.Common.Exif
{
    using ObbeDex.Common.Exceptions;
    using ObbeDex.Common.Helpers;
    using ObbeDex.Common.ProcessRunner;

    /// <summary>
    /// ExifTool processor runner
    /// </summary>
    public class ExifToolRunner : BaseProcessRunner
    {
        public override string ExecutableName
        {
            get { return "exiftool.exe"; }
        }

        protected override string GetImplicitOptions()
        {
            return " -G -t -m ";
        }

        protected override void OnErrors()
        {
            base.OnErrors();
            // The base call logs first, and the throw then reaches the caller of Run.
            throw new ExifToolUnableToExecuteCommandException(Errors);
        }
    }
}
