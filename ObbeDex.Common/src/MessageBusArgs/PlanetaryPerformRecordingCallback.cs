/*
 * Planetary recording completion callback; a null exception means success.
 */
using System;

namespace ObbeDex.Common.MessageBusArgs
{
    public delegate void PlanetaryPerformRecordingCallback(Exception exception = null);
}
