/*
 * Mirrors a filter wheel's state, which arrives over a message bus, and sends slot requests back
 * over that bus. The constructor builds the layout, sets localized label text and blanks the
 * panel. It then subscribes to state and property messages and asks for the wheel's status. State
 * messages enable or blank the nine slot buttons. Property messages update the checked slot, how
 * many slots show, and the name and offset labels, but only while connected. Both handlers hand
 * their work to ControlHelper.DoInUiThread, and each button calls SetPosition, which publishes a
 * request rather than changing the display itself.
 */
#region

using System;
using System.ComponentModel;
using System.Windows.Forms;
using ObbeDex.Common.Extensions;
using ObbeDex.Common.Localization;
using MessageBus = ObbeDex.Basics.MessageBus;

#endregion

namespace ObbeDex.Controls.Centers
{
    /// <summary>
    /// A WinForms user control whose child controls are declared and laid out in the designer
    /// region below. Its runtime logic talks to the static MessageBus&lt;T&gt;.Instance members for
    /// four argument types: state changed, property changed, perform action and property set.
    /// </summary>
    public class FilterWheelControlCenter : UserControl
    {
        #region Designer

        private IContainer components;
        /// <summary>
        /// Framed holder for the button strip. It hosts tableLayoutPanel1, spans all three columns
        /// of the bottom row, and hides its own caption because ShowLabel is Never.
        /// </summary>
        private ABase.IconLabelPlus iconLabelPlus1;
        /// <summary>
        /// One-row strip of slot buttons, with iconFilterN in column N-1. The designer gives each
        /// of the nine columns 11.11 percent, an even split that holds until a FilterCount message
        /// rewrites the first nine styles.
        /// </summary>
        private TableLayoutPanel tableLayoutPanel1;
        /// <summary>
        /// Slot buttons 1 to 9 follow. Each shows its slot number as Text and starts disabled; at
        /// run time only the two bus handlers and ResetToBlank change them. The fields are declared
        /// out of slot order, but each name matches its slot.
        /// </summary>
        private ABase.IconPlus iconFilter1;
        private ABase.IconPlus iconFilter9;
        private ABase.IconPlus iconFilter8;
        private ABase.IconPlus iconFilter7;
        private ABase.IconPlus iconFilter4;
        private ABase.IconPlus iconFilter3;
        private ABase.IconPlus iconFilter2;
        private ABase.IconPlus iconFilter6;
        private ABase.IconPlus iconFilter5;
        private Panel panel1;
        /// <summary>
        /// Outer 3 by 3 grid. Row 0 holds the connect control across all columns, row 1 holds the
        /// name label over two columns and the offset label in the third, and row 2 holds the
        /// button strip across all three.
        /// </summary>
        private TableLayoutPanel tableLayoutPanel6;
        private ABase.IconLabelPlus labelFilterName;
        private ABase.IconLabelPlus labelOffset;
        /// <summary>
        /// Sits in the top row; this class only sets its layout properties.
        /// </summary>
        private FilterWheelConnectControl filterwheelConnectControl1;

        /// <summary>
        ///     Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The bus instances keep references to these handlers, so they are removed here.
            // Otherwise a disposed control would still be reachable and would keep receiving
            // messages. The removal runs whether or not disposing is true.
            MessageBus.MessageBus<Common.MessageBusArgs.FilterWheelStateChangedArgs>.Instance.MessageRecieved -= FilterWheelStateChangedOnMessageRecieved;
            MessageBus.MessageBus<Common.MessageBusArgs.FilterWheelPropertyChangedArgs>.Instance.MessageRecieved -= FilterWheelPropertyChangedOnMessageRecieved;

            // Only the designer container depends on disposing. The base call comes last, so child
            // controls are disposed after both bus handlers have been removed.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        ///     Required method for Designer support - do not modify
        ///     the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof (FilterWheelControlCenter));
            this.panel1 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.labelFilterName = new ObbeDex.Controls.ABase.IconLabelPlus();
            this.iconLabelPlus1 = new ObbeDex.Controls.ABase.IconLabelPlus();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.iconFilter5 = new ObbeDex.Controls.ABase.IconPlus();
            this.iconFilter1 = new ObbeDex.Controls.ABase.IconPlus();
            this.iconFilter9 = new ObbeDex.Controls.ABase.IconPlus();
            this.iconFilter8 = new ObbeDex.Controls.ABase.IconPlus();
            this.iconFilter7 = new ObbeDex.Controls.ABase.IconPlus();
            this.iconFilter4 = new ObbeDex.Controls.ABase.IconPlus();
            this.iconFilter3 = new ObbeDex.Controls.ABase.IconPlus();
            this.iconFilter2 = new ObbeDex.Controls.ABase.IconPlus();
            this.iconFilter6 = new ObbeDex.Controls.ABase.IconPlus();
            this.filterwheelConnectControl1 = new ObbeDex.Controls.Centers.FilterWheelConnectControl();
            this.labelOffset = new ObbeDex.Controls.ABase.IconLabelPlus();
            this.panel1.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            this.iconLabelPlus1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.tableLayoutPanel6);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(200, 119);
            this.panel1.TabIndex = 1;
            // 
            // tableLayoutPanel6
            // 
            this.tableLayoutPanel6.ColumnCount = 3;
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 38.09524F));
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 23.37662F));
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 38.96104F));
            this.tableLayoutPanel6.Controls.Add(this.labelFilterName, 0, 1);
            this.tableLayoutPanel6.Controls.Add(this.iconLabelPlus1, 0, 2);
            this.tableLayoutPanel6.Controls.Add(this.filterwheelConnectControl1, 0, 0);
            this.tableLayoutPanel6.Controls.Add(this.labelOffset, 2, 1);
            this.tableLayoutPanel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel6.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel6.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            this.tableLayoutPanel6.RowCount = 3;
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 31F));
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 38F));
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 31F));
            this.tableLayoutPanel6.Size = new System.Drawing.Size(200, 119);
            this.tableLayoutPanel6.TabIndex = 6;
            // 
            // labelFilterName
            // 
            this.labelFilterName.BackColorMask = System.Drawing.Color.Empty;
            this.labelFilterName.BackColorMaskAngle = 70F;
            this.labelFilterName.BorderColor = System.Drawing.Color.Red;
            this.labelFilterName.BorderRadius = ((uint) (0u));
            this.labelFilterName.BorderSize = ((uint) (1u));
            this.tableLayoutPanel6.SetColumnSpan(this.labelFilterName, 2);
            this.labelFilterName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelFilterName.DoubleBuffered = true;
            this.labelFilterName.Font = new System.Drawing.Font("Arial Narrow", 7.5F);
            this.labelFilterName.Image = ((System.Drawing.Image) (resources.GetObject("labelFilterName.Image")));
            this.labelFilterName.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelFilterName.ImageColorMask = System.Drawing.Color.Empty;
            this.labelFilterName.ImagePaddingBottom = 0;
            this.labelFilterName.ImageSize = new System.Drawing.Size(99, 38);
            this.labelFilterName.Location = new System.Drawing.Point(4, 36);
            this.labelFilterName.Margin = new System.Windows.Forms.Padding(4, 0, 0, 3);
            this.labelFilterName.Name = "labelFilterName";
            this.labelFilterName.Padding = new System.Windows.Forms.Padding(1);
            this.labelFilterName.ReadOnly = true;
            this.labelFilterName.ShowLabel = ObbeDex.Controls.ABase.IconLabelPlus.ShowLabelEnum.Automatic;
            this.labelFilterName.Size = new System.Drawing.Size(117, 42);
            this.labelFilterName.TabIndex = 18;
            this.labelFilterName.Text = "Name";
            // 
            // iconLabelPlus1
            // 
            this.iconLabelPlus1.BackColorMask = System.Drawing.Color.Empty;
            this.iconLabelPlus1.BackColorMaskAngle = 70F;
            this.iconLabelPlus1.BorderColor = System.Drawing.Color.Red;
            this.iconLabelPlus1.BorderRadius = ((uint) (0u));
            this.iconLabelPlus1.BorderSize = ((uint) (1u));
            this.tableLayoutPanel6.SetColumnSpan(this.iconLabelPlus1, 3);
            this.iconLabelPlus1.Controls.Add(this.tableLayoutPanel1);
            this.iconLabelPlus1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.iconLabelPlus1.DoubleBuffered = true;
            this.iconLabelPlus1.Font = new System.Drawing.Font("Arial Narrow", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.iconLabelPlus1.Image = null;
            this.iconLabelPlus1.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.iconLabelPlus1.ImageColorMask = System.Drawing.Color.Empty;
            this.iconLabelPlus1.ImagePaddingBottom = 0;
            this.iconLabelPlus1.ImageSize = new System.Drawing.Size(44, 44);
            this.iconLabelPlus1.Location = new System.Drawing.Point(4, 81);
            this.iconLabelPlus1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 3);
            this.iconLabelPlus1.Name = "iconLabelPlus1";
            this.iconLabelPlus1.Padding = new System.Windows.Forms.Padding(1);
            this.iconLabelPlus1.ReadOnly = true;
            this.iconLabelPlus1.ShowLabel = ObbeDex.Controls.ABase.IconLabelPlus.ShowLabelEnum.Never;
            this.iconLabelPlus1.Size = new System.Drawing.Size(192, 35);
            this.iconLabelPlus1.TabIndex = 17;
            this.iconLabelPlus1.Text = "iconLabelPlus1";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel1.ColumnCount = 9;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11.11111F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11.11111F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11.11111F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11.11111F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11.11111F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11.11111F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11.11111F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11.11111F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11.11111F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Controls.Add(this.iconFilter5, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.iconFilter1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.iconFilter9, 8, 0);
            this.tableLayoutPanel1.Controls.Add(this.iconFilter8, 7, 0);
            this.tableLayoutPanel1.Controls.Add(this.iconFilter7, 6, 0);
            this.tableLayoutPanel1.Controls.Add(this.iconFilter4, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.iconFilter3, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.iconFilter2, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.iconFilter6, 5, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(1, 1);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(14, 0, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(190, 33);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // iconFilter5
            // 
            this.iconFilter5.BackColorMask = System.Drawing.Color.Empty;
            this.iconFilter5.BackColorMaskAngle = 70F;
            this.iconFilter5.BorderColor = System.Drawing.Color.Red;
            this.iconFilter5.BorderRadius = ((uint) (0u));
            this.iconFilter5.BorderSize = ((uint) (0u));
            this.iconFilter5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.iconFilter5.DoubleBuffered = true;
            this.iconFilter5.Enabled = false;
            this.iconFilter5.Font = new System.Drawing.Font("Arial Narrow", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.iconFilter5.Image = null;
            this.iconFilter5.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.iconFilter5.ImageColorMask = System.Drawing.Color.Empty;
            this.iconFilter5.ImagePaddingBottom = -1;
            this.iconFilter5.ImageSize = new System.Drawing.Size(28, 20);
            this.iconFilter5.Location = new System.Drawing.Point(84, 0);
            this.iconFilter5.Margin = new System.Windows.Forms.Padding(0);
            this.iconFilter5.Name = "iconFilter5";
            this.iconFilter5.Padding = new System.Windows.Forms.Padding(1);
            this.iconFilter5.ReadOnly = false;
            this.iconFilter5.Size = new System.Drawing.Size(21, 33);
            this.iconFilter5.SkinProfile = ObbeDex.Controls.ABase.IconPlus.IconSkinProfileEnum.IconInsideLabel;
            this.iconFilter5.TabIndex = 2;
            this.iconFilter5.Text = "5";
            this.iconFilter5.Click += new System.EventHandler(this.IconFilter5Click);
            this.iconFilter5.DoubleClick += new System.EventHandler(this.IconFilter5Click);
            // 
            // iconFilter1
            // 
            this.iconFilter1.BackColorMask = System.Drawing.Color.Empty;
            this.iconFilter1.BackColorMaskAngle = 70F;
            this.iconFilter1.BorderColor = System.Drawing.Color.Red;
            this.iconFilter1.BorderRadius = ((uint) (0u));
            this.iconFilter1.BorderSize = ((uint) (0u));
            this.iconFilter1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.iconFilter1.DoubleBuffered = true;
            this.iconFilter1.Enabled = false;
            this.iconFilter1.Font = new System.Drawing.Font("Arial Narrow", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.iconFilter1.Image = null;
            this.iconFilter1.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.iconFilter1.ImageColorMask = System.Drawing.Color.Empty;
            this.iconFilter1.ImagePaddingBottom = 0;
            this.iconFilter1.Location = new System.Drawing.Point(0, 0);
            this.iconFilter1.Margin = new System.Windows.Forms.Padding(0);
            this.iconFilter1.Name = "iconFilter1";
            this.iconFilter1.Padding = new System.Windows.Forms.Padding(1);
            this.iconFilter1.ReadOnly = false;
            this.iconFilter1.Size = new System.Drawing.Size(21, 33);
            this.iconFilter1.SkinProfile = ObbeDex.Controls.ABase.IconPlus.IconSkinProfileEnum.IconInsideLabel;
            this.iconFilter1.TabIndex = 2;
            this.iconFilter1.Text = "1";
            this.iconFilter1.Click += new System.EventHandler(this.IconFilter1Click);
            this.iconFilter1.DoubleClick += new System.EventHandler(this.IconFilter1Click);
            // 
            // iconFilter9
            // 
            this.iconFilter9.BackColorMask = System.Drawing.Color.Empty;
            this.iconFilter9.BackColorMaskAngle = 70F;
            this.iconFilter9.BorderColor = System.Drawing.Color.Red;
            this.iconFilter9.BorderRadius = ((uint) (0u));
            this.iconFilter9.BorderSize = ((uint) (0u));
            this.iconFilter9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.iconFilter9.DoubleBuffered = true;
            this.iconFilter9.Enabled = false;
            this.iconFilter9.Font = new System.Drawing.Font("Arial Narrow", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.iconFilter9.Image = null;
            this.iconFilter9.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.iconFilter9.ImageColorMask = System.Drawing.Color.Empty;
            this.iconFilter9.ImagePaddingBottom = 0;
            this.iconFilter9.Location = new System.Drawing.Point(168, 0);
            this.iconFilter9.Margin = new System.Windows.Forms.Padding(0);
            this.iconFilter9.Name = "iconFilter9";
            this.iconFilter9.Padding = new System.Windows.Forms.Padding(1);
            this.iconFilter9.ReadOnly = false;
            this.iconFilter9.Size = new System.Drawing.Size(22, 33);
            this.iconFilter9.SkinProfile = ObbeDex.Controls.ABase.IconPlus.IconSkinProfileEnum.IconInsideLabel;
            this.iconFilter9.TabIndex = 3;
            this.iconFilter9.Text = "9";
            this.iconFilter9.Click += new System.EventHandler(this.IconFilter9Click);
            this.iconFilter9.DoubleClick += new System.EventHandler(this.IconFilter9Click);
            // 
            // iconFilter8
            // 
            this.iconFilter8.BackColorMask = System.Drawing.Color.Empty;
            this.iconFilter8.BackColorMaskAngle = 70F;
            this.iconFilter8.BorderColor = System.Drawing.Color.Red;
            this.iconFilter8.BorderRadius = ((uint) (0u));
            this.iconFilter8.BorderSize = ((uint) (0u));
            this.iconFilter8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.iconFilter8.DoubleBuffered = true;
            this.iconFilter8.Enabled = false;
            this.iconFilter8.Font = new System.Drawing.Font("Arial Narrow", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.iconFilter8.Image = null;
            this.iconFilter8.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.iconFilter8.ImageColorMask = System.Drawing.Color.Empty;
            this.iconFilter8.ImagePaddingBottom = 0;
            this.iconFilter8.ImageSize = new System.Drawing.Size(20, 24);
            this.iconFilter8.Location = new System.Drawing.Point(147, 0);
            this.iconFilter8.Margin = new System.Windows.Forms.Padding(0);
            this.iconFilter8.Name = "iconFilter8";
            this.iconFilter8.Padding = new System.Windows.Forms.Padding(1);
            this.iconFilter8.ReadOnly = false;
            this.iconFilter8.Size = new System.Drawing.Size(21, 33);
            this.iconFilter8.SkinProfile = ObbeDex.Controls.ABase.IconPlus.IconSkinProfileEnum.IconInsideLabel;
            this.iconFilter8.TabIndex = 1;
            this.iconFilter8.Text = "8";
            this.iconFilter8.Click += new System.EventHandler(this.IconFilter8Click);
            this.iconFilter8.DoubleClick += new System.EventHandler(this.IconFilter8Click);
            // 
            // iconFilter7
            // 
            this.iconFilter7.BackColorMask = System.Drawing.Color.Empty;
            this.iconFilter7.BackColorMaskAngle = 70F;
            this.iconFilter7.BorderColor = System.Drawing.Color.Red;
            this.iconFilter7.BorderRadius = ((uint) (0u));
            this.iconFilter7.BorderSize = ((uint) (0u));
            this.iconFilter7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.iconFilter7.DoubleBuffered = true;
            this.iconFilter7.Enabled = false;
            this.iconFilter7.Font = new System.Drawing.Font("Arial Narrow", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.iconFilter7.Image = null;
            this.iconFilter7.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.iconFilter7.ImageColorMask = System.Drawing.Color.Empty;
            this.iconFilter7.ImagePaddingBottom = 0;
            this.iconFilter7.ImageSize = new System.Drawing.Size(16, 24);
            this.iconFilter7.Location = new System.Drawing.Point(126, 0);
            this.iconFilter7.Margin = new System.Windows.Forms.Padding(0);
            this.iconFilter7.Name = "iconFilter7";
            this.iconFilter7.Padding = new System.Windows.Forms.Padding(1);
            this.iconFilter7.ReadOnly = false;
            this.iconFilter7.Size = new System.Drawing.Size(21, 33);
            this.iconFilter7.SkinProfile = ObbeDex.Controls.ABase.IconPlus.IconSkinProfileEnum.IconInsideLabel;
            this.iconFilter7.TabIndex = 1;
            this.iconFilter7.Text = "7";
            this.iconFilter7.Click += new System.EventHandler(this.IconFilter7Click);
            this.iconFilter7.DoubleClick += new System.EventHandler(this.IconFilter7Click);
            // 
            // iconFilter4
            // 
            this.iconFilter4.BackColorMask = System.Drawing.Color.Empty;
            this.iconFilter4.BackColorMaskAngle = 70F;
            this.iconFilter4.BorderColor = System.Drawing.Color.Red;
            this.iconFilter4.BorderRadius = ((uint) (0u));
            this.iconFilter4.BorderSize = ((uint) (0u));
            this.iconFilter4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.iconFilter4.DoubleBuffered = true;
            this.iconFilter4.Enabled = false;
            this.iconFilter4.Font = new System.Drawing.Font("Arial Narrow", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.iconFilter4.Image = null;
            this.iconFilter4.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.iconFilter4.ImageColorMask = System.Drawing.Color.Empty;
            this.iconFilter4.ImagePaddingBottom = 0;
            this.iconFilter4.ImageSize = new System.Drawing.Size(12, 24);
            this.iconFilter4.Location = new System.Drawing.Point(63, 0);
            this.iconFilter4.Margin = new System.Windows.Forms.Padding(0);
            this.iconFilter4.Name = "iconFilter4";
            this.iconFilter4.Padding = new System.Windows.Forms.Padding(1);
            this.iconFilter4.ReadOnly = false;
            this.iconFilter4.Size = new System.Drawing.Size(21, 33);
            this.iconFilter4.SkinProfile = ObbeDex.Controls.ABase.IconPlus.IconSkinProfileEnum.IconInsideLabel;
            this.iconFilter4.TabIndex = 1;
            this.iconFilter4.Text = "4";
            this.iconFilter4.Click += new System.EventHandler(this.IconFilter4Click);
            this.iconFilter4.DoubleClick += new System.EventHandler(this.IconFilter4Click);
            // 
            // iconFilter3
            // 
            this.iconFilter3.BackColorMask = System.Drawing.Color.Empty;
            this.iconFilter3.BackColorMaskAngle = 70F;
            this.iconFilter3.BorderColor = System.Drawing.Color.Red;
            this.iconFilter3.BorderRadius = ((uint) (0u));
            this.iconFilter3.BorderSize = ((uint) (0u));
            this.iconFilter3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.iconFilter3.DoubleBuffered = true;
            this.iconFilter3.Enabled = false;
            this.iconFilter3.Font = new System.Drawing.Font("Arial Narrow", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.iconFilter3.Image = null;
            this.iconFilter3.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.iconFilter3.ImageColorMask = System.Drawing.Color.Empty;
            this.iconFilter3.ImagePaddingBottom = 0;
            this.iconFilter3.ImageSize = new System.Drawing.Size(16, 24);
            this.iconFilter3.Location = new System.Drawing.Point(42, 0);
            this.iconFilter3.Margin = new System.Windows.Forms.Padding(0);
            this.iconFilter3.Name = "iconFilter3";
            this.iconFilter3.Padding = new System.Windows.Forms.Padding(1);
            this.iconFilter3.ReadOnly = false;
            this.iconFilter3.Size = new System.Drawing.Size(21, 33);
            this.iconFilter3.SkinProfile = ObbeDex.Controls.ABase.IconPlus.IconSkinProfileEnum.IconInsideLabel;
            this.iconFilter3.TabIndex = 1;
            this.iconFilter3.Text = "3";
            this.iconFilter3.Click += new System.EventHandler(this.IconFilter3Click);
            this.iconFilter3.DoubleClick += new System.EventHandler(this.IconFilter3Click);
            // 
            // iconFilter2
            // 
            this.iconFilter2.BackColorMask = System.Drawing.Color.Empty;
            this.iconFilter2.BackColorMaskAngle = 70F;
            this.iconFilter2.BorderColor = System.Drawing.Color.Red;
            this.iconFilter2.BorderRadius = ((uint) (0u));
            this.iconFilter2.BorderSize = ((uint) (0u));
            this.iconFilter2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.iconFilter2.DoubleBuffered = true;
            this.iconFilter2.Enabled = false;
            this.iconFilter2.Font = new System.Drawing.Font("Arial Narrow", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.iconFilter2.Image = null;
            this.iconFilter2.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.iconFilter2.ImageColorMask = System.Drawing.Color.Empty;
            this.iconFilter2.ImagePaddingBottom = 0;
            this.iconFilter2.ImageSize = new System.Drawing.Size(20, 24);
            this.iconFilter2.Location = new System.Drawing.Point(21, 0);
            this.iconFilter2.Margin = new System.Windows.Forms.Padding(0);
            this.iconFilter2.Name = "iconFilter2";
            this.iconFilter2.Padding = new System.Windows.Forms.Padding(1);
            this.iconFilter2.ReadOnly = false;
            this.iconFilter2.Size = new System.Drawing.Size(21, 33);
            this.iconFilter2.SkinProfile = ObbeDex.Controls.ABase.IconPlus.IconSkinProfileEnum.IconInsideLabel;
            this.iconFilter2.TabIndex = 0;
            this.iconFilter2.Text = "2";
            this.iconFilter2.Click += new System.EventHandler(this.IconFilter2Click);
            this.iconFilter2.DoubleClick += new System.EventHandler(this.IconFilter2Click);
            // 
            // iconFilter6
            // 
            this.iconFilter6.BackColorMask = System.Drawing.Color.Empty;
            this.iconFilter6.BackColorMaskAngle = 70F;
            this.iconFilter6.BorderColor = System.Drawing.Color.Red;
            this.iconFilter6.BorderRadius = ((uint) (0u));
            this.iconFilter6.BorderSize = ((uint) (0u));
            this.iconFilter6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.iconFilter6.DoubleBuffered = true;
            this.iconFilter6.Enabled = false;
            this.iconFilter6.Font = new System.Drawing.Font("Arial Narrow", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.iconFilter6.Image = null;
            this.iconFilter6.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.iconFilter6.ImageColorMask = System.Drawing.Color.Empty;
            this.iconFilter6.ImagePaddingBottom = 0;
            this.iconFilter6.ImageSize = new System.Drawing.Size(12, 24);
            this.iconFilter6.Location = new System.Drawing.Point(105, 0);
            this.iconFilter6.Margin = new System.Windows.Forms.Padding(0);
            this.iconFilter6.Name = "iconFilter6";
            this.iconFilter6.Padding = new System.Windows.Forms.Padding(1);
            this.iconFilter6.ReadOnly = false;
            this.iconFilter6.Size = new System.Drawing.Size(21, 33);
            this.iconFilter6.SkinProfile = ObbeDex.Controls.ABase.IconPlus.IconSkinProfileEnum.IconInsideLabel;
            this.iconFilter6.TabIndex = 1;
            this.iconFilter6.Text = "6";
            this.iconFilter6.Click += new System.EventHandler(this.IconFilter6Click);
            this.iconFilter6.DoubleClick += new System.EventHandler(this.IconFilter6Click);
            // 
            // filterwheelConnectControl1
            // 
            this.filterwheelConnectControl1.BackColor = System.Drawing.Color.Black;
            this.tableLayoutPanel6.SetColumnSpan(this.filterwheelConnectControl1, 3);
            this.filterwheelConnectControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.filterwheelConnectControl1.Location = new System.Drawing.Point(4, 0);
            this.filterwheelConnectControl1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 3);
            this.filterwheelConnectControl1.Name = "filterwheelConnectControl1";
            this.filterwheelConnectControl1.Size = new System.Drawing.Size(192, 33);
            this.filterwheelConnectControl1.TabIndex = 15;
            // 
            // labelOffset
            // 
            this.labelOffset.BackColorMask = System.Drawing.Color.Empty;
            this.labelOffset.BackColorMaskAngle = 70F;
            this.labelOffset.BorderColor = System.Drawing.Color.Red;
            this.labelOffset.BorderRadius = ((uint) (0u));
            this.labelOffset.BorderSize = ((uint) (1u));
            this.labelOffset.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelOffset.DoubleBuffered = true;
            this.labelOffset.Font = new System.Drawing.Font("Arial Narrow", 7.5F);
            this.labelOffset.Image = ((System.Drawing.Image) (resources.GetObject("labelOffset.Image")));
            this.labelOffset.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelOffset.ImageColorMask = System.Drawing.Color.Empty;
            this.labelOffset.ImagePaddingBottom = 0;
            this.labelOffset.ImageSize = new System.Drawing.Size(54, 38);
            this.labelOffset.Location = new System.Drawing.Point(125, 36);
            this.labelOffset.Margin = new System.Windows.Forms.Padding(4, 0, 3, 3);
            this.labelOffset.Name = "labelOffset";
            this.labelOffset.Padding = new System.Windows.Forms.Padding(1);
            this.labelOffset.ReadOnly = true;
            this.labelOffset.ShowLabel = ObbeDex.Controls.ABase.IconLabelPlus.ShowLabelEnum.Automatic;
            this.labelOffset.Size = new System.Drawing.Size(72, 42);
            this.labelOffset.TabIndex = 19;
            this.labelOffset.Text = "Offset";
            // 
            // FilterWheelControlCenter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.panel1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "FilterWheelControlCenter";
            this.Size = new System.Drawing.Size(200, 119);
            this.panel1.ResumeLayout(false);
            this.tableLayoutPanel6.ResumeLayout(false);
            this.iconLabelPlus1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion        
        
        #region Property

        /// <summary>
        /// Gates the property handler: only the Connected state sets it to true, and ResetToBlank
        /// sets it back to false.
        /// </summary>
        private bool IsConnected { get; set;}

        #endregion

        #region Constructor

        /// <summary>
        /// The order matters: the controls must exist before InitializeText and ResetToBlank touch
        /// them. The handlers are subscribed before GetStatus is sent, so the replies to that
        /// request are not missed.
        /// </summary>
        public FilterWheelControlCenter()
        {
            // Every child control field is created here and assigned nowhere else in this class,
            // so nothing below may run before this call.
            InitializeComponent();

            InitializeText();

            // ResetToBlank runs before the subscriptions, so the blank, disabled look is in place
            // before either handler can change it.
            ResetToBlank();

            MessageBus.MessageBus<Common.MessageBusArgs.FilterWheelStateChangedArgs>.Instance.MessageRecieved += FilterWheelStateChangedOnMessageRecieved;
            MessageBus.MessageBus<Common.MessageBusArgs.FilterWheelPropertyChangedArgs>.Instance.MessageRecieved += FilterWheelPropertyChangedOnMessageRecieved;

            // The GetStatus request carries an empty parameter string, and its answers come back
            // through the two handlers subscribed above.
            MessageBus.MessageBus<Common.MessageBusArgs.FilterWheelPerformActionArgs>.Instance.SendMessage(this, new Common.MessageBusArgs.FilterWheelPerformActionArgs(Common.MessageBusArgs.FilterWheelActionEnum.GetStatus, ""));
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Replaces the designer's placeholder texts "Name" and "Offset" with the localized
        /// strings.
        /// </summary>
        private void InitializeText()
        {
            // Only the Text properties are set here. The values that change at run time are drawn
            // into the labels' images through ImageFromText instead.
            labelFilterName.Text = SystemText.Label_Filter;
            labelOffset.Text = SystemText.Label_Offset;
            
        }

        /// <summary>
        /// Puts the panel into its disconnected look: all nine buttons disabled and both label
        /// images drawn from empty text. It is used at construction and on a Disconnected state.
        /// </summary>
        private void ResetToBlank()
        {
            // With the flag cleared, the property handler stays inactive after a disconnect until
            // a later Connected state sets it again.
            IsConnected = false;
           
            // Only Enabled is cleared; IsChecked, Visible, CurrentPosition and CurrentFilterCount
            // keep their last values. For example, if slot 4 was checked before a disconnect and
            // the wheel reports 4 again after reconnecting, the Position case returns early and
            // button 4 simply stays checked.
            iconFilter1.Enabled = false;
            iconFilter2.Enabled = false;
            iconFilter3.Enabled = false;
            iconFilter4.Enabled = false;
            iconFilter5.Enabled = false;
            iconFilter6.Enabled = false;
            iconFilter7.Enabled = false;
            iconFilter8.Enabled = false;
            iconFilter9.Enabled = false;
           
            // Both labels get empty text at size 30, while the moving text and incoming values are
            // drawn at size 18.
            labelFilterName.ImageFromText("", 30);
            labelOffset.ImageFromText("", 30);
        }

        /// <summary>
        /// Runs on the UI thread and does nothing once disposal has begun, because a message can
        /// still arrive while the control is being torn down. Every state message that gets through
        /// brings the parent form to the front, if there is one.
        /// </summary>
        private void FilterWheelStateChangedOnMessageRecieved(object sender, MessageBus.MessageBusEventArgs<Common.MessageBusArgs.FilterWheelStateChangedArgs> messageBusEventArgs)
        {
            // All control access happens inside the lambda passed to ControlHelper.DoInUiThread,
            // so the handler itself touches no control directly.
            ControlHelper.DoInUiThread(this, () =>
            {
                if (IsDisposed || Disposing)
                {
                    return;
                }
                // ParentForm is null while the control is not placed on a form, and this check
                // skips the call in that case.
                if (ParentForm != null)
                {
                    ParentForm.BringToFront();
                }
                switch (messageBusEventArgs.Message.State)
                {
                    case Common.MessageBusArgs.FilterWheelStateEnum.Connected:
                        // All nine buttons are enabled whatever the slot count; the FilterCount
                        // message decides which of them are visible.
                        IsConnected = true;
                        iconFilter1.Enabled = true;
                        iconFilter2.Enabled = true;
                        iconFilter3.Enabled = true;
                        iconFilter4.Enabled = true;
                        iconFilter5.Enabled = true;
                        iconFilter6.Enabled = true;
                        iconFilter7.Enabled = true;
                        iconFilter8.Enabled = true;
                        iconFilter9.Enabled = true;
                        break;
                    // Unchosen is handled exactly like Disconnected: the buttons are disabled, the
                    // labels are blanked and IsConnected is cleared.
                    case Common.MessageBusArgs.FilterWheelStateEnum.Disconnected:
                    case Common.MessageBusArgs.FilterWheelStateEnum.Unchosen:
                        ResetToBlank();
                        break;
                    // Other states (Chosen) leave the panel unchanged.
                    default:
                        break;
                }
            });
         
        }

        /// <summary>
        /// Last position shown, starting at 0; a Position message with the same value is skipped.
        /// </summary>
        private int CurrentPosition
        {
            get;
            set;
        }

        /// <summary>
        /// Last slot count applied, starting at 0; a repeated count skips the layout work.
        /// </summary>
        private int CurrentFilterCount
        {
            get; 
            set;
        }
      
        /// <summary>
        /// Every property message is dropped while IsConnected is false, so values sent before a
        /// Connected state are not shown.
        /// </summary>
        private void FilterWheelPropertyChangedOnMessageRecieved(object sender, MessageBus.MessageBusEventArgs<Common.MessageBusArgs.FilterWheelPropertyChangedArgs> messageBusEventArgs)
        {
            ControlHelper.DoInUiThread(this, () =>
            {
                // This is the only place IsConnected is read. It is written by ResetToBlank and by
                // the Connected case of the state handler.
                if (!IsConnected)
                {
                    //do nothing.
                    return;
                }

                switch (messageBusEventArgs.Message.Property)
                {
                    case Common.MessageBusArgs.FilterWheelPropertyEnum.Position:
                        // The position travels as text, the same form SetPosition uses when it
                        // publishes a request.
                        int position = messageBusEventArgs.Message.NewStringValue.ConvertToInt32(0);
                        // A repeated position returns here, leaving the labels and check marks as
                        // they are.
                        if (CurrentPosition == position)
                        {
                            // This return leaves only the lambda given to DoInUiThread, so it ends
                            // just this message's update.
                            return;//no change.
                        }
                        // Example: a move from slot 3 to slot 6 that reports 0 in between first
                        // shows Moving... with no button checked, then checks button 6. The name
                        // label is not redrawn for slots 1 to 9 here; it keeps showing Moving...
                        // until a FilterName message arrives.
                        CurrentPosition = position;

                        // A position below 1, such as 0 or -1, shows "Moving..." and blanks the
                        // offset. The checks below then clear all nine buttons, because none of
                        // them matches.
                        if (position < 1)
                        {
                            //mid movement to requested position.
                            labelFilterName.ImageFromText("Moving...", 18);
                            labelOffset.ImageFromText("", 30);
                        }

                        // A position from 1 to 9 checks exactly one button. A value above 9 clears
                        // them all without the moving text.
                        iconFilter1.IsChecked = (position == 1);
                        iconFilter2.IsChecked = (position == 2);
                        iconFilter3.IsChecked = (position == 3);
                        iconFilter4.IsChecked = (position == 4);
                        iconFilter5.IsChecked = (position == 5);
                        iconFilter6.IsChecked = (position == 6);
                        iconFilter7.IsChecked = (position == 7);
                        iconFilter8.IsChecked = (position == 8);
                        iconFilter9.IsChecked = (position == 9);
                        break;
                    case Common.MessageBusArgs.FilterWheelPropertyEnum.FilterCount:

                        // The count is parsed the same way as the position. An unchanged count
                        // ends here without touching visibility or column styles.
                        int filterCount = messageBusEventArgs.Message.NewStringValue.ConvertToInt32(0);
                        if (CurrentFilterCount == filterCount)
                        {
                            return;
                        }

                        CurrentFilterCount = filterCount;

                        // Each visible column gets an equal share. For example, a count of 5 gives
                        // 100 / 5 = 20, so columns 1 to 5 take 20 percent each and columns 6 to 9
                        // take 0, letting five buttons fill the row. A count of 0 divides by 1
                        // instead of 0, and every column then gets 0 because no button is visible.
                        float partOfOneHundered = 100f / (filterCount == 0 ? 1 : filterCount);

                        // Worked cases: a count of 12 shows all nine buttons at 100 / 12 ≈ 8.33
                        // percent each, 75 percent in total. A count of -2 gives 100 / -2 = -50,
                        // but every button is hidden, so all nine columns get 0.
                        iconFilter1.Visible = filterCount >= 1;
                        iconFilter2.Visible = filterCount >= 2;
                        iconFilter3.Visible = filterCount >= 3;
                        iconFilter4.Visible = filterCount >= 4;
                        iconFilter5.Visible = filterCount >= 5;
                        iconFilter6.Visible = filterCount >= 6;
                        iconFilter7.Visible = filterCount >= 7;
                        iconFilter8.Visible = filterCount >= 8;
                        iconFilter9.Visible = filterCount >= 9;

                        // Only styles 0 to 8 are replaced, one for each button column; a hidden
                        // button's column is set to 0 percent so it takes no width.
                        tableLayoutPanel1.ColumnStyles[0] = new ColumnStyle(SizeType.Percent, iconFilter1.Visible ? partOfOneHundered : 0);
                        tableLayoutPanel1.ColumnStyles[1] = new ColumnStyle(SizeType.Percent, iconFilter2.Visible ? partOfOneHundered : 0);
                        tableLayoutPanel1.ColumnStyles[2] = new ColumnStyle(SizeType.Percent, iconFilter3.Visible ? partOfOneHundered : 0);
                        tableLayoutPanel1.ColumnStyles[3] = new ColumnStyle(SizeType.Percent, iconFilter4.Visible ? partOfOneHundered : 0);
                        tableLayoutPanel1.ColumnStyles[4] = new ColumnStyle(SizeType.Percent, iconFilter5.Visible ? partOfOneHundered : 0);
                        tableLayoutPanel1.ColumnStyles[5] = new ColumnStyle(SizeType.Percent, iconFilter6.Visible ? partOfOneHundered : 0);
                        tableLayoutPanel1.ColumnStyles[6] = new ColumnStyle(SizeType.Percent, iconFilter7.Visible ? partOfOneHundered : 0);
                        tableLayoutPanel1.ColumnStyles[7] = new ColumnStyle(SizeType.Percent, iconFilter8.Visible ? partOfOneHundered : 0);
                        tableLayoutPanel1.ColumnStyles[8] = new ColumnStyle(SizeType.Percent, iconFilter9.Visible ? partOfOneHundered : 0);
                        // Requests a repaint after the column styles have changed.
                        tableLayoutPanel1.Invalidate();

                        break;
                    case Common.MessageBusArgs.FilterWheelPropertyEnum.FilterName:
                        // The name text is drawn as the label's image at size 18, the same size
                        // used for the moving text.
                        labelFilterName.ImageFromText(messageBusEventArgs.Message.NewStringValue, 18);
                        // Unlike Position and FilterCount, FilterName has no repeat check, so
                        // every such message redraws the label.
                        break;
                    case Common.MessageBusArgs.FilterWheelPropertyEnum.FocusOffset:
                        // The FocusOffset property feeds the offset label, in the same way that
                        // FilterName feeds the filter name label.
                        labelOffset.ImageFromText(messageBusEventArgs.Message.NewStringValue, 18);
                        break;
                    // Any other property ends the lambda without changing anything.
                    default:
                        return;
                }
            });
        }

        /// <summary>
        /// Publishes a set request with the slot number formatted in the invariant culture. Nothing
        /// on screen changes here; the checked button moves only when a Position message comes
        /// back.
        /// </summary>
        private void SetPosition(int position)
        {
            // The control passes itself as the sender. Position is the only property this class
            // sets through the bus.
            MessageBus.MessageBus<Common.MessageBusArgs.FilterWheelPropertySetArgs>.Instance.SendMessage(this, new Common.MessageBusArgs.FilterWheelPropertySetArgs(Common.MessageBusArgs.FilterWheelPropertyEnum.Position, position.ToString(System.Globalization.CultureInfo.InvariantCulture)));
        }

        /// <summary>
        /// Each slot handler is wired to both Click and DoubleClick in InitializeComponent, and
        /// passes its fixed slot number.
        /// </summary>
        private void IconFilter1Click(object sender, EventArgs e)
        {
            SetPosition(1);
        }

        /// <summary>
        /// Handlers 2 to 8 follow the same pattern as IconFilter1Click, each passing its own slot
        /// number.
        /// </summary>
        private void IconFilter2Click(object sender, EventArgs e)
        {
            SetPosition(2);
        }

        private void IconFilter3Click(object sender, EventArgs e)
        {
            SetPosition(3);
        }

        private void IconFilter4Click(object sender, EventArgs e)
        {
            SetPosition(4);
        }

        private void IconFilter5Click(object sender, EventArgs e)
        {
            SetPosition(5);
        }

        private void IconFilter6Click(object sender, EventArgs e)
        {
            SetPosition(6);
        }

        private void IconFilter7Click(object sender, EventArgs e)
        {
            SetPosition(7);
        }

        private void IconFilter8Click(object sender, EventArgs e)
        {
            SetPosition(8);
        }

        /// <summary>
        /// Slot 9 is the highest any button sends, so SetPosition is only called with 1 to 9 from
        /// this control.
        /// </summary>
        private void IconFilter9Click(object sender, EventArgs e)
        {
            SetPosition(9);
        }

        #endregion
    }
}
