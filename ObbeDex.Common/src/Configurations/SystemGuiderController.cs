namespace ObbeDex.Common.Configurations
{
    using ObbeDex.Basics.Configurations;

    /// <summary>
    /// Configuration for the guider controller.
    /// </summary>
    public class SystemGuiderController
    {
        private const string ConfigKey = "GuiderController";

        /// <summary>
        /// Gets or sets the guider controller value.
        /// </summary>
        /// <value>The value.</value>
        public static string Value
        {
            get
            {
                // Defaults to "PHD" when no value is stored.
                return SettingManager.GetKeyValue(ConfigKey, "PHD");
            }
            set
            {
                SettingManager.SetKeyValue(ConfigKey, value);
            }
        }
    }
}
