/*
 * Builds the folder path where a downloaded capture is stored, below the configured download
 * folder. The configured sub-folder style decides the layout: a library folder per frame type, an
 * HDR folder named from target, duration, ISO and HDR step, or date and target in either order.
 * The four style checks run in sequence, and a later match overwrites an earlier one. If no style
 * matches, the download folder itself is returned.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ObbeDex.Common.Configurations;
using ObbeDex.Common.Extensions;
using ObbeDex.Common.Helpers;
using ObbeDex.Common.MessageBusArgs;

namespace ObbeDex.Orchestrator
{
	internal class GetDestinationFolder
	{
		internal static string Execute(List<ExifHelper.ExifData> writableExifData, List<KeyValuePair<FileNamePropertyEnum, string>> properties)
		{
			var folder = "";
			// A blank or whitespace target becomes "", which lets the length checks below drop the
			// target part and its separator.
			var targetName = string.IsNullOrWhiteSpace(properties.GetValue(FileNamePropertyEnum.Target)) ? "": properties.GetValue(FileNamePropertyEnum.Target);

			if (CaptureImageSubFolder.IsFolderLibrary())
			{
				// The frame type is pluralised and upper-cased, for example giving a folder like
				// LIBRARY/DARKS.
				var libraryFrameType = FileHelper.FrameTypePlurial(FileHelper.FrameTypeFromString(properties.GetValue(FileNamePropertyEnum.FrameType))).ToUpperInvariant();
				folder = string.Format("LIBRARY/{0}", libraryFrameType);
			}

			if (CaptureImageSubFolder.IsFolderHDR())
			{
				// A bulb duration that does not convert to a float becomes 0 before the Tv value
				// is turned into a folder duration.
				var duration = FileHelper.GetDurationFromTvForHdrFolder(properties.GetValue(FileNamePropertyEnum.Tv), properties.GetValue(FileNamePropertyEnum.BulbDuration).ConvertToFloat(0));
				var iso = ExifHelper.GetValue(writableExifData, "Backyard Capture ISO").Trim();
				var hdrStep = properties.GetValue(FileNamePropertyEnum.HdrStep);
				// Each non-empty part adds its suffix and a trailing underscore, so target "M42",
				// duration "30", ISO "800" and an empty step give "HDR/M42_30s_800iso_".
				folder = string.Format("HDR/{0}{1}{2}{3}", targetName.Length > 0 ? targetName + "_" : "", duration.Length > 0 ? duration.Trim() + "s_" : "", iso.Length > 0 ? iso.Trim() + "iso_" : "", hdrStep.Length > 0 ? hdrStep.Trim() + "_" : "");
				// Drops that final underscore: "HDR/M42_30s_800iso_" becomes "HDR/M42_30s_800iso".
				folder = folder.EndsWith("_") ? folder.Substring(0, folder.Length - 1) : folder;
			}

			if (CaptureImageSubFolder.IsFolderDateTarget())
			{
				// The clock is moved back six hours, so a capture at 02:30 on the 15th is filed
				// under the 14th and a night session stays under one date.
				folder = string.Format("{0}{1}", DateTime.Now.Subtract(new TimeSpan(6, 0, 0)).ToString("yyyy-MM-dd"), targetName.Length > 0 ? "/"+targetName : "");
			}

			if (CaptureImageSubFolder.IsFolderTargetDate())
			{
				// The target comes first, then the same six-hour-shifted date; with no target only
				// the date folder remains.
				folder = string.Format("{0}{1}", targetName, (targetName.Length > 0 ? "/" : "") + DateTime.Now.Subtract(new TimeSpan(6, 0, 0)).ToString("yyyy-MM-dd"));
			}

			// With folder still "", Path.Combine returns the download folder unchanged.
			var destinationfolder = Path.Combine(CaptureImageDownloadFolder.Value, folder);

			return destinationfolder;
		}
	}
}
