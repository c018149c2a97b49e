using System;

using ObbeDex.Basics.Diagnostics;
using ObbeDex.Common.Extensions;
using ObbeDex.Common.Localization;
using ObbeDex.Common.MessageBusArgs;

namespace ObbeDex.Camera.Canon210
{
	/// <summary>
	/// Used for Modelling and represents the Property ShutterCounter <br/><br/>
	///
	/// All Camera*P Classes built the Abstraction layer for the several camera models (new features or commands)
	/// </summary>
	public class PropertyShutterCounter : PropertyBaseUint
	{
		// IDs of Canon Protocol (Version 1.3)
		private const UInt32 PropID = 0x01000022;
		private const CameraPropertyEnum Prop = CameraPropertyEnum.ShutterCounter;

		private UInt32 _value;

		public PropertyShutterCounter(CameraModel cameramodel)
			: base(cameramodel, Prop, true)
		{
		}

		public override void Download()
		{
			err = DownloadPropertyValueFromCamera(PropID, 0, out _value);

			// A failed read marks the counter unsupported rather than showing a stale count.
			isSupported = (err == 0);
		}
		
		public override string Value
		{
			get
			{
				// Formatted with the invariant culture so the count never gets culture-specific
				// group separators.
				if (!IsSupported()) return SystemText.Message_NotSupported;
				return _value.ToString(System.Globalization.CultureInfo.InvariantCulture);
			}
			// The counter can only be read; writes are ignored.
			set
			{
			}
		}
	}
}
