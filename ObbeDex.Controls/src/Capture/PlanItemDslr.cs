/*
 * One numbered exposure series of the capture plan editor: how many frames, the shutter time (Tv),
 * the aperture (Av), the bulb seconds, the ISO and the pause after each frame. Tv, Av and ISO are
 * picked from the camera's value lists that PlanItemDslrEx hands to every row; the bulb seconds can
 * be edited only while Tv is BULB. OfflinePlanEditorExtentions turns a row into a plan-file line
 * and back.
 */
#region Imports
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using ObbeDex.Controls.ABase;
#endregion

namespace ObbeDex.Controls.Capture
{
    public class PlanItemDslr : UserControl
    {
        #region Fields

        /// <summary>
        /// Tv value that makes the exposure a bulb exposure of PlanDuration seconds.
        /// </summary>
        internal const string BULB = "BULB";
        /// <summary>
        /// Bulb seconds a reset row starts with.
        /// </summary>
        private const int DefaultDuration = 1;
        /// <summary>
        /// ISO a reset row picks when the camera offers it.
        /// </summary>
        private const string DefaultIso = "1600";

        private LabelPlus lblNumber;
        private SpinEditPlus spinExposures;
        internal ComboBoxEditPlus comboTv;
        internal ComboBoxEditPlus comboAv;
        private SpinEditPlus spinDuration;
        internal ComboBoxEditPlus comboIso;
        private SpinEditPlus spinPause;
        private int _planitemnumber;
        #endregion

        #region Constructors

        public PlanItemDslr()
        {
            InitializeComponent();
            ResetDefault();
        }
        #endregion

        #region Properties

        /// <summary>
        /// Position of the row in the plan, from 1; the Seq of its plan-file line.
        /// </summary>
        public int PlanItemNumber
        {
            get { return _planitemnumber; }
            internal set
            {
                _planitemnumber = value;
                lblNumber.Text = value.ToString("0");
            }
        }

        public int PlanExposures
        {
            get { return (int)spinExposures.Value; }
            set { spinExposures.Value = value; }
        }

        public string PlanTv
        {
            get { return comboTv.Text; }
            set { comboTv.EditValue = value; }
        }

        public string PlanAv
        {
            get { return comboAv.Text; }
            set { comboAv.EditValue = value; }
        }

        public int PlanDuration
        {
            get { return (int)spinDuration.Value; }
            set { spinDuration.Value = value; }
        }

        public string PlanIso
        {
            get { return comboIso.Text; }
            set { comboIso.EditValue = value; }
        }

        public int PlanPause
        {
            get { return (int)spinPause.Value; }
            set { spinPause.Value = value; }
        }

        internal bool ShowAv
        {
            set { comboAv.Visible = value; }
        }

        internal bool ShowPause
        {
            set { spinPause.Visible = value; }
        }
        #endregion

        #region Methods

        /// <summary>
        /// No frames, Tv BULB (else the first Tv offered), the first Av offered, one bulb second,
        /// ISO 1600 (else the first ISO offered) and no pause.
        /// </summary>
        public void ResetDefault()
        {
            PlanExposures = 0;
            PlanTv = Preferred(comboTv, BULB);
            PlanAv = Preferred(comboAv, null);
            PlanDuration = DefaultDuration;
            PlanIso = Preferred(comboIso, DefaultIso);
            PlanPause = 0;
        }

        /// <summary>
        /// Replaces the values a combo offers; the current value stays when it is still offered,
        /// otherwise the row's default for that combo is taken.
        /// </summary>
        internal void SetItems(ComboBoxEditPlus combo, IEnumerable<string> values, string preferred)
        {
            var current = combo.Text;
            combo.Properties.Items.Clear();
            foreach (var value in values)
            {
                combo.Properties.Items.Add(value);
            }
            combo.EditValue = combo.Properties.Items.Cast<object>().Any(item => Equals(item, current)) ? current : Preferred(combo, preferred);
        }

        internal void SetTvItems(IEnumerable<string> values) => SetItems(comboTv, values, BULB);
        internal void SetAvItems(IEnumerable<string> values) => SetItems(comboAv, values, null);
        internal void SetIsoItems(IEnumerable<string> values) => SetItems(comboIso, values, DefaultIso);

        private static string Preferred(ComboBoxEditPlus combo, string preferred)
        {
            var items = combo.Properties.Items.Cast<object>().Select(i => i.ToString()).ToList();
            if (preferred != null && items.Contains(preferred)) return preferred;
            return items.FirstOrDefault() ?? string.Empty;
        }

        private void ComboTvEditValueChanged(object sender, EventArgs e)
        {
            spinDuration.Enabled = PlanTv.Equals(BULB);
        }
        #endregion

        #region Designer

        /// <summary>
        /// The fields dock left in column order; a hidden column (Av, Pause) closes up.
        /// </summary>
        private void InitializeComponent()
        {
            lblNumber = new LabelPlus();
            spinExposures = new SpinEditPlus();
            comboTv = new ComboBoxEditPlus();
            comboAv = new ComboBoxEditPlus();
            spinDuration = new SpinEditPlus();
            comboIso = new ComboBoxEditPlus();
            spinPause = new SpinEditPlus();
            SuspendLayout();
            // 
            // lblNumber
            // 
            lblNumber.BackColor = Color.Transparent;
            lblNumber.Dock = DockStyle.Left;
            lblNumber.Font = new Font("Arial", 8F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblNumber.Name = "lblNumber";
            lblNumber.Size = new Size(22, 22);
            lblNumber.TextAlign = ContentAlignment.MiddleRight;
            // 
            // spinExposures
            // 
            spinExposures.Dock = DockStyle.Left;
            spinExposures.Name = "spinExposures";
            spinExposures.Properties.MaxValue = 9999;
            spinExposures.Size = new Size(50, 22);
            spinExposures.TabIndex = 0;
            // 
            // comboTv
            // 
            comboTv.Dock = DockStyle.Left;
            comboTv.Name = "comboTv";
            comboTv.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            comboTv.Size = new Size(64, 22);
            comboTv.TabIndex = 1;
            comboTv.EditValueChanged += ComboTvEditValueChanged;
            // 
            // comboAv
            // 
            comboAv.Dock = DockStyle.Left;
            comboAv.Name = "comboAv";
            comboAv.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            comboAv.Size = new Size(54, 22);
            comboAv.TabIndex = 2;
            // 
            // spinDuration
            // 
            spinDuration.Dock = DockStyle.Left;
            spinDuration.Name = "spinDuration";
            spinDuration.Properties.MaxValue = 99999;
            spinDuration.Size = new Size(56, 22);
            spinDuration.TabIndex = 3;
            // 
            // comboIso
            // 
            comboIso.Dock = DockStyle.Left;
            comboIso.Name = "comboIso";
            comboIso.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            comboIso.Size = new Size(54, 22);
            comboIso.TabIndex = 4;
            // 
            // spinPause
            // 
            spinPause.Dock = DockStyle.Left;
            spinPause.Name = "spinPause";
            spinPause.Properties.MaxValue = 9999;
            spinPause.Size = new Size(44, 22);
            spinPause.TabIndex = 5;
            // 
            // PlanItemDslr
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            BackColor = Color.Transparent;
            Controls.Add(spinPause);
            Controls.Add(comboIso);
            Controls.Add(spinDuration);
            Controls.Add(comboAv);
            Controls.Add(comboTv);
            Controls.Add(spinExposures);
            Controls.Add(lblNumber);
            Margin = new Padding(0);
            Name = "PlanItemDslr";
            Size = new Size(344, 22);
            ResumeLayout(false);
        }
        #endregion
    }
}
