/*
 * The exposure rows of the capture plan editor: 25 PlanItemDslr rows under a header, scrolled in a
 * panel. The camera's Tv, Av and ISO value lists arrive as CameraPropertyChangedArgs (from the
 * camera, or from a loaded plan file in the offline editor) and are handed to every row.
 * ImageSessionItems turns the rows that have frames into the linked ImageItemDslr series the
 * capture runs; ItemsToString gives their plan-file lines.
 */
#region Imports
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ObbeDex.Basics.MessageBus;
using ObbeDex.Common.Localization;
using ObbeDex.Common.MessageBusArgs;
using ObbeDex.Controls.ABase;
#endregion

namespace ObbeDex.Controls.Capture
{
    public class PlanItemDslrEx : UserControl
    {
        #region Fields

        private const int NumberOfPlanItems = 25;

        private Panel panelHeader;
        private Panel panelRows;
        private LabelPlus lblNumber;
        private LabelPlus lblExposures;
        private LabelPlus lblTv;
        private LabelPlus lblAv;
        private LabelPlus lblDuration;
        private LabelPlus lblIso;
        private LabelPlus lblPause;
        private bool _showav = true;
        private bool _showpause = true;
        #endregion

        #region Constructors

        public PlanItemDslrEx()
        {
            TvItems = new List<string>();
            AvItems = new List<string>();
            IsoItems = new List<string>();
            List25PlanItems = new List<PlanItemDslr>();

            InitializeComponent();
            InitializeText();

            MessageBus<CameraPropertyChangedArgs>.Instance.MessageRecieved += CameraPropertyChangedOnMessageRecieved;
        }
        #endregion

        #region Properties

        /// <summary>
        /// The rows, numbered 1 to 25 from the top.
        /// </summary>
        public List<PlanItemDslr> List25PlanItems { get; private set; }

        /// <summary>
        /// Values the rows offer, as last received from the camera or a loaded plan.
        /// </summary>
        public List<string> TvItems { get; private set; }
        public List<string> AvItems { get; private set; }
        public List<string> IsoItems { get; private set; }

        public bool ShowAv
        {
            get { return _showav; }
            set
            {
                _showav = value;
                lblAv.Visible = value;
                List25PlanItems.ForEach(item => item.ShowAv = value);
            }
        }

        public bool ShowPause
        {
            get { return _showpause; }
            set
            {
                _showpause = value;
                lblPause.Visible = value;
                List25PlanItems.ForEach(item => item.ShowPause = value);
            }
        }
        #endregion

        #region Methods

        private void InitializeText()
        {
            lblNumber.Text = "#";
            lblExposures.Text = SystemText.Label_Frames;
            lblTv.Text = SystemText.Label_Short_Tv;
            lblAv.Text = SystemText.Label_Short_Av;
            lblDuration.Text = SystemText.Label_Seconds;
            lblIso.Text = SystemText.Label_Short_Iso;
            lblPause.Text = "Pause";
        }

        public void ResetDefault()
        {
            List25PlanItems.ForEach(item => item.ResetDefault());
        }

        /// <summary>
        /// One plan-file line per row; rows without frames give an empty line.
        /// </summary>
        public IEnumerable<string> ItemsToString()
        {
            return List25PlanItems.Select(item => item.ItemToString()).ToList();
        }

        /// <summary>
        /// One ImageItemDslr per row with frames, in row order, each linked to the one before and
        /// after it. A Tv other than BULB takes one second, the shortest time the estimate counts.
        /// </summary>
        public List<ImageItemDslr> ImageSessionItems(ImagePlanDslr plan)
        {
            var items = List25PlanItems
                .Where(item => item.PlanExposures > 0)
                .Select(item => new ImageItemDslr(plan, item.PlanExposures, item.PlanTv, item.PlanAv,
                    item.PlanTv.Equals(PlanItemDslr.BULB) ? item.PlanDuration : 1.0F, item.PlanIso, item.PlanPause))
                .ToList();
            for (var i = 0; i < items.Count; i++)
            {
                items[i].PreviousItem = i > 0 ? items[i - 1] : null;
                items[i].NextItem = i < items.Count - 1 ? items[i + 1] : null;
            }
            return items;
        }

        /// <summary>
        /// Only value lists are taken; a message without values (a plain value change) leaves the
        /// lists as they are.
        /// </summary>
        private void CameraPropertyChangedOnMessageRecieved(object sender, MessageBusEventArgs<CameraPropertyChangedArgs> messageBusEventArgs)
        {
            var property = messageBusEventArgs.Message.Property;
            if (property != CameraPropertyEnum.Tv && property != CameraPropertyEnum.Av && property != CameraPropertyEnum.Iso) return;
            var values = messageBusEventArgs.Message.Values.Where(v => !string.IsNullOrWhiteSpace(v)).ToList();
            if (values.Count == 0) return;

            ControlHelper.DoInUiThread(this, () =>
            {
                switch (property)
                {
                    case CameraPropertyEnum.Tv:
                        TvItems = values;
                        List25PlanItems.ForEach(item => item.SetTvItems(values));
                        break;
                    case CameraPropertyEnum.Av:
                        AvItems = values;
                        List25PlanItems.ForEach(item => item.SetAvItems(values));
                        break;
                    case CameraPropertyEnum.Iso:
                        IsoItems = values;
                        List25PlanItems.ForEach(item => item.SetIsoItems(values));
                        break;
                }
            });
        }
        #endregion

        #region Designer

        protected override void Dispose(bool disposing)
        {
            MessageBus<CameraPropertyChangedArgs>.Instance.MessageRecieved -= CameraPropertyChangedOnMessageRecieved;
            base.Dispose(disposing);
        }

        private static LabelPlus HeaderLabel(string name, int width)
        {
            return new LabelPlus
            {
                BackColor = Color.Transparent,
                Dock = DockStyle.Left,
                Font = new Font("Arial", 8F, FontStyle.Regular, GraphicsUnit.Point, 0),
                Name = name,
                Size = new Size(width, 18),
                TextAlign = ContentAlignment.BottomCenter
            };
        }

        /// <summary>
        /// Header labels take the widths of the row fields below them. Rows dock at the top in
        /// reverse order, so row 1 ends up first.
        /// </summary>
        private void InitializeComponent()
        {
            panelHeader = new Panel();
            panelRows = new Panel();
            lblNumber = HeaderLabel("lblNumber", 22);
            lblExposures = HeaderLabel("lblExposures", 50);
            lblTv = HeaderLabel("lblTv", 64);
            lblAv = HeaderLabel("lblAv", 54);
            lblDuration = HeaderLabel("lblDuration", 56);
            lblIso = HeaderLabel("lblIso", 54);
            lblPause = HeaderLabel("lblPause", 44);
            panelHeader.SuspendLayout();
            panelRows.SuspendLayout();
            SuspendLayout();
            // 
            // panelHeader
            // 
            panelHeader.BackColor = Color.Transparent;
            panelHeader.Controls.Add(lblPause);
            panelHeader.Controls.Add(lblIso);
            panelHeader.Controls.Add(lblDuration);
            panelHeader.Controls.Add(lblAv);
            panelHeader.Controls.Add(lblTv);
            panelHeader.Controls.Add(lblExposures);
            panelHeader.Controls.Add(lblNumber);
            panelHeader.Dock = DockStyle.Top;
            panelHeader.Name = "panelHeader";
            panelHeader.Size = new Size(339, 18);
            // 
            // panelRows
            // 
            panelRows.AutoScroll = true;
            panelRows.BackColor = Color.Transparent;
            panelRows.Dock = DockStyle.Fill;
            panelRows.Name = "panelRows";
            for (var number = 1; number <= NumberOfPlanItems; number++)
            {
                List25PlanItems.Add(new PlanItemDslr { Dock = DockStyle.Top, Name = "planItemDslr" + number, PlanItemNumber = number, TabIndex = number });
            }
            for (var index = NumberOfPlanItems - 1; index >= 0; index--)
            {
                panelRows.Controls.Add(List25PlanItems[index]);
            }
            // 
            // PlanItemDslrEx
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            BackColor = Color.Transparent;
            Controls.Add(panelRows);
            Controls.Add(panelHeader);
            Name = "PlanItemDslrEx";
            Size = new Size(339, 127);
            panelHeader.ResumeLayout(false);
            panelRows.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion
    }
}
