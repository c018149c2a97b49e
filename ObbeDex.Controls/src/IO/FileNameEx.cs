/*
 * The list of saved capture plans the plan editor shows in its load pane: one FileItem per .txt
 * file of the plan folder (CaptureImagePlanFolder), in name order. LoadPlans reads the folder again,
 * so plans saved since the last call appear.
 */
#region Imports
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ObbeDex.Basics.Diagnostics;
using ObbeDex.Common.Configurations;
#endregion

namespace ObbeDex.Controls.IO
{
    public class FileNameEx : UserControl
    {
        #region Fields

        private FlowLayoutPanel flowLayoutPanel1;
        #endregion

        #region Constructors

        public FileNameEx()
        {
            InitializeComponent();
        }
        #endregion

        #region Methods

        public void LoadPlans()
        {
            ControlHelper.DoInUiThread(this, () =>
            {
                flowLayoutPanel1.SuspendLayout();
                try
                {
                    foreach (var item in flowLayoutPanel1.Controls.Cast<Control>().ToList())
                    {
                        item.Dispose();
                    }
                    var files = Directory.GetFiles(CaptureImagePlanFolder.Value, "*.txt").OrderBy(f => f, StringComparer.InvariantCultureIgnoreCase);
                    foreach (var file in files)
                    {
                        flowLayoutPanel1.Controls.Add(new FileItem(file) { Size = new Size(Math.Max(60, flowLayoutPanel1.ClientSize.Width - SystemInformation.VerticalScrollBarWidth - 6), 24), Margin = new Padding(1) });
                    }
                }
                catch (Exception ex)
                {
                    Logger.LogUI(ex.Message);
                    Logger.LogError(ex);
                }
                finally
                {
                    flowLayoutPanel1.ResumeLayout(true);
                }
            });
        }
        #endregion

        #region Designer

        private void InitializeComponent()
        {
            flowLayoutPanel1 = new FlowLayoutPanel();
            SuspendLayout();
            // 
            // flowLayoutPanel1
            // 
            flowLayoutPanel1.AutoScroll = true;
            flowLayoutPanel1.BackColor = Color.Transparent;
            flowLayoutPanel1.Dock = DockStyle.Fill;
            flowLayoutPanel1.FlowDirection = FlowDirection.TopDown;
            flowLayoutPanel1.Name = "flowLayoutPanel1";
            flowLayoutPanel1.WrapContents = false;
            // 
            // FileNameEx
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            BackColor = Color.Transparent;
            Controls.Add(flowLayoutPanel1);
            Name = "FileNameEx";
            Size = new Size(339, 237);
            ResumeLayout(false);
        }
        #endregion
    }
}
