/*
 * Reads a read-only counter property as a uint and shows it as decimal text, or as the
 * not-supported message when the read failed. The setter ignores any input.
 */
using ObbeDex.Camera.Canon.EDSDKLib;
using ObbeDex.Common.Localization;
using ObbeDex.Common.MessageBusArgs;

using System.Globalization;

namespace ObbeDex.Camera.Canon
{
	public class PropertyShutterCounter : PropertyBaseUint
	{
		private const uint PropID = 0x01000022;
		private const CameraPropertyEnum Prop = CameraPropertyEnum.ShutterCounter;

		private uint _value = 0;

		public override void Download()
		{
			err = DownloadPropertyValueFromCamera(PropID, 0, out _value);
			isSupported = err.Equals(EDSDK.EDS_ERR_OK);
		}

		public override string Value
		{
			get
			{
				if (!IsSupported())
				{
					return SystemText.Message_NotSupported;
				}
				// Invariant culture keeps the digits free of group separators, so 12345 reads as
				// "12345".
				return _value.ToString(CultureInfo.InvariantCulture);
			}

			set
			{
			}
		}
	}
}
