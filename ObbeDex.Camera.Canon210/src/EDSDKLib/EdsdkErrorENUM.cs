namespace ObbeDex.Camera.Canon210.EDSDKLib
{
    /// <summary>
    /// EDSDK result codes compared and logged by name; the values are the EDSDK.EDS_ERR_ constants.
    /// </summary>
    public enum ErrorCodeENUM : uint
    {
        EDS_ERR_OK = EDSDK.EDS_ERR_OK,
        EDS_ERR_DEVICE_BUSY = EDSDK.EDS_ERR_DEVICE_BUSY,
        EDS_ERR_OBJECT_NOTREADY = EDSDK.EDS_ERR_OBJECT_NOTREADY,
        EDS_ERR_TAKE_PICTURE_AF_NG = EDSDK.EDS_ERR_TAKE_PICTURE_AF_NG,
    }
    /// <summary>
    /// AE modes offered by the models that list their own modes; the values are the EDSDK.AEMode_ constants.
    /// </summary>
    public enum PropertyAeModeENUM : uint
    {
        Program = EDSDK.AEMode_Program,
        Tv = EDSDK.AEMode_Tv,
        Aperture = EDSDK.AEMode_Av,
        Manual = EDSDK.AEMode_Manual,
    }
    /// <summary>
    /// CameraModel.TypeOfRelease: 0 releases through the take-picture command, any other value through
    /// the shutter-button command; models that accept both answer 2.
    /// </summary>
    public enum ReleaseCommandParameterEnum
    {
        Both = 2,
    }
}
