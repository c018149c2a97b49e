namespace ObbeDex.Controls.Histogram
{
    partial class ContrastStretchControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.DoubleBuffered = true;
            this.Name = "ContrastStretchControl";
            this.Size = new System.Drawing.Size(250, 200);
            this.EnabledChanged += new System.EventHandler(this.ContrastStretchControlEnabledChanged);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.ContrastStretchControlPaint);
            this.DoubleClick += new System.EventHandler(this.ContrastStretchControlDoubleClick);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ContrastStretchControlMouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ContrastStretchControlMouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ContrastStretchControlMouseUp);
            this.ResumeLayout(false);
        }
    }
}
