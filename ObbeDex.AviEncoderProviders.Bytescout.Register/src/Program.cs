/*
 * Builds one AviEncoderByteScout and calls Register(true) on it; any exception from either step is
 * caught, written to standard error and reported through a non-zero exit code.
 */
using System;

namespace ObbeDex.AviEncoderProviders.Bytescout.Register {
  /// <summary>
  /// Executable to register AviEncoders in this library.
  /// </summary>
  class Program {

    /// <summary>
    /// Command-line arguments are ignored.
    /// </summary>
    static void Main(string[] args) {
      try {
        AviEncoderByteScout encoder = new AviEncoderByteScout();
        encoder.Register(true);
      } catch(Exception ex) {
        Console.Error.WriteLine(ex.Message);
        Environment.ExitCode = 1;
      }
    }

  } /* class Program */

} /* namespace ObbeDex.AviEncoderProviders.Bytescout.Register */
