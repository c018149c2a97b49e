/*
 * Registers both AVI encoder providers with StructureMap under IAviEncoderProvider, each named by
 * its VideoHelper.EncoderEnum value, and logs each step.
 */
using ObbeDex.Basics.Diagnostics;
using ObbeDex.Common.Video;
using StructureMap.Configuration.DSL;

namespace ObbeDex.AviEncoderProviders
{
  public class AviEncoderRegistry : Registry
  {
    public AviEncoderRegistry()
    {
      Logger.LogInfo("Registration of ObbeDex IAviEncoder Implementations");
      Register();
    }

    private void Register()
    {
      // These names match each provider's Name property, so a provider can be resolved by that
      // string.
      For<IAviEncoderProvider>().Use<AviEncoderByteScout>().Named(VideoHelper.EncoderEnum.ByteScout.ToString());
      Logger.LogInfo("--> ByteScout was registered");
      
      For<IAviEncoderProvider>().Use<AviEncoderVirtualDub>().Named(VideoHelper.EncoderEnum.VirtualDub.ToString());
      Logger.LogInfo("--> VirtualDub was registered");
    }
  }
}
