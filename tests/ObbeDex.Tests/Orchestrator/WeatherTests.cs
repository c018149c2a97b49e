/*
 * Checks the weather providers with readings taken from text files. The TEMPerHUM sensors find
 * their file through an environment variable and apply the calibration offsets. The text-file
 * provider, used by the weather center control, cuts fixed columns from the file and converts
 * Fahrenheit to Celsius. PassTheLicenceCheck sets the licence and registrations that each test
 * needs first.
 */
using System;
using System.IO;
using System.Windows.Forms;
using ObbeDex.Basics.DependencyInjection;
using ObbeDex.Basics.MessageBus;
using ObbeDex.Common.Configurations;
using ObbeDex.Common.MessageBusArgs;
using ObbeDex.Common.Security;
using ObbeDex.WeatherProviders;
using Microsoft.Win32;
using StructureMap;
using Xunit;

namespace ObbeDex.Tests.Orchestrator
{
	public class WeatherTests
	{
		private static void PassTheLicenceCheck()
		{
			BackyardContext.ImageFolderBase = "ObbeDex";
			BackyardContext.LicenseInstance = new LicenseInstance { Edition = "P" };
			Register.Execute();
		}

		/// <summary>
		/// Reads the sensor through its provider with the user's reading in the file the stand-in's variable
		/// names, again after the file changed, and once with no file named (no sensor).
		/// </summary>
		private static void SensorReadsTheUsersReadings(string name, string variable)
		{
			var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".txt");
			WeatherProvider.Value = WeatherProvider.PROVIDER_TEMPERHUM;
			// The offsets are worked through below: 21.5 - 0.5 = 21.0 and 45 + 2 = 47; then -3.2 -
			// 0.5 = -3.7 and 80 + 2 = 82.
			WeatherCalibrationTEMP.Value = -0.5;
			WeatherCalibrationHUM.Value = 2;
			// The sensor is resolved from the container by its named instance, which is built from
			// the name the test passes in.
			var sensor = ObjectFactory.GetNamedInstance<IWeatherProvider>("ObbeDex.IWeatherProvider." + name);
			Environment.SetEnvironmentVariable(variable, file);
			try
			{
				File.WriteAllText(file, "21.5 45\n");
				Assert.True(sensor.IsProviderToUse() && sensor.Read(IntPtr.Zero));
				Assert.Equal(21.0, sensor.Temperature, 0.01);
				Assert.Equal(47.0, sensor.Humidity, 0.05);

				File.WriteAllText(file, "-3.2 80\n");
				Assert.True(sensor.Read(IntPtr.Zero));
				Assert.Equal(-3.7, sensor.Temperature, 0.01);
				Assert.Equal(82.0, sensor.Humidity, 0.05);
			}
			finally
			{
				// Clearing the variable means the file is no longer named, so the last Read below
				// must fail.
				Environment.SetEnvironmentVariable(variable, null);
				WeatherCalibrationTEMP.Value = WeatherCalibrationHUM.Value = 0;
			}
			Assert.False(sensor.Read(IntPtr.Zero));
		}

		[Fact]
		public void TemperHumV2ReadsTheUsersReadingsWithTheCalibration()
		{
			PassTheLicenceCheck();
			SensorReadsTheUsersReadings("TEMPerHUMv2", "TEMPERHUM_V2");
		}

		[Fact]
		public void TemperHumV1RegistersWithANet35SetupEntryAndReadsTheUsersReadings()
		{
			// tests/run keeps Mono's registry in a temp folder; the entry goes there only.
			Assert.NotNull(Environment.GetEnvironmentVariable("MONO_REGISTRY_PATH"));
			PassTheLicenceCheck();
			// The setup entry is written first and the weather registry is added afterwards, so
			// that the registration runs with the entry in place.
			using (var key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\v3.5"))
				key.SetValue("Version", "3.5.30729.01");
			ObjectFactory.Configure(x => x.AddRegistry(new WeatherProviderRegistry()));

			SensorReadsTheUsersReadings("TEMPerHUMv1", "TEMPERHUM_V1");
		}

		[Fact]
		public void WeatherCenterShowsTheLastLineOfTheUsersTextFile()
		{
			PassTheLicenceCheck();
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
			// Each column setting pairs a start (1) with a length (2): place at 21 for 10,
			// temperature at 32 for 4, humidity at 39 for 3.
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
			// From the 68.0F, 45% line: (68 - 32) × 5/9 = 20 °C and 45 % humidity. The file ends
			// with an empty line, yet these values come from the last line with data.
			Assert.Equal(20.0, reading.Temperature, 1);
			Assert.Equal(45.0, reading.Humidity, 1);
			// The dew point for 20 °C and 45 % is expected to be about 7.7 °C.
			Assert.Equal(7.7, reading.DewPoint, 1);
		}
	}
}
