/*
 * Completion callback for an API action; a null exception means success.
 */
using System;

namespace ObbeDex.Common.MessageBusArgs
{
    public delegate void ApiPerformActionCallback(Exception exception = null);
}
