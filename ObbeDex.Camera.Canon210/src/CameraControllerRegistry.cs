/*
 * Tells StructureMap to build CameraController whenever an ICameraProvider is requested by the
 * provider's name.
 */
using ObbeDex.Basics.Diagnostics;
using ObbeDex.Common.ProviderInterfaces;
using StructureMap.Configuration.DSL;

namespace ObbeDex.Camera.Canon210
{
  /// <summary>
  /// Registers the camera controller as camera provider in the IoC.
  /// </summary>
  public class CameraControllerRegistry: Registry
  {
    public CameraControllerRegistry()
    {
      Logger.LogInfo("Registration of Canon Camera Controller Classes");
      RegisterCameraController();
    }

    #region Clases
    #region CameraController

    void RegisterCameraController()
    {
      // The controller is registered under the name as given, in upper case and in lower case, so
      // a lookup by any of those spellings resolves to it.
      For<ICameraProvider>().Use<CameraController>().Named(CameraController.Provider);
      For<ICameraProvider>().Use<CameraController>().Named(CameraController.Provider.ToUpperInvariant());
      For<ICameraProvider>().Use<CameraController>().Named(CameraController.Provider.ToLowerInvariant());
      // "Canon" is the default controller setting and the DIGIC 3+ choice of the driver selector;
      // this controller answers it too.
      For<ICameraProvider>().Use<CameraController>().Named("Canon");
      Logger.LogInfo(CameraController.Provider + " Camera Controller was registered");
    }

    #endregion
    #endregion
  }
}
