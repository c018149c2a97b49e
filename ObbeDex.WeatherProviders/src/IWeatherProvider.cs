/*
 * Common shape of the sources registered in WeatherProviderRegistry: a Read call that reports
 * success, plus the place, unit and values it read.
 */
using System;
using ObbeDex.Common.Helpers;

namespace ObbeDex.WeatherProviders
{
    public interface IWeatherProvider
    {
        bool Read( IntPtr handle );

        bool IsProviderToUse();

        string Provider { get; }
        string Location { get; }

        WeatherHelper.TemperatureUnit Unit { get; }
        double Temperature { get; }
        double Humidity { get; }

        int Order { get; }
    }
}
