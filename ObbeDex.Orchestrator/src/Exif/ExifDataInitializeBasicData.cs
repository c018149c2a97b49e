/*
 * Builds the fixed list of custom metadata entries written into each captured image. Most values
 * are looked up by key in the filename property list. Telescope coordinates pass through the
 * exif-friendly converter, and weather values come from the current conditions. The capture time
 * and the software build date are taken when the method is called. Entries appear in the order of
 * the Add calls, and a new list is returned on every call.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.IO;
using ObbeDex.Common.Helpers;
using ObbeDex.Common.MessageBusArgs;
using ObbeDex.Basics.MessageBus;


namespace ObbeDex.Orchestrator.Exif
{
    internal class ExifDataInitializeBasicData
    {
        internal static List<ExifHelper.ExifData> Execute(List<KeyValuePair<FileNamePropertyEnum, string>> filenameproperties)
        {
            var res = new List<ExifHelper.ExifData>();
            // Shutter is compared to BULB ignoring case, so "bulb" also counts as a bulb exposure.
            var isbulb = CollectionHelper
                .GetValue(filenameproperties, FileNamePropertyEnum.Tv)
                .Equals("BULB", StringComparison.InvariantCultureIgnoreCase);

            // Duration is filled only for bulb exposures. Otherwise it is a single space rather
            // than an empty value.
            var bulb = isbulb
                ? CollectionHelper.GetValue(filenameproperties, FileNamePropertyEnum.BulbDuration)
                : " ";

            // Double quotes in the shutter text become two single quotes, so 30" is stored as
            // 30''.
            var shutter = CollectionHelper.GetValue(filenameproperties, FileNamePropertyEnum.Tv).Replace("\"", "''");

            res.Add(ExifHelper.CreateExifData("Backyard Camera", CollectionHelper.GetValue(filenameproperties, FileNamePropertyEnum.CameraName)));
            res.Add(ExifHelper.CreateExifData("Backyard Camera Sensor", CollectionHelper.GetValue(filenameproperties, FileNamePropertyEnum.Sensor)));
            res.Add(ExifHelper.CreateExifData("Backyard Capture Target", CollectionHelper.GetValue(filenameproperties, FileNamePropertyEnum.Target)));
            res.Add(ExifHelper.CreateExifData("Backyard Capture Type", CollectionHelper.GetValue(filenameproperties, FileNamePropertyEnum.FrameType)));
            res.Add(ExifHelper.CreateExifData("Backyard Capture Filter", CollectionHelper.GetValue(filenameproperties, FileNamePropertyEnum.Filter)));
            res.Add(ExifHelper.CreateExifData("Backyard Capture ISO", CollectionHelper.GetValue(filenameproperties, FileNamePropertyEnum.Iso)));
            res.Add(ExifHelper.CreateExifData("Backyard Capture Shutter", shutter));
            res.Add(ExifHelper.CreateExifData("Backyard Capture Duration", bulb));
            res.Add(ExifHelper.CreateExifData("Backyard Capture Fstop", CollectionHelper.GetValue(filenameproperties, FileNamePropertyEnum.Av)));
            // This is the local clock time of the call, not of the exposure. The / in the format
            // is the current culture's date separator, so the text can differ between machines.
            res.Add(ExifHelper.CreateExifData("Backyard Capture Date", DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss")));

            res.Add(ExifHelper.CreateExifData("Backyard Capture Fwhm", CollectionHelper.GetValue(filenameproperties, FileNamePropertyEnum.Fwhm)));
            res.Add(ExifHelper.CreateExifData("Backyard Capture Stdev", CollectionHelper.GetValue(filenameproperties, FileNamePropertyEnum.Stdev)));
            // RA, DEC, ALT and AZ all pass through the same converter before being stored.
            res.Add(ExifHelper.CreateExifData("Backyard Telescope RA", TelescopePropertyChangedArgs.ConvertToExifFriendly(CollectionHelper.GetValue(filenameproperties, FileNamePropertyEnum.TelescopeRa))));
            res.Add(ExifHelper.CreateExifData("Backyard Telescope DEC", TelescopePropertyChangedArgs.ConvertToExifFriendly(CollectionHelper.GetValue(filenameproperties, FileNamePropertyEnum.TelescopeDec))));
            res.Add(ExifHelper.CreateExifData("Backyard Telescope ALT", TelescopePropertyChangedArgs.ConvertToExifFriendly(CollectionHelper.GetValue(filenameproperties, FileNamePropertyEnum.TelescopeAlt))));
            res.Add(ExifHelper.CreateExifData("Backyard Telescope AZ" , TelescopePropertyChangedArgs.ConvertToExifFriendly(CollectionHelper.GetValue(filenameproperties, FileNamePropertyEnum.TelescopeAz))));
            res.Add(ExifHelper.CreateExifData("Backyard Focuser Position", CollectionHelper.GetValue(filenameproperties, FileNamePropertyEnum.FocuserPosition)));
            res.Add(ExifHelper.CreateExifData("Backyard Focuser Temperature", CollectionHelper.GetValue(filenameproperties, FileNamePropertyEnum.FocuserTemperature)));
            
            // Weather fields are read from the shared current conditions at the moment of the
            // call, whatever last filled them.
            res.Add(ExifHelper.CreateExifData("Backyard Weather Provider", WeatherHelper.CurrentConditions.Provider));
            res.Add(ExifHelper.CreateExifData("Backyard Weather Temperature", WeatherHelper.CurrentConditions.TemperatureString));
            res.Add(ExifHelper.CreateExifData("Backyard Weather Humidity", WeatherHelper.CurrentConditions.HumidityString));
            res.Add(ExifHelper.CreateExifData("Backyard Weather Dewpoint", WeatherHelper.CurrentConditions.DewPointString));
            
            // The software date is the last write time of the running assembly's file, formatted
            // by the helper.
            res.Add(ExifHelper.CreateExifData("Backyard Software Date", FileHelper.DateYMD(File.GetLastWriteTime(Assembly.GetExecutingAssembly().Location))));
            return res;
        }
    }
}
