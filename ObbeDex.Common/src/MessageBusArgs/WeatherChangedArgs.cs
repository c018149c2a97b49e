/*
 * Message bus payload carrying one weather reading of temperature, humidity and dew point, all set
 * together at construction and read-only afterwards.
 */
using ObbeDex.Basics.MessageBus;

namespace ObbeDex.Common.MessageBusArgs
{
    public class WeatherChangedArgs : MessageBusBaseArgs
    {
        public double Temperature { get; private set; }
        public double Humidity { get; private set; }
        public double DewPoint { get; private set; }

        public WeatherChangedArgs(double temperature, double humidity, double dewpoint)
        {
            Temperature = temperature;
            Humidity = humidity;
            DewPoint = dewpoint;
        }
    }
}
