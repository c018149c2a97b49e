/*
 * Message-bus payload for a camera property change. It carries the property identifier, the new
 * string value, a support flag, an optional list of values and an optional bitmap. The list and
 * bitmap are kept as serialized strings and rebuilt through Deserializer on every read.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using ObbeDex.Basics.Diagnostics;
using ObbeDex.Basics.MessageBus;
using ObbeDex.Common.Interfaces;
using ObbeDex.Common.Localization;

namespace ObbeDex.Common.MessageBusArgs
{
	public class CameraPropertyChangedArgs : MessageBusBaseArgs
	{
		private readonly CameraPropertyEnum _property;
		private readonly CameraIsSupportEnum _issupportfunction;
		private readonly string _newstringvalue;
		private string _imageRepresentation;
		private string _values;

		public Bitmap ImageRepresentation
		{
			get { return Deserializer<Bitmap>.Execute(_imageRepresentation); }
			private set { _imageRepresentation = Serializer<Bitmap>.Execute(value); }
		}

		public List<string> Values
		{
			get { return Deserializer<List<string>>.Execute(_values); }
			private set { _values = Serializer<List<string>>.Execute(value); }
		}

		public CameraPropertyChangedArgs(CameraPropertyEnum property, string newstringvalue, List<string> values = null, Bitmap imagerepresentation = null, bool verbose = true, CameraIsSupportEnum issupportfunction = CameraIsSupportEnum.NOT_SET)
		{
			_property = property;
			_newstringvalue = newstringvalue;
			_issupportfunction = issupportfunction;
			ImageRepresentation = imagerepresentation;
			// A null values argument is stored as an empty list, so Values has a list to
			// deserialize.
			Values = values ?? new List<string> { };

			// The log line reads Property and NewStringValue, so it runs only after those fields
			// are assigned.
			if (verbose)
			{
				Logger.LogInfo(String.Format("CameraPropertyChangedArgs fired: {0,-20} = '{1}'", Property, NewStringValue));
			}
		}

		public bool IsNotSupported
		{
			// The new value is compared with the localized not-supported text using the invariant
			// culture and ignoring case.
			get { return NewStringValue.Equals(SystemText.Message_NotSupported, StringComparison.InvariantCultureIgnoreCase); }
		}

		public CameraPropertyEnum Property
		{
			get { return _property; }
		}

		public CameraIsSupportEnum IsSupportFunction
		{
			get { return _issupportfunction; }
		}

		public string NewStringValue
		{
			get { return _newstringvalue; }
		}

		public bool HasImageRepresentation
		{
			// Each check deserializes the stored bitmap again rather than testing a field.
			get { return (ImageRepresentation != null); }
		}
	}
}
