/*
 * Exposes the camera's lens status as a read-only unsigned property. Download reads property 0x416
 * from the camera into a cached field and keeps the call's result in err. Value shows that cached
 * number as an invariant-culture string and ignores assignments.
 */
using System.Globalization;
using ObbeDex.Basics.Diagnostics;
using ObbeDex.Common;
using ObbeDex.Common.Extensions;
using ObbeDex.Common.MessageBusArgs;

namespace ObbeDex.Camera.Canon210
{
	/// <summary>
	/// PropertyLensStatus
	/// </summary>
	public class PropertyLensStatus : PropertyBaseUint
	{
		/// <summary>
		/// PropertyID
		/// </summary>
		private const uint PropID = 0x00000416; // https://wiki.magiclantern.fm/cr2_dump_propget (Video)
		private const CameraPropertyEnum Prop = CameraPropertyEnum.LensStatus;
		private uint _value;

		public PropertyLensStatus(CameraModel cameramodel)
			: base(cameramodel, Prop, true)
		{
		}

		public override void Download()
		{
			this.err = this.DownloadPropertyValueFromCamera(PropID, 0, out this._value);
		}

		public override string Value
		{
			get
			{
				// Before the first Download this returns "0", the default of the uint field.
				return this._value.ToString(CultureInfo.InvariantCulture);
			}

			// Assignments are discarded, so the value changes only through Download.
			set
			{
			}
		}
	}
}
