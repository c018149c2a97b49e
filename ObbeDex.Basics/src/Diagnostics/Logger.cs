/*
 * The program's log. Debug, info, warning and error lines go to one log file under the user's
 * application-data folder; LogUI lines go there too and are also raised through LineLoggedToUI for
 * the on-screen log. Callable from any thread, before any window exists, and never throws.
 */
using System;
using System.IO;

namespace ObbeDex.Basics.Diagnostics
{
	public static class Logger
	{
		private static readonly object Sync = new object();

		/// <summary>
		/// Raised on the logging thread for every LogUI line; the on-screen log marshals it to its own thread.
		/// </summary>
		public static event Action<string> LineLoggedToUI;

		/// <summary>
		/// The log file, one per day.
		/// </summary>
		public static string LogFile
		{
			get
			{
				return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
				                    "ObbeDex", "logs", string.Format("ObbeDex_{0:yyyyMMdd}.log", DateTime.Now));
			}
		}

		public static void LogDebug(string message) { Write("DEBUG", message); }
		public static void LogDebug(Exception exception) { Write("DEBUG", Convert.ToString(exception)); }
		public static void LogInfo(string message) { Write("INFO", message); }
		public static void LogWarning(string message) { Write("WARN", message); }
		public static void LogWarning(Exception exception) { Write("WARN", Convert.ToString(exception)); }
		public static void LogError(string message) { Write("ERROR", message); }
		public static void LogError(Exception exception) { Write("ERROR", Convert.ToString(exception)); }
		public static void LogSeperator() { Write("INFO", new string('-', 60)); }

		public static void LogUI(string message)
		{
			Write("UI", message);
			try
			{
				var handler = LineLoggedToUI;
				if (handler != null) handler(message);
			}
			catch (Exception ex)
			{
				Write("ERROR", Convert.ToString(ex));
			}
		}

		public static void LogUI(Exception exception)
		{
			LogUI(exception == null ? string.Empty : exception.Message);
		}

		private static void Write(string level, string message)
		{
			try
			{
				lock (Sync)
				{
					var file = LogFile;
					Directory.CreateDirectory(Path.GetDirectoryName(file));
					File.AppendAllText(file, string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} [{1}] {2}{3}", DateTime.Now, level, message, Environment.NewLine));
				}
			}
			catch
			{
				// The log never breaks its caller.
			}
		}
	}
}
