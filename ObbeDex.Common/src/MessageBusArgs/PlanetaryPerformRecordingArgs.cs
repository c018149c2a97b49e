/*
 * Message bus payload describing a planetary recording request: target, frame size, exposure
 * settings as strings, frame count, loops, pause and zoom flag, plus two optional callbacks.
 */
using System;
using ObbeDex.Basics.MessageBus;

namespace ObbeDex.Common.MessageBusArgs
{
    public class PlanetaryPerformRecordingArgs : MessageBusBaseArgs
    {
        public string TargetName { get; private set; }
        public int Width { get; private set; }
        public int Height { get; private set; }
        public string Shutter { get; private set; }
        public string Av { get; private set; }
        public string Iso { get; private set; }
        public int Frames { get; private set; }
        public int Loops { get; private set; }
        public int Pause { get; private set; }
        public bool IsZoom10x { get; private set; }
        public PlanetaryPerformRecordingCallback Callback { get; private set; }
        public PlanetaryDisplayImageCallback DisplayImageCallback { get; private set; }

        /// <summary>
        /// Parameter order differs from property order, with shutter, av and iso before width and
        /// height; omitted trailing arguments give one loop, no pause, no 10x zoom and no
        /// callbacks.
        /// </summary>
        public PlanetaryPerformRecordingArgs(string targetname, string shutter, string av, string iso, int width, int height, int frames, int loops = 1,  int pause=0, bool iszoom10x=false, PlanetaryDisplayImageCallback displayimage=null, PlanetaryPerformRecordingCallback callback = null)
        {
            TargetName = targetname;
            Width = width;
            Height = height;
            Shutter = shutter;
            Av = av;
            Iso = iso;
            IsZoom10x = iszoom10x;
            Frames = frames;
            Loops = loops;
            Pause = pause;
            DisplayImageCallback = displayimage;
            Callback = callback;
        }

        /// <summary>
        /// Passes the exception, null by default, to the recording callback; a no-op without one.
        /// </summary>
        public void InvokeCallback(Exception exception = null)
        {
            if (Callback == null) return;

            Callback(exception);
        }

        /// <summary>
        /// Hands the image bytes to the display callback, if one was given.
        /// </summary>
        public void InvokeDisplayImageCallback(byte[] bytes)
        {
            if (DisplayImageCallback == null) return;

            DisplayImageCallback(bytes);
        }
    }
}
