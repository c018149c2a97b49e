namespace ObbeDex.WeatherProviders {
    using System;
    using ObbeDex.Common;
    using ObbeDex.Common.Configurations;
    using ObbeDex.Common.Helpers;

    /// <summary>
    ///   Provides <see cref = "IWeatherProvider" />, which communicates with
    ///   a TEMPerHUM.v2 device over USB.
    /// </summary>
    /// <seealso cref = "IWeatherProvider" />
    internal class WeatherTEMPerHUMv2 : IWeatherProvider {
        /// <summary>
        /// USB vendor and product IDs passed to RDingUSB.OpenUSBDevice to locate the TEMPerHUM.v2
        /// device.
        /// </summary>
        private const int Vid = 0x0C45;
        private const int Pid = 0x7402;
        private ushort _outputLength;
        private ushort _inputLength;
        private bool _dataRead;

        /// <summary>
        /// Nine-byte report whose leading 0x00 is the report ID. ReadData accepts a reply only when
        /// its second byte echoes 0x80 from this command.
        /// </summary>
        private static readonly byte[] CommandReadTemper = new byte[] {
            0x00,
            0x01,
            0x80,
            0x33,
            0x01,
            0x00,
            0x00,
            0x00,
            0x00
        };

        /// <summary>
        /// Calibration request. ReadCalibrations accepts a reply only when its second byte echoes
        /// 0x82 from this command.
        /// </summary>
        private static readonly byte[] CommandGetCalibration = new byte[] {
            0x00,
            0x01,
            0x82,
            0x77,
            0x01,
            0x00,
            0x00,
            0x00,
            0x00
        };

        private double TemperCalibration { get; set; }
        private double HumidityCalibration { get; set; }
        private IntPtr Device { get; set; }

        /// <summary>
        /// -100 marks "no reading yet"; these values stay until a ReadData pass gets past the reply
        /// checks.
        /// </summary>
        public WeatherTEMPerHUMv2() {
            Device = IntPtr.Zero;
            Temperature = -100;
            Humidity = -100;
            Unit = WeatherHelper.TemperatureUnit.Celsius;
        }

        #region IWeatherProvider Members

        /// <summary>
        ///   Gets a provider name.
        /// </summary>
        public string Provider {
            get {
                return ("TEMPerHUM.v2");
            }
        }

        /// <summary>
        ///   Gets a location name of a data source.
        ///   In this case, it is the same as the provider name.
        /// </summary>
        public string Location {
            get {
                return ("TEMPerHUM.v2");
            }
        }

        /// <summary>
        ///   Gets or sets a temperature units.
        /// </summary>
        public WeatherHelper.TemperatureUnit Unit {
            get;
            private set;
        }

        /// <summary>
        ///   Gets or sets a temperature.
        /// </summary>
        public double Temperature {
            get;
            private set;
        }

        /// <summary>
        ///   Gets or sets a relative humidity.
        /// </summary>
        public double Humidity {
            get;
            private set;
        }

        /// <summary>
        ///   Gets an order of the provider, defines the top-likeness of the provider.
        /// </summary>
        public int Order {
            get {
                return (1);
            }
        }

        /// <summary>
        /// Checks whether this provider must be used.
        /// </summary>
        /// <returns>true to use, otherwise return false.</returns>
        public bool IsProviderToUse() {
            return WeatherProvider.IsTEMPerHUM();
        }

        /// <summary>
        /// Reads data.
        /// </summary>
        /// <param name="handle">A handle.</param>
        /// <returns>true, if data is retrieved, false, otherwise.</returns>
        public bool Read(IntPtr handle) {
            try {
                Device = RDingUSB.OpenUSBDevice(Vid, Pid);

                // OpenUSBDevice signals failure with -1, not IntPtr.Zero, so the finally block
                // below still calls CloseUSBDevice on that -1 handle.
                if (Device.ToInt32() == -1) {
                    return (false);
                }

                // Report lengths are read once per open and reused as the transfer sizes for every
                // write and read on this device.
                _outputLength = RDingUSB.GetOutputLength(Device);
                _inputLength = RDingUSB.GetInputLength(Device);
                // Read returns true only if ReadData got past the transfer and echo byte checks;
                // otherwise the properties keep their previous values.
                _dataRead = false;
                ReadData();

                return (_dataRead);
            } catch (Exception) {
            } finally {
                if (Device != IntPtr.Zero) {
                    RDingUSB.CloseUSBDevice(Device);
                }
            }

            return (false);
        }

        /// <summary>
        ///   Reads a temperature and a relative humidity from the device.
        ///   Note: a temperature is in Celcius degrees.
        /// </summary>
        protected virtual void ReadData() {
            UInt64 lengthOut = 0;
            UInt64 readLength = 0;
            byte[] buffer = new byte[9];

            if (RDingUSB.WriteUSB(Device, CommandReadTemper, _outputLength, ref lengthOut) == false) {
                return;
            }

            var readTemperatureSucceed = RDingUSB.ReadUSB(Device, buffer, _inputLength, ref readLength);

            // The 100 ms sleep happens after the read, so it only spaces this call from the next
            // transfer.
            System.Threading.Thread.Sleep(100);
            // The device-stored calibration is reset to zero on every read, and ReadCalibrations
            // is never called here, so HumidityCalibration always adds 0 below.
            TemperCalibration = 0;
            HumidityCalibration = 0;

            if (readTemperatureSucceed == false) {
                return;
            }

            if (buffer[1] != 0x80) {
                return;
            }

            // Temperature is a big-endian count of 0.01 degrees offset by -40, e.g. bytes
            // 0x1A,0x0A = 6666 gives 66.66 - 40 = 26.66 C.
            var temperature = Convert.ToDouble(((buffer[3] * 256) + buffer[4]) * 0.01 - 40.0);
            var humidity = Convert.ToInt32(buffer[5]) * 256 + buffer[6];
            // Raw humidity is converted by a quadratic, then corrected for temperature away from
            // 25 C. For example, raw 1000 gives -2.8 + 40.5 - 4 = 33.7, and at 26.66 C that
            // becomes 33.7 + 1.66 * 0.09 = 33.85.
            var pointTemp = (-0.0000028 * humidity * humidity) + (0.0405 * humidity) - 4;
            var actualHumidity = (temperature - 25) * (0.01 + 0.00008 * humidity) + pointTemp;

            // The result is clamped to 0.1..100 before any offsets are added, so the user humidity
            // offset can still push the final value outside that range.
            if (actualHumidity > 100) {
                actualHumidity = 100;
            }

            if (actualHumidity < 0.1) {
                actualHumidity = 0.1;
            }

            // Only the device-derived humidity is rounded to 2 places; the user offset added
            // afterwards is not rounded.
            Humidity = Math.Round((actualHumidity + HumidityCalibration), 2);
            Unit = WeatherHelper.TemperatureUnit.Celsius;
            Temperature = temperature + WeatherCalibrationTEMP.Value;
            Humidity += WeatherCalibrationHUM.Value;
            _dataRead = true;
        }

        /// <summary>
        ///   Reads a calibration data.
        /// </summary>
        protected virtual void ReadCalibrations() {
            UInt64 lengthOut = 0;
            UInt64 readLength = 0;

            RDingUSB.WriteUSB(Device, CommandGetCalibration, _outputLength, ref lengthOut);

            System.Threading.Thread.Sleep(100);

            byte[] buffer = new byte[9];

            RDingUSB.ReadUSB(Device, buffer, _inputLength, ref readLength);

            // Calibration values are signed 16-bit big-endian hundredths. A high byte of 0x80 or
            // more is negative, e.g. 0xFF,0x9C gives 65536 - 65436 = 100, so -1.00.
            if (buffer[1] == 0x82) {
                if (buffer[3] < 0x80) {
                    var hex = (buffer[3] * 256) + buffer[4];
                    TemperCalibration = hex / 100.00;
                } else {
                    double hex = (65536 - (buffer[3] * 256)) - buffer[4];
                    hex = -hex / 100.0;
                    TemperCalibration = hex;
                }

                if (buffer[5] < 0x80) {
                    var hex = (int)(buffer[5] * 256) + buffer[6];
                    HumidityCalibration = hex / 100.00;
                } else {
                    var hex = (double)(65536 - (buffer[5] * 256)) - buffer[6];
                    hex = -hex / 100.00;
                    HumidityCalibration = hex;
                }
            }

            System.Threading.Thread.Sleep(100);
        }

        #endregion //IWeatherProvider Members
    }
}
