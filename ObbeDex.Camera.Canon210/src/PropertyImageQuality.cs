/*
 * Exposes the camera's image quality setting as a property. It reads the raw uint code from the
 * camera, maps codes to display names and icons, and writes a chosen name back as a code. A single
 * branch on CameraModel.IsLegacy picks between a fixed legacy code table and one built from
 * EDSDK.ImageQualityEnum, and the same branch selects the names, the icons and the preference
 * lists in SetQuality. The modes on offer come either from a static list given to the constructor
 * or from the camera's own description, and they are kept in _cache once that list is non-empty.
 * The Value setter checks a requested name against the offered modes before uploading, and
 * SetQuality assigns the first offered code from a preference list through Value and then
 * announces the change on the message bus.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ObbeDex.Basics.Diagnostics;
using ObbeDex.Basics.MessageBus;
using ObbeDex.Camera.Canon210.EDSDKLib;
using ObbeDex.Common.Extensions;
using ObbeDex.Common.Helpers;
using ObbeDex.Common.Localization;
using ObbeDex.Common.MessageBusArgs;

namespace ObbeDex.Camera.Canon210 {

    public partial class PropertyImageQuality : PropertyBaseUint {

        /// <summary>
        /// Property identifier used by every download, describe and upload call in this class.
        /// </summary>
        private const uint PropID = EDSDK.PropID_ImageQuality;

        /// <summary>
        /// Identifies this property to the base constructor.
        /// </summary>
        private const CameraPropertyEnum Prop = CameraPropertyEnum.ImageQuality;

        /// <summary>
        /// Coarse format choices accepted by SetQuality. Each one becomes an ordered list of
        /// concrete codes for the model family, and any value outside these four falls back to the
        /// RAW lists.
        /// </summary>
        internal enum ImageQualityBestFitEnum : uint {
            RAW = 0, JPG = 1, sJPG = 2, RAWJPG = 3
        }

        /// <summary>
        /// Raw code last read by Download or last written by the Value setter. Value, InternalValue
        /// and Image all derive from it.
        /// </summary>
        private uint _value;

        /// <summary>
        /// True when the constructor received a fixed list. CurrentValuePairsForSave then returns
        /// _values without asking the camera.
        /// </summary>
        private bool _isStaticValueList;

        /// <summary>
        /// Offered code and name pairs: either the filtered static list or the result of the last
        /// description download in CurrentValuePairs.
        /// </summary>
        private List<KeyValuePair<uint, string>> _values;

        /// <summary>
        /// Offered pairs once known. A non-empty cache makes CurrentValuePairs return without
        /// contacting the camera.
        /// </summary>
        private List<KeyValuePair<uint, string>> _cache;

        /// <summary>
        /// Code-to-icon table built on first use. It stays null until a build yields at least one
        /// entry.
        /// </summary>
        private List<KeyValuePair<uint, Bitmap>> _images;

        /// <summary>
        /// Passes a null list, so the offered modes come from the camera's own description.
        /// </summary>
        public PropertyImageQuality(CameraModel cameramodel)
            : this(cameramodel, (List<uint>)null) {

        }

        /// <summary>
        /// A non-null list fixes the offered modes to those codes, for models whose camera does not
        /// describe them.
        /// </summary>
        public PropertyImageQuality(CameraModel cameramodel, List<uint> values)
            : base(cameramodel, Prop, false) {
            // Both lists start empty, so the Count check in CurrentValuePairs works before any
            // download.
            _values = new List<KeyValuePair<uint, string>>();
            _cache = new List<KeyValuePair<uint, string>>();
            _isStaticValueList = values != null;
            if (_isStaticValueList) {
                // valuemapping builds a new list on every read, so it is captured once for the
                // loop below.
                var mapping = valuemapping;
                // Codes missing from this model family's mapping are dropped silently and the
                // given order is kept. If none match, _values stays empty.
                values.ForEach(x => { if (mapping.ContainKey(x)) _values.Add(mapping.FindByKey(x)); });
                // Shares the same list object, so a non-empty static list is served by
                // CurrentValuePairs without querying the camera. If the filtered list is empty,
                // the cache stays empty and CurrentValuePairs falls back to a camera download that
                // replaces _values.
                _cache = _values;
            }
        }

        /// <summary>
        /// Returns the raw code boxed, not the display name.
        /// </summary>
        public override object InternalValue {
            get {
                return _value;
            }
        }

        /// <summary>
        /// Reads the current code into _value. While Startup still holds the not-supported text, a
        /// successful read records the current name there. It then calls CurrentValuePairs so the
        /// offered list is loaded, or served from the cache.
        /// </summary>
        public override void Download() {
            err = DownloadPropertyValueFromCamera(PropID, 0, out _value);
            if (err.Equals(EDSDK.EDS_ERR_OK) && Startup.Equals(SystemText.Message_NotSupported)) {
                Startup = Value;
            }
            CurrentValuePairs();
        }

        /// <summary>
        /// The getter maps the current code to its display name through valuemapping. The setter
        /// accepts a display name and uploads only after it passes every check below.
        /// </summary>
        public override string Value {
            get {
                return valuemapping.GetValue(_value);
            }
            set {
                if (IsReadonly()) {
                    return;
                }
                if (IsSupported() == false) {
                    return;
                }

                // Turns the name back into a code through the same table the getter reads.
                var key = valuemapping.GetKey(value);

                // Any one of these cancels the write: a key of uint.MaxValue (the legacy table's
                // Unknown entry), an empty name, a name equal to the current one, or a code the
                // camera does not currently offer.
                var condition = false;
                condition |= key == uint.MaxValue;
                condition |= value.Length == 0;
                condition |= value == Value;
                // For non-static models, CurrentValuePairsForSave queries the camera afresh, so
                // this check sees the present offering rather than _cache.
                condition |= !CurrentValuePairsForSave().Any(kvp => kvp.Key.Equals(key));

                if (condition) {
                    // Re-selecting the current value ends quietly. Only a change that cannot be
                    // made is reported to the user.
                    if (value != Value) {
                        Logger.LogUI(SystemText.Format_UnableToSetPropertyValue.SafeFormat(Name));
                    }
                    return;
                }

                // _value is assigned only after the upload and the list refresh, so Value still
                // reports the old name during those calls.
                UploadPropertyValueToCamera(PropID, 0, key);
                CurrentValuePairs();
                _value = key;
            }
        }

        /// <summary>
        /// Built anew on every read. Legacy models get a fixed table whose last entry,
        /// uint.MaxValue, is named Unknown. Other models get one entry per ImageQualityEnum member.
        /// </summary>
        private List<KeyValuePair<uint, string>> valuemapping {
            get {
                var valuemapping = new List<KeyValuePair<uint, string>>();
                if (CameraModel.IsLegacy) {
                    // The icon table in images lists the same legacy codes in the same order,
                    // without the Unknown entry.
                    valuemapping.Add(new KeyValuePair<uint, string>(0x001F000Fu, "Legacy JPG Large"));
                    valuemapping.Add(new KeyValuePair<uint, string>(0x051F000Fu, "Legacy JPG Middle1"));
                    valuemapping.Add(new KeyValuePair<uint, string>(0x061F000Fu, "Legacy JPG Middle2"));
                    valuemapping.Add(new KeyValuePair<uint, string>(0x021F000Fu, "Legacy JPG Small"));
                    valuemapping.Add(new KeyValuePair<uint, string>(0x00130000u, "Legacy JPG Large Fine"));
                    valuemapping.Add(new KeyValuePair<uint, string>(0x00120000u, "Legacy JPG Large Normal"));
                    valuemapping.Add(new KeyValuePair<uint, string>(0x01130000u, "Legacy JPG Middle Fine"));
                    valuemapping.Add(new KeyValuePair<uint, string>(0x01120000u, "Legacy JPG Middle Normal"));
                    valuemapping.Add(new KeyValuePair<uint, string>(0x02130000u, "Legacy JPG Small Fine"));
                    valuemapping.Add(new KeyValuePair<uint, string>(0x02120000u, "Legacy JPG Small Normal"));
                    valuemapping.Add(new KeyValuePair<uint, string>(0x00240000u, "Legacy RAW"));
                    valuemapping.Add(new KeyValuePair<uint, string>(0x00240013u, "Legacy RAW + JPG Large Fine"));
                    valuemapping.Add(new KeyValuePair<uint, string>(0x00240012u, "Legacy RAW + JPG Large Normal"));
                    valuemapping.Add(new KeyValuePair<uint, string>(0x00240113u, "Legacy RAW + JPG Middle Fine"));
                    valuemapping.Add(new KeyValuePair<uint, string>(0x00240112u, "Legacy RAW + JPG Middle Normal"));
                    valuemapping.Add(new KeyValuePair<uint, string>(0x00240213u, "Legacy RAW + JPG Small Fine"));
                    valuemapping.Add(new KeyValuePair<uint, string>(0x00240212u, "Legacy RAW + JPG Small Normal"));
                    valuemapping.Add(new KeyValuePair<uint, string>(0x002F000Fu, "Legacy RAW-2"));
                    valuemapping.Add(new KeyValuePair<uint, string>(0x002F001Fu, "Legacy RAW + JPG Large"));
                    valuemapping.Add(new KeyValuePair<uint, string>(0x002F051Fu, "Legacy RAW + JPG Middle1"));
                    valuemapping.Add(new KeyValuePair<uint, string>(0x002F061Fu, "Legacy RAW + JPG Middle2"));
                    valuemapping.Add(new KeyValuePair<uint, string>(0x002F021Fu, "Legacy RAW + JPG Small"));
                    valuemapping.Add(new KeyValuePair<uint, string>(uint.MaxValue, "Unknown"));
                }
                else {
                    // Each enum member becomes its numeric code, labelled with the member name
                    // plus a trailing + unless its low 16 bits equal 0xFF0F. For example,
                    // 0x0064FF0F masks to 0xFF0F and gets no +, while 0x00640013 masks to 0x0013
                    // and gets one.
                    valuemapping.AddRange(
                    EnumHelper.ConvertEnumToKvpList<EDSDK.ImageQualityEnum>().Select(q =>
                        new KeyValuePair<uint, string>
                                (
                                (uint)q.Key,
                                q.Key + (((uint)q.Key & 0xffff) != 0xff0f ? "+" : "")
                                )));
                }
                return valuemapping;
            }
        }

        /// <summary>
        /// Scans the whole icon table and returns the bitmap of the last entry whose code equals
        /// _value. It returns null when the current code has no icon.
        /// </summary>
        public override Bitmap Image {

            get {
                Bitmap bmp = null;
                images.ForEach(x => {
                    if (x.Key.Equals(_value)) { bmp = x.Value; }
                });
                return bmp;
            }

        }

        /// <summary>
        /// Legacy models get a fixed list. Other models walk every ImageQualityEnum member, choose
        /// an icon through a chain of equality tests and keep only the members that received one.
        /// </summary>
        private List<KeyValuePair<uint, Bitmap>> images {
            get {
                if (_images != null) {
                    return _images;
                }

                var images = new List<KeyValuePair<uint, Bitmap>>();
                if (CameraModel.IsLegacy) {
                    // Several codes share a bitmap. For example, both legacy RAW codes, 0x00240000
                    // and 0x002F000F, use Image_Quality_LR.
                    images.Add(new KeyValuePair<uint, Bitmap>(0x001F000Fu, SystemImages.Image_Quality_LJ));
                    images.Add(new KeyValuePair<uint, Bitmap>(0x051F000Fu, SystemImages.Image_Quality_M1J));
                    images.Add(new KeyValuePair<uint, Bitmap>(0x061F000Fu, SystemImages.Image_Quality_M2J));
                    images.Add(new KeyValuePair<uint, Bitmap>(0x021F000Fu, SystemImages.Image_Quality_SJ));
                    images.Add(new KeyValuePair<uint, Bitmap>(0x00130000u, SystemImages.Image_Quality_LJF));
                    images.Add(new KeyValuePair<uint, Bitmap>(0x00120000u, SystemImages.Image_Quality_LJN));
                    images.Add(new KeyValuePair<uint, Bitmap>(0x01130000u, SystemImages.Image_Quality_MJF));
                    images.Add(new KeyValuePair<uint, Bitmap>(0x01120000u, SystemImages.Image_Quality_MJN));
                    images.Add(new KeyValuePair<uint, Bitmap>(0x02130000u, SystemImages.Image_Quality_SJF));
                    images.Add(new KeyValuePair<uint, Bitmap>(0x02120000u, SystemImages.Image_Quality_SJN));
                    images.Add(new KeyValuePair<uint, Bitmap>(0x00240000u, SystemImages.Image_Quality_LR));
                    images.Add(new KeyValuePair<uint, Bitmap>(0x00240013u, SystemImages.Image_Quality_LRLJF));
                    images.Add(new KeyValuePair<uint, Bitmap>(0x00240012u, SystemImages.Image_Quality_LRLJN));
                    images.Add(new KeyValuePair<uint, Bitmap>(0x00240113u, SystemImages.Image_Quality_LRMJF));
                    images.Add(new KeyValuePair<uint, Bitmap>(0x00240112u, SystemImages.Image_Quality_LRMJN));
                    images.Add(new KeyValuePair<uint, Bitmap>(0x00240213u, SystemImages.Image_Quality_LRSJF));
                    images.Add(new KeyValuePair<uint, Bitmap>(0x00240212u, SystemImages.Image_Quality_LRSJN));
                    images.Add(new KeyValuePair<uint, Bitmap>(0x002F000Fu, SystemImages.Image_Quality_LR));
                    images.Add(new KeyValuePair<uint, Bitmap>(0x002F001Fu, SystemImages.Image_Quality_LRLJ));
                    images.Add(new KeyValuePair<uint, Bitmap>(0x002F051Fu, SystemImages.Image_Quality_LRM1J));
                    images.Add(new KeyValuePair<uint, Bitmap>(0x002F061Fu, SystemImages.Image_Quality_LRM2J));
                    images.Add(new KeyValuePair<uint, Bitmap>(0x002F021Fu, SystemImages.Image_Quality_LRSJ));
                }
                else {
                    // Every test runs for each member, and bmp starts as null for each one, so
                    // members matched by no test are never added.
                    foreach (var q in EnumHelper.ConvertEnumToKvpList<EDSDK.ImageQualityEnum>()) {
                        Bitmap bmp = null;

                        if ((q.Key).Equals(EDSDK.ImageQualityEnum.IMAGE_LF)) { bmp = SystemImages.Image_Quality_LJF; }
                        if ((q.Key).Equals(EDSDK.ImageQualityEnum.IMAGE_MF)) { bmp = SystemImages.Image_Quality_MJF; }
                        if ((q.Key).Equals(EDSDK.ImageQualityEnum.IMAGE_SF)) { bmp = SystemImages.Image_Quality_SJF; }
                        if ((q.Key).Equals(EDSDK.ImageQualityEnum.IMAGE_S1F)) { bmp = SystemImages.Image_Quality_S1JF; }
                        if ((q.Key).Equals(EDSDK.ImageQualityEnum.IMAGE_S2F)) { bmp = SystemImages.Image_Quality_S2JF; }
                        if ((q.Key).Equals(EDSDK.ImageQualityEnum.IMAGE_S3F)) { bmp = SystemImages.Image_Quality_S3JF; }
                        if ((q.Key).Equals(EDSDK.ImageQualityEnum.IMAGE_LN)) { bmp = SystemImages.Image_Quality_LJN; }
                        if ((q.Key).Equals(EDSDK.ImageQualityEnum.IMAGE_MN)) { bmp = SystemImages.Image_Quality_MJN; }
                        if ((q.Key).Equals(EDSDK.ImageQualityEnum.IMAGE_SN)) { bmp = SystemImages.Image_Quality_SJN; }
                        if ((q.Key).Equals(EDSDK.ImageQualityEnum.IMAGE_S1N)) { bmp = SystemImages.Image_Quality_S1JN; }
                        if ((q.Key).Equals(EDSDK.ImageQualityEnum.IMAGE_L)) { bmp = SystemImages.Image_Quality_LJ; }
                        if ((q.Key).Equals(EDSDK.ImageQualityEnum.IMAGE_M1)) { bmp = SystemImages.Image_Quality_M1J; }
                        if ((q.Key).Equals(EDSDK.ImageQualityEnum.IMAGE_M2)) { bmp = SystemImages.Image_Quality_M2J; }
                        if ((q.Key).Equals(EDSDK.ImageQualityEnum.IMAGE_S)) { bmp = SystemImages.Image_Quality_SJ; }
                        if ((q.Key).Equals(EDSDK.ImageQualityEnum.IMAGE_RAW)) { bmp = SystemImages.Image_Quality_LR; }
                        if ((q.Key).Equals(EDSDK.ImageQualityEnum.IMAGE_SRAW)) { bmp = SystemImages.Image_Quality_SR; }
                        if ((q.Key).Equals(EDSDK.ImageQualityEnum.IMAGE_MRAW)) { bmp = SystemImages.Image_Quality_MR; }
                        if ((q.Key).Equals(EDSDK.ImageQualityEnum.IMAGE_RLF)) { bmp = SystemImages.Image_Quality_LRLJF; }
                        if ((q.Key).Equals(EDSDK.ImageQualityEnum.IMAGE_RMF)) { bmp = SystemImages.Image_Quality_LRMJF; }
                        if ((q.Key).Equals(EDSDK.ImageQualityEnum.IMAGE_RSF)) { bmp = SystemImages.Image_Quality_LRSJF; }
                        if ((q.Key).Equals(EDSDK.ImageQualityEnum.IMAGE_RS1F)) { bmp = SystemImages.Image_Quality_LRS1JF; }
                        if ((q.Key).Equals(EDSDK.ImageQualityEnum.IMAGE_RS2F)) { bmp = SystemImages.Image_Quality_LRS2JF; }
                        if ((q.Key).Equals(EDSDK.ImageQualityEnum.IMAGE_RS3F)) { bmp = SystemImages.Image_Quality_LRS3JF; }
                        if ((q.Key).Equals(EDSDK.ImageQualityEnum.IMAGE_RLN)) { bmp = SystemImages.Image_Quality_LRLJN; }
                        if ((q.Key).Equals(EDSDK.ImageQualityEnum.IMAGE_RMN)) { bmp = SystemImages.Image_Quality_LRMJN; }
                        if ((q.Key).Equals(EDSDK.ImageQualityEnum.IMAGE_RSN)) { bmp = SystemImages.Image_Quality_LRSJN; }
                        if ((q.Key).Equals(EDSDK.ImageQualityEnum.IMAGE_RS1N)) { bmp = SystemImages.Image_Quality_LRS1JN; }
                        if ((q.Key).Equals(EDSDK.ImageQualityEnum.IMAGE_RS2F)) { bmp = SystemImages.Image_Quality_LRS2JF; }
                        if ((q.Key).Equals(EDSDK.ImageQualityEnum.IMAGE_RS3F)) { bmp = SystemImages.Image_Quality_LRS3JF; }
                        if ((q.Key).Equals(EDSDK.ImageQualityEnum.IMAGE_RL)) { bmp = SystemImages.Image_Quality_LRLJ; }
                        if ((q.Key).Equals(EDSDK.ImageQualityEnum.IMAGE_RM1)) { bmp = SystemImages.Image_Quality_LRM1J; }
                        if ((q.Key).Equals(EDSDK.ImageQualityEnum.IMAGE_RM2)) { bmp = SystemImages.Image_Quality_LRM2J; }
                        if ((q.Key).Equals(EDSDK.ImageQualityEnum.IMAGE_RS)) { bmp = SystemImages.Image_Quality_LRSJ; }
                        if ((q.Key).Equals(EDSDK.ImageQualityEnum.IMAGE_SRL)) { bmp = SystemImages.Image_Quality_SRSJ; }
                        if ((q.Key).Equals(EDSDK.ImageQualityEnum.IMAGE_SRM1)) { bmp = SystemImages.Image_Quality_SRM1J; }
                        if ((q.Key).Equals(EDSDK.ImageQualityEnum.IMAGE_SRM2)) { bmp = SystemImages.Image_Quality_SRM2J; }
                        if ((q.Key).Equals(EDSDK.ImageQualityEnum.IMAGE_SRS)) { bmp = SystemImages.Image_Quality_SRSJ; }
                        if ((q.Key).Equals(EDSDK.ImageQualityEnum.IMAGE_SRLF)) { bmp = SystemImages.Image_Quality_SRLJF; }
                        if ((q.Key).Equals(EDSDK.ImageQualityEnum.IMAGE_SRMF)) { bmp = SystemImages.Image_Quality_SRMJF; }
                        if ((q.Key).Equals(EDSDK.ImageQualityEnum.IMAGE_SRSF)) { bmp = SystemImages.Image_Quality_SRSJF; }
                        if ((q.Key).Equals(EDSDK.ImageQualityEnum.IMAGE_SRS1F)) { bmp = SystemImages.Image_Quality_SRS1JF; }
                        if ((q.Key).Equals(EDSDK.ImageQualityEnum.IMAGE_SRS2F)) { bmp = SystemImages.Image_Quality_SRS2JF; }
                        if ((q.Key).Equals(EDSDK.ImageQualityEnum.IMAGE_SRS3F)) { bmp = SystemImages.Image_Quality_SRS3JF; }
                        if ((q.Key).Equals(EDSDK.ImageQualityEnum.IMAGE_SRLN)) { bmp = SystemImages.Image_Quality_SRLJN; }
                        if ((q.Key).Equals(EDSDK.ImageQualityEnum.IMAGE_SRMN)) { bmp = SystemImages.Image_Quality_SRMJN; }
                        if ((q.Key).Equals(EDSDK.ImageQualityEnum.IMAGE_SRSN)) { bmp = SystemImages.Image_Quality_SRSJN; }
                        if ((q.Key).Equals(EDSDK.ImageQualityEnum.IMAGE_SRS1N)) { bmp = SystemImages.Image_Quality_SRS1JN; }
                        if ((q.Key).Equals(EDSDK.ImageQualityEnum.IMAGE_MRLF)) { bmp = SystemImages.Image_Quality_MRLJF; }
                        if ((q.Key).Equals(EDSDK.ImageQualityEnum.IMAGE_MRMF)) { bmp = SystemImages.Image_Quality_MRMJF; }
                        if ((q.Key).Equals(EDSDK.ImageQualityEnum.IMAGE_MRSF)) { bmp = SystemImages.Image_Quality_MRSJF; }
                        if ((q.Key).Equals(EDSDK.ImageQualityEnum.IMAGE_MRS1F)) { bmp = SystemImages.Image_Quality_MRS1JF; }
                        if ((q.Key).Equals(EDSDK.ImageQualityEnum.IMAGE_MRS2F)) { bmp = SystemImages.Image_Quality_MRS2JF; }
                        if ((q.Key).Equals(EDSDK.ImageQualityEnum.IMAGE_MRS3F)) { bmp = SystemImages.Image_Quality_MRS3JF; }
                        if ((q.Key).Equals(EDSDK.ImageQualityEnum.IMAGE_MRLN)) { bmp = SystemImages.Image_Quality_MRLJN; }
                        if ((q.Key).Equals(EDSDK.ImageQualityEnum.IMAGE_MRMN)) { bmp = SystemImages.Image_Quality_MRMJN; }
                        if ((q.Key).Equals(EDSDK.ImageQualityEnum.IMAGE_MRSN)) { bmp = SystemImages.Image_Quality_MRSJN; }
                        if ((q.Key).Equals(EDSDK.ImageQualityEnum.IMAGE_MRS1N)) { bmp = SystemImages.Image_Quality_MRS1JN; }
                        if ((q.Key).Equals(EDSDK.ImageQualityEnum.IMAGE_MRL)) { bmp = SystemImages.Image_Quality_MRLJ; }
                        if ((q.Key).Equals(EDSDK.ImageQualityEnum.IMAGE_MRM1)) { bmp = SystemImages.Image_Quality_MRM1J; }
                        if ((q.Key).Equals(EDSDK.ImageQualityEnum.IMAGE_MRM2)) { bmp = SystemImages.Image_Quality_MRM2J; }
                        if ((q.Key).Equals(EDSDK.ImageQualityEnum.IMAGE_MRS)) { bmp = SystemImages.Image_Quality_MRSJ; }
                        // Members left without an icon are not in the table, so Image returns null
                        // while one of them is the current value.
                        if (bmp != null) { images.Add(new KeyValuePair<uint, Bitmap>((uint)q.Key, bmp)); }
                    }
                }
                // Only a non-empty result is cached, so an empty table is built again on the next
                // access.
                if (images.Count > 0) {
                    _images = images;
                }
                return images;
            }
        }

        /// <summary>
        /// Offered pairs used to validate a write. This is the static list when one was given;
        /// otherwise it is a fresh download of the camera's description mapped through
        /// valuemapping, and _cache is neither read nor filled.
        /// </summary>
        private IEnumerable<KeyValuePair<uint, string>> CurrentValuePairsForSave() {

            if (_isStaticValueList) {
                return _values;
            }

            List<KeyValuePair<uint, string>> values;
            DownloadPropertyDescValuesFromCamera(PropID, valuemapping, out values);
            // A null result becomes an empty list, so the setter's Any check simply finds no match
            // and the write is refused instead of throwing ArgumentNullException.
            if (values == null) {
                values = new List<KeyValuePair<uint, string>>();
            }
            // Removing the Unknown entry keeps that name from ever being accepted as a writable
            // choice.
            values.RemoveByValue("Unknown");

            return values;
        }

        /// <summary>
        /// Returns the offered pairs and downloads them from the camera only while the cache is
        /// empty. A download that yields nothing leaves the cache empty, so the next call tries
        /// again.
        /// </summary>
        protected override List<KeyValuePair<uint, string>> CurrentValuePairs() {
            var cachekey = string.Format("CACHE-Canon{0}-ImageQuality", CameraModel.PropertyGet(CameraPropertyEnum.ModelxD));

            if (_cache.Count > 0) {
                return _cache;
            }

            // Replaces _values with the downloaded list. In the static case this point is reached
            // only when the filtered list was empty.
            DownloadPropertyDescValuesFromCamera(PropID, valuemapping, out _values);
            // Unknown is removed before the list is cached, so callers never see it as an option.
            _values.RemoveByValue("Unknown");

            if (_values.Count > 0) {
                _cache = _values;
            }

            return _values;
        }

        /// <summary>
        /// Chooses a concrete code for a coarse format. Each case builds an ordered preference list
        /// for the model family. An offered code from that list is mapped to its name and assigned
        /// through Value, and the change is then broadcast.
        /// </summary>
        internal void SetQuality(ImageQualityBestFitEnum quality) {
            var values = new List<uint>();
            // Earlier codes in each list come first. For example, JPG on a legacy model lists
            // 0x00130000 (Legacy JPG Large Fine), then 0x00120000 (Legacy JPG Large Normal), then
            // 0x001F000F (Legacy JPG Large).
            switch (quality) {
                case ImageQualityBestFitEnum.RAW:
                    if (CameraModel.IsLegacy) {
                        values.Add(0x00240000u);
                        values.Add(0x002F000Fu);
                        break;
                    }
                    values.Add(0x0064FF0Fu);
                    values.Add(0x0164FF0Fu);
                    values.Add(0x0264FF0Fu);
                    break;
                case ImageQualityBestFitEnum.JPG:
                    if (CameraModel.IsLegacy) {
                        values.Add(0x00130000u);
                        values.Add(0x00120000u);
                        values.Add(0x001F000Fu);
                        break;
                    }
                    values.Add(0x0013FF0Fu);
                    values.Add(0x0012FF0Fu);
                    values.Add(0x0010FF0Fu);
                    break;
                // The non-legacy sJPG list ends with the three non-legacy JPG codes, so the JPG
                // choices can still match when none of the earlier codes is offered.
                case ImageQualityBestFitEnum.sJPG:
                    if (CameraModel.IsLegacy) {
                        values.Add(0x02130000u);
                        values.Add(0x02120000u);
                        values.Add(0x021F000Fu);
                        break;
                    }
                    values.Add(0x0213FF0Fu);
                    values.Add(0x0212FF0Fu);
                    values.Add(0x0E13FF0Fu);
                    values.Add(0x0E12FF0Fu);
                    values.Add(0x0F13FF0Fu);
                    values.Add(0x1013FF0Fu);
                    values.Add(0x0013FF0Fu);
                    values.Add(0x0012FF0Fu);
                    values.Add(0x0010FF0Fu);
                    break;
                // Legacy RAWJPG codes are the combined entries of the legacy table, such as
                // 0x00240013, labelled Legacy RAW + JPG Large Fine.
                case ImageQualityBestFitEnum.RAWJPG:
                    if (CameraModel.IsLegacy) {
                        values.Add(0x00240013u);
                        values.Add(0x00240012u);
                        values.Add(0x002F001Fu);
                        break;
                    }
                    values.Add(0x00640013u);
                    values.Add(0x00640012u);
                    values.Add(0x00640010u);
                    break;
                // Values outside the enum use the same lists as RAW.
                default:
                    if (CameraModel.IsLegacy) {
                        values.Add(0x00240000u);
                        values.Add(0x002F000Fu);
                        break;
                    }
                    values.Add(0x0064FF0Fu);
                    values.Add(0x0164FF0Fu);
                    values.Add(0x0264FF0Fu);
                    break;
            }

            if (values.Count <= 0) {
                return;
            }

            // Uses CurrentValuePairs, so a filled cache is used without contacting the camera.
            var pairs = CurrentValuePairs();

            // The chosen code is mapped back to its name because the Value setter takes names. The
            // setter then applies all of its checks again, including a fresh camera query for
            // non-static models.
            Value = valuemapping.FindByKey(pairs.FindFirstOccurenceByKeys(values)).Value;

            // Sent after the assignment whether or not the setter uploaded anything. It carries
            // the current name, the offered values and the current icon.
            MessageBus<CameraPropertyChangedArgs>.Instance.SendMessage(CameraModel,
                new CameraPropertyChangedArgs(CameraPropertyEnum.ImageQuality, Value, CurrentValues(), Image, true,
                    CameraIsSupportEnum.SetWhenTaking));

        }

    }

}
