/*
 * Describes a property that is marked readonly and unsupported and has no camera model. IsOn
 * always returns false, Download does nothing, the getter always returns the NotSupported message,
 * and assignments are ignored.
 */
using ObbeDex.Basics;
using ObbeDex.Common.Localization;
using ObbeDex.Common.MessageBusArgs;

namespace ObbeDex.Camera.Canon210
{
    public class PropertyNotSupported : PropertyBase
    {
        public PropertyNotSupported(CameraPropertyEnum name)
            : base(null, name, true)
        {
            isSupported = false;
        }

        public override bool IsOn()
        {
            return false;
        }

        public override void Download()
        {
        }

        public override string Value
        {
            get { return SystemText.Message_NotSupported; }
            set
            {
            }
        }
    }
}
