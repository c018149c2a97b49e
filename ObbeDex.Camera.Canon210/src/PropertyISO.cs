/*
 * Wraps the camera's ISO setting (property 0x402), mapping raw codes to speed labels. Download
 * reads the current code, records the startup value on the first successful read and fills the
 * option list. The option list comes from three tiers: an in-memory cache, then a per-model cache
 * file, then the camera, and a list is accepted only if it contains "1600". Writes are validated
 * against a fresh camera query that excludes AUTO, so AUTO can be displayed but not set through
 * Value.
 */
using System.Collections.Generic;
using System.Linq;
using ObbeDex.Basics.Diagnostics;
using ObbeDex.Camera.Canon210.EDSDKLib;
using ObbeDex.Camera.Canon210.IO;
using ObbeDex.Common.Extensions;
using ObbeDex.Common.Helpers;
using ObbeDex.Common.Localization;
using ObbeDex.Common.MessageBusArgs;

namespace ObbeDex.Camera.Canon210
{
    public class PropertyISO : PropertyBaseUint
    {
        private const uint PropID = 0x00000402;
        private const CameraPropertyEnum Prop = CameraPropertyEnum.Iso;
        private uint _value;
        private List<KeyValuePair<uint, string>> _values;
        /// <summary>
        /// Filled at most with a list containing "1600"; once non-empty it is returned without
        /// touching the file or camera.
        /// </summary>
        private List<KeyValuePair<uint, string>> _cache;

        public PropertyISO(CameraModel cameramodel)
            : base(cameramodel, Prop, false)
        {
            _values = new List<KeyValuePair<uint, string>>();
            _cache = new List<KeyValuePair<uint, string>>();
        }

        public override void Download()
        {
            err = DownloadPropertyValueFromCamera(PropID, 0, out _value);
            if (err.Equals((uint) ErrorCodeENUM.EDS_ERR_OK))
                if (Startup.Equals(SystemText.Message_NotSupported))
                    Startup = Value;
            // Fills the option cache as a side effect of downloading.
            CurrentValuePairs();
        }

        public override string Value
        {
            get { return CollectionHelper.GetValue(valuemapping, _value); }
            set
            {
                if (IsReadonly()) return;
                if (!IsSupported()) return;
                var key = CollectionHelper.GetKey(valuemapping, value);

                var check = false;
                check |= key == uint.MaxValue;
                check |= value.Length == 0;
                check |= value == Value;
                // This check queries the camera on every set instead of using the cache. Example:
                // setting "AUTO" while the current value is "400" gives a valid key, non-empty
                // text and a different label, but AUTO was removed from this list, so the check is
                // true, an info message is logged and nothing is uploaded.
                check |= !CurrentValuePairsForSave().Any(kvp => kvp.Key.Equals(key));
                if (check)
                {
                    if (value != Value) Logger.LogInfo(SystemText.Format_UnableToSetPropertyValue.SafeFormat(Name));
                    return;
                }

                UploadPropertyValueToCamera(PropID, 0, key);
                // With _cache filled this returns the cached list and does not re-query the
                // camera.
                CurrentValuePairs();
                _value = key;
            }
        }

        private List<KeyValuePair<uint, string>> valuemapping
        {
            get
            {
                // Built fresh on each access; the last entry pairs uint.MaxValue with "Unknown" as
                // the sentinel that the setter rejects.
                return new List<KeyValuePair<uint, string>>
                { 
                    new KeyValuePair<uint, string>((uint)PropertyISOENUM.AUTO, "AUTO"),
                    new KeyValuePair<uint, string>((uint)PropertyISOENUM.PropIsoSpeed_6, "6"),
                    new KeyValuePair<uint, string>((uint)PropertyISOENUM.PropIsoSpeed_12, "12"),
                    new KeyValuePair<uint, string>((uint)PropertyISOENUM.PropIsoSpeed_25, "25"),
                    new KeyValuePair<uint, string>((uint)PropertyISOENUM.PropIsoSpeed_50, "50"),
                    new KeyValuePair<uint, string>((uint)PropertyISOENUM.PropIsoSpeed_100, "100"),
                    new KeyValuePair<uint, string>((uint)PropertyISOENUM.PropIsoSpeed_125, "125"),
                    new KeyValuePair<uint, string>((uint)PropertyISOENUM.PropIsoSpeed_160, "160"),
                    new KeyValuePair<uint, string>((uint)PropertyISOENUM.PropIsoSpeed_200, "200"),
                    new KeyValuePair<uint, string>((uint)PropertyISOENUM.PropIsoSpeed_250, "250"),
                    new KeyValuePair<uint, string>((uint)PropertyISOENUM.PropIsoSpeed_320, "320"),
                    new KeyValuePair<uint, string>((uint)PropertyISOENUM.PropIsoSpeed_400, "400"),
                    new KeyValuePair<uint, string>((uint)PropertyISOENUM.PropIsoSpeed_500, "500"),
                    new KeyValuePair<uint, string>((uint)PropertyISOENUM.PropIsoSpeed_640, "640"),
                    new KeyValuePair<uint, string>((uint)PropertyISOENUM.PropIsoSpeed_800, "800"),
                    new KeyValuePair<uint, string>((uint)PropertyISOENUM.PropIsoSpeed_1000, "1000"),
                    new KeyValuePair<uint, string>((uint)PropertyISOENUM.PropIsoSpeed_1250, "1250"),
                    new KeyValuePair<uint, string>((uint)PropertyISOENUM.PropIsoSpeed_1600, "1600"),
                    new KeyValuePair<uint, string>((uint)PropertyISOENUM.PropIsoSpeed_3200, "3200"),
                    new KeyValuePair<uint, string>((uint)PropertyISOENUM.PropIsoSpeed_6400, "6400"),
                    new KeyValuePair<uint, string>((uint)PropertyISOENUM.PropIsoSpeed_12800, "12800"),
                    new KeyValuePair<uint, string>((uint)PropertyISOENUM.PropIsoSpeed_25600, "25600"),
                    new KeyValuePair<uint, string>((uint)PropertyISOENUM.PropIsoSpeed_51200, "51200"),
                    new KeyValuePair<uint, string>((uint)PropertyISOENUM.PropIsoSpeed_102400, "102400"),
                    new KeyValuePair<uint, string>(uint.MaxValue, "Unknown")
                };
            }
        }

        /// <summary>
        /// Always queries the camera directly; a null result becomes an empty list, so AUTO and
        /// Unknown are removed safely and callers receive an empty sequence rather than null.
        /// </summary>
        private IEnumerable<KeyValuePair<uint, string>> CurrentValuePairsForSave()
        {
            List<KeyValuePair<uint, string>> values;
            DownloadPropertyDescValuesFromCamera(PropID, valuemapping, out values);
            if (values == null) values = new List<KeyValuePair<uint, string>>();
            values.RemoveByValue("AUTO");
            values.RemoveByValue("Unknown");
            return values;
        }

        protected override List<KeyValuePair<uint, string>> CurrentValuePairs()
        {
            // The name is built before the cache check; for a model whose registered name is
            // "550D-T2i" it becomes "CACHE-<CacheVersion>-Canon550D-T2i-ISO".
            string CacheName = string.Format("CACHE-{0}-Canon{1}-ISO", CacheVersion, CameraModel.PropertyGet(CameraPropertyEnum.CameraName));
            if (_cache.Count > 0) return _cache;
            var _CacheValues = LoadCacheFile(CacheName);
            // A cached file is trusted only if it is non-empty and lists "1600"; otherwise the
            // camera is asked.
            if (_CacheValues.Count > 0 && _CacheValues.ContainValue("1600"))
            {
                _cache = _CacheValues;
                return _CacheValues;
            }

            DownloadPropertyDescValuesFromCamera(PropID, valuemapping, out _values);
            // AUTO and Unknown are stripped so the list holds only numeric speeds.
            _values.RemoveByValue("AUTO");
            _values.RemoveByValue("Unknown");

            // A list without "1600" is discarded entirely, nothing is cached, and the next call
            // queries again.
            if (!_values.ContainValue("1600")) _values.Clear();
            if (_values.Count > 0 && _values.ContainValue("1600"))
            {
                _cache = _values;
                // Saving to the file lets later sessions with the same model name and cache
                // version skip the camera query.
                SaveCacheFile(CacheName, _cache);
            }
            return _values;
        }
    }
}
