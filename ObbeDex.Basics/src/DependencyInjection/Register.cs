/*
 * The container set-up. Execute finds every StructureMap Registry subclass in the assemblies of the
 * program's folder and hands it to ObjectFactory. The first call initializes the container; a later
 * call adds the registries not seen before rather than resetting what is there.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using ObbeDex.Basics.Diagnostics;
using StructureMap;
using StructureMap.Configuration.DSL;

namespace ObbeDex.Basics.DependencyInjection
{
	public static class Register
	{
		private static readonly object Sync = new object();
		private static readonly HashSet<Type> Applied = new HashSet<Type>();
		private static bool _initialized;

		public static void Execute()
		{
			lock (Sync)
			{
				var registries = new List<Registry>();
				foreach (var type in FindRegistryTypes().Where(type => !Applied.Contains(type)))
				{
					try
					{
						Logger.LogInfo("Registry " + type.FullName);
						registries.Add((Registry)Activator.CreateInstance(type));
						Applied.Add(type);
					}
					catch (Exception ex)
					{
						Logger.LogError(ex);
					}
				}

				if (!_initialized)
				{
					ObjectFactory.Initialize(x => registries.ForEach(x.AddRegistry));
					_initialized = true;
				}
				else if (registries.Count > 0)
				{
					ObjectFactory.Configure(x => registries.ForEach(x.AddRegistry));
				}
			}
		}

		private static IEnumerable<Type> FindRegistryTypes()
		{
			var folder = AppDomain.CurrentDomain.BaseDirectory;
			var files = Directory.GetFiles(folder, "*.dll").Concat(Directory.GetFiles(folder, "*.exe"));
			foreach (var file in files.OrderBy(f => f, StringComparer.OrdinalIgnoreCase))
			{
				Type[] types;
				try
				{
					var assembly = Assembly.LoadFrom(file);
					if (assembly == typeof(Registry).Assembly ||
					    !assembly.GetReferencedAssemblies().Any(name => name.Name == typeof(Registry).Assembly.GetName().Name))
						continue;
					types = assembly.GetTypes();
				}
				catch (ReflectionTypeLoadException ex)
				{
					types = ex.Types.Where(t => t != null).ToArray();
				}
				catch (Exception)
				{
					continue;
				}

				foreach (var type in types)
					if (typeof(Registry).IsAssignableFrom(type) && !type.IsAbstract && type.GetConstructor(Type.EmptyTypes) != null)
						yield return type;
			}
		}
	}

	public static class RegisteredProviders
	{
		/// <summary>
		/// The instances registered for a plug-in type: the instance name (as GetNamedInstance takes it) and
		/// its display text, the part of the name after the last dot.
		/// </summary>
		public static List<KeyValuePair<string, string>> Get(Type pluginType)
		{
			var result = new List<KeyValuePair<string, string>>();
			try
			{
				foreach (var instance in ObjectFactory.Model.InstancesOf(pluginType))
				{
					var name = instance.Name;
					if (string.IsNullOrEmpty(name)) continue;
					result.Add(new KeyValuePair<string, string>(name, name.Substring(name.LastIndexOf('.') + 1)));
				}
			}
			catch (Exception ex)
			{
				Logger.LogError(ex);
			}
			return result;
		}
	}
}
