namespace ObbeDex.Common.Configurations
{
    using ObbeDex.Basics.Configurations;

    /// <summary>
    /// Configuration
    /// </summary>
    public class StabilitySkipDiskSpaceCheck
    {
        #region Properties
        private const string ConfigKey = "Stability.SkipDiskSpaceCheck";
        /// <summary>
        /// Gets or sets whether the disk space check is skipped
        /// </summary>
        /// <value>The configured setting.</value>
        public static bool Value
        {
            get
            {
                // The check runs by default; it is skipped only when this is set to true.
                return SettingManager.GetKeyValue(ConfigKey, false);
            }
            set
            {
                SettingManager.SetKeyValue(ConfigKey, value);
            }
        }

        #endregion
    }
}
