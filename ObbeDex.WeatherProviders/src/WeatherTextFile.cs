/*
 * Reads the latest weather reading from a configured text file whose fields sit at fixed character
 * columns. Read finds the last non-blank line and cuts place, temperature and humidity out of it
 * at the 1-based start positions and lengths stored in WeatherTextFileConfig. It keeps the results
 * in private fields that the properties return. ReadTextFileSample applies the same column cut to
 * any file, with positions given by the caller, and hands back the raw pieces.
 */
using System;
using System.IO;
using ObbeDex.Common.Helpers;
using ObbeDex.Controls._SharedControls;
using ObbeDex.Controls.StandAlone.Weather;
using ObbeDex.Common.Configurations;

namespace ObbeDex.WeatherProviders
{
    public class WeatherTextFile : IWeatherProvider
    {
        
        public string Provider { get { return "TextFile"; } }

        public string Location { get { return _location; } }

        private WeatherHelper.TemperatureUnit _unit;
        public WeatherHelper.TemperatureUnit Unit
        {
            get { return _unit; }
        }

        public double Temperature { get { return _temperature; } }

        public double Humidity { get { return _humidity; } }

        public int Order { get { return 2; } }


        public bool IsProviderToUse()
        {
            return WeatherProvider.IsTextFileDelimited();
        }


        public bool Read( IntPtr handle )
        {
            try
            {
                // The Filename key names the data file; if that file is missing, Read returns
                // false and the previous reading stays in place.
                string configFile = WeatherTextFileConfig.ValueForKey("Filename");
                if (!File.Exists(configFile))
                    return false;


                string line = string.Empty;
                string lastLine = string.Empty;

                StreamReader file = new StreamReader(new FileInfo(configFile).FullName);
                // Keeps the last line that is not blank, untrimmed, so trailing empty lines are
                // ignored and column positions count from the raw start of the line.
                while ((line = file.ReadLine()) != null)
                {
                    if (line.Trim().Length > 0)
                    {
                        lastLine = line;
                    }
                }
                file.Close();

                if (lastLine.Length < 1)
                    return false;

                // Each field has a 1-based start column (key ending in 1) and a length (key ending
                // in 2); a key that is absent or not a number parses to 0, which switches that
                // field off.
                int tempCity = 0;
                int tempCityLen = 0;
                int.TryParse(WeatherTextFileConfig.ValueForKey("City1"), out tempCity);
                int.TryParse(WeatherTextFileConfig.ValueForKey("City2"), out tempCityLen);

                int tempTemp = 0;
                int tempTempLen = 0;
                int.TryParse(WeatherTextFileConfig.ValueForKey("Temp1"), out tempTemp);
                int.TryParse(WeatherTextFileConfig.ValueForKey("Temp2"), out tempTempLen);

                int tempHum = 0;
                int tempHumLen = 0;
                int.TryParse(WeatherTextFileConfig.ValueForKey("Hum1"), out tempHum);
                int.TryParse(WeatherTextFileConfig.ValueForKey("Hum2"), out tempHumLen);


                string tempText = "";
                string humText = "";
                string location = "";

                // The place needs only a start column; a length of 0 gives an empty name.
                if (tempCity > 0) location = lastLine.Substring(tempCity - 1, tempCityLen).Trim();

                // Start columns are 1-based, hence the minus one: with Temp1=7 and Temp2=5 the
                // line 'Oslo  21.5  45%' gives Substring(6,5) = '21.5 ', trimmed to '21.5'.
                if (tempTemp > 0 && tempTempLen > 0) tempText = lastLine.Substring(tempTemp - 1, tempTempLen).Trim();
                // With Hum1=13 and Hum2=3 the same line gives '45%', and dropping the percent sign
                // leaves '45' for conversion.
                if (tempHum > 0 && tempHumLen > 0) humText = lastLine.Substring(tempHum - 1, tempHumLen).Replace("%", "").Trim();


                // Fields are written only after every substring has been cut, so a line too short
                // for the configured columns throws into the catch and returns false with the
                // earlier reading unchanged.
                _location = location;

                // Any Unit value starting with f or F selects Fahrenheit; anything else, including
                // an empty value, means Celsius.
                _unit = WeatherTextFileConfig.ValueForKey("Unit").StartsWith("f", StringComparison.InvariantCultureIgnoreCase) ?
                    ObbeDex.Common.Helpers.WeatherHelper.TemperatureUnit.Fahrenheit :
                    ObbeDex.Common.Helpers.WeatherHelper.TemperatureUnit.Celsius;



                _temperature = WeatherHelper.ConvertToDouble(tempText);
                _humidity = WeatherHelper.ConvertToDouble(humText);

                return true;
            }
            catch (Exception)
            {
            }


            return false;

        }

        private string _location = "";
        /// <summary>
        /// Temperature and Humidity return -100 until a Read succeeds.
        /// </summary>
        private double _temperature = -100d;
        private double _humidity = -100d;


        /// <summary>
        /// Uses the same last-non-blank-line and 1-based column cut as Read, but takes its
        /// positions as arguments, trims only the place and keeps the percent sign. A missing or
        /// all-blank file returns three empty strings, and a start of 0 or less leaves that field
        /// empty.
        /// </summary>
        public static void ReadTextFileSample(FileInfo fileinfo, out string city, int c1, int c2, out string temp, int t1, int t2, out string hum, int h1, int h2)
        {

            city = "";
            temp = "";
            hum = "";

            string lastLine = "";

            if (fileinfo.Exists)
            {
                string line = string.Empty;

                StreamReader file = new StreamReader(fileinfo.FullName);
                while ((line = file.ReadLine()) != null)
                {
                    if (line.Trim().Length > 0)
                    {
                        lastLine = line;
                    }
                }
                file.Close();

            }
            if (lastLine.Length <= 0)
                return;

            city = c1 > 0 ? lastLine.Substring(c1 - 1, c2).Trim() : "";
            temp = t1 > 0 ? lastLine.Substring(t1 - 1, t2) : "";
            hum = h1 > 0 ? lastLine.Substring(h1 - 1, h2) : "";

        }


    }
}
