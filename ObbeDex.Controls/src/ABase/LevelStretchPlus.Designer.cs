namespace ObbeDex.Controls.ABase
{
    using System.ComponentModel;

    public partial class LevelStretchPlus
    {
        private const int Delta = 6;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        private System.Drawing.Rectangle _rect1;
        private System.Drawing.Rectangle _rect2;
        private bool _p1Drag;
        private bool _p2Drag;

        private System.Drawing.Point _p1;
        private System.Drawing.Point _p2;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();

            this.SizeChanged += new System.EventHandler(this.CustomControl1SizeChanged);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.CustomControl1MouseDown);
            this.MouseEnter += new System.EventHandler(this.LevelStretchPlusMouseEnter);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.CustomControl1MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.CustomControl1MouseUp);

            ResumeLayout(false);
        }
        #endregion

        public event System.EventHandler LevelStretchPlusValueChanged;

        public void OnLevelStretchPlusValueChanged(System.EventArgs e)
        {
            System.EventHandler eh;

            eh = this.LevelStretchPlusValueChanged;

            if (eh != null)
            {
                eh(this, e);
            }
        }
    }
}
