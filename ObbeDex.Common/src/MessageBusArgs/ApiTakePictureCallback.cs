/*
 * Picture-taken callback with RAW and JPG paths; both default to empty.
 */
using System;

namespace ObbeDex.Common.MessageBusArgs
{
    public delegate void ApiTakePictureCallback(string rawfullpath="",  string jpgfullpath="", Exception exception =null);
}
