/*
 * Describes model 215 to the shared CameraModel base. It adds four support flags and a fixed
 * ModelxD name on top of the optional properties that the base registers, and reports a fixed
 * large-JPEG size.
 */
using System.Drawing;
using ObbeDex.Camera.Canon210.EDSDKLib;
using ObbeDex.Common.MessageBusArgs;

namespace ObbeDex.Camera.Canon210.CameraModels
{
    public class CameraModel215 : CameraModel
    {
        public CameraModel215(CameraController inCamera, EDSDK.EdsDeviceInfo inDeviceInfo)
            : base(inCamera, inDeviceInfo, 215)
        {

        }

        protected override void RegisterPropertiesOptional()
        {
            // The base registration runs first, so these entries are added after the common set.
            base.RegisterPropertiesOptional();

            this.RegisterIsSupport(CameraIsSupportEnum.DpofSupportEvent);
            this.RegisterIsSupport(CameraIsSupportEnum.HDCapability);
            this.RegisterIsSupport(CameraIsSupportEnum.Liveview);
            this.RegisterIsSupport(CameraIsSupportEnum.EvfAFMode);
            
            this.Properties.Register(new Constant(this, CameraPropertyEnum.ModelxD, "1D-MkIII"));
        }

        public override Size LargeJpegSize()
        {
            return new Size(5616, 3744);
        }
    }
}
