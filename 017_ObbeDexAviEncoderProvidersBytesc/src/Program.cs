using System;
using ObbeDex.AviEncoderProviders;

namespace ObbeDex.AviEncoderProviders.Bytescout.UnRegister
{
    class Program
    {
        static void Main(string[] args) {

            // Any exception is swallowed, so cleanup never stops even when unregistering fails.
            try
            {
                AviEncoderByteScout ff = new AviEncoderByteScout();
                ff.UnRegister(true);
            }
            catch (Exception) 
            {            }
        }
    }
}
