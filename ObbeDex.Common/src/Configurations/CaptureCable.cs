/*
 * Stores the chosen capture cable in settings, defaulting to camera USB. It lists the choices as
 * camera USB followed by every registered ICableProvider. The key stored here is the name that
 * CableShutter.CableInit resolves.
 */
using System;
using System.Collections.Generic;
using ObbeDex.Basics.Configurations;
using ObbeDex.Basics.DependencyInjection;
using ObbeDex.Common.Cable;

namespace ObbeDex.Common.Configurations
{
    public class CaptureCable
    {
        public const string CABLE_CAMERAUSB = "CAMERA-USB";
        public const string COM1 = "COM1";

        /// <summary>
        /// Settings key under which the chosen cable name is stored.
        /// </summary>
        private const string ConfigKey = "Capture.Cable";

        /// <summary>
        /// Cached provider list; it is fetched again while it is null or empty.
        /// </summary>
        private static List<KeyValuePair<string, string>> _registeredproviders;

        public static string Value
        {
            get
            {
                var value = SettingManager.GetKeyValue(ConfigKey, CABLE_CAMERAUSB);
                return value;
            }
            set
            {
                // Values starting with "-" are ignored, so the stored setting stays unchanged.
                if (value.StartsWith("-"))
                    return;

                SettingManager.SetKeyValue(ConfigKey, value);
            }
        }

        public static bool IsCameraUsb
        {
            // Compared case-insensitively, so "camera-usb" also counts as camera USB.
            get { return Value.Equals(CABLE_CAMERAUSB, StringComparison.InvariantCultureIgnoreCase); }
        }

        public static List<KeyValuePair<string, string>> Items
        {
            get
            {
                if (_registeredproviders == null || _registeredproviders.Count == 0)
                {
                    _registeredproviders = RegisteredProviders.Get(typeof(ICableProvider));
                }

                // A new list is built on every call with camera USB first; callers may change it
                // without touching the cache.
                var items = new List<KeyValuePair<string, string>>
                                   {
                                       new KeyValuePair<string, string>(CABLE_CAMERAUSB, "Camera USB"),
                                   };

                if (_registeredproviders != null)
                    items.AddRange(_registeredproviders);

                return items;
            }
        }

    }
}
