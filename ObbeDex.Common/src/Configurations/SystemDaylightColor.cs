/*
 * Persists the daylight color as a skin key, with "White" as the fallback. The choices are built
 * from the registered ISkinPlus providers, excluding SkinPlusRed.
 */
using System.Collections.Generic;
using ObbeDex.Basics.Configurations;
using ObbeDex.Basics.DependencyInjection;
using ObbeDex.Basics.Diagnostics;
using ObbeDex.Common.Helpers;
using ObbeDex.Common.Skins;
using StructureMap;

namespace ObbeDex.Common.Configurations
{
    public class SystemDaylightColor
    {
        public const string ConfigKey = "System.DaylightColor";

        public static string Value
        {
            get
            {
                var key = SettingManager.GetKeyValue(ConfigKey, "White");
                // A stored key that is no longer among the choices falls back to "White".
                return CollectionHelper.ContainKey(Items, key) ? key : "White";
            }
            set
            {
                // A skin display name is translated to its key before saving; any other value is
                // stored as given.
                SettingManager.SetKeyValue(ConfigKey, CollectionHelper.ContainValue(Items, value) ? CollectionHelper.GetKey(Items, value) : value);
            }
        }

        public static List<KeyValuePair<string, string>> Items
        {
            get
            {
                // Rebuilt on every access, so each Value get or set resolves all registered skins
                // again.
                var items = new List<KeyValuePair<string, string>>();
                foreach (var provider in RegisteredProviders.Get(typeof(ISkinPlus)))
                {
                    try
                    {
                        var skinplus = ObjectFactory.GetNamedInstance<ISkinPlus>(provider.Key);
                        if (skinplus is SkinPlusRed)
                            continue;
                        items.Add(new KeyValuePair<string, string>(provider.Key, skinplus.Name));
                    }
                    catch (System.Exception ex)
                    {
                        // A skin that fails to resolve is logged and left out of the list.
                        Logger.LogError(ex);
                    }
                }
                return items;
            }
        }
    }
}
