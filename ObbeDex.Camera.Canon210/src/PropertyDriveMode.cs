/*
 * Wraps the camera's drive-mode setting (property 0x401), translating between raw codes and
 * localized labels. Download reads the current code, records a startup value the first time a read
 * succeeds, sets support from the SDK result and fills the option list. The setter checks the
 * requested label against the mapping and the camera's offered options before uploading it. The
 * option list is fetched from the camera once and then served from an in-memory cache for the life
 * of the object.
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
    public class PropertyDriveMode : PropertyBaseUint
    {
        private const uint PropID = 0x00000401;
        private const CameraPropertyEnum Prop = CameraPropertyEnum.DriveMode;
        private uint _value;
        private List<KeyValuePair<uint, string>> _values;
        /// <summary>
        /// Once filled, this list is never cleared here, so later calls do not re-query the
        /// camera's allowed modes.
        /// </summary>
        private List<KeyValuePair<uint, string>> _cache;

        public PropertyDriveMode(CameraModel cameramodel)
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
            isSupported = err.Equals((uint) ErrorCodeENUM.EDS_ERR_OK);
            // Called for its side effect of filling _cache on first download.
            CurrentValuePairs();
        }

        public override string Value
        {
            get { return CollectionHelper.GetValue(valuemapping, _value); }
            set
            {
                if (IsReadonly()) return;
                if (!IsSupported()) return;
                // The "Unknown" label maps to uint.MaxValue, which the checks below treat as
                // invalid.
                var key = CollectionHelper.GetKey(valuemapping, value);

                // Any single failing condition aborts the write: the sentinel key, an empty label,
                // a label equal to the current one, or a code the camera does not offer.
                var check = false;
                check |= key == uint.MaxValue;
                check |= value.Length == 0;
                check |= value == Value;
                check |= !CurrentValuePairs().Any(kvp => kvp.Key.Equals(key));
                if (check)
                {
                    // Only a real change is logged, so reassigning the current mode is silent.
                    if (value != Value) Logger.LogUI(SystemText.Format_UnableToSetPropertyValue.SafeFormat(Name));
                    return;
                }

                UploadPropertyValueToCamera(PropID, 0, key);
                // With _cache already filled this returns the cached list without asking the
                // camera again.
                CurrentValuePairs();
                // The local code is updated after the upload so Value then reports the requested
                // mode.
                _value = key;
            }
        }

        private List<KeyValuePair<uint, string>> valuemapping
        {
            // A new list is built on every access, so labels follow the current localization.
            get
            {
                return new List<KeyValuePair<uint, string>>
                {
                    new KeyValuePair<uint, string>((uint) PropertyDriveModeENUM.Single, SystemText.Value_DriveModeSingle),
                    new KeyValuePair<uint, string>((uint) PropertyDriveModeENUM.Continuous,
                        SystemText.Value_DriveModeContinuous),
                    new KeyValuePair<uint, string>((uint) PropertyDriveModeENUM.Video, SystemText.Value_DriveModeVideo),
                    new KeyValuePair<uint, string>((uint) PropertyDriveModeENUM.HighSpeed,
                        SystemText.Value_DriveModeHighSpeed),
                    new KeyValuePair<uint, string>((uint) PropertyDriveModeENUM.LowSpeed,
                        SystemText.Value_DriveModeLowSpeed),
                    new KeyValuePair<uint, string>((uint) PropertyDriveModeENUM.Silent,
                        SystemText.Value_DriveModeSilent),
                    new KeyValuePair<uint, string>((uint) PropertyDriveModeENUM.AF10SecContinuous,
                        SystemText.Value_DriveMode10SecondsContinuous),
                    new KeyValuePair<uint, string>((uint) PropertyDriveModeENUM.AF10Sec,
                        SystemText.Value_DriveMode10Seconds),
                    new KeyValuePair<uint, string>((uint) PropertyDriveModeENUM.AF2Sec,
                        SystemText.Value_DriveMode2Seconds),
                    new KeyValuePair<uint, string>(uint.MaxValue, "Unknown")
                };
            }
        }

        protected override List<KeyValuePair<uint, string>> CurrentValuePairs()
        {
            // Cached results short-circuit the SDK query entirely.
            if (_cache.Count > 0) return _cache;
            DownloadPropertyDescValuesFromCamera(PropID, valuemapping, out _values);
            _values.RemoveByValue("Unknown");
            // Falling back to Single guarantees a non-empty list, so the next check always passes
            // and the first call always fills _cache.
            if (_values.Count == 0) _values.Add(new KeyValuePair<uint, string>((uint) PropertyDriveModeENUM.Single, SystemText.Value_DriveModeSingle));
            if (_values.Count > 0)
                _cache = _values;
            return _values;
        }
    }
}
