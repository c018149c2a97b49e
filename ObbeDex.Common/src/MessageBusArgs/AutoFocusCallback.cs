/*
 * Auto-focus completion callback; a null exception means it succeeded.
 */
using System;

namespace ObbeDex.Common.MessageBusArgs
{
    public delegate void AutoFocusCallback(Exception exception = null);
}
