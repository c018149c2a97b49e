/*
 * Maps a uint camera property, id 0x1000438 registered under CameraPropertyEnum.MirrorLock, to
 * text labels from the list the caller supplies. Download reads the raw code and records the first
 * successfully read label as Startup. The getter translates the code to its label; the setter
 * translates a label back to a code and uploads it only when it is new and known.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ObbeDex.Basics.Diagnostics;
using ObbeDex.Common.Extensions;
using ObbeDex.Common.Helpers;
using ObbeDex.Common.Localization;
using ObbeDex.Common.MessageBusArgs;

namespace ObbeDex.Camera.Canon210
{
    public class PropertyMirrorUpSetting : PropertyBaseUint
    {
        #region Constructors & Destructors

        public PropertyMirrorUpSetting(CameraModel cameramodel, List<KeyValuePair<uint, string>> values, bool isreadonly)
            : base(cameramodel, Prop, isreadonly)
        {
            _values = values;
        }

        #endregion

        #region Member Variables

        private const uint PropID = 0x1000438;
        private const CameraPropertyEnum Prop = CameraPropertyEnum.MirrorLock;
        private uint _value = 0;
        private readonly List<KeyValuePair<uint, string>> _values;
        #endregion

        #region Implements PropertyBase<uint>

        public override void Download()
        {
            err = DownloadPropertyValueFromCamera(PropID, 0, out _value);

            // Startup is replaced only while it still holds the not-supported text, so later
            // downloads keep the first label. Unlike the string properties, support is not set
            // from err here.
            if (err == 0 && Startup == SystemText.Message_NotSupported)
                Startup = Value;

            CurrentValuePairs();

        }

        public override string Value
        {
            get
            {
                return CollectionHelper.GetValue(CurrentValuePairs(), _value);
            }
            set
            {
                if (IsReadonly())
                    return;
                if (!IsSupported())
                    return;

                var newvalue = CollectionHelper.GetKey(CurrentValuePairs(), value);

                var failback = false;
                failback |= newvalue == UInt32.MaxValue; // Can't find the closest value
                failback |= value == Value; // No need to update anything
                // With labels Off/Auto/On and current Off, assigning "Off" stops silently because
                // it equals Value. "Maybe" matches no label, so it stops and logs the
                // unable-to-set message.
                failback |= !CurrentValuePairs().Any(kvp => kvp.Value.Equals(value, StringComparison.InvariantCultureIgnoreCase));

                if (failback)
                {
                    if (value != Value)
                        Logger.LogUI(SystemText.Format_UnableToSetPropertyValue.SafeFormat(Name));

                    return;
                }

                // The upload's return code is not checked; _value takes the new code either way.
                UploadPropertyValueToCamera(PropID, 0, newvalue);
                _value = newvalue;
            }
        }

        protected override List<KeyValuePair<uint, string>> CurrentValuePairs()
        {
            return _values;
        }

        #endregion
    }
}
