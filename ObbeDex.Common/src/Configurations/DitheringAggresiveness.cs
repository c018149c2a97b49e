using ObbeDex.Basics.Configurations;

namespace ObbeDex.Common.Configurations
{
    /// <summary>
    /// Dither step size sent to the guider, 1 (low) to 5 (extreme); 1 when the key is absent.
    /// </summary>
    public class DitheringAggresiveness
    {
        private const string ConfigKey = "Dither.Aggresiveness";

        public static int Value
        {
            get { return SettingManager.GetKeyValue(ConfigKey, 1); }
            set { SettingManager.SetKeyValue(ConfigKey, value); }
        }
    }
}
