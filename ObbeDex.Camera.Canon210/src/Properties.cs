using System;
using System.Linq;
using System.Collections.Generic;

using ObbeDex.Common.MessageBusArgs;
using ObbeDex.Basics.Diagnostics;

namespace ObbeDex.Camera.Canon210
{
	/// <summary>
	/// Used for Modelling and represents the Collection Properties <br/><br/>
	///
	/// All Camera*P Classes built the Abstraction layer for the several camera models (new features or commands)
	/// </summary>
	public class Properties
	{
		public List<IProperty> List { get; private set; }

		public Properties()
		{
			List = new List<IProperty>();
		}

		/// <summary>
		/// Download the Properties from Camera and save them internal, must be called before Property(string) to set the values correct.
		/// </summary>
		public void Download()
		{
			List.ForEach(x => x.Download());
		}

		public void Download(CameraPropertyEnum property)
		{
			// The argument is ignored; only the custom function property is reloaded, and nothing
			// happens when it is not registered.
			var resultDependentProperty = List.Find(x => x.Name == CameraPropertyEnum.Prop_CFn);
			if (resultDependentProperty == null) return;

			resultDependentProperty.Download();
		}

		public void ResetStartupValue()
		{
			List.ForEach(x => x.ResetStartUpValue());
		}

		/// <summary>
		/// Return a Property with the current valuemapping.
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		public IProperty Property(CameraPropertyEnum name)
		{
			IProperty result = null;
			// The last entry with a matching name wins.
			List.ForEach(x => { if (x.Name.Equals(name)) result = x; });
			
			// Never returns null: an unregistered name yields a PropertyNotSupported placeholder,
			// so callers need no null check.
			if (result == null) result = new PropertyNotSupported(name);

			return result;
		}

		/// <summary>
		/// Checks if a Property has been already registered.
		/// </summary>
		/// <param name="name"></param>
		public Boolean IsRegistered(CameraPropertyEnum name)
		{
			// Property never returns null, so only the placeholder type check decides.
			return Property(name) != null && Property(name).GetType() != typeof(PropertyNotSupported);
		}

		/// <summary>
		/// Register a Property, primary needed for model based mapping.
		/// </summary>
		/// <param name="property"></param>
		public void Register(IProperty property)
		{
			// Removing first keeps at most one property per name, so a model can override a base
			// registration.
			UnRegister(property.Name);
			List.Add(property);
		}

		/// <summary>
		/// UnRegister Property
		/// </summary>
		/// <param name="name"></param>
		public void UnRegister(CameraPropertyEnum name)
		{
			try
			{
				// For an unregistered name a fresh placeholder is removed, which is not in the
				// list and leaves it unchanged.
				List.Remove(Property(name));
			}
			catch (Exception e)
			{
				Logger.LogDebug("Error unregistering property " + name.ToString());
				Logger.LogError(e);
			}
		}
	}
}
