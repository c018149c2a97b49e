/*
 * Exposes a fixed string, given at construction, as a read-only property value; assignments to
 * Value are ignored.
 */
using System;

using ObbeDex.Common.Localization;
using ObbeDex.Common.MessageBusArgs;

namespace ObbeDex.Camera.Canon210
{
	/// <summary>
	/// Constant for modelling
	/// </summary>
	public class Constant : PropertyBase
	{
		private readonly string _value;

		public Constant(CameraModel cameramodel, CameraPropertyEnum name, string value)
			: base(cameramodel, name, true)
		{
			_value = value;
		}

		protected override String Modifier { get { return "constant"; } }

		/// <summary>
		/// The setter discards input, so Value always returns the constructor string.
		/// </summary>
		public override String Value { get { return _value; } set { return; } }
	}
}
