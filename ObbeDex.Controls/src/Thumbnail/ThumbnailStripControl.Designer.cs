namespace ObbeDex.Controls.Thumbnail
{
	partial class ThumbnailStripControl
	{
		/// <summary> 
		/// Variable nécessaire au concepteur.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Nettoyage des ressources utilisées.
		/// </summary>
		/// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Code généré par le Concepteur de composants

		/// <summary> 
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
			this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
			this.scrollBarPlus1 = new ObbeDex.Controls.ABase.ScrollBarPlus();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// flowLayoutPanel1
			// 
			this.flowLayoutPanel1.AutoSize = true;
			this.flowLayoutPanel1.Location = new System.Drawing.Point(-1, -1);
			this.flowLayoutPanel1.Name = "flowLayoutPanel1";
			this.flowLayoutPanel1.Size = new System.Drawing.Size(256, 61);
			this.flowLayoutPanel1.TabIndex = 37;
			this.flowLayoutPanel1.WrapContents = false;
			// 
			// scrollBarPlus1
			// 
			this.scrollBarPlus1.BackColor = System.Drawing.Color.Transparent;
			this.scrollBarPlus1.BorderRoundRectSize = new System.Drawing.Size(1, 1);
			this.scrollBarPlus1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.scrollBarPlus1.Enabled = false;
			this.scrollBarPlus1.LargeChange = ((uint)(5u));
			this.scrollBarPlus1.Location = new System.Drawing.Point(1, 0);
			this.scrollBarPlus1.Name = "scrollBarPlus1";
			this.scrollBarPlus1.PanelAutoSizeScroll = null;
			this.scrollBarPlus1.Size = new System.Drawing.Size(415, 18);
			this.scrollBarPlus1.SmallChange = ((uint)(1u));
			this.scrollBarPlus1.TabIndex = 38;
			this.scrollBarPlus1.Text = "scrollBarPlus1";
			this.scrollBarPlus1.ThumbRoundRectSize = new System.Drawing.Size(1, 1);
			this.scrollBarPlus1.ThumbSize = 60;
			this.scrollBarPlus1.ValueChanged += new System.EventHandler(this.ScrollBarPlus1ValueChanged);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.scrollBarPlus1);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 79);
			this.panel1.Name = "panel1";
			this.panel1.Padding = new System.Windows.Forms.Padding(1, 0, 1, 0);
			this.panel1.Size = new System.Drawing.Size(417, 18);
			this.panel1.TabIndex = 39;
			// 
            // ThumbnailStripControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.flowLayoutPanel1);
			this.Controls.Add(this.panel1);
			this.Name = "ThumbnailStripControl";
			this.Size = new System.Drawing.Size(417, 97);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
		private ObbeDex.Controls.ABase.ScrollBarPlus scrollBarPlus1;
		private System.Windows.Forms.Panel panel1;
	}
}
