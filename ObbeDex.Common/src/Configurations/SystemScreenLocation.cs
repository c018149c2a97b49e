using System.Drawing;
using ObbeDex.Basics.Configurations;

namespace ObbeDex.Common.Configurations
{
    /// <summary>
    /// Last location of the main window, stored as "x,y"; Point.Empty when the key is absent or
    /// unreadable.
    /// </summary>
    public class SystemScreenLocation
    {
        private const string ConfigKey = "System.ScreenLocation";

        public static Point Value
        {
            get
            {
                var parts = SettingManager.GetKeyValue(ConfigKey, "").Split(',');
                int x, y;
                if (parts.Length == 2 && int.TryParse(parts[0], out x) && int.TryParse(parts[1], out y))
                {
                    return new Point(x, y);
                }
                return Point.Empty;
            }
            set { SettingManager.SetKeyValue(ConfigKey, string.Format("{0},{1}", value.X, value.Y)); }
        }
    }
}
