/*
 * Defines the common contract through which a camera setting is read and written as display text,
 * offers its allowed options, reports its read-only and support state, and is refreshed from the
 * camera, so callers can handle the property classes uniformly.
 */
using System.Collections.Generic;
using System.Drawing;
using ObbeDex.Common.MessageBusArgs;

namespace ObbeDex.Camera.Canon210
{
    public interface IProperty
    {
        CameraPropertyEnum Name { get; }
        string Value { get; set; }
        Bitmap Image { get; }
        object InternalValue { get; }
        List<string> CurrentValues(int param = 0);
        bool IsReadonly();
        bool IsSupported();
        bool IsCustom();
        bool IsOn();
        void Toggle(bool on);
        void Download();
        void Log();
        void ResetStartUpValue();
    }
}
