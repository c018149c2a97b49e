/*
 * The settings store: one XML file of key/value pairs under the user's application-data folder
 * (ObbeDex/ObbeDex.settings.xml). Values are kept as invariant-culture strings; a key that is
 * missing or cannot be read as the asked type gives the caller's default. Every write is saved at
 * once and announced on the bus as SettingChangedArgs. Safe from any thread.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using ObbeDex.Basics.Diagnostics;
using ObbeDex.Basics.MessageBus;

namespace ObbeDex.Basics.Configurations
{
	/// <summary>
	/// One of these is sent for each SetKeyValue call, after the value is stored. NewStringValue is
	/// the invariant-culture text as kept, or null. RemoveKey sends none.
	/// </summary>
	public class SettingChangedArgs : MessageBusBaseArgs
	{
		public SettingChangedArgs(string configKey, string newStringValue)
		{
			ConfigKey = configKey;
			NewStringValue = newStringValue;
		}

		public string ConfigKey { get; private set; }

		public string NewStringValue { get; private set; }
	}

	public static class SettingManager
	{
		private static readonly object Sync = new object();
		private static Dictionary<string, string> _values;

		public static string SettingsFile
		{
			get
			{
				return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
				                    "ObbeDex", "ObbeDex.settings.xml");
			}
		}

		/// <summary>
		/// The lookup holds the lock; the conversion does not. A missing key, text that does not
		/// convert, or a stored null read as a value type or enum all give defaultValue. A stored
		/// null read as string comes back as null. For example, "5" read as int? gives 5, enum
		/// names match regardless of case, and "abc" read as int gives the default.
		/// </summary>
		public static T GetKeyValue<T>(string key, T defaultValue)
		{
			string text;
			lock (Sync)
			{
				if (!Values.TryGetValue(key, out text)) return defaultValue;
			}

			try
			{
				var type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
				if (type.IsEnum) return (T)Enum.Parse(type, text, true);
				return (T)Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
			}
			catch (Exception)
			{
				return defaultValue;
			}
		}

		public static string GetKeyValue(string key, string defaultValue)
		{
			return GetKeyValue<string>(key, defaultValue);
		}

		public static void SetKeyValue<T>(string key, T value)
		{
			// The value is kept in a culture-independent form, for example 1.5 as "1.5" and true
			// as "True", which matches the invariant parse in GetKeyValue.
			var text = value == null ? null : Convert.ToString(value, CultureInfo.InvariantCulture);
			lock (Sync)
			{
				Values[key] = text;
				Save();
			}

			// The message is sent outside the lock, even when Save failed, so listeners see the
			// value now held in memory.
			MessageBus<SettingChangedArgs>.Instance.SendMessage(typeof(SettingManager), new SettingChangedArgs(key, text));
		}

		public static void SetKeyValue(string key, string value)
		{
			SetKeyValue<string>(key, value);
		}

		public static bool ContainKey(string key)
		{
			lock (Sync) return Values.ContainsKey(key);
		}

		public static void RemoveKey(string key)
		{
			lock (Sync)
			{
				// Saves only when the key was present. No change message is sent.
				if (Values.Remove(key)) Save();
			}
		}

		/// <summary>
		/// Reads the settings file again, dropping what is held in memory.
		/// </summary>
		internal static void Load()
		{
			lock (Sync)
			{
				// The values are built in a new dictionary and swapped in at the end. A read
				// failure is logged and keeps only the entries read before it, so a missing or
				// broken file gives an empty or partial store.
				var values = new Dictionary<string, string>();
				try
				{
					if (File.Exists(SettingsFile))
						foreach (var element in XDocument.Load(SettingsFile).Root.Elements("setting"))
							values[(string)element.Attribute("key")] = element.IsEmpty ? null : element.Value;
				}
				catch (Exception ex)
				{
					Logger.LogError(ex);
				}
				_values = values;
			}
		}

		private static Dictionary<string, string> Values
		{
			get
			{
				// Loads on first use. Load takes the same lock again, which is allowed for the
				// thread that already holds it.
				if (_values == null) Load();
				return _values;
			}
		}

		/// <summary>
		/// The caller must hold Sync, as each caller here does.
		/// </summary>
		private static void Save()
		{
			try
			{
				Directory.CreateDirectory(Path.GetDirectoryName(SettingsFile));
				// Keys are written in ordinal order. A null value becomes a self-closing element,
				// which Load reads back as null, while an empty string becomes an element with
				// empty content and reads back as empty.
				var document = new XDocument(new XElement("settings",
					_values.OrderBy(pair => pair.Key, StringComparer.Ordinal)
					       .Select(pair => pair.Value == null
						                       ? new XElement("setting", new XAttribute("key", pair.Key))
						                       : new XElement("setting", new XAttribute("key", pair.Key), pair.Value))));
				// The new content goes to a temporary file first and replaces the old file only
				// afterwards, so a failure while writing leaves the previous file in place.
				var temporary = SettingsFile + ".tmp";
				document.Save(temporary);
				if (File.Exists(SettingsFile)) File.Delete(SettingsFile);
				File.Move(temporary, SettingsFile);
			}
			catch (Exception ex)
			{
				Logger.LogError(ex);
			}
		}
	}
}
