/*
 * Base class for camera properties whose value is a 32-bit unsigned code, with helpers that wrap
 * EDSDK calls through CameraModel.Controller and store each status in err. A read first asks the
 * camera for the data size and then copies the value out of an unmanaged buffer. A write passes
 * the key straight to the camera. Option lists come from the camera's property descriptor, are
 * filtered against a key-to-text map, and can be saved to and loaded from a binary file in the
 * temp cache folder.
 */
using ObbeDex.Camera.Canon.EDSDKLib;
using ObbeDex.Common.Localization;
using ObbeDex.Common;
using ObbeDex.Common.MessageBusArgs;
using ObbeDex.Basics;
using ObbeDex.Basics.Diagnostics;
using ObbeDex.Common.Extensions;
using ObbeDex.Common.Helpers;

using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace ObbeDex.Camera.Canon
{
	public abstract class PropertyBaseUint : PropertyBase
	{
		public int Size { get; private set; }

		protected string Startup { get; set; }

		public override void ResetStartUpValue()
		{
			if (Startup.Equals(SystemText.Message_NotSupported))
			{
				return;
			}
			if (CameraModel.IsLegacy)
			{
				return;
			}
		}

		protected uint UploadPropertyValueToCamera(uint propertyid, int param, uint value)
		{
			// RunAndThrow gets the SDK call together with a readable text of the call, built from
			// the formatted property id, param, size and value.
			err = CameraModel.Controller.RunAndThrow(() => { return EDSDK.EdsSetPropertyData(CameraModel.Controller.CameraRef, propertyid, param, Size, value); }, "EDSDK.EdsSetPropertyData(cameraRef, " + FormatProperty(propertyid) + ", " + param + ", " + FormatPropertySize(Size) + ", " + value + ")");
			return err;
		}

		protected uint DownloadPropertyDescValuesFromCamera(uint propertyId, List<KeyValuePair<uint, string>> map, out List<KeyValuePair<uint, string>> values, bool logfiltered = false)
		{
			// values starts empty, so on a failed descriptor call the caller gets an empty, sorted
			// list along with the error code.
			values = new List<KeyValuePair<uint, string>>();
			EDSDK.EdsPropertyDesc desc = new EDSDK.EdsPropertyDesc();
			err = CameraModel.Controller.Run(() => { return EDSDK.EdsGetPropertyDesc(CameraModel.Controller.CameraRef, propertyId, out desc); });
			if (err.Equals(EDSDK.EDS_ERR_OK))
			{
				for (int c = 0; c < desc.NumElements; c++)
				{
					// Only descriptor codes that appear in map are kept. Any other code is
					// dropped, and it is logged only when logfiltered is set.
					if (CollectionHelper.ContainKey(map, desc.PropDesc[c]))
					{
						values.Add(CollectionHelper.FindByKey(map, desc.PropDesc[c]));
					}
					else if (logfiltered)
					{
						Logger.LogInfo(string.Format("Filtered propertyid({0}) value: {1}", propertyId, desc.PropDesc[c].ToString(CultureInfo.InvariantCulture)));
					}
				}
				// When no valid entry matched, the valid slots of PropDesc are scanned again, skipping
				// keys already added.
				if (values.Count == 0 && desc.PropDesc.Any())
				{
					for (int c = 0; c < desc.NumElements && c < desc.PropDesc.Count(); c++)
					{
						if (CollectionHelper.ContainKey(map, desc.PropDesc[c]) && !CollectionHelper.ContainKey(values, desc.PropDesc[c]))
						{
							values.Add(CollectionHelper.FindByKey(map, desc.PropDesc[c]));
						}
					}
				}
			}
			// The result is sorted by key in ascending order whatever order the camera reports, so
			// keys 3, 0, 1 come back as 0, 1, 3.
			values.Sort((x, y) => x.Key.CompareTo(y.Key));
			return err;
		}

		protected virtual uint DownloadPropertyValueFromCamera(uint propertyid, int param, out uint value)
		{
			// uint.MaxValue is left in value when either SDK call fails.
			value = uint.MaxValue;
			EDSDK.EdsDataType datatype = EDSDK.EdsDataType.Unknown;
			int size = 0;
			// The size is queried first so the unmanaged buffer matches what the camera reports
			// for this property and param.
			err = CameraModel.Controller.Run(() => { return EDSDK.EdsGetPropertySize(CameraModel.Controller.CameraRef, propertyid, param, out datatype, out size); });
			if (err.Equals(EDSDK.EDS_ERR_OK))
			{
				IntPtr intPtr = Marshal.AllocHGlobal(size);
				err = CameraModel.Controller.RunAndLog(() => { return EDSDK.EdsGetPropertyData(CameraModel.Controller.CameraRef, propertyid, param, size, intPtr); }, "EDSDK.EdsGetPropertyData(CameraRef, " + FormatProperty(propertyid) + ", " + param + ", " + FormatPropertySize(size) + ", intPtr)");
				if (err.Equals(EDSDK.EDS_ERR_OK))
				{
					// Only the first four bytes of the buffer are read, as one uint.
					value = (uint)Marshal.PtrToStructure(intPtr, typeof(uint));
				}
				// The buffer is freed once the data call returns, whether that call succeeded or
				// not.
				Marshal.FreeHGlobal(intPtr);
			}
			return err;
		}

		protected void SaveCacheFile(string cacheId, List<KeyValuePair<uint, string>> cacheObject)
		{
			// An empty list writes nothing, so any existing cache file for this id is kept.
			if (cacheObject.Count == 0)
			{
				return;
			}
			// SaveCacheFile and LoadCacheFile build the file name the same way, with special
			// characters and spaces removed from cacheId, so both must be given the same id.
			string FileId = FileHelper.RemoveSpecialCharacters(cacheId).Replace(" ", "");
			try
			{
				using (Stream FileStream = File.Open(string.Format("{0}\\{1}.dat", Configurations.TempCacheFolder.Value, FileId), FileMode.Create))
				using (BinaryWriter writer = new BinaryWriter(FileStream))
				{
					// The file layout is an Int32 count, then for each pair a uint key and a
					// length-prefixed string.
					writer.Write(cacheObject.Count);
					foreach (KeyValuePair<uint, string> pair in cacheObject)
					{
						writer.Write(pair.Key);
						// A null text is stored as an empty string, so it loads back as "" rather
						// than null.
						writer.Write(pair.Value ?? string.Empty);
					}
				}
			}
			catch (Exception exception)
			{
				// Write errors are logged and not rethrown.
				Logger.LogError(exception);
			}
		}

		protected List<KeyValuePair<uint, string>> LoadCacheFile(string cacheId)
		{
			string FileId = FileHelper.RemoveSpecialCharacters(cacheId).Replace(" ", "");
			string FilePath = string.Format("{0}\\{1}.dat", Configurations.TempCacheFolder.Value, FileId);
			if (File.Exists(FilePath))
			{
				try
				{
					using (Stream FileStream = File.Open(FilePath, FileMode.Open))
					using (BinaryReader reader = new BinaryReader(FileStream))
					{
						// Fields are read in the same order SaveCacheFile writes them.
						int count = reader.ReadInt32();
						List<KeyValuePair<uint, string>> result = new List<KeyValuePair<uint, string>>();
						for (int i = 0; i < count; i++)
						{
							uint key = reader.ReadUInt32();
							string text = reader.ReadString();
							result.Add(new KeyValuePair<uint, string>(key, text));
						}
						return result;
					}
				}
				catch (Exception exception)
				{
					Logger.LogError(exception);
				}
			}
			// A missing file or a read error both give an empty list.
			return new List<KeyValuePair<uint, string>>();
		}
	}
}
