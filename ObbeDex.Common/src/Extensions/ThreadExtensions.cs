using System;
using System.Threading;

namespace ObbeDex.Common.Extensions
{
    public static class ThreadExtensions
    {
        /// <summary>
        /// Sleeps until the condition holds or the timeout (ms) runs out, checking every 50 ms.
        /// Must be called on the current thread; a null condition sleeps the whole timeout.
        /// </summary>
        public static void Sleep(this Thread thread, int timeout, Func<bool> until)
        {
            var deadline = DateTime.Now.AddMilliseconds(timeout);
            while (DateTime.Now < deadline && (until == null || !until()))
            {
                Thread.Sleep(50);
            }
        }
    }
}
