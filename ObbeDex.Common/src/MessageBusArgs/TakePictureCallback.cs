using System;

namespace ObbeDex.Common.MessageBusArgs
{
    /// <summary>
    /// Used when Preview, Snap, and (N) Capture
    /// </summary>
    /// <param name="raw"></param>
    /// <param name="jpg"></param>
    /// <param name="exception"></param>
    /// <param name="resume">For preview and snap only</param>
    /// <param name="bulbseconds">The actual seconds, only for ValidateCapturePlan</param>
    public delegate void TakePictureCallback(string raw = "", string jpg = "", Exception exception =null, bool resume = false, int bulbseconds = -1);
}
