/*
 * Defines the base classes for camera properties exposed as IProperty. PropertyBase holds the
 * model, the name and the flags. It builds its on/off and listing behaviour from the value pairs
 * that subclasses supply through CurrentValuePairs, and its defaults report the value as not
 * supported with no choices. PropertyBaseUint adds EDSDK calls through CameraModel.Controller to
 * read a uint value, read the camera's allowed codes and map them to text, and write a uint back,
 * keeping the last return code in err. It also saves and loads id-to-text lists as binary .dat
 * files in the temp cache folder.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using ObbeDex.Basics;
using ObbeDex.Basics.Diagnostics;
using ObbeDex.Camera.Canon210.EDSDKLib;
using ObbeDex.Common;
using ObbeDex.Common.Helpers;
using ObbeDex.Common.Localization;
using ObbeDex.Common.MessageBusArgs;
using Configurations = ObbeDex.Basics.Configurations;

namespace ObbeDex.Camera.Canon210
{
    public abstract class PropertyBase : IProperty
    {
        internal const string CacheVersion = "7B2CE960-189D-42AA-BAE8-A16A91236501";

        public CameraModel CameraModel { get; private set; }
        public CameraPropertyEnum Name { get; private set; }
        protected bool isReadonly { get; set; }
        protected bool isCustom { get; set; }
        protected bool isSupported { get; set; }
        /// <summary>
        /// Holds the return code of the most recent EDSDK helper call in PropertyBaseUint. The
        /// helpers overwrite it on each call, and it starts at zero.
        /// </summary>
        protected uint err { get; set; }

        public PropertyBase(CameraModel cameramodel, CameraPropertyEnum name, bool isreadonly)
        {
            CameraModel = cameramodel;
            Name = name;
            isReadonly = isreadonly;
            // Every property starts as supported and not custom; subclasses change these flags
            // through the protected setters.
            isSupported = true;
            isCustom = false;
            err = 0;
        }

        public virtual string Value
        {
            // By default a property reads as the not-supported message and ignores writes. IsOn
            // compares Value against this same text to spot unsupported properties.
            get { return SystemText.Message_NotSupported; }
            set { }
        }

        public virtual object InternalValue
        {
            get { return null; }
        }

        public virtual Bitmap Image
        {
            get { return null; }
        }

        public List<string> CurrentValues()
        {
            var ret = new List<string>();
            // Keeps the order of CurrentValuePairs and drops the numeric codes, returning only the
            // display text.
            CurrentValuePairs().ForEach(x => ret.Add(x.Value));
            return ret;
        }

        public virtual List<string> CurrentValues(int param)
        {
            // The base version ignores param and returns the same list as the parameterless
            // overload.
            return CurrentValues();
        }

        protected virtual string Modifier
        {
            // Log wraps a non-empty modifier in parentheses after the value, so writable
            // properties show nothing there.
            get { return IsReadonly() ? "readonly" : ""; }
        }

        //
        // virtuals
        //
        public bool IsReadonly()
        {
            return isReadonly;
        }
        public bool IsCustom()
        {
            return isCustom;
        }
        public bool IsSupported()
        {
            return isSupported;
        }

        public virtual bool IsOn()
        {
            // A property counts as a toggle only when it has one to three choices. It is on when
            // its current Value differs, ignoring case, from the first choice. For example, with
            // pairs [0 Off, 1 On] and Value "on" the result is true, and with Value "off" it is
            // false. CurrentValuePairs is called again on each line, so a subclass that rebuilds
            // the list pays for that several times.
            if (CurrentValuePairs() == null) return false;
            if (CurrentValuePairs().Count == 0) return false;
            if (CurrentValuePairs().Count > 3) return false;
            if (Value.Equals(SystemText.Message_NotSupported)) return false;
            if (CurrentValuePairs()[0].Value.Equals(Value, StringComparison.InvariantCultureIgnoreCase)) return false;
            return true;
        }
        public virtual void Toggle(bool on)
        {
            if (CurrentValuePairs() == null) return;
            if (CurrentValuePairs().Count == 0) return;
            if (CurrentValuePairs().Count > 3) return;
            // On selects the last choice and off selects the first. With three choices A, B and C,
            // on sets C and off sets A, so B is never picked. The write goes through the virtual
            // Value setter, which does nothing in the base class.
            Value = CurrentValuePairs()[on ? CurrentValuePairs().Count - 1 : 0].Value;
        }

        public virtual void Download()
        {
        }

        public virtual void ResetStartUpValue()
        {
        }

        //
        // Logging
        //
        public void Log()
        {
            // The name is left-aligned in a 20-character field so that registered properties line
            // up in the log.
            Logger.LogInfo(String.Format("Registered Property {0,-20} = '{1}'  {2}", Name, Value,
                                         Modifier.Length > 0 ? String.Format("({0})", Modifier) : ""));
            List<KeyValuePair<uint, string>> pairs = CurrentValuePairs();
            // Each pair is logged through KeyValuePair.ToString, which gives text such as "[1,
            // On]".
            pairs.ForEach(
                x => Logger.LogInfo(String.Format("   {0}", x.ToString())));
        }

        //
        // Helpers
        //
        protected virtual List<KeyValuePair<uint, string>> CurrentValuePairs()
        {
            // The empty default makes IsOn return false, Toggle do nothing, and CurrentValues and
            // Log list no choices.
            return new List<KeyValuePair<uint, string>>();
        }
        protected String FormatProperty(uint propertyid)
        {
            // Builds log text such as "X(5)" for a property named X and id 5.
            return String.Format("{0}({1})", Name, propertyid);
        }
        protected static String FormatPropertySize(int size)
        {
            return String.Format("size({0})", size);
        }
    }

    /// <summary>
    /// 	An abstract class that declares commonly used methods for
    ///		a number of properties that require uint parameter download/upload
    /// </summary>
    public abstract class PropertyBaseUint : PropertyBase
    {
        public int Size { get; private set; }
        protected string Startup { get; set; }

        public PropertyBaseUint(CameraModel cameramodel, CameraPropertyEnum name, bool isreadonly)
            : base(cameramodel, name, isreadonly)
        {
            // Fixed at four bytes; UploadPropertyValueToCamera passes it as the data size.
            Size = sizeof(uint);
            // While Startup keeps the not-supported text, ResetStartUpValue returns at its first
            // check.
            Startup = SystemText.Message_NotSupported;
        }

        public override void ResetStartUpValue()
        {
            if (Startup.Equals(SystemText.Message_NotSupported)) return;
            // Legacy camera models also return early.
            if (true == CameraModel.IsLegacy) return;
        }

        /// <summary>
        /// Uploads property value from this class to the camera
        /// </summary>
        /// <param name="propertyid">Property id</param>
        /// <param name="param">Parameter</param>
        /// <param name="value">Value</param>
        /// <returns>EDSDK return code</returns>
        protected uint UploadPropertyValueToCamera(uint propertyid, int param, uint value)
        {
            // The code is stored in err and also returned. The description string names the
            // property and size through the format helpers.
            err = CameraModel.Controller.RunAndThrow(
                () => EDSDK.EdsSetPropertyData(CameraModel.Controller.CameraRef, propertyid, param, Size, value),
                $"EDSDK.EdsSetPropertyData(cameraRef, {FormatProperty(propertyid)}, {param}, {FormatPropertySize(Size)}, {value})");
            return err;
        }

        /// <summary>
        /// Downloads a list of property values which are possible for this property from the camera
        /// </summary>
        /// <param name="propertyId">Property id</param>
        /// <param name="map">Map of id-to-value translations for available property values</param>
        /// <param name="values">List of avaible property values ( id and value pairs )</param>
        /// <returns>EDSDK return code</returns>
        protected uint DownloadPropertyDescValuesFromCamera(uint propertyId, List<KeyValuePair<uint, string>> map, out List<KeyValuePair<uint, string>> values)
        {
            // Starts empty, so when the descriptor call fails the caller gets an empty list along
            // with the error code.
            values = new List<KeyValuePair<uint, string>>();
            EDSDK.EdsPropertyDesc desc = new EDSDK.EdsPropertyDesc();
            err = CameraModel.Controller.Run(
                () => EDSDK.EdsGetPropertyDesc(CameraModel.Controller.CameraRef, propertyId, out desc), false);
            if (err.Equals(EDSDK.EDS_ERR_OK))
            {
                // The first pass keeps every reported code that the map knows, in camera order.
                // Unknown codes are dropped, and a code repeated in the descriptor is added again.
                for (int c = 0; c < desc.NumElements; ++c)
                {
                    if (CollectionHelper.ContainKey(map, desc.PropDesc[c]))
                        values.Add(CollectionHelper.FindByKey(map, desc.PropDesc[c]));
                }
                // Fallback pass over the valid PropDesc entries, used only when the first pass
                // matched nothing. Duplicate keys are skipped here, unlike the first pass.
                if (values.Count == 0 && desc.PropDesc.Any())
                {
                    // Bounded by both NumElements and the array length, so a count larger than the
                    // array cannot index past it.
                    for (int c = 0; c < desc.NumElements && c < desc.PropDesc.Count(); ++c)
                    {
                        if (CollectionHelper.ContainKey(map, desc.PropDesc[c]) && (!CollectionHelper.ContainKey(values, desc.PropDesc[c])))
                        {
                            values.Add(CollectionHelper.FindByKey(map, desc.PropDesc[c]));
                        }
                    }
                }
            }
            // Sorting is ascending by code whatever order the camera used. For example, codes 3, 1
            // and 2 become 1, 2 and 3. A subclass that returns this list from CurrentValuePairs
            // therefore toggles between its lowest and highest codes.
            values.Sort((x, y) => x.Key.CompareTo(y.Key));
            return err;
        }

        /// <summary>
        /// Downloads a property value from the camera
        /// </summary>
        /// <param name="propertyid">Property id</param>
        /// <param name="param">Parameter</param>
        /// <param name="value">Property value</param>
        /// <returns>EDSDK return code</returns>
        protected virtual uint DownloadPropertyValueFromCamera(uint propertyid, int param, out uint value)
        {
            // Stays uint.MaxValue when either EDSDK call fails, so callers must check the returned
            // code before using value.
            value = uint.MaxValue;
            EDSDK.EdsDataType edsDataType = EDSDK.EdsDataType.Unknown;
            // The size reported by EdsGetPropertySize sets the unmanaged buffer length passed to
            // EdsGetPropertyData.
            int size = 0;
            err = CameraModel.Controller.Run(
                () => EDSDK.EdsGetPropertySize(CameraModel.Controller.CameraRef, propertyid, param, out edsDataType, out size), false);
            if (err.Equals(EDSDK.EDS_ERR_OK))
            {
                // The buffer is freed below whether or not the data call succeeds.
                IntPtr intPtr = Marshal.AllocHGlobal(size);
                err = CameraModel.Controller.RunAndLog(
                    () => EDSDK.EdsGetPropertyData(CameraModel.Controller.CameraRef, propertyid, param, size, intPtr),
                    $"EDSDK.EdsGetPropertyData(CameraRef, {FormatProperty(propertyid)}, {param}, {FormatPropertySize(size)}, intPtr)");
                if (err.Equals(EDSDK.EDS_ERR_OK))
                {
                    // Reads the first four bytes of the buffer as a uint.
                    value = (uint)Marshal.PtrToStructure(intPtr, typeof(uint));
                }
                Marshal.FreeHGlobal(intPtr);
            }
            return err;
        }

        //
        // Serialization io
        //

        /// <summary>
        /// Saves the values for this property to the cache file
        /// </summary>
        /// <param name="cacheId">Cache file id</param>
        /// <param name="cacheObject">The values for this property (id-to-name pairs)</param>
        protected void SaveCacheFile(string cacheId, List<KeyValuePair<uint, string>> cacheObject)
        {
            // An empty list is never written, so an existing cache file for the same id is left
            // untouched.
            if (cacheObject.Count == 0) return;
            // Strips special characters and spaces to form the file name; LoadCacheFile must apply
            // the same steps to find the file.
            string cacheName = FileHelper.RemoveSpecialCharacters(cacheId).Replace(" ", "");
            try
            {
                // FileMode.Create replaces any earlier file with the same name.
                using (Stream stream = File.Open(string.Format("{0}\\{1}.dat", Configurations.TempCacheFolder.Value, cacheName), FileMode.Create))
                using (BinaryWriter writer = new BinaryWriter(stream))
                {
                    // File layout: an Int32 count, then for each pair a UInt32 key and a
                    // length-prefixed string written by BinaryWriter.
                    writer.Write(cacheObject.Count);
                    foreach (var pair in cacheObject)
                    {
                        writer.Write(pair.Key);
                        // A null text is stored as an empty string, so it loads back as empty
                        // rather than null.
                        writer.Write(pair.Value ?? string.Empty);
                    }
                }
            }
            catch (Exception e)
            {
                // IO errors are logged and swallowed, so a failed save leaves the caller unaware.
                Logger.LogError(e);
            }
        }

        /// <summary>
        /// Loads values of this property from the cache file
        /// </summary>
        /// <param name="cacheId">Cache file id</param>
        /// <returns></returns>
        protected List<KeyValuePair<uint, string>> LoadCacheFile(string cacheId)
        {
            // Uses the same name cleaning as SaveCacheFile so that both resolve to the same path.
            string cacheName = FileHelper.RemoveSpecialCharacters(cacheId).Replace(" ", "");
            string dataFileName = string.Format("{0}\\{1}.dat", Configurations.TempCacheFolder.Value, cacheName);
            if (File.Exists(dataFileName))
            {
                try
                {
                    using (Stream stream = File.Open(dataFileName, FileMode.Open))
                    using (BinaryReader reader = new BinaryReader(stream))
                    {
                        // Reads the fields in exactly the order SaveCacheFile writes them.
                        int count = reader.ReadInt32();
                        var val = new List<KeyValuePair<uint, string>>();
                        for (int i = 0; i < count; ++i)
                        {
                            uint key = reader.ReadUInt32();
                            string text = reader.ReadString();
                            val.Add(new KeyValuePair<uint, string>(key, text));
                        }
                        return val;
                    }
                }
                catch (Exception e)
                {
                    // A truncated or unreadable file raises an exception here. Any pairs read so
                    // far are discarded and the method falls through to an empty list.
                    Logger.LogError(e);
                }
            }
            // A missing file gives an empty list, the same result as a failed read.
            return new List<KeyValuePair<uint, string>>();
        }
    }
}
