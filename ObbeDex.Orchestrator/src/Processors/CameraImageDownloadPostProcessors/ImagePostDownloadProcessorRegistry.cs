/*
 * A StructureMap registry that adds the image post-download processors under the shared
 * IImagePostDownloadProcessor interface, and logs each registration as it runs at construction.
 */
using ObbeDex.Basics.Diagnostics;
using StructureMap.Configuration.DSL;


namespace ObbeDex.Orchestrator.Processors.CameraImageDownloadPostProcessors
{
    public class ImagePostDownloadProcessorRegistry : Registry
    {
        public ImagePostDownloadProcessorRegistry()
        {
            Logger.LogInfo("Registration of IImageProcessor classes");
            Register();
        }

        private void Register()
        {
            // Each registration gets a distinct name, so both implementations are resolved when
            // all instances of the interface are requested.
            For<IImagePostDownloadProcessor>().Use<CreateExifTextFileProcessor>().Named(@"CreateExifTextFileProcessor");
            Logger.LogInfo("--> CreateExifTextFileProcessor was registered");

            For<IImagePostDownloadProcessor>().Use<ConvertImageProcessor>().Named(@"ConvertImageProcessor");
            Logger.LogInfo("--> ConvertImageProcessor was registered");

        }
    }
}
