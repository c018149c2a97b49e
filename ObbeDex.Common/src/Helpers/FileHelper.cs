/*
 * Builds file and folder names for captured images from placeholder templates, and moves, copies,
 * renames and deletes files with retries. Name builders fill angle-bracket tokens such as <target>
 * or <timestamp> from arguments, a property list or configuration, using timestamps from
 * DateTimeThreadSafeNow. Every builder then passes the result through CleanUpFileName, so the file
 * extension is always appended after cleanup. The Try* file operations retry up to a given count,
 * sleeping one second after each failed attempt, and log errors instead of throwing. After a
 * successful move, rename or copy, and before a folder move or delete, they grant the Everyone
 * group full control.
 */
using System;
using System.IO;
using System.Linq;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Collections.Generic;
using ObbeDex.Basics.Diagnostics;
using ObbeDex.Common.MessageBusArgs;
using System.Security.Principal;
using System.Security.AccessControl;
using ObbeDex.Common.Localization;
using System.Text.RegularExpressions;
using ObbeDex.Common.Extensions;

namespace ObbeDex.Common.Helpers
{
    public class FileHelper
    {
        /// <summary>
        /// The '|' separators are not in the character set RemoveSpecialCharacters keeps, so
        /// GetFileFromTemplate would strip them if this string were passed to it as the template.
        /// </summary>
        public const string DEFAULT_TEMPLATE = "<target>_|<frametype>_|<duration>s_|<iso>iso_|<fstop>_|<temperature>_|<filter>_|<stdev>stdev_|||<timestamp>";
        public const string FILEITEM_TARGET = "<target>";
        public const string FILEITEM_DATE = "<date>";
        public const string FILEITEM_TIME = "<time>";
        public const string FILEITEM_CAMERANAME = "<cameraname>";
        public const string FILEITEM_FRAMETYPE = "<frametype>";
        public const string FILEITEM_DURATION = "<duration>";
        public const string FILEITEM_ISO = "<iso>";
        /// <summary>
        /// FILEITEM_SENSOR and FILEITEM_TEMPERATURE have the same text, so replacing either one
        /// fills the same placeholder; FileNameCAPTURE fills it from the Sensor property.
        /// </summary>
        public const string FILEITEM_SENSOR = "<temperature>";
        public const string FILEITEM_TEMPERATURE = "<temperature>";
        public const string FILEITEM_AMBIENT = "<ambient>";
        public const string FILEITEM_HUMIDITY = "<humidity>";
        public const string FILEITEM_DEWPOINT = "<dewpoint>";
        public const string FILEITEM_STDEV = "<stdev>";
        public const string FILEITEM_FWHM = "<fwhm>";
        public const string FILEITEM_FSTOP = "<fstop>";
        public const string FILEITEM_FILTER = "<filter>";
        public const string FILEITEM_RA = "<scopera>";
        public const string FILEITEM_DEC = "<scopedec>";
        public const string FILEITEM_ALT = "<scopealt>";
        public const string FILEITEM_AZ = "<scopeaz>";
        public const string FILEITEM_TIMESTAMP = "<timestamp>";
        public const string FILEITEM_SEQUENCE = "<sequence>";

        /// <summary>
        /// Value placeholders a template may contain; &lt;timestamp&gt; and &lt;sequence&gt; are
        /// kept apart in GetFileItemsIdentifier because the builders derive them rather than take
        /// them from a value.
        /// </summary>
        public static readonly List<string> FileItems = new List<string>() { FILEITEM_TARGET, FILEITEM_FRAMETYPE, FILEITEM_DURATION, FILEITEM_ISO, FILEITEM_TEMPERATURE, FILEITEM_STDEV, FILEITEM_FWHM, FILEITEM_FSTOP, FILEITEM_FILTER, FILEITEM_AMBIENT, FILEITEM_HUMIDITY, FILEITEM_DEWPOINT, FILEITEM_RA, FILEITEM_DEC, FILEITEM_ALT, FILEITEM_AZ, FILEITEM_DATE, FILEITEM_TIME, FILEITEM_CAMERANAME };
        public static readonly List<string> GetFileItemsIdentifier = new List<string>() { FILEITEM_TIMESTAMP, FILEITEM_SEQUENCE };

        /// <summary>
        /// Lock object shared by all callers of DateTimeThreadSafeNow.
        /// </summary>
        static readonly object DockDateTime = new object();
        /// <summary>
        /// Serializes clock reads across threads and waits 2 ms inside the lock before each read,
        /// so any two readings are at least 2 ms apart; this keeps back-to-back millisecond
        /// timestamps from DateYMDHMSms apart.
        /// </summary>
        public static DateTime DateTimeThreadSafeNow()
        {
            lock (DockDateTime)
            {
                System.Threading.Thread.Sleep(2);
                return DateTime.Now;
            }
        }
        public static string DateYMD()
        {
            return DateYMD(DateTimeThreadSafeNow());
        }
        /// <summary>
        /// Zero-pads month and day to two digits, so a month of 3 becomes "03"; the year is written
        /// without padding.
        /// </summary>
        public static string DateYMD(DateTime delta)
        {
            return String.Format("{0}-{1}-{2}", delta.Year, delta.Month.ToString().PadLeft(2,'0'), delta.Day.ToString().PadLeft(2, '0'));
        }
        /// <summary>
        /// Example: 9:05:03.042 gives "09h05m03s042"; milliseconds are padded to three digits with
        /// no unit suffix.
        /// </summary>
        public static string TimeHMSms(DateTime delta)
        {
            return String.Format("{0}h{1}m{2}s{3}", delta.Hour.ToString().PadLeft(2,'0'), delta.Minute.ToString().PadLeft(2,'0'), delta.Second.ToString().PadLeft(2,'0'), delta.Millisecond.ToString().PadLeft(3,'0'));
        }

        public static string DateYMDHMS()
        {
            return DateYMDHMS(DateTimeThreadSafeNow());
        }
        /// <summary>
        /// Compact date, a hyphen, then time with h/m/s markers; 21:05:09 ends in "-21h05m09s".
        /// </summary>
        public static string DateYMDHMS(DateTime delta)
        {
            return String.Format("{0}{1}{2}-{3}h{4}m{5}s", delta.Year, delta.Month.ToString().PadLeft(2, '0'), delta.Day.ToString().PadLeft(2, '0'), delta.Hour.ToString().PadLeft(2, '0'), delta.Minute.ToString().PadLeft(2, '0'), delta.Second.ToString().PadLeft(2, '0'));
        }
        /// <summary>
        /// Unlike the other parameterless overloads, this one reads DateTime.Now directly rather
        /// than through DateTimeThreadSafeNow.
        /// </summary>
        public static string TimeHMS()
        {
            return TimeHMS(DateTime.Now);
        }
        public static string TimeHMS(DateTime time)
        {
            return String.Format("{0}h{1}m{2}s", time.Hour.ToString().PadLeft(2, '0'), time.Minute.ToString().PadLeft(2, '0'), time.Second.ToString().PadLeft(2, '0'));
        }
        public static string DateYMDHMSms()
        {
            return DateYMDHMSms(DateTimeThreadSafeNow());
        }
        /// <summary>
        /// Same layout as DateYMDHMS plus three-digit milliseconds and "ms"; 21:05:09.007 ends in
        /// "-21h05m09s007ms".
        /// </summary>
        public static string DateYMDHMSms(DateTime delta)
        {
            return String.Format("{0}{1}{2}-{3}h{4}m{5}s{6}ms", delta.Year, delta.Month.ToString().PadLeft(2, '0'), delta.Day.ToString().PadLeft(2, '0'), delta.Hour.ToString().PadLeft(2, '0'), delta.Minute.ToString().PadLeft(2, '0'), delta.Second.ToString().PadLeft(2, '0'), delta.Millisecond.ToString().PadLeft(3, '0'));
        }
        /// <summary>
        /// Collapses any run of the character into one.
        /// </summary>
        public static string RemoveDoubleChar(string text, char character)
        {
            string doublechar = String.Format("{0}{1}", character, character);
            // A single Replace pass is not enough because runs are replaced pairwise: "a____b"
            // becomes "a__b" on the first pass and "a_b" on the second.
            while (text.Contains(doublechar))
            {
                text = text.Replace(doublechar, character.ToString());
            }
            return text;
        }
        /// <summary>
        /// Returns the input unchanged when it is empty or names no existing file; otherwise
        /// returns a bare file name with no directory.
        /// </summary>
        public static string FileNameTemporary(string filename)
        {
            if (filename.Length == 0)
            {
                return filename;
            }

            if (!File.Exists(filename))
            {
                return filename;
            }

            FileInfo fi = new FileInfo(filename);

            // The extension is the text after the last dot, so "photo.raw.jpg" yields "jpg"; a
            // name without a dot yields the whole name. The process id and the millisecond
            // timestamp keep names from different processes and calls apart.
            return String.Format("Temporary{0}_{1}.{2}", System.Diagnostics.Process.GetCurrentProcess().Id.ToString(), FileHelper.DateYMDHMSms(DateTimeThreadSafeNow()), fi.Name.Split('.').Last());
        }
        /// <summary>
        /// A shutter value other than BULB becomes "Tv" plus the value with each double quote
        /// turned into two apostrophes, so 30" gives Tv30''. Apostrophes survive CleanUpFileName,
        /// quotes would not.
        /// </summary>
        public static string GetDurationFromTvForFilename(string tv, float bulbduration = 0)
        {
            // tv must not be null: Equals runs before the null check and would throw.
            if(!tv.Equals("BULB") && !String.IsNullOrEmpty(tv))
            {
                return "Tv" + tv.Replace("\"", "''");
            }

            // BULB or empty uses the measured duration rounded to a whole number, so 12.6 gives
            // "13".
            return bulbduration.ToString("0");
        }
        
        /// <summary>
        /// Same conversion as GetDurationFromTvForFilename but without the "Tv" prefix.
        /// </summary>
        public static string GetDurationFromTvForHdrFolder(string tv, float bulbduration = 0)
        {
            if (!tv.Equals("BULB") && !String.IsNullOrEmpty(tv))
            {
                return tv.Replace("\"", "''");
            }

            return bulbduration.ToString("0");
        }

        /// <summary>
        /// Returns whole seconds: 0 by default, 1 when the value contains a hyphen, and otherwise
        /// the integer before the first minute or seconds mark, at least 1. "30\"" gives 30 and
        /// "0\"5" gives 1.
        /// </summary>
        public static float GetDurationFromTV(string tv)
        {
            var duration = (float)0;
            if (tv.Contains("-"))
            {
                duration = (float)1;
            }

            // The branches are not exclusive; the quote branch runs last and wins. Whatever
            // precedes the mark must parse as an integer, or Convert.ToInt32 throws
            // FormatException.
            if (tv.Contains("'"))
            {
                var values = tv.Split('\'');
                duration = Math.Max(1, Convert.ToInt32(values[0]));
            }
            if (tv.Contains("\""))
            {
                var values = tv.Split('"');
                duration = Math.Max(1, Convert.ToInt32(values[0]));
            }

            return duration;
        }
        
        /// <summary>
        /// Example: 120 seconds gives "DRIFT_&lt;compact
        /// date&gt;-&lt;hh&gt;h&lt;mm&gt;m&lt;ss&gt;s_Duration-120s.jpg", with the timestamp taken
        /// from the start time, not the current time.
        /// </summary>
        public static string FileNameDRIFT(DateTime start, int driftdurationseconds)
        {
            string filename = "DRIFT_<timestamp>_Duration-<duration>s";
            filename = filename.Replace(FILEITEM_DURATION, driftdurationseconds.ToString("0"));
            filename = filename.Replace(FILEITEM_TIMESTAMP, DateYMDHMS(start));
            return CleanUpFileName(filename) + ".jpg";
        }

        /// <summary>
        /// Builds a video file name from capture settings, dropping parts that resolve to zero and
        /// adding a two-digit loop suffix when loop is positive.
        /// </summary>
        public static string FileNamePLANETARY(string target, int width, int height, string tv, string av, string iso, DateTime startrecording, int loop)
        {
            string filename = "<target>_<tv>_<av>_<iso>iso_<width>x<height>_<timestamp><loop>";
            // A blank target falls back to "Planetary"; target must not be null because Trim is
            // called on it.
            filename = filename.Replace(FILEITEM_TARGET, (target.Trim().Length > 0 ? RemoveSpecialCharacters(target) : "Planetary"));
            // For BULB or an empty tv the duration is "0", which yields "_0s_" and is removed
            // below.
            filename = filename.Replace("<tv>", GetDurationFromTvForFilename(tv, 0) + "s");
            // An aperture of 5.6 becomes "5-6" because dots are stripped during cleanup; an empty
            // one leaves a double underscore that CleanUpFileName collapses.
            filename = filename.Replace("<av>", av.Trim().Length > 0 ? av.Replace(".", "-") : "");
            filename = filename.Replace(FILEITEM_ISO, iso);
            filename = filename.Replace("<width>", width.ToString("0"));
            filename = filename.Replace("<height>", height.ToString("0"));
            filename = filename.Replace(FILEITEM_TIMESTAMP, DateYMDHMS(startrecording));
            // Loop 3 gives "-loop03"; zero or negative adds nothing.
            filename = filename.Replace("<loop>", (loop > 0 ? "-loop" + loop.ToString("00") : ""));

            // Drops zero-valued segments such as an aperture of "0" and a "0s" duration; double
            // underscores left elsewhere are collapsed during cleanup.
            filename = filename.Replace("_0_", "_");
            filename = filename.Replace("_0s_", "_");

            return CleanUpFileName(filename) + ".avi";
        }

        /// <summary>
        /// Display label for one frame; values without a case fall back to the enum name in upper
        /// case, so Preview gives "PREVIEW".
        /// </summary>
        public static string FrameTypeSingular(FrameTypeEnum type)
        {
            switch (type)
            {
                case FrameTypeEnum.Lights: return "LIGHT";
                case FrameTypeEnum.Darks: return "DARK";
                case FrameTypeEnum.Flats: return "FLAT";
                case FrameTypeEnum.Dark_Flats: return "DARK FLAT";
                case FrameTypeEnum.Bias: return "BIAS";
                case FrameTypeEnum.Snap: return "SNAP";
                case FrameTypeEnum.Test: return "TEST";
                default: return type.ToString().ToUpper();
            }
        }
        /// <summary>
        /// Plural label; Bias, Snap and Test read the same as in FrameTypeSingular.
        /// </summary>
        public static string FrameTypePlurial(FrameTypeEnum type)
        {
            switch (type)
            {
                case FrameTypeEnum.Lights: return "LIGHTS";
                case FrameTypeEnum.Darks: return "DARKS";
                case FrameTypeEnum.Flats: return "FLATS";
                case FrameTypeEnum.Dark_Flats: return "DARK FLATS";
                case FrameTypeEnum.Bias: return "BIAS";
                case FrameTypeEnum.Snap: return "SNAP";
                case FrameTypeEnum.Test: return "TEST";
                default: return type.ToString().ToUpper();
            }
        }
        /// <summary>
        /// Matching is case-sensitive and accepts the labels from FrameTypeSingular and
        /// FrameTypePlurial plus underscore and run-together spellings of dark flats.
        /// </summary>
        public static FrameTypeEnum FrameTypeFromString(string type)
        {
            switch (type)
            {
                case "LIGHT":
                case "LIGHTS": return FrameTypeEnum.Lights;
                case "DARK":
                case "DARKS": return FrameTypeEnum.Darks;
                case "FLAT":
                case "FLATS": return FrameTypeEnum.Flats;
                case "BIAS": return FrameTypeEnum.Bias;
                case "DARK_FLATS":
                case "DARK_FLAT":
                case "DARK FLATS":
                case "DARK FLAT":
                case "DARKFLATS":
                case "DARKFLAT": return FrameTypeEnum.Dark_Flats;
                case "SNAP": return FrameTypeEnum.Snap;
                case "PREVIEW": return FrameTypeEnum.Preview;
                case "PLANETARY": return FrameTypeEnum.Planetary;
                case "ORPHAN": return FrameTypeEnum.Orphan;
                // Any other text, including lower-case forms and "TEST", maps to Lights.
                default: return FrameTypeEnum.Lights;
            }
        }
        /// <summary>
        /// Returns the input unchanged when it is empty or missing; otherwise builds a new bare
        /// name and keeps the source file's extension, dot included.
        /// </summary>
        public static string FileNameSNAP(string filename, List<KeyValuePair<FileNamePropertyEnum, string>> properties)
        {
            if (filename.Length == 0)
            {
                return filename;
            }

            if (!File.Exists(filename))
            {
                return filename;
            }

            string filenametemplate = "SNAP_<duration>s_<av>_<iso>iso_<timestamp>";

            FileInfo fi = new FileInfo(filename);
            // Blank aperture gives an empty string, otherwise dots become hyphens, so 8.0 gives
            // "8-0".
            var av = CollectionHelper.GetValue(properties, FileNamePropertyEnum.Av).Trim().Length > 0 ? CollectionHelper.GetValue(properties, FileNamePropertyEnum.Av).Replace(".", "-") : "";
            var duration = FileHelper.GetDurationFromTvForFilename(CollectionHelper.GetValue(properties, FileNamePropertyEnum.Tv), CollectionHelper.GetValue(properties, FileNamePropertyEnum.BulbDuration).ConvertToFloat(0f));
            filenametemplate = filenametemplate.Replace(FILEITEM_DURATION, duration);
            // Applying the same transform to an already converted av leaves it unchanged.
            filenametemplate = filenametemplate.Replace("<av>", av.Trim().Length > 0 ? av.Replace(".", "-") : "");
            filenametemplate = filenametemplate.Replace(FILEITEM_ISO, CollectionHelper.GetValue(properties, FileNamePropertyEnum.Iso));
            filenametemplate = filenametemplate.Replace(FILEITEM_TIMESTAMP, DateYMDHMSms(DateTimeThreadSafeNow()));

            // The extension is appended after cleanup because RemoveSpecialCharacters would strip
            // its dot.
            return CleanUpFileName(filenametemplate) + fi.Extension;
        }
        /// <summary>
        /// Renames an existing file to "IMAGE_" plus a millisecond timestamp, keeping its
        /// extension; empty or missing input is returned as is.
        /// </summary>
        public static string FileNameORPHAN(string filename)
        {
            if (filename.Length == 0)
            {
                return filename;
            }

            if (!File.Exists(filename))
            {
                return filename;
            }

            FileInfo fi = new FileInfo(filename);

            string filenametemplate = "IMAGE_<timestamp>";
            filenametemplate = filenametemplate.Replace(FILEITEM_TIMESTAMP, DateYMDHMSms(DateTimeThreadSafeNow()));

            return CleanUpFileName(filenametemplate) + fi.Extension;
        }
        /// <summary>
        /// Same as FileNameORPHAN with a "PREVIEW_" prefix.
        /// </summary>
        public static string FileNamePREVIEW(string filename)
        {
            if (filename.Length == 0)
            {
                return filename;
            }

            if (!File.Exists(filename))
            {
                return filename;
            }

            FileInfo fi = new FileInfo(filename);

            string filenametemplate = "PREVIEW_<timestamp>";
            filenametemplate = filenametemplate.Replace(FILEITEM_TIMESTAMP, DateYMDHMSms(DateTimeThreadSafeNow()));

            return CleanUpFileName(filenametemplate) + fi.Extension;
        }
        public static string RemoveSpecialCharacters(string str)
        {
            // Keeps only ASCII letters, digits, underscore, apostrophe, degree sign, space, plus
            // and hyphen; dots, commas, slashes and accented letters are removed, so "2.35"
            // becomes "235".
            return Regex.Replace(str, @"[^a-zA-Z0-9_'° +-]+", "", RegexOptions.Compiled);
        }
        /// <summary>
        /// Fills the configured capture template from the property list and keeps the source
        /// extension; empty or missing input is returned unchanged. When istest is true the
        /// sequence number is shown rather than taken through IncrementValue.
        /// </summary>
        public static string FileNameCAPTURE(string filename, List<KeyValuePair<FileNamePropertyEnum, string>> properties, bool istest = false)
        {
            if (filename.Length == 0)
            {
                return filename;
            }

            if (!File.Exists(filename))
            {
                return filename;
            }

            // The template comes from configuration on every call, so edits to it apply to the
            // next capture.
            string filenametemplate = Configurations.CaptureFileNameTemplate1.Value;


            FileInfo fi = new FileInfo(filename);

            // These flags are taken before any replacement because replacing <date> and <time>
            // removes the tokens they look for.
            var datecontained = filenametemplate.Contains(FILEITEM_DATE);
            var timecontained = filenametemplate.Contains(FILEITEM_TIME);
            var datetime = (datecontained && timecontained);
            var target = (String.IsNullOrWhiteSpace(CollectionHelper.GetValue(properties, FileNamePropertyEnum.Target)) ? "" : CollectionHelper.GetValue(properties, FileNamePropertyEnum.Target));
            var av = CollectionHelper.GetValue(properties, FileNamePropertyEnum.Av).Trim().Length > 0 ? CollectionHelper.GetValue(properties, FileNamePropertyEnum.Av).Replace(".", "-") : "";
            var duration = FileHelper.GetDurationFromTvForFilename(CollectionHelper.GetValue(properties, FileNamePropertyEnum.Tv), CollectionHelper.GetValue(properties, FileNamePropertyEnum.BulbDuration).ConvertToFloat(0f));

            filenametemplate = filenametemplate.Replace(FILEITEM_CAMERANAME, CollectionHelper.GetValue(properties, FileNamePropertyEnum.CameraName));
            // The hyphen removal runs on the whole string at this point, not only the date: the
            // date becomes compact and hyphens already in the template text or the camera name are
            // dropped, while values substituted afterwards keep theirs.
            filenametemplate = filenametemplate.Replace(FILEITEM_DATE, DateYMD(DateTimeThreadSafeNow())).Replace("-", "");
            // Date and time come from separate clock reads, at least 2 ms apart.
            filenametemplate = filenametemplate.Replace(FILEITEM_TIME, TimeHMSms(DateTimeThreadSafeNow()));
            filenametemplate = filenametemplate.Replace(FILEITEM_TARGET, target);
            filenametemplate = filenametemplate.Replace(FILEITEM_FRAMETYPE, CollectionHelper.GetValue(properties, FileNamePropertyEnum.FrameType));
            filenametemplate = filenametemplate.Replace(FILEITEM_DURATION, duration);
            filenametemplate = filenametemplate.Replace(FILEITEM_FSTOP, av);
            filenametemplate = filenametemplate.Replace(FILEITEM_ISO, CollectionHelper.GetValue(properties, FileNamePropertyEnum.Iso));
            filenametemplate = filenametemplate.Replace(FILEITEM_TEMPERATURE, CollectionHelper.GetValue(properties, FileNamePropertyEnum.Sensor));
            // Decimal commas become dots and then hyphens so the fraction survives cleanup: "2,35"
            // gives "2-35".
            filenametemplate = filenametemplate.Replace(FILEITEM_FWHM, CollectionHelper.GetValue(properties, FileNamePropertyEnum.Fwhm).Replace(",", ".").Replace(".", "-"));
            filenametemplate = filenametemplate.Replace(FILEITEM_STDEV, CollectionHelper.GetValue(properties, FileNamePropertyEnum.Stdev).Replace(",", ".").Replace(".", "-"));
            filenametemplate = filenametemplate.Replace(FILEITEM_FILTER, CollectionHelper.GetValue(properties, FileNamePropertyEnum.GearProfile));
            filenametemplate = filenametemplate.Replace(FILEITEM_AMBIENT, CollectionHelper.GetValue(properties, FileNamePropertyEnum.WeatherTemperature).Replace(",", ".").Replace(".", "-"));
            filenametemplate = filenametemplate.Replace(FILEITEM_HUMIDITY, CollectionHelper.GetValue(properties, FileNamePropertyEnum.WeatherHumitidy).Replace(",", ".").Replace(".", "-"));
            filenametemplate = filenametemplate.Replace(FILEITEM_DEWPOINT, CollectionHelper.GetValue(properties, FileNamePropertyEnum.WeatherDewpoint).Replace(",", ".").Replace(".", "-"));
            filenametemplate = filenametemplate.Replace(FILEITEM_RA, TelescopePropertyChangedArgs.ConvertToFileNameFriendly(CollectionHelper.GetValue(properties, FileNamePropertyEnum.TelescopeRa)));
            filenametemplate = filenametemplate.Replace(FILEITEM_DEC, TelescopePropertyChangedArgs.ConvertToFileNameFriendly(CollectionHelper.GetValue(properties, FileNamePropertyEnum.TelescopeDec)));
            filenametemplate = filenametemplate.Replace(FILEITEM_ALT, TelescopePropertyChangedArgs.ConvertToFileNameFriendly(CollectionHelper.GetValue(properties, FileNamePropertyEnum.TelescopeAlt)));
            filenametemplate = filenametemplate.Replace(FILEITEM_AZ, TelescopePropertyChangedArgs.ConvertToFileNameFriendly(CollectionHelper.GetValue(properties, FileNamePropertyEnum.TelescopeAz)));
            // <timestamp> only adds what the template does not already show: nothing when both
            // <date> and <time> are present, the time when only <date> is, the date when only
            // <time> is, and the full millisecond stamp otherwise. "<target>_<date>_<timestamp>"
            // therefore carries both date and time.
            if (datetime)
            {
                filenametemplate = filenametemplate.Replace(FILEITEM_TIMESTAMP, "");
            }
            else if (datecontained)
            {
                filenametemplate = filenametemplate.Replace(FILEITEM_TIMESTAMP, TimeHMSms(DateTimeThreadSafeNow()));
            }
            else if (timecontained)
            {
                filenametemplate = filenametemplate.Replace(FILEITEM_TIMESTAMP, DateYMD(DateTimeThreadSafeNow()));
            }
            else
            {
                filenametemplate = filenametemplate.Replace(FILEITEM_TIMESTAMP, DateYMDHMSms(DateTimeThreadSafeNow()));
            }

            if (filenametemplate.Contains(FILEITEM_SEQUENCE))
            {
                // The test form is a zero followed by the value padded to five digits, so 42 gives
                // "000042".
                filenametemplate = filenametemplate.Replace(FILEITEM_SEQUENCE, istest ? String.Format("0{0:00000}", Configurations.CaptureSequenceNumber.Value) : Configurations.CaptureSequenceNumber.IncrementValue);
            }


            // Appended after cleanup so the dot survives.
            return CleanUpFileName(filenametemplate) + fi.Extension;
        }
        /// <summary>
        /// Convenience overload that builds a non-test name.
        /// </summary>
        public static string GetFileFromTemplate(string template, string cameraname, string target, string frametype, string duration, string iso, string temperature, string fwhm, string stdev, string fstop, string filter, string ambient, string humidity, string dewpoint)
        {
            return GetFileFromTemplate(template, cameraname, target, frametype, duration, iso, temperature, fwhm, stdev, fstop, filter, ambient, humidity, dewpoint, false);
        }
        /// <summary>
        /// Fills a template from explicit strings and returns the cleaned name without extension;
        /// unlike FileNameCAPTURE it does not check for a file. Null arguments passed straight to
        /// Replace remove their placeholder, but fstop, ambient, humidity and dewpoint must be
        /// non-null because methods are called on them.
        /// </summary>
        public static string GetFileFromTemplate(string template, string cameraname, string target, string frametype, string duration, string iso, string temperature, string fwhm, string stdev, string fstop, string filter, string ambient, string humidity, string dewpoint, bool istest)
        {
            string filenametemplate = template;
            var datecontained = filenametemplate.Contains(FILEITEM_DATE);
            var timecontained = filenametemplate.Contains(FILEITEM_TIME);
            var datetime = (datecontained && timecontained);


            filenametemplate = filenametemplate.Replace(FILEITEM_CAMERANAME, cameraname);
            // As in FileNameCAPTURE, this removes every hyphen present so far, including any in
            // the camera name.
            filenametemplate = filenametemplate.Replace(FILEITEM_DATE, DateYMD(DateTimeThreadSafeNow())).Replace("-", "");
            filenametemplate = filenametemplate.Replace(FILEITEM_TIME, TimeHMSms(DateTimeThreadSafeNow()));
            filenametemplate = filenametemplate.Replace(FILEITEM_TARGET, target);
            filenametemplate = filenametemplate.Replace(FILEITEM_FRAMETYPE, frametype);
            filenametemplate = filenametemplate.Replace(FILEITEM_DURATION, duration);
            filenametemplate = filenametemplate.Replace(FILEITEM_ISO, iso);
            filenametemplate = filenametemplate.Replace(FILEITEM_TEMPERATURE, temperature);
            // fwhm and stdev are inserted as given, so a decimal point is later stripped: "2.35"
            // ends up as "235".
            filenametemplate = filenametemplate.Replace(FILEITEM_FWHM, fwhm);
            filenametemplate = filenametemplate.Replace(FILEITEM_STDEV, stdev);
            // A non-blank f-stop gets an "f" prefix with dots as hyphens, so 5.6 becomes "f5-6";
            // blank gives nothing.
            filenametemplate = filenametemplate.Replace(FILEITEM_FSTOP, fstop.Trim().Length > 0 ? "f" + fstop.Replace(".", "-") : "");
            filenametemplate = filenametemplate.Replace(FILEITEM_FILTER, filter);
            filenametemplate = filenametemplate.Replace(FILEITEM_AMBIENT, ambient.Replace(",", ".").Replace(".", "-"));
            filenametemplate = filenametemplate.Replace(FILEITEM_HUMIDITY, humidity.Replace(",", ".").Replace(".", "-"));
            filenametemplate = filenametemplate.Replace(FILEITEM_DEWPOINT, dewpoint.Replace(",", ".").Replace(".", "-"));
            if (datetime)
            {
                filenametemplate = filenametemplate.Replace(FILEITEM_TIMESTAMP, "");
            }
            else if (datecontained)
            {
                filenametemplate = filenametemplate.Replace(FILEITEM_TIMESTAMP, TimeHMSms(DateTimeThreadSafeNow()));
            }
            else if (timecontained)
            {
                filenametemplate = filenametemplate.Replace(FILEITEM_TIMESTAMP, DateYMD(DateTimeThreadSafeNow()));
            }
            else
            {
                filenametemplate = filenametemplate.Replace(FILEITEM_TIMESTAMP, DateYMDHMSms(DateTimeThreadSafeNow()));
            }

            if (filenametemplate.Contains(FILEITEM_SEQUENCE))
            {
                filenametemplate = filenametemplate.Replace(FILEITEM_SEQUENCE, istest ? String.Format("0{0:00000}", Configurations.CaptureSequenceNumber.Value) : Configurations.CaptureSequenceNumber.IncrementValue);
            }

            return CleanUpFileName(filenametemplate);
        }
        /// <summary>
        /// Order matters: characters are filtered before the runs of spaces and underscores are
        /// collapsed, so gaps left by removed characters or empty values collapse too, and only
        /// then are edge underscores trimmed. "_M31__300s_" becomes "M31_300s".
        /// </summary>
        private static string CleanUpFileName(string filename)
        {
            string cleaned = filename;
            cleaned = RemoveSpecialCharacters(cleaned);
            cleaned = cleaned.Replace(SystemText.Message_NotSupported, "_");
            // Removes a lone "f" between underscores, as in "M31_f_300s" to "M31_300s", wherever
            // it appears in the name.
            cleaned = cleaned.Replace("_f_", "_");
            cleaned = RemoveDoubleChar(cleaned, ' ');
            cleaned = RemoveDoubleChar(cleaned, '_');
            // After collapsing, at most one underscore can sit at each end, so a single Substring
            // at each end is enough.
            if (cleaned.StartsWith("_"))
            {
                cleaned = cleaned.Substring(1);
            }
            if (cleaned.EndsWith("_"))
            {
                cleaned = cleaned.Substring(0, cleaned.Length - 1);
            }
            return cleaned;
        }
        /// <summary>
        /// Returns false for an empty path, throws DirectoryNotFoundException for a missing folder,
        /// and otherwise changes the process-wide current directory, which affects every relative
        /// path that follows.
        /// </summary>
        public static bool SetImageFolder(string inFolder)
        {
            if (inFolder.Length > 0)
            {
                if (Directory.Exists(inFolder))
                {
                    Directory.SetCurrentDirectory(inFolder);
                    return true;
                }
                throw new DirectoryNotFoundException(String.Format("Image folder '{0}' not found!", inFolder));
            }
            return false;
        }
        /// <summary>
        /// An empty name or a file that does not exist counts as success. Each failed attempt, the
        /// last included, is followed by a one-second sleep, so three failures take about three
        /// seconds; tries of zero or less make no attempt.
        /// </summary>
        public static bool TryDelete(string fullname, int tries = 3)
        {
            if (fullname.Trim().Length == 0)
            {
                return true;
            }
            if (!File.Exists(fullname))
            {
                return true;
            }
            for (int attempt = 1; attempt <= tries; attempt++)
            {
                try
                {
                    File.Delete(fullname);
                    // Success is judged by the file being gone, not by Delete returning without
                    // error.
                    if (!File.Exists(fullname))
                    {
                        return true;
                    }
                }
                catch (Exception ex)
                {
                    Logger.LogError(String.Format("TryDelete {0}: ERROR!", attempt));
                    Logger.LogError(ex);
                }
                System.Threading.Thread.Sleep(1000);
            }
            if (File.Exists(fullname))
            {
                Logger.LogDebug(String.Format("Unable to delete file {0}", new FileInfo(fullname).Name));
            }
            // Reached when all attempts fail; errors are logged, not thrown.
            return false;
        }
        public static bool TryCopy(string fullnamne, string target)
        {
            return TryCopy(fullnamne, target, 3);
        }
        public static bool TryMove(string fullname, string destination, out string newlocation)
        {
            return TryMove(fullname, destination, 3, out newlocation);
        }
        public static bool TryMove(string fullname, string destination)
        {
            string newlocation;
            return TryMove(fullname, destination, out newlocation);
        }
        public static string TryRename(string fullnamne, string targetName)
        {
            return TryRename(fullnamne, targetName, 3);
        }
        /// <summary>
        /// Renames within the file's own folder and returns the new full path, or the original path
        /// when the input is empty, missing or every attempt fails.
        /// </summary>
        public static string TryRename(string fullname, string targetName, int tries)
        {
            if (fullname.Trim().Length == 0)
            {
                return fullname;
            }
            if (!File.Exists(fullname))
            {
                return fullname;
            }
            FileInfo fi = new FileInfo(fullname);
            // targetName is joined to the current directory with "/", so it should be a bare name;
            // an existing file at that path makes MoveTo throw, which is logged and retried.
            string newname = String.Format("{0}/{1}", fi.DirectoryName, targetName);
            for (int attempt = 1; attempt <= tries; attempt++)
            {
                try
                {
                    // The write time is set to now on every attempt, before the move.
                    fi.LastWriteTime = DateTime.Now;
                    fi.MoveTo(newname);
                    if (File.Exists(newname))
                    {
                        fi = new FileInfo(newname);
                        // Permissions are granted on the new path only after the move is
                        // confirmed.
                        SetFileSecurityEveryone(fi.FullName);
                        return fi.FullName;
                    }
                }
                catch (Exception ex)
                {
                    Logger.LogError(String.Format("TryRename {0}: ERROR!", attempt));
                    Logger.LogError(ex);
                }
                System.Threading.Thread.Sleep(1000);
            }
            // The message is shown to the user once, after the last attempt.
            Logger.LogUI(SystemText.Format_UnableToMove.SafeFormat(new object[] { fi.Name }));
            return fullname;
        }
        /// <summary>
        /// Moves a file into destination under its own name. newlocation starts as the source path,
        /// so callers still get a usable path on failure; unlike TryDelete, an empty or missing
        /// source returns false.
        /// </summary>
        public static bool TryMove(string fullname, string destination, int tries, out string newlocation)
        {
            newlocation = fullname;
            if (fullname.Trim().Length == 0)
            {
                return false;
            }
            if (!File.Exists(fullname))
            {
                return false;
            }
            FileInfo fi = new FileInfo(fullname);
            // The destination is trimmed here and inside CreateAndOrVerifyIfFolderExists, so
            // surrounding spaces do not change the target.
            string newname = String.Format("{0}/{1}", destination.Trim(), fi.Name);
            for (int attempt = 1; attempt <= tries; attempt++)
            {
                try
                {
                    // The folder is created or checked on every attempt; if it cannot be made, the
                    // attempt sleeps and retries without moving.
                    if (CreateAndOrVerifyIfFolderExists(destination))
                    {
                        // Permissions are granted on the source before the move.
                        SetFileSecurityEveryone(fi.FullName);
                        fi.MoveTo(newname);
                        if (File.Exists(newname))
                        {
                            fi = new FileInfo(newname);
                            newlocation = fi.FullName;
                            return true;
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.LogError(String.Format("TryMove {0}: ERROR!", attempt));
                    Logger.LogError(ex);
                }
                System.Threading.Thread.Sleep(1000);
            }
            Logger.LogUI(SystemText.Format_UnableToMove.SafeFormat(new object[] { fi.Name }));
            return false;
        }
        /// <summary>
        /// target may be an existing folder, which receives a file of the same name, or any other
        /// path, which is used as the full destination file name.
        /// </summary>
        public static bool TryCopy(string fullname, string target, int tries)
        {
            if (fullname.Trim().Length == 0)
            {
                return false;
            }
            if (!File.Exists(fullname))
            {
                return false;
            }
            FileInfo fi = new FileInfo(fullname);
            bool targetisfolder = Directory.Exists(target);
            string destination = targetisfolder ? Path.Combine(target, fi.Name) : target;
            for (int attempt = 1; attempt <= tries; attempt++)
            {
                try
                {
                    // Overwrites an existing destination file; permissions are granted on the
                    // copy, not the source.
                    fi.CopyTo(destination, true);
                    if (File.Exists(destination))
                    {
                        SetFileSecurityEveryone(destination);
                        return true;
                    }
                }
                catch (Exception ex)
                {
                    Logger.LogError(String.Format("TryCopy {0}: ERROR!", attempt));
                    Logger.LogError(ex);
                }
                System.Threading.Thread.Sleep(1000);
            }
            Logger.LogUI(SystemText.Format_UnableToMove.SafeFormat(new object[] { fi.Name }));
            return false;
        }
        /// <summary>
        /// Relocates the folder with Directory.Move, so fromfolder no longer exists afterwards.
        /// Directory.Move throws if tofolder already exists or lies on another volume; such errors
        /// are logged and retried. After the last failure an error sound plays and the last
        /// exception message is shown to the user.
        /// </summary>
        public static void TryCopyFolder(string fromfolder, string tofolder, int tries = 3)
        {
            if (String.IsNullOrWhiteSpace(fromfolder))
            {
                return;
            }
            if (!Directory.Exists(fromfolder))
            {
                return;
            }
            bool moved = false;
            string lasterror = "";
            for (int attempt = 1; attempt <= tries; attempt++)
            {
                try
                {
                    // Only files directly in the folder get the Everyone rule; subfolders are not
                    // visited.
                    foreach (string file in Directory.GetFiles(fromfolder))
                    {
                        SetFileSecurityEveryone(file);
                    }
                    SetDirectorySecurityEveryone(fromfolder);
                    DirectoryInfo di = new DirectoryInfo(fromfolder);
                    di.Attributes &= ~FileAttributes.ReadOnly;
                    Directory.Move(fromfolder, tofolder);
                    moved = true;
                    break;
                }
                catch (Exception ex)
                {
                    Logger.LogError(String.Format("TryCopy {0}: ERROR!", attempt));
                    Logger.LogError(ex);
                    lasterror = ex.Message;
                }
                System.Threading.Thread.Sleep(1000);
            }
            if (moved)
            {
                return;
            }
            // Reached only when every attempt failed, since success returns early.
            SoundHelper.PlayError();
            Logger.LogUI(lasterror);
        }
        /// <summary>
        /// Deletes a folder, by default with its contents, after granting Everyone access to its
        /// top-level files and the folder and clearing its read-only flag. A non-recursive delete
        /// of a non-empty folder throws and is retried; after the last failure an error sound plays
        /// and the message is shown.
        /// </summary>
        public static void TryDeleteFolder(string folder, int tries = 3, bool recursive = true)
        {
            if (String.IsNullOrWhiteSpace(folder))
            {
                return;
            }
            if (!Directory.Exists(folder))
            {
                return;
            }
            string lasterror = "";
            for (int attempt = 1; attempt <= tries; attempt++)
            {
                try
                {
                    foreach (string file in Directory.GetFiles(folder))
                    {
                        SetFileSecurityEveryone(file);
                    }
                    SetDirectorySecurityEveryone(folder);
                    DirectoryInfo di = new DirectoryInfo(folder);
                    di.Attributes &= ~FileAttributes.ReadOnly;
                    Directory.Delete(folder, recursive);
                    return;
                }
                catch (Exception ex)
                {
                    Logger.LogError(String.Format("TryCopy {0}: ERROR!", attempt));
                    Logger.LogError(ex);
                    lasterror = ex.Message;
                }
                System.Threading.Thread.Sleep(1000);
            }
            SoundHelper.PlayError();
            Logger.LogUI(lasterror);
        }
        /// <summary>
        /// Convenience overload that logs errors and returns false instead of throwing.
        /// </summary>
        public static bool CreateAndOrVerifyIfFolderExists(string folder)
        {
            return CreateAndOrVerifyIfFolderExists(folder, false);
        }
        /// <summary>
        /// Trims the path, creates the folder when missing and returns whether it exists
        /// afterwards. Any failure, including an empty path or a null one that fails on Trim, is
        /// logged; it is rethrown only when throwException is true, otherwise the result is false.
        /// </summary>
        public static bool CreateAndOrVerifyIfFolderExists(string folder, bool throwException)
        {
            try
            {
                folder = folder.Trim();
                if (folder.Length == 0)
                {
                    // Thrown inside the try so an empty path goes through the same
                    // log-and-return-false path as other failures.
                    throw new ArgumentNullException("CreateAndOrVerifyIfFolderExists");
                }
                if (!Directory.Exists(folder))
                {
                    Directory.CreateDirectory(folder);
                }
                return Directory.Exists(folder);
            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
                if (throwException)
                {
                    throw;
                }
            }
            return false;
        }
        /// <summary>
        /// Clears the read-only flag and adds an Allow rule giving the Everyone group full control.
        /// Failures are logged and swallowed, so callers carry on even if permissions were not
        /// changed.
        /// </summary>
        public static void SetFileSecurityEveryone(string fullnamne)
        {
            try
            {
                FileInfo fi = new FileInfo(fullnamne);
                // The group name is resolved from the well-known world SID because the account
                // name differs between Windows languages.
                SecurityIdentifier sid = new SecurityIdentifier(WellKnownSidType.WorldSid, null);
                NTAccount account = (NTAccount)sid.Translate(typeof(NTAccount));
                string everyone = account.ToString();
                // The read-only flag is cleared before permissions are changed.
                fi.Attributes &= ~FileAttributes.ReadOnly;
                FileSecurity security = File.GetAccessControl(fi.FullName);
                // AddAccessRule adds to the existing rules rather than replacing them, so rules
                // already on the file stay in effect.
                security.AddAccessRule(new FileSystemAccessRule(everyone, FileSystemRights.FullControl, AccessControlType.Allow));
                File.SetAccessControl(fi.FullName, security);
            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
            }
        }
        /// <summary>
        /// Folder counterpart of SetFileSecurityEveryone; it does not clear the read-only flag,
        /// which TryCopyFolder and TryDeleteFolder do themselves, and failures are only logged.
        /// </summary>
        public static void SetDirectorySecurityEveryone(string folder)
        {
            try
            {
                DirectoryInfo di = new DirectoryInfo(folder);
                SecurityIdentifier sid = new SecurityIdentifier(WellKnownSidType.WorldSid, null);
                NTAccount account = (NTAccount)sid.Translate(typeof(NTAccount));
                string everyone = account.ToString();
                // The rule has no inheritance flags, so it covers the folder itself only; its
                // top-level files get their own rule from the callers' loops.
                FileSecurity security = File.GetAccessControl(di.FullName);
                security.AddAccessRule(new FileSystemAccessRule(everyone, FileSystemRights.FullControl, AccessControlType.Allow));
                File.SetAccessControl(di.FullName, security);
            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
            }
        }
    }
}
