/*
 * Carries one downloaded camera image, with its RAW and/or JPG path, source and file-naming
 * properties, as a message bus payload. An optional callback lets the processor report the
 * resulting paths or an exception back to the sender.
 */
using System;
using System.Collections.Generic;
using ObbeDex.Basics.MessageBus;


namespace ObbeDex.Common.MessageBusArgs
{
	public class CameraImageDownloadProcessorArgs : MessageBusBaseArgs
	{
		public delegate void SychronousCallback(string raw = "", string jpg = "", Exception exception = null);

		/// <summary>
		/// The naming properties are held only as this serialized string; the property getter
		/// deserializes it on every read.
		/// </summary>
		private string _fileNameProperties;

		public ImageSourceEnum ImageSource { get; private set; }
		public string ImageRAW { get; private set; }
		public string ImageJPG { get; private set; }
		public SychronousCallback Callback { get; private set; }
		public bool SuspendOnFirstUse { get; private set; }
		public List<KeyValuePair<FileNamePropertyEnum, string>> FileNameProperties
		{
			get { return Deserializer<List<KeyValuePair<FileNamePropertyEnum, string>>>.Execute(_fileNameProperties); }
			private set { _fileNameProperties = Serializer<List<KeyValuePair<FileNamePropertyEnum, string>>>.Execute(value); }
		}

		public CameraImageDownloadProcessorArgs(ImageSourceEnum imagesource = ImageSourceEnum.Orphan,
												string imageraw = "",
												string imagejpg = "",
												bool suspendonfirstuse = false,
												List<KeyValuePair<FileNamePropertyEnum, string>> filenameproperties = null,
												SychronousCallback sychronouscallback = null)
		{
			ImageSource = imagesource;
			ImageRAW = imageraw;
			ImageJPG = imagejpg;
			Callback = sychronouscallback;
			// Null becomes an empty list, so the stored string always holds a serialized list.
			FileNameProperties = filenameproperties ?? new List<KeyValuePair<FileNamePropertyEnum, string>>();
			SuspendOnFirstUse = suspendonfirstuse;
		}

		#region Functions

		/// <summary>
		/// Without a callback this does nothing. Otherwise the callback runs on the calling thread
		/// before this returns.
		/// </summary>
		public void InvokeSychronousCallback(string raw = "", string jpg = "", Exception exception = null)
		{
			if (Callback != null)
			{
				Callback.Invoke(raw, jpg, exception);
			}
		}

		#endregion
	}
}
