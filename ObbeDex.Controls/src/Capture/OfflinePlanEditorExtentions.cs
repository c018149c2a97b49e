/*
 * Saves a capture plan editor's settings to a text file of Key=Value lines and restores them,
 * including one line per numbered exposure step. SavePlan reads the editor's controls and writes
 * the header lines. It then writes the step lines that ItemToString produces through
 * ItemsToString, and reloads the written file through LoadPlan so the editor shows exactly what
 * was stored. LoadPlan reads every line once for the header keys, then passes all lines to
 * StringToItems. StringToItems picks the lines that begin with Seq= and sends each one to the step
 * whose number matches.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ObbeDex.Basics.Diagnostics;
using ObbeDex.Basics.MessageBus;
using ObbeDex.Common;
using ObbeDex.Common.Configurations;
using ObbeDex.Common.Extensions;
using ObbeDex.Common.Helpers;
using ObbeDex.Common.Localization;
using ObbeDex.Common.MessageBusArgs;
using Configurations = ObbeDex.Common.Configurations;

namespace ObbeDex.Controls.Capture {
    /// <summary>
    /// Extension methods on the capture plan editor and its step controls. The constants below are
    /// the exact keys that both the writer and the reader use, so renaming one stops existing plan
    /// files from loading that field.
    /// </summary>
    public static class OfflinePlanEditorExtentions {
        #region Plan file variable definition
        /// <summary>
        /// Header keys, each written as a line Key=Value. The reader compares them case-sensitively
        /// with the text before the first '='.
        /// </summary>
        internal const string TYPE = "Type";
        internal const string MIRROR = "Mirror";
        internal const string TARGET = "Target";
        internal const string SAVETO = "SaveTo";
        internal const string FILTER = "Filter";
        internal const string DELAY = "Delay";
        internal const string TvVALUES = "TvValues";
        internal const string AvVALUES = "AvValues";
        internal const string IsoVALUES = "IsoValues";
        /// <summary>
        /// Joins the entries of the Tv, Av and Iso value lists and the fields of a step line.
        /// GetSequenceNumberFromString and StringToItem split on the same '|' character, written
        /// there as a literal.
        /// </summary>
        internal const char SEPERATOR = '|';


        /// <summary>
        /// Field keys inside a step line, e.g. Seq=2|Exposures=5|Tv=1/100|Iso=800.
        /// </summary>
        internal const string SEQ = "Seq";
        internal const string EXP = "Exposures";
        internal const string TV = "Tv";
        internal const string AV = "Av";
        internal const string DUR = "Duration";
        internal const string ISO = "Iso";
        internal const string PAUSE = "Pause";
        #endregion

        #region Customer plan functions (save/load)
        /// <summary>
        /// Writes the editor's state to the plan folder under the given name and then reloads it.
        /// Failures are logged to the UI and the error log rather than thrown.
        /// </summary>
        internal static void SavePlan(this PlanItemDslrCapture captureplan, string name) {
            // A blank name falls back to Plan.txt. Any other name gets .txt appended unless it
            // already ends with it in any letter case, so m31 becomes m31.txt.
            if (name.Trim().Length == 0) {
                name = "Plan.txt";
            }
            if (!name.EndsWith(".txt", StringComparison.InvariantCultureIgnoreCase)) {
                name += ".txt";
            }
            var shortfilename = name;

            try {
                // Only the file name part is kept, so any directory in the given name is dropped
                // and the file is written into the configured plan folder.
                shortfilename = new FileInfo(name).Name;
                var fullpath = string.Format("{0}\\{1}", Configurations.CaptureImagePlanFolder.Value, shortfilename);
                // The existing file is removed first, so the new plan replaces it completely.
                if (File.Exists(fullpath)) {
                    File.Delete(fullpath);
                }

                using (var writer = new StreamWriter(fullpath)) {
                    // The configuration key is stored, not the displayed text. Text that is not
                    // among the configured items is stored as PC, which LoadPlan also uses as its
                    // fallback.
                    var saveto = "PC";
                    if(CollectionHelper.ContainValue(Configurations.CaptureSaveTo.Items, captureplan.lstSaveTo.Text)) {
                        saveto = CollectionHelper.FindByValue(Configurations.CaptureSaveTo.Items, captureplan.lstSaveTo.Text).Key;
                    }
                    writer.WriteLine(string.Format("{0}={1}", TYPE, captureplan.lstFrameType.Text));
                    writer.WriteLine(string.Format("{0}={1}", SAVETO, saveto));
                    // Numeric control values are written with the invariant culture.
                    writer.WriteLine(string.Format("{0}={1}", MIRROR, captureplan.spinAntiVibration.Value.ToString(CultureInfo.InvariantCulture)));
                    writer.WriteLine(string.Format("{0}={1}", TARGET, captureplan.txtTargetName.Text));
                    writer.WriteLine(string.Format("{0}={1}", FILTER, captureplan.lstFilters.Text));
                    writer.WriteLine(string.Format("{0}={1}", DELAY, captureplan.spinDelay.Value.ToString(CultureInfo.InvariantCulture)));
                    writer.WriteLine(string.Format("{0}={1}", TvVALUES, captureplan.GetStringValues(captureplan.planItemDslrEx1.TvItems)));
                    writer.WriteLine(string.Format("{0}={1}", AvVALUES, captureplan.GetStringValues(captureplan.planItemDslrEx1.AvItems)));
                    writer.WriteLine(string.Format("{0}={1}", IsoVALUES, captureplan.GetStringValues(captureplan.planItemDslrEx1.IsoItems)));
                    // Steps whose ItemToString result is empty, that is, those with no exposures,
                    // are left out of the file.
                    foreach (var line in captureplan.planItemDslrEx1.ItemsToString().Where(line => line != null && line.Trim().Length > 0)) {
                        writer.WriteLine(line);
                    }
                    writer.Close();
                }
                Logger.LogUI(SystemText.Format_PlanSaved.SafeFormat(shortfilename));
                // Reloading from disk puts the editor into capture mode and sets its plan name to
                // the saved file name, as LoadPlan does after a successful read.
                captureplan.LoadPlan(fullpath);
            } catch (Exception ex) {
                Logger.LogUI(SystemText.Format_ErrorSavingPlan.SafeFormat(shortfilename));
                Logger.LogUI(ex.Message);
                Logger.LogError(ex);
            }
        }
        /// <summary>
        /// Applies a plan file to the editor. An empty path or a missing file returns with no
        /// change and no message.
        /// </summary>
        internal static void LoadPlan(this PlanItemDslrCapture captureplan, string fullpath) {
            if (fullpath.Trim().Length == 0) {
                return;
            }
            if (!File.Exists(fullpath)) {
                return;
            }
            var shortfilename = new FileInfo(fullpath).Name;

            try {
                // All control updates run inside DoWithDrawingSuspended. The capture mode, the
                // save label and the plan name are set only after every line has been applied
                // without an exception.
                captureplan.DoWithDrawingSuspended(() => {
                    var lines = File.ReadAllLines(fullpath);
                    // Each line is split on every '=', so name[1] holds only the text up to a
                    // second '=', and a target such as A=B loads as A. Step lines start with Seq
                    // and match no case here, and unknown keys are ignored. A line with a matching
                    // key but no '=' makes name[1] throw, which ends the whole load in the outer
                    // catch.
                    foreach (var name in lines.Select(line => line.Split(new[] { '=' }))) {
                        switch (name[0]) {
                            case TvVALUES: {
                                    // Value lists are sent only when OfflinePlanEditor is set.
                                    // They go out on the message bus as CameraPropertyChangedArgs
                                    // carrying the list split on the separator, so 1/100|1/200
                                    // gives two entries.
                                    if (!captureplan.OfflinePlanEditor) {
                                        break;
                                    }
                                    MessageBus<CameraPropertyChangedArgs>.Instance.SendMessage(captureplan, new CameraPropertyChangedArgs(CameraPropertyEnum.Tv, "", name[1].Split(SEPERATOR).ToList()));
                                    break;
                                }
                            case AvVALUES: {
                                    if (!captureplan.OfflinePlanEditor) {
                                        break;
                                    }
                                    MessageBus<CameraPropertyChangedArgs>.Instance.SendMessage(captureplan, new CameraPropertyChangedArgs(CameraPropertyEnum.Av, "", name[1].Split(SEPERATOR).ToList()));
                                    break;
                                }
                            case IsoVALUES: {
                                    if (!captureplan.OfflinePlanEditor) {
                                        break;
                                    }
                                    MessageBus<CameraPropertyChangedArgs>.Instance.SendMessage(captureplan, new CameraPropertyChangedArgs(CameraPropertyEnum.Iso, "", name[1].Split(SEPERATOR).ToList()));
                                    break;
                                }
                            case TYPE: {
                                    // The frame type is set only when the stored text equals one
                                    // of the list's items, ignoring case. Otherwise the current
                                    // selection stays.
                                    foreach (var item in captureplan.lstFrameType.Properties.Items.Cast<string>().Where(s => s.Equals(name[1], StringComparison.InvariantCultureIgnoreCase))) {
                                        captureplan.lstFrameType.Text = name[1];
                                    }
                                    break;
                                }
                            case SAVETO: {
                                    // The target is reset to PC first, so a missing value or an
                                    // unknown key still leaves a defined target. A known key is
                                    // turned back into its displayed text.
                                    captureplan.lstSaveTo.Text = "PC";
                                    if (name.Count() > 1 && CollectionHelper.ContainKey(Configurations.CaptureSaveTo.Items, name[1])) {
                                        captureplan.lstSaveTo.Text = CollectionHelper.FindByKey(Configurations.CaptureSaveTo.Items, name[1]).Value;
                                    }
                                    break;
                                }
                            case MIRROR: {
                                    try {
                                        // Unparsable text is logged and sets the value to 0, and a
                                        // negative value is clamped to 0, so -5 loads as 0.
                                        captureplan.spinAntiVibration.Value = Convert.ToDecimal(name[1], CultureInfo.InvariantCulture);
                                        if (captureplan.spinAntiVibration.Value < 0) {
                                            captureplan.spinAntiVibration.Value = 0;
                                        }
                                    } catch (Exception ex) {
                                        Logger.LogError(ex);
                                        captureplan.spinAntiVibration.Value = 0;
                                    }
                                    break;
                                }
                            case TARGET: {
                                    captureplan.txtTargetName.Text = name[1];
                                    break;
                                }
                            case FILTER: {
                                    captureplan.lstFilters.Text = name[1];
                                    break;
                                }
                            case DELAY: {
                                    try {
                                        // The delay uses the same rules as the mirror value: 0 for
                                        // negative or unparsable text.
                                        captureplan.spinDelay.Value = Convert.ToDecimal(name[1], CultureInfo.InvariantCulture);
                                        if (captureplan.spinDelay.Value < 0) {
                                            captureplan.spinDelay.Value = 0;
                                        }
                                    } catch (Exception ex) {
                                        Logger.LogError(ex);
                                        captureplan.spinDelay.Value = 0;
                                    }
                                    break;
                                }
                        }
                    }
                    // Steps are applied after the header, from the same lines. StringToItems
                    // ignores every line that does not start with Seq=.
                    captureplan.planItemDslrEx1.StringToItems(lines.ToList());
                });
                captureplan.FormMode = PlanItemDslrCapture.FormModeENUM.Capture;
                captureplan.lblSave.Enabled = true;

                captureplan.PlanName = shortfilename;
            } catch (Exception ex) {
                Logger.LogUI(SystemText.Format_ErrorLoadingPlan.SafeFormat(shortfilename));
                Logger.LogUI(ex.Message);
                Logger.LogError(ex);
            }
        }
        #endregion

        #region Plan item functions
        /// <summary>
        /// Sends each line beginning with Seq= (case-sensitive) to every step in List25PlanItems
        /// whose PlanItemNumber equals the line's sequence number. Steps with no matching line are
        /// not reset and keep their current values. A line whose number matches no step is dropped.
        /// </summary>
        public static void StringToItems(this PlanItemDslrEx itemex, List<string> values) {
            values.ForEach(x => {
                if (!x.StartsWith(string.Format("{0}=", SEQ))) {
                    return;
                }
                var seq = GetSequenceNumberFromString(x);
                foreach (var item in itemex.List25PlanItems.Where(item => seq.Equals(item.PlanItemNumber))) {
                    item.StringToItem(x);
                }
            });
        }
        /// <summary>
        /// Overload for callers that hold a step; the step itself is not used.
        /// </summary>
        public static int GetSequenceNumberFromString(this PlanItemDslr item, string from) {
            return GetSequenceNumberFromString(from);
        }
        /// <summary>
        /// Returns the value of the first Seq field in a step line, comparing the key while
        /// ignoring case, so Seq=3|Exposures=10 gives 3. Parts that fail to split or parse are
        /// logged and skipped. With no usable Seq field the result is 0.
        /// </summary>
        public static int GetSequenceNumberFromString(string from) {
            var lines = from.Split('|');

            for (var i = 0; i < lines.Count(); i++) {
                try {
                    var keyvalue = lines[i].Split('=');

                    if (keyvalue[0].Equals(SEQ, StringComparison.InvariantCultureIgnoreCase)) {
                        return Convert.ToInt32(keyvalue[1]);
                    }
                } catch (Exception ex) {
                    Logger.LogError(ex);
                    continue;
                }
            }
            return 0;
        }
        /// <summary>
        /// Loads one step line into a step. ResetDefault runs first, so any field missing from the
        /// line takes the step's default instead of a leftover value. Each Key=Value part is
        /// handled on its own: unknown keys are ignored, and a part without '=' throws, is logged
        /// and is skipped without affecting the others.
        /// </summary>
        static void StringToItem(this PlanItemDslr item, string value) {
            if (item == null) {
                return;
            }
            item.ResetDefault();

            var lines = value.Split('|');
            for (var i = 0; i < lines.Count(); i++) {
                try {
                    var keyvalue = lines[i].Split('=');

                    switch (keyvalue[0]) {
                        case EXP: {
                                try {
                                    // An unparsable count becomes 0 and a negative one is clamped
                                    // to 0. A zero count later makes ItemToString drop the step
                                    // when saving.
                                    item.PlanExposures = Convert.ToInt32(keyvalue[1]);
                                    if (item.PlanExposures < 0) {
                                        item.PlanExposures = 0;
                                    }
                                } catch (Exception ex) {
                                    Logger.LogError(ex);
                                    item.PlanExposures = 0;
                                }
                                break;
                            }
                        case TV: {
                                // Tv, Av and Iso are accepted only when the value equals an entry
                                // of the matching combo, ignoring case. Otherwise the value set by
                                // ResetDefault stays.
                                foreach (var s in item.comboTv.Properties.Items.Cast<string>().Where(s => s.Equals(keyvalue[1], StringComparison.InvariantCultureIgnoreCase))) {
                                    item.PlanTv = keyvalue[1];
                                }
                                break;
                            }
                        case AV: {
                                foreach (var s in item.comboAv.Properties.Items.Cast<string>().Where(s => s.Equals(keyvalue[1], StringComparison.InvariantCultureIgnoreCase))) {
                                    item.PlanAv = keyvalue[1];
                                }
                                break;
                            }
                        case DUR: {
                                try {
                                    // The duration is rounded to whole units, so 2.6 becomes 3.
                                    // Negative values become 0, while unparsable text falls back
                                    // to 1 instead of 0.
                                    item.PlanDuration = (int)Math.Round(Convert.ToDecimal(keyvalue[1]), 0);
                                    if (item.PlanDuration < 0) {
                                        item.PlanDuration = 0;
                                    }
                                } catch (Exception ex) {
                                    Logger.LogError(ex);
                                    item.PlanDuration = 1;
                                }
                                break;
                            }
                        case ISO: {
                                foreach (var s in item.comboIso.Properties.Items.Cast<string>().Where(s => s.Equals(keyvalue[1], StringComparison.InvariantCultureIgnoreCase))) {
                                    item.PlanIso = keyvalue[1];
                                }
                                break;
                            }
                        case PAUSE: {
                                try {
                                    // Pause is rounded the same way, with 0 for negative or
                                    // unparsable values.
                                    item.PlanPause = (int)Math.Round(Convert.ToDecimal(keyvalue[1]), 0);
                                    if (item.PlanPause < 0) {
                                        item.PlanPause = 0;
                                    }
                                } catch (Exception ex) {
                                    Logger.LogError(ex);
                                    item.PlanPause = 0;
                                }
                                break;
                            }
                    }
                } catch (Exception ex) {
                    Logger.LogError(ex);
                    continue;
                }
            }
        }

        /// <summary>
        /// Builds the step's line for the plan file. A step with zero or fewer exposures gives an
        /// empty string, which SavePlan skips.
        /// </summary>
        public static string ItemToString(this PlanItemDslr item) {
            if (item.PlanExposures <= 0) {
                return "";
            }
            // Fields are appended in a fixed order and empty ones are left out. For example, step
            // 2 with 5 exposures, Tv BULB, duration 120, ISO 800 and no pause gives
            // Seq=2|Exposures=5|Tv=BULB|Duration=120|Iso=800.
            var value = string.Format("{0}={1}", SEQ, item.PlanItemNumber);
            value = item.PlanExposures > 0 ? string.Format("{0}{1}{2}={3}", value, SEPERATOR, EXP, item.PlanExposures) : value;
            value = !string.IsNullOrEmpty(item.PlanTv) ? string.Format("{0}{1}{2}={3}", value, SEPERATOR, TV, item.PlanTv) : value;
            value = !string.IsNullOrEmpty(item.PlanAv) ? string.Format("{0}{1}{2}={3}", value, SEPERATOR, AV, item.PlanAv) : value;
            // Duration is written only when Tv is exactly BULB, compared case-sensitively. For any
            // other Tv it is left out and loads back as whatever ResetDefault sets.
            value = item.PlanDuration >= 0 && item.PlanTv.Equals("BULB") ? string.Format("{0}{1}{2}={3}", value, SEPERATOR, DUR, item.PlanDuration) : value;
            value = !string.IsNullOrEmpty(item.PlanIso) ? string.Format("{0}{1}{2}={3}", value, SEPERATOR, ISO, item.PlanIso) : value;
            // Pause is written only when it is positive. A missing Pause field loads back as
            // whatever ResetDefault sets.
            value = item.PlanPause > 0 ? string.Format("{0}{1}{2}={3}", value, SEPERATOR, PAUSE, item.PlanPause) : value;
            return value;
        }
        #endregion
    }
}
