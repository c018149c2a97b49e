namespace ObbeDex.WeatherProviders {
    using System;
    using ObbeDex.Common;
    using ObbeDex.Common.Configurations;
    using ObbeDex.Common.Helpers;
    using ObbeDex.WeatherProviders.TEMPerHUMv1;

    /// <summary>
    ///   Provides <see cref = "IWeatherProvider" /> which access to TEMPerHUM.v1.
    /// </summary>
    /// <seealso cref = "IWeatherProvider" />
    internal class WeatherTEMPerHUMv1 : IWeatherProvider {
        private IntPtr _handle = IntPtr.Zero;
        private readonly byte[] upd = new byte[6];   // 현재 캘리브레이션 값들을 저장할 버퍼

        private double _temperature = -100;
        private double _humidity = -100;

        private double _humTempCalibration;    // 온도 캘리브레이션
        private double _humHumCalibration;     // 습도 캘리브레이션

        private WeatherHelper.TemperatureUnit _unit;

        #region IWeatherProvider Members

        /// <summary>
        /// Reads a temperature and a relative humidity from TEMPerHUM.v1.
        ///   Note: a temperature is in Celcius degrees.
        /// </summary>
        public bool Read(IntPtr handle) {
            try {
                _handle = handle;

                // The caller's window handle is what gets passed to device detection; a
                // non-positive result means no device, and Read returns false.
                if (HidFTDll.EMyDetectDevice((long)_handle) > 0) {
                    HidFTDll.EMySetCurrentDev(0);

                    // Read Device Calibrations Value
                    HidFTDll.EMyReadEP(ref upd[0], ref upd[1], ref upd[2], ref upd[3], ref upd[4], ref upd[5]);

                    // Each calibration is stored as whole and tenths bytes biased by +20, accepted
                    // only for whole parts 10..29, giving -10.0 to +9.9. For example, 21 and 5
                    // give 21.5 - 20 = 1.5. Outside that range the previous value is kept, which
                    // starts at 0.
                    if (((upd[2] >= 10) & (upd[2] <= 29)) == true) {
                        _humTempCalibration = (upd[2] + (double)upd[3] / 10) - 20.0;
                    }

                    if (((upd[4] >= 10) & (upd[4] <= 29)) == true) {
                        _humHumCalibration = (upd[4] + (double)upd[5] / 10) - 20.0;
                    }

                    // A second byte of 'Z' identifies a HidTEMPerHUM; any other device makes Read
                    // return false through the catch block.
                    if (upd[1] != (byte)'Z') {
                        throw new Exception(Location + ": " + "Device is not HidTEMPerHUM");
                    } else {
                        double readTemperature, readHumidity;
                        readTemperature = readHumidity = 0;

                        // The return value of EMyReadHUM overwrites the temperature written
                        // through its ref argument; 888 and 999 are checked as error codes from
                        // that return.
                        readTemperature = HidFTDll.EMyReadHUM(ref readTemperature, ref readHumidity);

                        if (readTemperature == 888) {
                            throw new Exception(Location + ": " + "HumTEMP Device ERROR");
                        }

                        if (readTemperature == 999) {
                            throw new Exception(Location + ": " + "HumTEMP Device ERROR");
                        }

                        if (readTemperature > 121.83) {
                            throw new Exception(Location + ": " + "Sensor error");
                        }

                        // Device calibration is added first, then the user-set offsets; both are
                        // plain additive offsets in Celsius and percent.
                        readTemperature += _humTempCalibration;
                        readHumidity += _humHumCalibration;

                        readTemperature += (WeatherCalibrationTEMP.Value);
                        readHumidity += (WeatherCalibrationHUM.Value);

                        _unit = WeatherHelper.TemperatureUnit.Celsius;
                        _temperature = readTemperature;
                        _humidity = readHumidity;

                        // The close call runs here and again in finally; the second call is
                        // wrapped so a failure there cannot override the true result.
                        HidFTDll.EMyCloseDevice();

                        return (true);
                    }
                }
            } catch (Exception) {
            } finally {
                try {
                    HidFTDll.EMyCloseDevice();
                } catch (Exception) {
                }
            }

            return (false);
        }

        /// <summary>
        /// Checks whether this provider must be used.
        /// </summary>
        /// <returns>true to use, otherwise return false.</returns>
        public bool IsProviderToUse() {
            return WeatherProvider.IsTEMPerHUM();
        }

        /// <summary>
        /// Gets a provider name.
        /// </summary>
        public string Provider {
            get {
                return ("TEMPerHUM.v1");
            }
        }

        /// <summary>
        /// Gets a location name of a data source.
        /// In this case, it is the same as the provider name.
        /// </summary>
        public string Location {
            get {
                return ("TEMPerHUM.v1");
            }
        }

        /// <summary>
        /// Gets or sets a temperature units.
        /// </summary>
        public WeatherHelper.TemperatureUnit Unit {
            get {
                return (_unit);
            }
        }

        /// <summary>
        /// Gets or sets a temperature.
        /// </summary>
        public double Temperature {
            get {
                return (_temperature);
            }
        }

        /// <summary>
        /// Gets or sets a relative humidity.
        /// </summary>
        public double Humidity {
            get {
                return (_humidity);
            }
        }

        /// <summary>
        /// Gets an order of the provider, defines the top-likeness of the provider.
        /// </summary>
        public int Order {
            get {
                return (1);
            }
        }

        #endregion //IWeatherProvider Members
    }
}
