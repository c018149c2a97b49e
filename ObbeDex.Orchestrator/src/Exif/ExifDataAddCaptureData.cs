/*
 * Copies capture readings from an image's EXIF list into a writable EXIF list and returns that
 * same writable list, changed in place. If the image list is empty, the writable list comes back
 * untouched. Otherwise three updates run in turn: sensor temperature, capture duration and f-stop.
 * Each update has its own try block, so a failure in one leaves the others to run. When
 * fixExifDuration is set, the duration step works the other way: the writable duration value is
 * written out as "Exposure Time" and "Bulb Duration" entries, and the matching entries are removed
 * from the caller's image list.
 */
using System;
using System.Collections.Generic;
using ObbeDex.Common.Helpers;

namespace ObbeDex.Orchestrator.Exif
{
	internal class ExifDataAddCaptureData
	{
		internal static List<ExifHelper.ExifData> Execute(List<ExifHelper.ExifData> writableExifData, List<ExifHelper.ExifData> imageExifData, bool fixExifDuration)
		{
			if(imageExifData.Count==0)
			{
				return writableExifData;
			}

			try
			{
				var temp = ExifHelper.GetTemperature(imageExifData);
				// Find yields null when no entry has this key, and Remove then changes nothing, so
				// the new entry is simply added rather than replacing one.
				ExifHelper.ExifData item = writableExifData.Find(e => e.Key.Equals("Backyard Camera Sensor", StringComparison.InvariantCultureIgnoreCase));
				writableExifData.Remove(item);
				writableExifData.Add(ExifHelper.CreateExifData("Backyard Camera Sensor", temp));
			}
			catch (Exception)
			{
			}

			try
			{
				if(fixExifDuration)
				{
					// item is the already-written duration, and it is the value copied into both
					// fields below; if it is absent, item.Value throws and the catch ends this
					// step.
					ExifHelper.ExifData item = writableExifData.Find(e => e.Key.Equals("Backyard Capture Duration", StringComparison.InvariantCultureIgnoreCase));
					ExifHelper.ExifData sourceExposureTime = imageExifData.Find(e => e.Key.Equals("Exposure Time", StringComparison.InvariantCultureIgnoreCase));

					if(sourceExposureTime != null)
					{
						// The source entry is taken out of the image list before the replacement
						// is added to the writable list.
						imageExifData.Remove(sourceExposureTime);
						writableExifData.Add(new ExifHelper.ExifData("Exposure Time", item.Value));
					}

					ExifHelper.ExifData sourceBulbDuration = imageExifData.Find(e => e.Key.Equals("Bulb Duration", StringComparison.InvariantCultureIgnoreCase));

					if(sourceBulbDuration != null)
					{
						imageExifData.Remove(sourceBulbDuration);
						writableExifData.Add(new ExifHelper.ExifData("Bulb Duration", item.Value));
					}
				}
				else
				{
					// Replace-by-key, as for the temperature, filled with the duration that
					// ExifHelper derives from the image data.
					var itemX = writableExifData.Find(e => e.Key.Equals("Backyard Capture Duration", StringComparison.InvariantCultureIgnoreCase));
					writableExifData.Remove(itemX);
					writableExifData.Add(ExifHelper.CreateExifData("Backyard Capture Duration", ExifHelper.GetExposureDuration(imageExifData)));
				}
			}
			catch (Exception)
			{
			}

			try
			{
				// Same replace-by-key pattern; any exception from GetFstop leaves the old entry
				// already removed and nothing added.
				ExifHelper.ExifData item = writableExifData.Find(e => e.Key.Equals("Backyard Capture Fstop", StringComparison.InvariantCultureIgnoreCase));
				writableExifData.Remove(item);
				writableExifData.Add(ExifHelper.CreateExifData("Backyard Capture Fstop", ExifHelper.GetFstop(imageExifData)));
			}
			catch (Exception)
			{
			}

			return writableExifData;
		}
	}
}
