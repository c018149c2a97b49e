/*
 * Maps the Tv property (camera property 1030) between raw codes and display text such as "1-250"
 * or "30\"". Download reads the raw code, records it as the startup value the first time it
 * succeeds, and primes the list of allowed values. That list comes from CurrentValuePairs. It
 * tries an in-memory cache, then a cache file keyed by model name, then the camera's own
 * descriptor, which is queried only with the AE dial in Tv. The setter turns text into a code and
 * checks it against a fresh camera list that may gain BULB. It then uploads the code and updates
 * the cached one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ObbeDex.Basics.Diagnostics;
using ObbeDex.Common;
using ObbeDex.Common.Extensions;
using ObbeDex.Common.Helpers;
using ObbeDex.Common.Localization;

namespace ObbeDex.Camera.Canon210
{
    public class PropertyTv : PropertyBaseUint
    {
        private const uint PropID = 1030u;

        private const Common.MessageBusArgs.CameraPropertyEnum Prop = Common.MessageBusArgs.CameraPropertyEnum.Tv;

        /// <summary>
        /// Last raw code read from or written to the camera; the getter translates it through
        /// valuemapping.
        /// </summary>
        private uint _value;

        /// <summary>
        /// Holds the list from the last camera descriptor query; CurrentValuePairs returns it when
        /// neither cache has data.
        /// </summary>
        private List<KeyValuePair<uint, string>> _values;

        /// <summary>
        /// Allowed values once loaded from file or camera. While non-empty, it is returned as is
        /// and never refreshed for this instance.
        /// </summary>
        private List<KeyValuePair<uint, string>> _cache;

        public PropertyTv(CameraModel cameramodel)
            : base(cameramodel, Prop, false)
        {
            _values = new List<KeyValuePair<uint, string>>();
            _cache = new List<KeyValuePair<uint, string>>();
        }

        public override void Download()
        {
            err = DownloadPropertyValueFromCamera(PropID, 0, out this._value);
            // Startup is taken only when the read succeeded and Startup still holds the
            // not-supported text. It records the first good value, and later downloads leave it
            // alone.
            if (err.Equals(0u) && Startup.Equals(SystemText.Message_NotSupported))
            {
                Startup = Value;
            }
            // Called to fill the cache; the returned list is not used here.
            CurrentValuePairs();
        }

        public override String Value
        {
            get
            {
                // Outside the Tv and Bulb dial positions the value reads as empty text, even
                // though _value still holds the last code.
                if (!CameraModel.IsPropertyAeModeDialForTv() 
                    && !CameraModel.IsPropertyAeModeDialForBulb())
                {
                    return "";
                }

                return CollectionHelper.GetValue(valuemapping, _value);
            }
            set
            {
                if (IsReadonly())
                {
                    return;
                }

                if (!IsSupported())
                {
                    return;
                }

                // A key of UInt32.MaxValue is treated below as no match and rejects the write.
                uint obj = CollectionHelper.GetKey(CurrentValuePairs(), value);
                bool flag = false;
                flag |= (obj == UInt32.MaxValue);
                flag |= (value.Length == 0);
                flag |= (value == Value);
                // This check queries the camera again rather than using the cache, so a code the
                // camera no longer offers is refused even if it is still cached.
                flag |= !(CurrentValuePairsForSave().Any(kvp => kvp.Key.Equals(obj)));
                if (flag)
                {
                    // Asking for the value already set returns quietly; only other rejections are
                    // logged.
                    if (value != Value)
                    {
                        Logger.LogInfo(SystemText.Format_UnableToSetPropertyValue.SafeFormat(Name));
                    }
                    return;
                }

                // The cached code changes only after the upload call and the cache refresh.
                UploadPropertyValueToCamera(PropID, 0, obj);
                CurrentValuePairs();
                _value = obj;
            }
        }

        /// <summary>
        /// The param argument is ignored; every call gives the same list.
        /// </summary>
        public override List<string> CurrentValues(int param)
        {
            return CurrentValues();
        }

        /// <summary>
        /// Builds a new list on each access. Some codes share a label, such as 20 and 21 both shown
        /// as 20", so a lookup by text cannot single out one of them. The UInt32.MaxValue entry
        /// labelled Unknown is removed from every allowed-values list built here.
        /// </summary>
        private List<KeyValuePair<uint, string>> valuemapping
        {
            get
            {
                return new List<KeyValuePair<uint, string>>
                {
                    new KeyValuePair<uint, string>(12u, "BULB"),
                    new KeyValuePair<uint, string>(16u, "30\""),
                    new KeyValuePair<uint, string>(19u, "25\""),
                    new KeyValuePair<uint, string>(20u, "20\""),
                    new KeyValuePair<uint, string>(21u, "20\""),
                    new KeyValuePair<uint, string>(24u, "15\""),
                    new KeyValuePair<uint, string>(27u, "13\""),
                    new KeyValuePair<uint, string>(28u, "10\""),
                    new KeyValuePair<uint, string>(29u, "10\""),
                    new KeyValuePair<uint, string>(32u, "8\""),
                    new KeyValuePair<uint, string>(35u, "6\""),
                    new KeyValuePair<uint, string>(36u, "6\""),
                    new KeyValuePair<uint, string>(37u, "5\""),
                    new KeyValuePair<uint, string>(40u, "4\""),
                    new KeyValuePair<uint, string>(43u, "3\"2"),
                    new KeyValuePair<uint, string>(44u, "3\""),
                    new KeyValuePair<uint, string>(45u, "2\"5"),
                    new KeyValuePair<uint, string>(48u, "2\""),
                    new KeyValuePair<uint, string>(51u, "1\"6"),
                    new KeyValuePair<uint, string>(52u, "1\"5"),
                    new KeyValuePair<uint, string>(53u, "1\"3"),
                    new KeyValuePair<uint, string>(56u, "1\""),
                    new KeyValuePair<uint, string>(59u, "0\"8"),
                    new KeyValuePair<uint, string>(60u, "0\"7"),
                    new KeyValuePair<uint, string>(61u, "0\"6"),
                    new KeyValuePair<uint, string>(64u, "0\"5"),
                    new KeyValuePair<uint, string>(67u, "0\"4"),
                    new KeyValuePair<uint, string>(68u, "0\"3"),
                    new KeyValuePair<uint, string>(69u, "0\"3"),
                    new KeyValuePair<uint, string>(72u, "1-4"),
                    new KeyValuePair<uint, string>(75u, "1-5"),
                    new KeyValuePair<uint, string>(76u, "1-6"),
                    new KeyValuePair<uint, string>(77u, "1-6"),
                    new KeyValuePair<uint, string>(80u, "1-8"),
                    new KeyValuePair<uint, string>(83u, "1-10"),
                    new KeyValuePair<uint, string>(84u, "1-10"),
                    new KeyValuePair<uint, string>(85u, "1-13"),
                    new KeyValuePair<uint, string>(88u, "1-15"),
                    new KeyValuePair<uint, string>(91u, "1-20"),
                    new KeyValuePair<uint, string>(92u, "1-20"),
                    new KeyValuePair<uint, string>(93u, "1-25"),
                    new KeyValuePair<uint, string>(96u, "1-30"),
                    new KeyValuePair<uint, string>(99u, "1-40"),
                    new KeyValuePair<uint, string>(100u, "1-45"),
                    new KeyValuePair<uint, string>(101u, "1-50"),
                    new KeyValuePair<uint, string>(104u, "1-60"),
                    new KeyValuePair<uint, string>(107u, "1-80"),
                    new KeyValuePair<uint, string>(108u, "1-90"),
                    new KeyValuePair<uint, string>(109u, "1-100"),
                    new KeyValuePair<uint, string>(112u, "1-125"),
                    new KeyValuePair<uint, string>(115u, "1-160"),
                    new KeyValuePair<uint, string>(116u, "1-180"),
                    new KeyValuePair<uint, string>(117u, "1-200"),
                    new KeyValuePair<uint, string>(120u, "1-250"),
                    new KeyValuePair<uint, string>(123u, "1-320"),
                    new KeyValuePair<uint, string>(124u, "1-350"),
                    new KeyValuePair<uint, string>(125u, "1-400"),
                    new KeyValuePair<uint, string>(128u, "1-500"),
                    new KeyValuePair<uint, string>(131u, "1-640"),
                    new KeyValuePair<uint, string>(132u, "1-750"),
                    new KeyValuePair<uint, string>(133u, "1-800"),
                    new KeyValuePair<uint, string>(136u, "1-1000"),
                    new KeyValuePair<uint, string>(139u, "1-1250"),
                    new KeyValuePair<uint, string>(140u, "1-1500"),
                    new KeyValuePair<uint, string>(141u, "1-1600"),
                    new KeyValuePair<uint, string>(144u, "1-2000"),
                    new KeyValuePair<uint, string>(147u, "1-2500"),
                    new KeyValuePair<uint, string>(148u, "1-3000"),
                    new KeyValuePair<uint, string>(149u, "1-3200"),
                    new KeyValuePair<uint, string>(152u, "1-4000"),
                    new KeyValuePair<uint, string>(155u, "1-5000"),
                    new KeyValuePair<uint, string>(156u, "1-6000"),
                    new KeyValuePair<uint, string>(157u, "1-6400"),
                    new KeyValuePair<uint, string>(160u, "1-8000"),
                    new KeyValuePair<uint, string>(UInt32.MaxValue, "Unknown")
                };
            }
        }

        /// <summary>
        /// Always asks the camera, with no caching. A null result becomes an empty list, the
        /// Unknown entry is removed, and BULB may be prepended.
        /// </summary>
        private IEnumerable<KeyValuePair<uint, string>> CurrentValuePairsForSave()
        {
            DownloadPropertyDescValuesFromCamera(PropID, valuemapping, out var v);
            if (v == null)
            {
                v = new List<KeyValuePair<uint, string>>();
            }
            CollectionHelper.RemoveByValue(v, "Unknown");
            return AddBulbToList(v);
        }

        /// <summary>
        /// Prepends code 12 BULB only when the list lacks that label and the dial is in Bulb. For
        /// example, [16 30", 19 25"] becomes [12 BULB, 16 30", 19 25"]. Otherwise the same list is
        /// returned.
        /// </summary>
        private List<KeyValuePair<uint, string>> AddBulbToList(List<KeyValuePair<uint, string>> list)
        {
            if (!CollectionHelper.ContainValue(list, "BULB") && CameraModel.IsPropertyAeModeDialForBulb())
            {
                List<KeyValuePair<uint, string>> list2 = new List<KeyValuePair<uint, string>>
                {
                    new KeyValuePair<uint, string>(12u, "BULB")
                };
                list2.AddRange(list);
                list = list2;
            }
            return list;
        }

        protected override List<KeyValuePair<uint, string>> CurrentValuePairs()
        {
            // The name combines CacheVersion with the model name property, so each model and cache
            // version gets its own file. For a ModelxD of "7D" it reads
            // CACHE-<version>-Canon7D-TV.
            string filename = string.Format("CACHE-{0}-Canon{1}-TV", CacheVersion, CameraModel.PropertyGet(Common.MessageBusArgs.CameraPropertyEnum.ModelxD));

            if (this._cache.Count > 0)
            {
                return this._cache;
            }
            
            // File contents are used only when non-empty; an empty result falls through to the
            // camera query.
            List<KeyValuePair<uint, string>> list = LoadCacheFile(filename);
            if (list.Count > 0)
            {
                this._cache = list;
                return list;
            }
            // Outside Tv the camera is not queried, and the last _values list is returned; it is
            // empty at first.
            if (CameraModel.IsPropertyAeModeDialForTv())
            {
                DownloadPropertyDescValuesFromCamera(PropID, valuemapping, out this._values);
                CollectionHelper.RemoveByValue(this._values, "Unknown");
                // An empty descriptor is neither cached nor saved, so the next call asks the
                // camera again.
                if (this._values.Count > 0)
                {
                    this._values = AddBulbToList(this._values);
                    // _cache and _values then refer to the same list, which is also written to the
                    // file.
                    this._cache = this._values;
                    SaveCacheFile(filename, this._cache);
                }
            }
            return this._values;
        }
    }
}
