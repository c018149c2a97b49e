/*
 * Shows a pop-up panel with five mark buttons for one thumbnail and renames that thumbnail's image
 * and its sibling files to add, swap or remove a mark prefix. The constructor reads the current
 * prefix from the file name to check the matching button. A click runs MarkFile, which renames
 * every matching file in the folder and posts a ThumbnailMarkChangedArgs message for each one.
 * Every menu listens on the shared bus and re-checks its buttons only for messages about its own
 * thumbnail, so the menu that sent the message updates itself the same way.
 */
namespace ObbeDex.Controls.Thumbnail
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;

    using ObbeDex.Basics.MessageBus;
    using ObbeDex.Common.Helpers;
    using ObbeDex.Common.Localization;
    using ObbeDex.Controls.ABase;

    public class ThumbnailContextMenu : PopedContainer
	{
		private TableLayoutPanel tableLayoutPanel1;
		private ButtonPlus btnUnmark;
		private ButtonPlus btnMaybe;
		private ButtonPlus btnDelete;
		private ButtonPlus btnGood;
		private ButtonPlus btnBad;
		private LabelPlus labelPlus1;
		private IContainer components;
		private LabelPlus lblTitle;
		private PanelPlus panelTopContainer;
		private PanelPlus panelTitleContainer;

		#region 构造方法
		/// <summary>
		/// Buttons sit in five equal columns on the first row, in the order Unmark, Good, Maybe,
		/// Bad, Delete, and the help label spans all five on the second row. Each button's
		/// MouseClick and MouseDoubleClick share one handler, so a double click marks twice, but
		/// the second pass finds the prefix already in place and produces the same name.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ThumbnailContextMenu));
			this.lblTitle = new ObbeDex.Controls.ABase.LabelPlus();
			this.panelTopContainer = new ObbeDex.Controls.ABase.PanelPlus();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.btnUnmark = new ObbeDex.Controls.ABase.ButtonPlus();
			this.btnMaybe = new ObbeDex.Controls.ABase.ButtonPlus();
			this.btnDelete = new ObbeDex.Controls.ABase.ButtonPlus();
			this.btnGood = new ObbeDex.Controls.ABase.ButtonPlus();
			this.btnBad = new ObbeDex.Controls.ABase.ButtonPlus();
			this.labelPlus1 = new ObbeDex.Controls.ABase.LabelPlus();
			this.panelTitleContainer = new ObbeDex.Controls.ABase.PanelPlus();
			this.panelTopContainer.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.panelTitleContainer.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblTitle
			// 
			this.lblTitle.BackColor = System.Drawing.Color.Transparent;
			this.lblTitle.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblTitle.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.lblTitle.Location = new System.Drawing.Point(6, 1);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.RotationAngle = 0D;
			this.lblTitle.Size = new System.Drawing.Size(387, 25);
			this.lblTitle.TabIndex = 10;
			this.lblTitle.Text = "Title";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panelTopContainer
			// 
			this.panelTopContainer.BackColorMaskAngle = 70F;
			this.panelTopContainer.BorderRadius = ((uint)(0u));
			this.panelTopContainer.BorderSize = ((uint)(0u));
			this.panelTopContainer.Controls.Add(this.tableLayoutPanel1);
			this.panelTopContainer.Controls.Add(this.panelTitleContainer);
			this.panelTopContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelTopContainer.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.panelTopContainer.Image = ((System.Drawing.Image)(resources.GetObject("panelTopContainer.Image")));
			this.panelTopContainer.Location = new System.Drawing.Point(0, 0);
			this.panelTopContainer.Name = "panelTopContainer";
			this.panelTopContainer.Padding = new System.Windows.Forms.Padding(6);
			this.panelTopContainer.Size = new System.Drawing.Size(411, 177);
			this.panelTopContainer.SkinProfile = ObbeDex.Controls.ABase.PanelPlus.PanelSkinProfileEnum.Highlight;
			this.panelTopContainer.TabIndex = 11;
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
			this.tableLayoutPanel1.ColumnCount = 5;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
			this.tableLayoutPanel1.Controls.Add(this.btnUnmark, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.btnMaybe, 2, 0);
			this.tableLayoutPanel1.Controls.Add(this.btnDelete, 4, 0);
			this.tableLayoutPanel1.Controls.Add(this.btnGood, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.btnBad, 3, 0);
			this.tableLayoutPanel1.Controls.Add(this.labelPlus1, 0, 1);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(6, 33);
			this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
			this.tableLayoutPanel1.RowCount = 2;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(399, 138);
			this.tableLayoutPanel1.TabIndex = 14;
			// 
			// btnUnmark
			// 
			this.btnUnmark.BackColorMask = System.Drawing.Color.Empty;
			this.btnUnmark.BackColorMaskAngle = 70F;
			this.btnUnmark.BorderColor = System.Drawing.Color.Red;
			this.btnUnmark.BorderRadius = ((uint)(0u));
			this.btnUnmark.BorderSize = ((uint)(1u));
			this.btnUnmark.DoubleBuffered = true;
			this.btnUnmark.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.btnUnmark.ImageColorMask = System.Drawing.Color.Empty;
			this.btnUnmark.ImagePaddingBottom = 8;
			this.btnUnmark.Location = new System.Drawing.Point(0, 6);
			this.btnUnmark.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
			this.btnUnmark.Name = "btnUnmark";
			this.btnUnmark.Padding = new System.Windows.Forms.Padding(1);
			this.btnUnmark.Size = new System.Drawing.Size(76, 62);
			this.btnUnmark.SkinProfile = ObbeDex.Controls.ABase.ButtonPlus.ButtonSkinProfileEnum.Flat;
			this.btnUnmark.TabIndex = 15;
			this.btnUnmark.Text = "Unmark";
			this.btnUnmark.MouseClick += new System.Windows.Forms.MouseEventHandler(this.btnUnmark_MouseClick);
			this.btnUnmark.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.btnUnmark_MouseClick);
			// 
			// btnMaybe
			// 
			this.btnMaybe.BackColorMask = System.Drawing.Color.Empty;
			this.btnMaybe.BackColorMaskAngle = 70F;
			this.btnMaybe.BorderColor = System.Drawing.Color.Red;
			this.btnMaybe.BorderRadius = ((uint)(0u));
			this.btnMaybe.BorderSize = ((uint)(1u));
			this.btnMaybe.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btnMaybe.DoubleBuffered = true;
			this.btnMaybe.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.btnMaybe.ImageColorMask = System.Drawing.Color.Empty;
			this.btnMaybe.ImagePaddingBottom = 8;
			this.btnMaybe.Location = new System.Drawing.Point(161, 6);
			this.btnMaybe.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
			this.btnMaybe.Name = "btnMaybe";
			this.btnMaybe.Padding = new System.Windows.Forms.Padding(1);
			this.btnMaybe.Size = new System.Drawing.Size(73, 62);
			this.btnMaybe.SkinProfile = ObbeDex.Controls.ABase.ButtonPlus.ButtonSkinProfileEnum.Flat;
			this.btnMaybe.TabIndex = 13;
			this.btnMaybe.Text = "Maybe";
			this.btnMaybe.MouseClick += new System.Windows.Forms.MouseEventHandler(this.btnMaybe_MouseClick);
			this.btnMaybe.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.btnMaybe_MouseClick);
			// 
			// btnDelete
			// 
			this.btnDelete.BackColorMask = System.Drawing.Color.Empty;
			this.btnDelete.BackColorMaskAngle = 70F;
			this.btnDelete.BorderColor = System.Drawing.Color.Red;
			this.btnDelete.BorderRadius = ((uint)(0u));
			this.btnDelete.BorderSize = ((uint)(1u));
			this.btnDelete.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btnDelete.DoubleBuffered = true;
			this.btnDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.btnDelete.ImageColorMask = System.Drawing.Color.Empty;
			this.btnDelete.ImagePaddingBottom = 8;
			this.btnDelete.Location = new System.Drawing.Point(319, 6);
			this.btnDelete.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Padding = new System.Windows.Forms.Padding(1);
			this.btnDelete.Size = new System.Drawing.Size(80, 62);
			this.btnDelete.SkinProfile = ObbeDex.Controls.ABase.ButtonPlus.ButtonSkinProfileEnum.Flat;
			this.btnDelete.TabIndex = 13;
			this.btnDelete.Text = "Delete";
			this.btnDelete.MouseClick += new System.Windows.Forms.MouseEventHandler(this.btnDelete_MouseClick);
			this.btnDelete.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.btnDelete_MouseClick);
			// 
			// btnGood
			// 
			this.btnGood.BackColorMask = System.Drawing.Color.Empty;
			this.btnGood.BackColorMaskAngle = 70F;
			this.btnGood.BorderColor = System.Drawing.Color.Red;
			this.btnGood.BorderRadius = ((uint)(0u));
			this.btnGood.BorderSize = ((uint)(1u));
			this.btnGood.DoubleBuffered = true;
			this.btnGood.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.btnGood.ImageColorMask = System.Drawing.Color.Empty;
			this.btnGood.ImagePaddingBottom = 8;
			this.btnGood.Location = new System.Drawing.Point(82, 6);
			this.btnGood.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
			this.btnGood.Name = "btnGood";
			this.btnGood.Padding = new System.Windows.Forms.Padding(1);
			this.btnGood.Size = new System.Drawing.Size(73, 62);
			this.btnGood.SkinProfile = ObbeDex.Controls.ABase.ButtonPlus.ButtonSkinProfileEnum.Flat;
			this.btnGood.TabIndex = 12;
			this.btnGood.Text = "Good";
			this.btnGood.MouseClick += new System.Windows.Forms.MouseEventHandler(this.btnGood_MouseClick);
			this.btnGood.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.btnGood_MouseClick);
			// 
			// btnBad
			// 
			this.btnBad.BackColorMask = System.Drawing.Color.Empty;
			this.btnBad.BackColorMaskAngle = 70F;
			this.btnBad.BorderColor = System.Drawing.Color.Red;
			this.btnBad.BorderRadius = ((uint)(0u));
			this.btnBad.BorderSize = ((uint)(1u));
			this.btnBad.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btnBad.DoubleBuffered = true;
			this.btnBad.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.btnBad.ImageColorMask = System.Drawing.Color.Empty;
			this.btnBad.ImagePaddingBottom = 8;
			this.btnBad.Location = new System.Drawing.Point(240, 6);
			this.btnBad.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
			this.btnBad.Name = "btnBad";
			this.btnBad.Padding = new System.Windows.Forms.Padding(1);
			this.btnBad.Size = new System.Drawing.Size(73, 62);
			this.btnBad.SkinProfile = ObbeDex.Controls.ABase.ButtonPlus.ButtonSkinProfileEnum.Flat;
			this.btnBad.TabIndex = 13;
			this.btnBad.Text = "Bad";
			this.btnBad.MouseClick += new System.Windows.Forms.MouseEventHandler(this.btnBad_MouseClick);
			this.btnBad.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.btnBad_MouseClick);
			// 
			// labelPlus1
			// 
			this.labelPlus1.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.labelPlus1.AutoSize = true;
			this.labelPlus1.BackColor = System.Drawing.Color.Transparent;
			this.tableLayoutPanel1.SetColumnSpan(this.labelPlus1, 5);
			this.labelPlus1.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelPlus1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.labelPlus1.Location = new System.Drawing.Point(3, 87);
			this.labelPlus1.Name = "labelPlus1";
			this.labelPlus1.RotationAngle = 0D;
			this.labelPlus1.Size = new System.Drawing.Size(361, 32);
			this.labelPlus1.TabIndex = 14;
			this.labelPlus1.Text = "Marking an image with a quality qualifier will rename the image file.";
			// 
			// panelTitleContainer
			// 
			this.panelTitleContainer.BackColorMaskAngle = 70F;
			this.panelTitleContainer.BorderRadius = ((uint)(0u));
			this.panelTitleContainer.BorderSize = ((uint)(1u));
			this.panelTitleContainer.Controls.Add(this.lblTitle);
			this.panelTitleContainer.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelTitleContainer.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.panelTitleContainer.Image = ((System.Drawing.Image)(resources.GetObject("panelTitleContainer.Image")));
			this.panelTitleContainer.Location = new System.Drawing.Point(6, 6);
			this.panelTitleContainer.Name = "panelTitleContainer";
			this.panelTitleContainer.Padding = new System.Windows.Forms.Padding(6, 1, 6, 1);
			this.panelTitleContainer.Size = new System.Drawing.Size(399, 27);
			this.panelTitleContainer.SkinProfile = ObbeDex.Controls.ABase.PanelPlus.PanelSkinProfileEnum.HighlightMax;
			this.panelTitleContainer.TabIndex = 11;
			// 
			// ThumbnailContextMenu
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.panelTopContainer);
			this.Name = "ThumbnailContextMenu";
			this.Padding = new System.Windows.Forms.Padding(0);
			this.Size = new System.Drawing.Size(411, 177);
			this.panelTopContainer.ResumeLayout(false);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.panelTitleContainer.ResumeLayout(false);
			this.ResumeLayout(false);

        }

        public string FileName { get; set; }

        private ThumbnailControl ParentControl { get; set; }

        /// <summary>
        /// Chains with a null parent, so every null guard below returns early and no file is read.
        /// </summary>
        private ThumbnailContextMenu() : this(null)
		{
		}

        public ThumbnailContextMenu(ThumbnailControl parentcontrol)
        {
            // Controls must exist before InitializeText sets their text and before InitializeMark
            // sets Mark, whose setter touches every button.
            InitializeComponent();
            InitializeText();
            ParentControl = parentcontrol;
            // The bus is shared by all menus and holds a reference to this handler until Dispose
            // removes it.
            MessageBus<ThumbnailMarkChangedArgs>.Instance.MessageRecieved += ThumbnailMarkChangedOnMessageRecieved;
            InitializeMark();
        }

        /// <summary>
        /// Derives the starting mark from the file's current name prefix.
        /// </summary>
        private void InitializeMark()
        {
            if (ParentControl == null)
            {
                return;
            }
            if (string.IsNullOrWhiteSpace(ParentControl.Fullpath))
            {
                return;
            }
            if (!File.Exists(ParentControl.Fullpath))
            {
                return;
            }
            var file = new FileInfo(ParentControl.Fullpath);
            // Stays UNMARK when no prefix matches. The checks are case-sensitive and a later match
            // overrides an earlier one, so "MAYBE_IMG_1.jpg" gives MAYBE.
            var mark = ThumbnailMarkChangedArgs.MarkEnum.UNMARK;
            if (file.Name.StartsWith(ThumbnailMarkChangedArgs.MarkEnum.GOOD + "_"))
            {
                mark = ThumbnailMarkChangedArgs.MarkEnum.GOOD;
            }

            if (file.Name.StartsWith(ThumbnailMarkChangedArgs.MarkEnum.MAYBE + "_"))
            {
                mark = ThumbnailMarkChangedArgs.MarkEnum.MAYBE;
            }

            if (file.Name.StartsWith(ThumbnailMarkChangedArgs.MarkEnum.BAD + "_"))
            {
                mark = ThumbnailMarkChangedArgs.MarkEnum.BAD;
            }

            if (file.Name.StartsWith(ThumbnailMarkChangedArgs.MarkEnum.DELETE + "_"))
            {
                mark = ThumbnailMarkChangedArgs.MarkEnum.DELETE;
            }
            this.Mark = mark;
        }

        protected override void Dispose(bool disposing)
        {
            MessageBus<ThumbnailMarkChangedArgs>.Instance.MessageRecieved -= ThumbnailMarkChangedOnMessageRecieved;
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #endregion
        
        #region 初始化

        /// <summary>
        /// Replaces the designer text. Button captions are the enum names, the same words used as
        /// file prefixes.
        /// </summary>
        private void InitializeText()
        {
            lblTitle.Text = SystemText.Title_MarkUnmarkImage;
            labelPlus1.Text = SystemText.Message_MarkUnmarkImage;

            btnUnmark.Text = ThumbnailMarkChangedArgs.MarkEnum.UNMARK.ToString();
            btnGood.Text = ThumbnailMarkChangedArgs.MarkEnum.GOOD.ToString();
            btnMaybe.Text = ThumbnailMarkChangedArgs.MarkEnum.MAYBE.ToString();
            btnBad.Text = ThumbnailMarkChangedArgs.MarkEnum.BAD.ToString();
            btnDelete.Text =ThumbnailMarkChangedArgs.MarkEnum.DELETE.ToString();
        }

        #endregion

        #region 绘画

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
        }

        /// <summary>
        /// Setting the mark checks exactly one button, the one for the new value.
        /// </summary>
        private ThumbnailMarkChangedArgs.MarkEnum Mark
        {
            get { return _mark; }
            set
            {
                _mark = value;

                btnUnmark.IsChecked = Mark == ThumbnailMarkChangedArgs.MarkEnum.UNMARK;
                btnGood.IsChecked = Mark == ThumbnailMarkChangedArgs.MarkEnum.GOOD;
                btnMaybe.IsChecked = Mark == ThumbnailMarkChangedArgs.MarkEnum.MAYBE;
                btnBad.IsChecked = Mark == ThumbnailMarkChangedArgs.MarkEnum.BAD;
                btnDelete.IsChecked = Mark == ThumbnailMarkChangedArgs.MarkEnum.DELETE;
            }
        }

        private ThumbnailMarkChangedArgs.MarkEnum _mark;

        #endregion

        #region Message

        private void ThumbnailMarkChangedOnMessageRecieved(object sender, MessageBusEventArgs<ThumbnailMarkChangedArgs> messageBusEventArgs)
        {
            // Messages arrive for every thumbnail, so only those whose Thumbnail is this menu's
            // own parent, by reference, change the mark.
            ControlHelper.DoWithDrawingSuspended(this, () =>
            {
                if (ParentControl == null)
                {
                    return;
                }
                if (messageBusEventArgs.Message.Thumbnail == null)
                {
                    return;
                }
                if (!ReferenceEquals(messageBusEventArgs.Message.Thumbnail, ParentControl))
                {
                    return;
                }
                this.Mark = messageBusEventArgs.Message.Mark;
                return;
            });
        }

        #endregion

        #region Method

        /// <summary>
        /// Renames the image and every file in its folder whose name starts with the image's name
        /// without its extension, unless the next character is a digit.
        /// </summary>
        private void MarkFile(ThumbnailMarkChangedArgs.MarkEnum marker)
        {
            if (ParentControl == null || string.IsNullOrWhiteSpace(ParentControl.Fullpath) )
            {
                return;
            }
            if (!File.Exists(ParentControl.Fullpath))
            {
                return;
            }
            var file = new FileInfo(ParentControl.Fullpath);
            // UNMARK maps to an empty prefix, so existing prefixes are stripped and nothing is
            // added.
            var mark = marker == ThumbnailMarkChangedArgs.MarkEnum.UNMARK ? "" : marker + @"_";

            // For "IMG_1.jpg" the mask is "IMG_1*", which also matches "IMG_1.xmp" or
            // "IMG_1_edit.jpg".
            var mask = file.Name.Replace(file.Extension, @"*");

            var files = Directory.GetFiles(file.DirectoryName, mask);
            var baseName = Path.GetFileNameWithoutExtension(file.Name);

            foreach (var f in files)
            {
                // "IMG_10.jpg" also matches "IMG_1*" but belongs to another image.
                var name = Path.GetFileName(f);
                if (name.Length > baseName.Length && char.IsDigit(name[baseName.Length]))
                {
                    continue;
                }
                // Exact, case-sensitive comparison of full paths picks out the image itself among
                // its siblings.
                var isCurrentFile = f.Equals(file.FullName);
                var newFullPath = AddMarkerToFileName(f, mark);
                var targetFullPath = FileHelper.TryRename(f, newFullPath);
                if (isCurrentFile)
                {
                    file = new FileInfo(targetFullPath);
                }
                // One message per renamed file. Each carries the image's path as known at that
                // point, so messages sent before the image itself is renamed carry its old path.
                MessageBus<ThumbnailMarkChangedArgs>.Instance.SendMessage(this, new ThumbnailMarkChangedArgs(ParentControl, marker, file.FullName));
            }
            return;


        }

        /// <summary>
        /// Returns only the new file name, without a directory. Every known prefix is replaced by
        /// the new one wherever it occurs in the name, not only at the start. Example with "GOOD_":
        /// "BAD_IMG_1.jpg" becomes "GOOD_IMG_1.jpg" and is not prefixed again, while "IMG_1.jpg"
        /// becomes "GOOD_IMG_1.jpg". With "", "BAD_IMG_1.jpg" becomes "IMG_1.jpg". An empty marker
        /// always passes the StartsWith test, so nothing is prepended.
        /// </summary>
        private string AddMarkerToFileName(string original, string marker)
        {
            var fileName = new FileInfo(original).Name;

            fileName = fileName.Replace(ThumbnailMarkChangedArgs.MarkEnum.GOOD + @"_", marker);
            fileName = fileName.Replace(ThumbnailMarkChangedArgs.MarkEnum.MAYBE + @"_", marker);
            fileName = fileName.Replace(ThumbnailMarkChangedArgs.MarkEnum.BAD + @"_", marker);
            fileName = fileName.Replace(ThumbnailMarkChangedArgs.MarkEnum.DELETE + @"_", marker);
            if (!fileName.StartsWith(marker, StringComparison.InvariantCultureIgnoreCase) && !marker.Equals(ThumbnailMarkChangedArgs.MarkEnum.UNMARK))
            {
                fileName = marker + fileName;
            }
            return fileName;
        }

        #endregion

        #region Event

        private void btnUnmark_MouseClick(object sender, MouseEventArgs e)
        {
            // Renaming and closing run through ControlHelper.DoInWindowsTimer rather than directly
            // in the mouse handler. The other four buttons follow the same pattern.
            ControlHelper.DoInWindowsTimer(this, () =>
            {
                MarkFile(ThumbnailMarkChangedArgs.MarkEnum.UNMARK);
                this.Close();
            }, 1u);
        }

        private void btnGood_MouseClick(object sender, MouseEventArgs e)
        {
            ControlHelper.DoInWindowsTimer(this, () =>
            {
                MarkFile(ThumbnailMarkChangedArgs.MarkEnum.GOOD);
                this.Close();
            }, 1u);
        }

        private void btnMaybe_MouseClick(object sender, MouseEventArgs e)
        {
            ControlHelper.DoInWindowsTimer(this, () =>
            {
                MarkFile(ThumbnailMarkChangedArgs.MarkEnum.MAYBE);
                this.Close();
            }, 1u);
        }

        private void btnBad_MouseClick(object sender, MouseEventArgs e)
        {
            ControlHelper.DoInWindowsTimer(this, () =>
            {
                MarkFile(ThumbnailMarkChangedArgs.MarkEnum.BAD);
                this.Close();
            }, 1u);
        }

        private void btnDelete_MouseClick(object sender, MouseEventArgs e)
        {
            ControlHelper.DoInWindowsTimer(this, () =>
            {
                MarkFile(ThumbnailMarkChangedArgs.MarkEnum.DELETE);
                this.Close();
            }, 1u);
        }
	    #endregion

    }
}
