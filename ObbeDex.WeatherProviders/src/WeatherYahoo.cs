namespace ObbeDex.WeatherProviders {
    using System;
    using System.Data;
    using System.Net;
    using System.Xml;
    using ObbeDex.Common;
    using ObbeDex.Common.Configurations;
    using ObbeDex.Common.ExtensionMethods;
    using ObbeDex.Common.Helpers;

    /// <summary>
    ///   Provides <see cref="IWeatherProvider"/> which is a forecast from Yahoo for the configured location.
    /// </summary>
    /// <seealso cref="IWeatherProvider"/>
    internal class WeatherYahoo : IWeatherProvider {
        private string _location = string.Empty;
        private string _woeid = string.Empty;

        private WeatherHelper.TemperatureUnit _unit = new WeatherHelper.TemperatureUnit();

        private double _temperature = -100;
        private double _humidity = -100;

        #region IWeatherProvider Members

        /// <summary>
        /// Checks whether this provider must be used.
        /// </summary>
        /// <returns>true to use, otherwise return false.</returns>
        public bool IsProviderToUse() {
            return WeatherProvider.IsYahoo();
        }

        /// <summary>
        ///   Reads weather data from the .NET web interface.
        /// </summary>
        /// <param name="handle">No handle.</param>
        /// <returns>A flag to indicate if a forecast is retrieved.</returns>
        public bool Read(IntPtr handle) {
            try {
                // The WOEID is read on every call, so a configuration change takes effect on the
                // next Read. Provider then shows it even when the request fails.
                _woeid = WeatherYahooWOEID.Value;

                // http://developer.yahoo.com/weather/
                var request = WebRequest.Create(string.Format(
                    "http://{0}/forecastrss?w={1}", WeatherYahooHost.Value, _woeid)) as HttpWebRequest;

                using (var response = request.GetResponse() as HttpWebResponse) {
                    var dataSet = new DataSet();

                    // With DTD processing ignored and no resolver, the reader will not fetch
                    // external entities or DTDs named in the feed.
                    var settings = new XmlReaderSettings {
                        DtdProcessing = DtdProcessing.Ignore,
                        XmlResolver = null
                    };

                    using (var reader = XmlReader.Create(response.GetResponseStream(), settings)) {
                        dataSet.ReadXml(reader);
                    }

                    // DataSet.ReadXml turns the feed's elements into tables named by local element
                    // name. A missing table or row throws, and Read then returns false.
                    var location = dataSet.Tables["location"];
                    var units = dataSet.Tables["units"];
                    var atmosphere = dataSet.Tables["atmosphere"];
                    var condition = dataSet.Tables["condition"];

                    _location = location.Rows[0]["city"].ToString();

                    // Any unit string starting with "f" in any case means Fahrenheit; everything
                    // else, including an empty string, is treated as Celsius.
                    _unit = units.Rows[0]["temperature"].ToString().StartsWith("f", StringComparison.InvariantCultureIgnoreCase)
                                ? WeatherHelper.TemperatureUnit.Fahrenheit
                                : WeatherHelper.TemperatureUnit.Celsius;

                    _temperature = Convert.ToDouble(condition.Rows[0]["temp"].ToString());
                    _humidity = Convert.ToDouble(atmosphere.Rows[0]["humidity"].ToString());
                }

                // On failure the fields keep the values from the last successful read, or -100
                // before the first one.
                return (true);
            } catch (Exception) {
                return (false);
            }
        }

        /// <summary>
        ///   Gets a provider name.
        /// </summary>
        public string Provider {
            get {
                // The suffix is shown only after a WOEID has been read. Location is empty until a
                // read has parsed the city.
                return ("Yahoo" + (_woeid.Length > 0 ? ": " + Location + " " + _woeid : ""));
            }
        }

        /// <summary>
        ///   Gets a location name of a data source.
        /// </summary>
        public string Location {
            get {
                return (_location);
            }
        }

        /// <summary>
        ///   Gets or sets a temperature units.
        /// </summary>
        public WeatherHelper.TemperatureUnit Unit {
            get {
                return (_unit);
            }
        }

        /// <summary>
        ///   Gets or sets a temperature.
        /// </summary>
        public double Temperature {
            get {
                return (_temperature);
            }
        }

        /// <summary>
        ///   Gets or sets a relative humidity.
        /// </summary>
        public double Humidity {
            get {
                return (_humidity);
            }
        }

        /// <summary>
        ///   Gets an order of the provider, defines the top-likeness of the provider.
        /// </summary>
        public int Order {
            get {
                // A higher number than the USB providers' 1 ranks this feed after the local
                // sensors.
                return (3);
            }
        }

        #endregion //IWeatherProvider Members
    }
}
