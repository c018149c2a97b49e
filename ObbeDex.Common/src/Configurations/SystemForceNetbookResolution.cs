/*
 * Exposes the stored flag that forces netbook resolution, read from the setting store with false
 * as the default when no value is stored.
 */
namespace ObbeDex.Common.Configurations
{
    using ObbeDex.Basics.Configurations;

    public class SystemForceNetbookResolution
    {
        public const string ConfigKey = "System.ForceNetbookResolution";
        #region Properties

        /// <summary>
        /// Gets or sets whether the netbook resolution is forced
        /// </summary>
        /// <value>The configured setting.</value>
        public static bool Value
        {
            get
            {
                return SettingManager.GetKeyValue(ConfigKey, false);
            }
            set
            {
                // Reads the stored value first, so assigning the value already held causes no
                // write to the store.
                if (Value != value)
                {
                    SettingManager.SetKeyValue<bool>(ConfigKey, value);
                }
            }
        }

        #endregion
    }
}
