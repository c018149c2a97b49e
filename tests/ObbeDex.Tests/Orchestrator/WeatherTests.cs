using System;
using System.IO;
using System.Windows.Forms;
using ObbeDex.Basics.DependencyInjection;
using ObbeDex.Basics.MessageBus;
using ObbeDex.Common.Configurations;
using ObbeDex.Common.MessageBusArgs;
using ObbeDex.Common.Security;
using ObbeDex.WeatherProviders;
using Xunit;

namespace ObbeDex.Tests.Orchestrator
{
	public class WeatherTests
	{
		[Fact]
		public void WeatherCenterShowsTheLastLineOfTheUsersTextFile()
		{
			BackyardContext.ImageFolderBase = "ObbeDex";
			BackyardContext.LicenseInstance = new LicenseInstance { Edition = "P" };
			Register.Execute();
			// A station log with fixed columns: place 21-30, temperature 32-35 (Fahrenheit), humidity 39-41.
			var file = Path.Combine(Path.GetTempPath(), "ObbeDex.Tests", Guid.NewGuid().ToString("N") + ".txt");
			Directory.CreateDirectory(Path.GetDirectoryName(file));
			File.WriteAllLines(file, new[]
			{
				"date       time     place      temp   hum",
				"2024-01-05 21:00    Backyard   50.0F  80%",
				"2024-01-05 22:00    Backyard   68.0F  45%",
				"",
			});
			WeatherProvider.Value = WeatherProvider.PROVIDER_TEXTFILE;
			WeatherUnit.Value = "Celsius";
			WeatherTextFileConfig.SetValueForKey("Filename", file);
			WeatherTextFileConfig.SetValueForKey("City1", "21");
			WeatherTextFileConfig.SetValueForKey("City2", "10");
			WeatherTextFileConfig.SetValueForKey("Temp1", "32");
			WeatherTextFileConfig.SetValueForKey("Temp2", "4");
			WeatherTextFileConfig.SetValueForKey("Hum1", "39");
			WeatherTextFileConfig.SetValueForKey("Hum2", "3");
			WeatherTextFileConfig.SetValueForKey("Unit", "F");
			WeatherChangedArgs reading = null;
			EventHandler<MessageBusEventArgs<WeatherChangedArgs>> changed = (s, e) => reading = e.Message;

			MessageBus<WeatherChangedArgs>.Instance.MessageRecieved += changed;
			using (var form = new Form())
			{
				form.Controls.Add(new WeatherCenterControl());
				form.Show();
				// The control reads 20 s after it is shown; its labels are set on this (UI) thread.
				var until = DateTime.Now.AddSeconds(40);
				while (reading == null && DateTime.Now < until)
				{
					Application.DoEvents();
					System.Threading.Thread.Sleep(20);
				}
			}
			MessageBus<WeatherChangedArgs>.Instance.MessageRecieved -= changed;

			Assert.NotNull(reading);
			Assert.Equal(20.0, reading.Temperature, 1);
			Assert.Equal(45.0, reading.Humidity, 1);
			Assert.Equal(7.7, reading.DewPoint, 1);
		}
	}
}
