/*
 * Decides whether a feature is available by mapping it to a minimum access level and comparing
 * that with a level taken from the license edition. HasAccess reads AccessLevel again on each
 * call. AccessLevel checks the force-classic setting first and then the edition code. Any feature
 * not named in the switch returns false at every level.
 */
using System;
using ObbeDex.Common.Configurations;

namespace ObbeDex.Common.Security
{
    public sealed class Features
    {
        public static bool HasAccess(Feature feature)
        {
            // Tiers compare by the enum's numbers, so a higher edition passes every lower tier.
            // For example, Premium (100) passes the Classic (0) and ClassicAscom (50) cases, while
            // ClassicAscom fails the Premium group.
            switch (feature)
            {
                case Feature.GeneralPresentationDualMonitor:
                case Feature.ImageSaveExifTextFile:
                case Feature.PictureBoxEnhanceZoom:
                case Feature.NoWatermarks:
                    if (AccessLevel >= AccessLevelOptions.Classic) return true;
                    break;

                case Feature.IntegrationAscom:
                    if (AccessLevel >= AccessLevelOptions.ClassicAscom) return true;
                    break;

                case Feature.GeneralDualCameraSupport:
                case Feature.IntegrationTcpSocket:
                case Feature.ImageCaptureLoadSavePlans:
                case Feature.ImageCaptureLoadSavePlansOffline:
                case Feature.ImageCaptureGradeImages:
                case Feature.ImageCreateTiffImageFile:
                case Feature.ImageDragDropImageFiles:
                case Feature.HistorgramScreenStretch:
                case Feature.HistorgramMousePointer:
                case Feature.FocusHalfFluxDiameter:
                case Feature.FocusBahtinovAide:
                case Feature.DriftAlignComplexReticle:
                case Feature.WeatherCenterTemperatureLogger:
                    if (AccessLevel >= AccessLevelOptions.Premium) return true;
                    break;
            }

            return false;
        }

        private static AccessLevelOptions AccessLevel
        {
            get
            {
                // This setting takes priority over the license, so even a U edition reports
                // Classic while it is on.
                if (SystemForceClassicEditionDisplay.Value) return AccessLevelOptions.Classic;

                // Edition codes are matched ignoring case and checked in this order, and the first
                // match decides the level.
                if (BackyardContext.LicenseInstance.Edition.Equals("Ca", StringComparison.InvariantCultureIgnoreCase))
                    return AccessLevelOptions.ClassicAscom;

                if (BackyardContext.LicenseInstance.Edition.Equals("P", StringComparison.InvariantCultureIgnoreCase))
                    return AccessLevelOptions.Premium;

                if (BackyardContext.LicenseInstance.Edition.Equals("U", StringComparison.InvariantCultureIgnoreCase))
                    return AccessLevelOptions.Ultimate;


                // Any other edition code falls back to the lowest level.
                return AccessLevelOptions.Classic;
            }
        }

        /// <summary>
        /// The numbers set the ordering used by the &gt;= comparisons in HasAccess.
        /// </summary>
        private enum AccessLevelOptions
        {
            Classic = 0,
            ClassicAscom = 50,
            Premium = 100,
            Ultimate = 200,
        }
    }
}
