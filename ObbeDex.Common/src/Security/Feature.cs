namespace ObbeDex.Common.Security
{
    /// <summary>
    /// Licensed features, grouped by area. The order fixes the numeric values, so new entries
    /// should be appended.
    /// </summary>
    public enum Feature
    {
        // General
        GeneralPresentationDualMonitor, // Dual monitor display
        GeneralDualCameraSupport, // Non-US customers are allow to buy 2nd camera instance

        // Integration
        IntegrationAscom,
        IntegrationTcpSocket,

        // ImageCapture
        ImageCaptureLoadSavePlans,
        ImageCaptureLoadSavePlansOffline,
        ImageCaptureGradeImages,

        // Image
        ImageSaveExifTextFile,
        ImageCreateTiffImageFile,
        ImageDragDropImageFiles,
        PictureBoxEnhanceZoom,
        HistorgramScreenStretch,
        HistorgramMousePointer,
        FocusHalfFluxDiameter,
        FocusBahtinovAide,

        // Drift Align
        DriftAlignComplexReticle,

        // Weather
        WeatherCenterTemperatureLogger,

        // Presentation
        NoWatermarks
    }
}
