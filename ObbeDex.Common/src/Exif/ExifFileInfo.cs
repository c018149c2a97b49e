/*
 * Describes one image file on disk and the metadata read from it, with fixed tag names for camera,
 * capture, weather and software fields. The constructor stores the path and starts with an empty
 * ExifData list. Exists checks that the path is non-empty and present on disk. Read calls Exists
 * first and leaves ExifData untouched for a missing file; otherwise it replaces ExifData with the
 * list the reader returns for FilePath.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace ObbeDex.Common.Exif {
    public class ExifFileInfo {
        #region Consts
        const string CAMERA_NAME = "Backyard Camera";
        const string CAMERA_SENSOR = "Backyard Camera Sensor";

        const string CAPTURE_TARGET = "Backyard Capture Target";
        const string CAPTURE_TYPE = "Backyard Capture Type";
        const string CAPTURE_FILTER = "Backyard Capture Filter";
        const string CAPTURE_ISO = "Backyard Capture ISO";
        const string CAPTURE_SHUTTER = "Backyard Capture Shutter";
        const string CAPTURE_DURATION = "Backyard Capture Duration";
        const string CAPTURE_FSTOP = "Backyard Capture Fstop";
        const string CAPTURE_DATE = "Backyard Capture Date";
        const string CAPTURE_FWHM = "Backyard Capture FWHM";

        const string WEATHER_PROVIDER = "Backyard Weather Provider";
        const string WEATHER_TEMPERATURE = "Backyard Weather Temperature";
        const string WEATHER_HUMIDITY = "Backyard Weather Humidity";
        const string WEATHER_DEWPOINT = "Backyard Weather Dewpoint";

        const string SOFTWARE_VERSION = "Backyard Software Version";
        const string SOFTWARE_DATE = "Backyard Software Date";
        #endregion

        #region Util
        /// <summary>
        /// Holds the records from the last Read that found the file; until then it is the empty
        /// list made by the constructor.
        /// </summary>
        IList<IExifData> ExifData { get; set; }
        #endregion

        /// <summary>
        /// FilePath has a public setter, so it can change after construction; Exists and Read
        /// always use its current value.
        /// </summary>
        public string FilePath { get; set; }

        #region Camera
        public string BackyardCameraName { get; private set; }

        public string BackyardCameraSensor { get; private set; }
        #endregion

        #region Capture
        public string BackyardCaptureTarget { get; private set; }

        public string BackyardCaptureType { get; private set; }

        public string BackyardCaptureFilter { get; private set; }

        public string BackyardCaptureIso { get; private set; }

        public string BackyardCaptureShutter { get; private set; }

        public string BackyardCaptureDuration { get; private set; }

        public string BackyardCaptureFstop { get; private set; }

        /// <summary>
        /// Unlike the other fields this is a DateTime, so its default is DateTime.MinValue rather
        /// than null.
        /// </summary>
        public DateTime BackyardCaptureDate { get; private set; }

        public string BackyardCaptureFwhm { get; private set; }
        #endregion

        #region Wheather
        public string BackyardWheaterProvider { get; private set; }

        public string BackyardWheaterTemperature { get; private set; }

        public string BackyardWheaterHumidity { get; private set; }

        public string BackyardWheaterDewPoint { get; private set; }
        #endregion

        #region Software
        public string BackyardWheaterSoftwareVersion { get; private set; }

        public string BackyardSoftwareVersion { get; private set; }

        public string BackyardSoftwareDate { get; private set; }
        #endregion

        #region Ctor0
        public ExifFileInfo(string filePath) {
            FilePath = filePath;
            ExifData = new List<IExifData>();
        }
        #endregion

        #region Function(s)
        public bool Exists() {
            // The empty check runs first and short-circuits, so File.Exists is only called with a
            // non-empty path.
            return !string.IsNullOrEmpty(FilePath) && File.Exists(FilePath);
        }

        public bool HasBackyardInfo(){
            return false;
        }
        #endregion

        #region Method(s)
        public void Read() {
            // A missing file is not an error: Read returns quietly and keeps the previous
            // ExifData.
            if(!Exists()) {
                return;
            }

            IExifInfoReader reader = GetExifReader();

            // Assigns the returned list instead of adding to the old one, so a second Read drops
            // the earlier records.
            ExifData = reader.ReadFromFile(FilePath);
        }

        protected IExifInfoReader GetExifReader() {
            return null;
        }
        #endregion
    }
}
