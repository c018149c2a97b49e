/*
 * One thumbnail of ThumbnailStripControl: the small image, its caption ("N @ hh:mm:ss") along the
 * bottom and, when the image file carries a mark prefix (GOOD_, MAYBE_, BAD_, DELETE_), that mark
 * in the top corner. A left click announces the image with ThumbnailClickedArgs; a right click
 * opens ThumbnailContextMenu below the pointer to mark it. Marking renames the file, and the
 * ThumbnailMarkChangedArgs messages about this thumbnail carry the new path, which Fullpath then
 * follows.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using ObbeDex.Basics.MessageBus;
using ObbeDex.Common.MessageBusArgs;
using ObbeDex.Common.Skins;

namespace ObbeDex.Controls.Thumbnail
{
	public class ThumbnailControl : UserControl
	{
		Bitmap _image;
		string _caption = string.Empty;
		ToolStripDropDown _popup;

		public ThumbnailControl()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
			Margin = new Padding(0, 0, 2, 0);
			Cursor = Cursors.Hand;
			MessageBus<ThumbnailMarkChangedArgs>.Instance.MessageRecieved += ThumbnailMarkChangedOnMessageRecieved;
		}

		/// <summary>
		/// Path of the image file the thumbnail shows.
		/// </summary>
		public string Fullpath { get; private set; }

		public void SetThumbnail(Bitmap image, string fullpath, string caption, int height)
		{
			var old = _image;
			_image = image;
			if (old != null && !ReferenceEquals(old, image)) old.Dispose();

			Fullpath = fullpath;
			_caption = caption ?? string.Empty;
			Size = new Size(image == null ? height : image.Width, height);
			Invalidate();
		}

		/// <summary>
		/// The mark prefix of the file name, or empty when it has none.
		/// </summary>
		string Mark
		{
			get
			{
				if (string.IsNullOrWhiteSpace(Fullpath)) return string.Empty;
				var name = Path.GetFileName(Fullpath);
				foreach (ThumbnailMarkChangedArgs.MarkEnum mark in Enum.GetValues(typeof(ThumbnailMarkChangedArgs.MarkEnum)))
				{
					if (name.StartsWith(mark + "_")) return mark.ToString();
				}
				return string.Empty;
			}
		}

		void ThumbnailMarkChangedOnMessageRecieved(object sender, MessageBusEventArgs<ThumbnailMarkChangedArgs> messageBusEventArgs)
		{
			if (!ReferenceEquals(messageBusEventArgs.Message.Thumbnail, this)) return;
			ControlHelper.DoInUiThread(this, () =>
			{
				if (!string.IsNullOrEmpty(messageBusEventArgs.Message.Fullpath)) Fullpath = messageBusEventArgs.Message.Fullpath;
				Invalidate();
			});
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if (e.Button == MouseButtons.Left)
			{
				MessageBus<ThumbnailClickedArgs>.Instance.SendMessage(this, new ThumbnailClickedArgs(_caption, Fullpath));
			}
			if (e.Button == MouseButtons.Right)
			{
				ShowContextMenu(e.Location);
			}
		}

		/// <summary>
		/// The menu lives in a drop-down that closes on Escape (the menu's Close) or a click
		/// elsewhere; closing disposes it, which takes it off the message bus.
		/// </summary>
		void ShowContextMenu(Point location)
		{
			if (_popup != null) _popup.Close();
			var menu = new ThumbnailContextMenu(this);
			var popup = new ToolStripDropDown { Padding = Padding.Empty, AutoClose = true };
			popup.Items.Add(new ToolStripControlHost(menu) { Margin = Padding.Empty, Padding = Padding.Empty, AutoSize = false, Size = menu.Size });
			popup.Closed += (sender, e) =>
			{
				if (ReferenceEquals(_popup, popup)) _popup = null;
				BeginInvoke((Action)popup.Dispose);
			};
			_popup = popup;
			popup.Show(this, location);
			menu.Focus();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			var skin = SkinContext.CurrentSkin.Canvas;
			e.Graphics.Clear(skin.BackColor);
			if (_image != null) e.Graphics.DrawImage(_image, 0, 0, _image.Width, _image.Height);

			using (var font = new Font("Arial", 7F))
			using (var back = new SolidBrush(Color.FromArgb(160, Color.Black)))
			using (var fore = new SolidBrush(skin.ForeColor))
			{
				var captionHeight = font.Height + 2;
				e.Graphics.FillRectangle(back, 0, Height - captionHeight, Width, captionHeight);
				e.Graphics.DrawString(_caption, font, fore, 2, Height - captionHeight + 1);

				var mark = Mark;
				if (mark.Length > 0)
				{
					var size = e.Graphics.MeasureString(mark, font);
					e.Graphics.FillRectangle(back, 0, 0, size.Width + 4, captionHeight);
					e.Graphics.DrawString(mark, font, fore, 2, 1);
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			MessageBus<ThumbnailMarkChangedArgs>.Instance.MessageRecieved -= ThumbnailMarkChangedOnMessageRecieved;
			if (disposing)
			{
				if (_popup != null) _popup.Dispose();
				if (_image != null) _image.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
