using ObbeDex.Basics.Configurations;

namespace ObbeDex.Common.Configurations
{
    /// <summary>
    /// Battery percentage at or below which the alarm sounds; a negative value turns the alarm
    /// off, which is also the value when the key is absent.
    /// </summary>
    public class CameraBatteryAlarm
    {
        private const string ConfigKey = "Camera.BatteryAlarm";

        public static int Value
        {
            get { return SettingManager.GetKeyValue(ConfigKey, -1); }
            set { SettingManager.SetKeyValue(ConfigKey, value); }
        }
    }
}
