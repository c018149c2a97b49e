/*
 * Persists the processor-affinity flag and derives processor counts from it. When the flag is set,
 * the count is reported as 1. The threshold checks compare that count against 3.
 */
using ObbeDex.Basics.Configurations;

namespace ObbeDex.Common.Configurations
{
    public class StabilityProcessorAffinity
    {
        public const bool Default = false;
        private const string ConfigKey = "Stability.ProcessorAffinity";


        public static bool Value
        {
            get
            {
                var value = SettingManager.GetKeyValue(ConfigKey, Default);
                return value;
            }
            set { SettingManager.SetKeyValue(ConfigKey, value); }
        }

        /// <summary>
        /// Represents the number of logical processors on the computer
        /// </summary>
        /// <value>If <c>ProcessorAffinity</c>, return 1, else Environment.ProcessorCount</value>
        public static int LogicalProcessorCount
        {
            get
            {
                // Example: flag false on an 8-core machine gives 8; flag true always gives 1.
                return Value ? 1 : System.Environment.ProcessorCount;
            }
        }

        /// <summary>
        /// Represents the minimum number of logical processors on the computer
        /// </summary>
        public static int LogicalProcessorCountThreshold
        {
            get
            {
                return 3;
            }
        }

        public static bool IsLogicalProcessorCountBelowThreshold
        {
            get
            {
                // Example: flag true gives 1 < 3, so this is true.
                return LogicalProcessorCount < LogicalProcessorCountThreshold;
            }
        }

        public static bool IsLogicalProcessorCountAboveThreshold
        {
            get
            {
                // True at exactly 3 as well, since it is only the negation of the below check.
                return !IsLogicalProcessorCountBelowThreshold;
            }
        }

    }
}
