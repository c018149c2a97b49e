/*
 * A string round trip for the payloads that message args keep serialized, so each read returns a
 * deep copy. Null (and an empty string) stands for default(T).
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace ObbeDex.Basics.MessageBus
{
	public static class Serializer<T>
	{
		public static string Execute(T value)
		{
			if (value == null) return null;

			using (var stream = new MemoryStream())
			{
				new BinaryFormatter().Serialize(stream, value);
				return Convert.ToBase64String(stream.ToArray());
			}
		}
	}

	public static class Deserializer<T>
	{
		public static T Execute(string value)
		{
			if (string.IsNullOrEmpty(value)) return default(T);

			using (var stream = new MemoryStream(Convert.FromBase64String(value)))
			{
				return (T)new BinaryFormatter().Deserialize(stream);
			}
		}
	}
}
