/*
 * Shows each added image as a numbered, time-stamped thumbnail in a non-wrapping flow panel, and
 * scrolls the strip by shifting that panel left by the scrollbar value. Every add recomputes the
 * scrollbar range from the panel's new width and jumps to the newest entry when the user was at
 * either end.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using ObbeDex.Common.Helpers;
using ObbeDex.Controls.Thumbnail;
using ObbeDex.Basics.Diagnostics;



namespace ObbeDex.Controls.Thumbnail
{
	public partial class ThumbnailStripControl : UserControl
	{
		int Counter { get; set; }
		readonly object _thumbnaillocker = new object();

		public ThumbnailStripControl()
		{
			InitializeComponent();
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			if (this.DesignMode) { return; }
		}

		private void ScrollBarPlus1ValueChanged(object sender, EventArgs e)
		{
			ControlHelper.DoWithDrawingSuspended(this, () => {

				// A negative X slides the panel left, so Value is the hidden pixel width.
				this.flowLayoutPanel1.Location = new Point(-this.scrollBarPlus1.Value, 0);
			});
		}

		public void AddThumbail(Image image, string fullpath)
		{
			lock (_thumbnaillocker) {
				try {
					if (image == null) { return; }
					this.Counter += 1;

					ThumbnailControl thumbnail = null;
					// Past 101 controls, the first control is reused instead of allocating
					// another.
					if (this.flowLayoutPanel1.Controls.Count > 101) {
						thumbnail = this.flowLayoutPanel1.Controls[0] as ThumbnailControl;
					}
					if (thumbnail == null) { thumbnail = new ThumbnailControl(); } ;

					// Leaves room for the scrollbar plus 6 px; e.g. Height 97, bar 18 gives 73,
					// size 109x73 (3:2).
					float height = this.Height - this.scrollBarPlus1.Height - 6;
					Size iconSize = new Size((int)(height) * 3 / 2, (int)height);
					thumbnail.Visible = true;
					thumbnail.SetThumbnail(new Bitmap(image, iconSize),
						fullpath,
						this.Counter.ToString("0") + " @ " + FileHelper.TimeHMS(),
						(int)height);
					this.flowLayoutPanel1.Controls.Add(thumbnail);
					// Captured before Maximum changes, because a new Maximum alters what counts as
					// the end.
					bool IsAtMaximum = this.scrollBarPlus1.Value == this.scrollBarPlus1.Maximum;
					bool IsAtMinimum = this.scrollBarPlus1.Value == this.scrollBarPlus1.Minimum;
					this.scrollBarPlus1.Enabled = this.flowLayoutPanel1.Width > this.scrollBarPlus1.Width;
					// E.g. panel 600, bar 415 gives Maximum 186; never below 1.
					this.scrollBarPlus1.Maximum = Math.Max(1, this.flowLayoutPanel1.Width - this.scrollBarPlus1.Width + 1);
					if (this.scrollBarPlus1.Enabled) {
						if (IsAtMaximum || IsAtMinimum) {
							if (!this.scrollBarPlus1.Value.Equals(this.scrollBarPlus1.Maximum)) {
								this.scrollBarPlus1.Value = this.scrollBarPlus1.Maximum;
							}
						}
					}

					thumbnail.Invalidate();
					this.flowLayoutPanel1.Invalidate();
					this.scrollBarPlus1.Invalidate();
				}
				catch (Exception ex) {
					Logger.LogUI(ex.Message);
					Logger.LogError(ex);
				}
			}
		}


	}
}
