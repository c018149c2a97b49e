/*
 * Registers the simulated CameraController as an ICameraProvider under six name spellings, so a
 * lookup by any of them resolves to the simulator; the constructor logs before and after
 * registering.
 */
using ObbeDex.Basics.Diagnostics;
using ObbeDex.Common.ProviderInterfaces;
using StructureMap.Configuration.DSL;

namespace ObbeDex.Camera.Simulator {
    public class CameraControllerRegistry : Registry {
		public CameraControllerRegistry() {
			Logger.LogInfo("Registration of BackyardEOS Simulator Camera Controller Classes");
			RegisterCameraController();
		}
		
		private void RegisterCameraController() {
			// Each casing is registered as a separate name, so callers need not normalize the name
			// they request.
			For<ICameraProvider>().Use<CameraController>().Named("SIMULATOR");
			For<ICameraProvider>().Use<CameraController>().Named("Simulator");
			For<ICameraProvider>().Use<CameraController>().Named("simulator");
			For<ICameraProvider>().Use<CameraController>().Named("SIM");
			For<ICameraProvider>().Use<CameraController>().Named("Sim");
			For<ICameraProvider>().Use<CameraController>().Named("sim");
			Logger.LogInfo("Simulator Camera Controller was registered");
		}
    }
}
