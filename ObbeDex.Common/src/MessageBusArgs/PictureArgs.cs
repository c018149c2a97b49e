// * Update log
// @035   : create

using System;

namespace ObbeDex.Common.MessageBusArgs
{
    /// <summary>
    /// Exposure settings for one capture; the constructor fixes every value, and the mode checks
    /// below are worked out from Tv, Av and BulbDurationSeconds.
    /// </summary>
    [Serializable]
    public class PictureArgs
    {
        public ImageSourceEnum ImageSource { get; private set; }
        public bool IsTestCable { get; private set; }
        public string Tv { get; private set; }
        public string Av { get; private set; }
        public string Iso { get; private set; }
        public float MirrorLockSeconds { get; private set; }
        public float BulbDurationSeconds { get; private set; }
        public string ProgressText { get; private set; }
        public string Cable { get; private set; }
        public string SaveTo { get; private set; }

        /// <summary>
        /// Every setting except the image source is optional, defaulting to empty text and zero
        /// durations, so a bare new PictureArgs(source) is in neither bulb, manual nor Tv mode.
        /// </summary>
        public PictureArgs(ImageSourceEnum imagesource, string av = "", string tv = "", string iso = "", float mirrorlockseconds = 0f, float bulbdurationseconds = 0f,
            string progresstext = "", string saveto = "", string cable = "", bool istestcable = false) {
            ImageSource = imagesource;
            Tv = tv;
            Av = av;
            Iso = iso;
            MirrorLockSeconds = mirrorlockseconds;
            BulbDurationSeconds = bulbdurationseconds;
            ProgressText = progresstext;
            SaveTo = saveto;
            Cable = cable;
            IsTestCable = istestcable;
        }



        /// <summary>
        /// True for the shutter texts PROGRAM, AV and AV-Flat, compared case-sensitively; these
        /// name exposure modes rather than shutter times.
        /// </summary>
        bool IsSpecialShutter {
            get {
                if(Tv.Equals(Reserved.RESERVED_PROGRAM))
                    return true;

                if(Tv.Equals(Reserved.RESERVED_AV))
                    return true;

                if(Tv.Equals(Reserved.RESERVED_AV_FLAT))
                    return true;

                return false;
            }
        }

        public bool IsBulb {
            get {
                // Bulb mode depends on the duration alone, not on the Tv text: any positive
                // duration, even 0.5 seconds, counts.
                return BulbDurationSeconds > 0;
            }
        }

        public bool IsProgram {
            get {
                return Tv.Equals(Reserved.RESERVED_PROGRAM);
            }
        }

        public bool IsAvFlat {
            get {
                return Tv.Equals(Reserved.RESERVED_AV_FLAT);
            }
        }

        public bool IsAv {
            get {
                return Tv.Equals(Reserved.RESERVED_AV);
            }
        }

        public bool IsManual {
            get {
                // Manual needs both Tv and Av: Tv 30" with Av f/5.6 and no bulb duration is
                // manual.
                return !string.IsNullOrWhiteSpace(Tv)
                    && !string.IsNullOrWhiteSpace(Av)
                    && !IsBulb
                    && !IsSpecialShutter;
            }
        }

        public bool IsTv {
            get {
                // Because IsManual is excluded, the same Tv 30" with a blank Av is Tv mode
                // instead; for any one object, at most one of IsManual, IsTv and IsBulb is true.
                return !string.IsNullOrWhiteSpace(Tv)
                    && !IsManual
                    && !IsBulb
                    && !IsSpecialShutter;
            }
        }
    }
}
