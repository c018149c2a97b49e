namespace ObbeDex.Controls
{
   partial class CameraSelector
   {
      private System.ComponentModel.IContainer components = null;

      protected override void Dispose( bool disposing )
      {
         if ( disposing && ( components != null ) )
         {
            components.Dispose( );
         }
         base.Dispose( disposing );
      }

      #region Component Designer generated code

      private void InitializeComponent( )
      {
         this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel( );
         this.lblCam4 = new ObbeDex.Controls.ABase.IconLabelPlus( );
         this.lblCam3 = new ObbeDex.Controls.ABase.IconLabelPlus( );
         this.lblCam2 = new ObbeDex.Controls.ABase.IconLabelPlus( );
         this.lblMakeSure = new ObbeDex.Controls.ABase.LabelPlus( );
         this.lblCam1 = new ObbeDex.Controls.ABase.IconLabelPlus( );
         this.panel1 = new System.Windows.Forms.Panel( );
         this.TopContentPanel.SuspendLayout( );
         this.tableLayoutPanel2.SuspendLayout( );
         this.panel1.SuspendLayout( );
         this.SuspendLayout( );
         // 
         // TopTitlePanel
         // 
         this.TopTitlePanel.Size = new System.Drawing.Size( 409, 30 );
         // 
         // TopTitleExtendedPanel
         // 
         this.TopTitleExtendedPanel.Location = new System.Drawing.Point( 2, 2 );
         // 
         // TopContentPanel
         // 
         this.TopContentPanel.Controls.Add( this.panel1 );
         this.TopContentPanel.Location = new System.Drawing.Point( 2, 32 );
         this.TopContentPanel.Padding = new System.Windows.Forms.Padding( 2 );
         this.TopContentPanel.Size = new System.Drawing.Size( 409, 274 );
         // 
         // tableLayoutPanel2
         // 
         this.tableLayoutPanel2.ColumnCount = 1;
         this.tableLayoutPanel2.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.Percent, 100F ) );
         this.tableLayoutPanel2.Controls.Add( this.lblCam4, 0, 4 );
         this.tableLayoutPanel2.Controls.Add( this.lblCam3, 0, 3 );
         this.tableLayoutPanel2.Controls.Add( this.lblCam2, 0, 2 );
         this.tableLayoutPanel2.Controls.Add( this.lblMakeSure, 0, 0 );
         this.tableLayoutPanel2.Controls.Add( this.lblCam1, 0, 1 );
         this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
         this.tableLayoutPanel2.Location = new System.Drawing.Point( 4, 4 );
         this.tableLayoutPanel2.Name = "tableLayoutPanel2";
         this.tableLayoutPanel2.RowCount = 6;
         this.tableLayoutPanel2.RowStyles.Add( new System.Windows.Forms.RowStyle( System.Windows.Forms.SizeType.Absolute, 53F ) );
         this.tableLayoutPanel2.RowStyles.Add( new System.Windows.Forms.RowStyle( ) );
         this.tableLayoutPanel2.RowStyles.Add( new System.Windows.Forms.RowStyle( ) );
         this.tableLayoutPanel2.RowStyles.Add( new System.Windows.Forms.RowStyle( ) );
         this.tableLayoutPanel2.RowStyles.Add( new System.Windows.Forms.RowStyle( ) );
         this.tableLayoutPanel2.RowStyles.Add( new System.Windows.Forms.RowStyle( System.Windows.Forms.SizeType.Absolute, 27F ) );
         this.tableLayoutPanel2.Size = new System.Drawing.Size( 397, 262 );
         this.tableLayoutPanel2.TabIndex = 5;
         // 
         // lblCam4
         // 
         this.lblCam4.BackColorMask = System.Drawing.Color.Empty;
         this.lblCam4.BackColorMaskAngle = 70F;
         this.lblCam4.BorderColor = System.Drawing.Color.Red;
         this.lblCam4.BorderRadius = ((uint)(0u));
         this.lblCam4.BorderSize = ((uint)(1u));
         this.lblCam4.Dock = System.Windows.Forms.DockStyle.Fill;
         this.lblCam4.DoubleBuffered = true;
         this.lblCam4.Font = new System.Drawing.Font( "Arial Narrow", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
         this.lblCam4.Image = null;
         this.lblCam4.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
         this.lblCam4.ImageColorMask = System.Drawing.Color.Empty;
         this.lblCam4.ImagePaddingBottom = 0;
         this.lblCam4.ImageSize = new System.Drawing.Size( 44, 44 );
         this.lblCam4.Location = new System.Drawing.Point( 3, 200 );
         this.lblCam4.Name = "lblCam4";
         this.lblCam4.Padding = new System.Windows.Forms.Padding( 1 );
         this.lblCam4.ReadOnly = false;
         this.lblCam4.ShowLabel = ObbeDex.Controls.ABase.IconLabelPlus.ShowLabelEnum.Never;
         this.lblCam4.Size = new System.Drawing.Size( 391, 42 );
         this.lblCam4.TabIndex = 4;
         this.lblCam4.Click += new System.EventHandler( this.LblCam4Click );
         // 
         // lblCam3
         // 
         this.lblCam3.BackColorMask = System.Drawing.Color.Empty;
         this.lblCam3.BackColorMaskAngle = 70F;
         this.lblCam3.BorderColor = System.Drawing.Color.Red;
         this.lblCam3.BorderRadius = ((uint)(0u));
         this.lblCam3.BorderSize = ((uint)(1u));
         this.lblCam3.Dock = System.Windows.Forms.DockStyle.Fill;
         this.lblCam3.DoubleBuffered = true;
         this.lblCam3.Font = new System.Drawing.Font( "Arial Narrow", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
         this.lblCam3.Image = null;
         this.lblCam3.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
         this.lblCam3.ImageColorMask = System.Drawing.Color.Empty;
         this.lblCam3.ImagePaddingBottom = 0;
         this.lblCam3.ImageSize = new System.Drawing.Size( 44, 44 );
         this.lblCam3.Location = new System.Drawing.Point( 3, 152 );
         this.lblCam3.Name = "lblCam3";
         this.lblCam3.Padding = new System.Windows.Forms.Padding( 1 );
         this.lblCam3.ReadOnly = false;
         this.lblCam3.ShowLabel = ObbeDex.Controls.ABase.IconLabelPlus.ShowLabelEnum.Never;
         this.lblCam3.Size = new System.Drawing.Size( 391, 42 );
         this.lblCam3.TabIndex = 3;
         this.lblCam3.Click += new System.EventHandler( this.LblCam3Click );
         // 
         // lblCam2
         // 
         this.lblCam2.BackColorMask = System.Drawing.Color.Empty;
         this.lblCam2.BackColorMaskAngle = 70F;
         this.lblCam2.BorderColor = System.Drawing.Color.Red;
         this.lblCam2.BorderRadius = ((uint)(0u));
         this.lblCam2.BorderSize = ((uint)(1u));
         this.lblCam2.Dock = System.Windows.Forms.DockStyle.Fill;
         this.lblCam2.DoubleBuffered = true;
         this.lblCam2.Font = new System.Drawing.Font( "Arial Narrow", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
         this.lblCam2.Image = null;
         this.lblCam2.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
         this.lblCam2.ImageColorMask = System.Drawing.Color.Empty;
         this.lblCam2.ImagePaddingBottom = 0;
         this.lblCam2.ImageSize = new System.Drawing.Size( 44, 44 );
         this.lblCam2.Location = new System.Drawing.Point( 3, 104 );
         this.lblCam2.Name = "lblCam2";
         this.lblCam2.Padding = new System.Windows.Forms.Padding( 1 );
         this.lblCam2.ReadOnly = false;
         this.lblCam2.ShowLabel = ObbeDex.Controls.ABase.IconLabelPlus.ShowLabelEnum.Never;
         this.lblCam2.Size = new System.Drawing.Size( 391, 42 );
         this.lblCam2.TabIndex = 2;
         this.lblCam2.Click += new System.EventHandler( this.LblCam2Click );
         // 
         // lblMakeSure
         // 
         this.lblMakeSure.Anchor = ( (System.Windows.Forms.AnchorStyles)( System.Windows.Forms.AnchorStyles.Left ) );
         this.lblMakeSure.AutoSize = true;
         this.lblMakeSure.BackColor = System.Drawing.Color.Transparent;
         this.lblMakeSure.Font = new System.Drawing.Font( "Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
         this.lblMakeSure.ForeColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 225 ) ) ) ), ( (int)( ( (byte)( 0 ) ) ) ), ( (int)( ( (byte)( 0 ) ) ) ) );
         this.lblMakeSure.Location = new System.Drawing.Point( 3, 19 );
         this.lblMakeSure.Name = "lblMakeSure";
         this.lblMakeSure.RotationAngle = 0D;
         this.lblMakeSure.Size = new System.Drawing.Size( 73, 15 );
         this.lblMakeSure.TabIndex = 0;
         this.lblMakeSure.Text = "Make sure...";
         // 
         // lblCam1
         // 
         this.lblCam1.BackColorMask = System.Drawing.Color.Empty;
         this.lblCam1.BackColorMaskAngle = 70F;
         this.lblCam1.BorderColor = System.Drawing.Color.Red;
         this.lblCam1.BorderRadius = ((uint)(0u));
         this.lblCam1.BorderSize = ((uint)(1u));
         this.lblCam1.Dock = System.Windows.Forms.DockStyle.Fill;
         this.lblCam1.DoubleBuffered = true;
         this.lblCam1.Font = new System.Drawing.Font( "Arial Narrow", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
         this.lblCam1.Image = null;
         this.lblCam1.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
         this.lblCam1.ImageColorMask = System.Drawing.Color.Empty;
         this.lblCam1.ImagePaddingBottom = 0;
         this.lblCam1.ImageSize = new System.Drawing.Size( 44, 44 );
         this.lblCam1.Location = new System.Drawing.Point( 3, 56 );
         this.lblCam1.Name = "lblCam1";
         this.lblCam1.Padding = new System.Windows.Forms.Padding( 1 );
         this.lblCam1.ReadOnly = false;
         this.lblCam1.ShowLabel = ObbeDex.Controls.ABase.IconLabelPlus.ShowLabelEnum.Never;
         this.lblCam1.Size = new System.Drawing.Size( 391, 42 );
         this.lblCam1.TabIndex = 1;
         this.lblCam1.Click += new System.EventHandler( this.LblCam1Click );
         // 
         // panel1
         // 
         this.panel1.Controls.Add( this.tableLayoutPanel2 );
         this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
         this.panel1.Location = new System.Drawing.Point( 2, 2 );
         this.panel1.Name = "panel1";
         this.panel1.Padding = new System.Windows.Forms.Padding( 4 );
         this.panel1.Size = new System.Drawing.Size( 405, 270 );
         this.panel1.TabIndex = 6;
         // 
         // CameraSelector
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.ClientSize = new System.Drawing.Size( 413, 308 );
         this.Name = "CameraSelector";
         this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
         this.Text = "CameraSelector";
         this.TopMost = true;
         this.Controls.SetChildIndex( this.TopTitlePanel, 0 );
         this.Controls.SetChildIndex( this.TopTitleExtendedPanel, 0 );
         this.Controls.SetChildIndex( this.TopContentPanel, 0 );
         this.TopContentPanel.ResumeLayout( false );
         this.tableLayoutPanel2.ResumeLayout( false );
         this.tableLayoutPanel2.PerformLayout( );
         this.panel1.ResumeLayout( false );
         this.ResumeLayout( false );

      }

      System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
      System.Windows.Forms.Panel panel1;
      ObbeDex.Controls.ABase.LabelPlus lblMakeSure;
      ObbeDex.Controls.ABase.IconLabelPlus lblCam4;
      ObbeDex.Controls.ABase.IconLabelPlus lblCam3;
      ObbeDex.Controls.ABase.IconLabelPlus lblCam2;
      ObbeDex.Controls.ABase.IconLabelPlus lblCam1;

      #endregion




   }
}
