/*
 * Detects running processes by name and reports available physical memory. On failure these
 * helpers log and return a fallback value: false or -1.
 */
using System;
using System.Diagnostics;
using System.Linq;
using ObbeDex.Basics.Diagnostics;
using ObbeDex.Common.Configurations;

namespace ObbeDex.Common.Helpers
{
    public class ProcessHelper
    {
        public static bool IsEosUtilityRunning()
        {
            //http://stackoverflow.com/questions/8638306/how-do-i-find-which-exe-process-has-the-largest-memory-footprint-to-3-decimal
            //http://stackoverflow.com/questions/14835186/get-process-file-name
            //http://stackoverflow.com/questions/2304279/cant-get-the-main-module-filename
            //http://stackoverflow.com/questions/6386203/net-how-to-detect-if-canon-a-eos-utility-dpp-is-running
            if(StabilityCheckEosUtilityIsRunning.Value==false)
            {
                // When the setting is off, no scan runs and the result is false, the same value as
                // when nothing is found.
                Logger.LogInfo("Checking IsEosUtilityRunning() NOT PERFORMED!");
                return false; 
            }
            
            Logger.LogInfo("Checking IsEosUtilityRunning()");
            try
            {
                foreach (Process proc in Process.GetProcesses())
                {
                    // Reading MainModule can throw for processes the caller cannot inspect, so
                    // each failure is swallowed and the scan moves on to the next process.
                    try
                    {
                        string name = proc.MainModule != null ? proc.MainModule.ModuleName : "";
                        // Upper-casing makes the substring match case-insensitive against the
                        // module file name.
                        if (name.ToUpperInvariant().Contains("EOS UTILITY"))
                        {
                            Logger.LogInfo("EOS Utility is running!");
                            return true;
                        }
                    }
                    catch (Exception)
                    {
                        
                    }
                }
            }
            catch (Exception exception)
            {
                // If enumerating processes fails as a whole, the error is logged and the method
                // falls through to report not running.
                Logger.LogUI(exception.Message);
                Logger.LogError(exception);
            }
            Logger.LogInfo("EOS Utility is not running!");
            return false;
        }

        public static bool IsProcessOpen(string name)
        {
            // Unlike the check above, this ignores the setting, matches ProcessName
            // case-sensitively as a substring and does not catch exceptions.
            return Process.GetProcesses().Any(process => process.ProcessName.Contains(name));
        }

        public static long GetAvailableBytes()
        {
            try
            {
                using (var performanceCounter = new PerformanceCounter("Memory", "Available Bytes"))
                {
                    var bytes = Convert.ToInt64(performanceCounter.NextValue());
                    return bytes;
                }
            }
            catch (Exception exception)
            {
                Logger.LogError(exception);
                // -1 marks failure, so callers must treat a negative value as unknown rather than
                // as a byte count.
                return -1;
            }
        }
    }
}
