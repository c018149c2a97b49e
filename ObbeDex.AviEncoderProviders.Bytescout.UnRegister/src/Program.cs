using System;
using ObbeDex.AviEncoderProviders;

namespace ObbeDex.AviEncoderProviders.Bytescout.UnRegister
{
    class Program
    {
        static void Main(string[] args) {

            // Any exception is written to standard error and reported through a non-zero exit code.
            try
            {
                AviEncoderByteScout ff = new AviEncoderByteScout();
                ff.UnRegister(true);
            }
            catch (Exception ex) 
            {
                Console.Error.WriteLine(ex.Message);
                Environment.ExitCode = 1;
            }
        }
    }
}
