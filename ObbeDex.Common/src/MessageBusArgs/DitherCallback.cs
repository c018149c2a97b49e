/*
 * Dither completion callback; the exception defaults to null on success.
 */
using System;

namespace ObbeDex.Common.MessageBusArgs
{
    public delegate void DitherCallback(Exception exception = null);
}
