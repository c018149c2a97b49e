/*
 * Gathers Windows Forms helpers, mostly extension methods on Control, whose only shared state is
 * the two user32 imports. Work reaches the screen thread in two ways: synchronously through
 * DoInUiThread, or on a later tick through a one-shot Windows Forms timer. DoInBackgroundThread
 * instead starts a new thread. Each path catches and logs exceptions instead of letting them
 * escape. DoWithDrawingSuspended runs on DoInUiThread and pairs the two WM_SETREDRAW calls so
 * redrawing is switched back on even when the action throws.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using ObbeDex.Basics.Diagnostics;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Threading;

namespace ObbeDex.Controls
{
	public static class ControlHelper
	{
		public enum DirectionEnum
		{
			Horizontal,
			Vertical
		}

		[DllImport("USER32.DLL", EntryPoint = "SetForegroundWindow")]
		public static extern bool SetForegroundWindow(IntPtr hWnd);

		[DllImport("user32.dll", EntryPoint = "SendMessageA", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
		private static extern int SendMessage(IntPtr hWnd, int wMsg, int wParam, int lParam);
		/// <summary>
		/// Sent with wParam 0 to stop a window repainting and with wParam 1 to let it repaint
		/// again.
		/// </summary>
		private const int WM_SETREDRAW = 11;

		/// <summary>
		/// The user32 calls exist only on Windows; Mono elsewhere has no SetForegroundWindow and
		/// answers SendMessage with a no-op that prints each call to standard output.
		/// </summary>
		private static bool IsWindows
		{
			get { return Environment.OSVersion.Platform == PlatformID.Win32NT; }
		}

		#region public static void BringToFront(Form form)

		public static void BringToFront(Form form)
		{
			try
			{
				// Reading form.Handle creates the window handle if it does not exist yet; any
				// failure here is logged, not thrown. Off Windows there is no user32 to call.
				if (IsWindows) SetForegroundWindow(form.Handle);
				form.ShowInTaskbar = true;
				form.BringToFront();
			}
			catch (Exception ex)
			{
				Logger.LogError(ex);
			}
		}

		#endregion    

		#region Collections

		/// <summary>
		/// Walks the tree depth first, so deeper descendants come before the direct children. The
		/// filter is an exact type match, so subclasses of type are not returned.
		/// </summary>
		public static IEnumerable<Control> GetAllChildControls(this Control control, Type type)
		{
			var controls = control.Controls.Cast<Control>();
			return controls.SelectMany(ctrl => ctrl.GetAllChildControls(type))
									.Concat(controls)
									.Where(c => c.GetType() == type);
		}
		#endregion    

		#region Timers

		/// <summary>
		/// Runs action once on the thread that owns the message loop, after roughly the given
		/// delay. The timer rejects an interval of 0, and values above int.MaxValue turn negative
		/// in the cast.
		/// </summary>
		public static void DoInWindowsTimer(this Control sender, Action action, UInt32 milliseconds = 1)
		{
			if (sender.Disposing) return;
			if (sender.IsDisposed) return;
			var t = new System.Windows.Forms.Timer { Interval = (int)milliseconds };
			t.Tick += delegate
				{
					// Stopping before the action makes the timer one-shot, even if the action runs
					// longer than the interval.
					t.Stop();
					try
					{
						action();
					}
					catch (Exception ex)
					{
						Logger.LogError("DoInWindowsTimer FAILED!");
						Logger.LogError(action.ToString());
						Logger.LogError(ex);
					}
				};
			t.Start();
		}
		#endregion

		#region Thread stuff

		public static void DoInBackgroundThread(this Control sender, Action action)
		{
			// Each call starts its own thread. An exception escaping a thread would end the
			// process, so it is logged here.
			new Thread(() =>
			{
				try
				{
					action();
				}

				catch (Exception ex)
				{
					Logger.LogError(ex);
				}
			}).Start();

		}

		public static void DoInUiThread(this Control sender, Action action)
		{
			try
			{
				if (sender.Disposing) return;
				if (sender.IsDisposed) return;
				// Invoke blocks the calling thread until the action has finished on the screen
				// thread.
				if (sender.InvokeRequired)
					sender.Invoke(action);
				else
					action();
			}
			catch (ObjectDisposedException)
			{
				Logger.LogInfo("InvokeRequired FAILED!, ObjectDisposedException");
			}
			catch (Exception ex)
			{
				Logger.LogError("InvokeRequired FAILED!");
				Logger.LogError(action.ToString());
				Logger.LogError(ex);
			}
		}

		#endregion    

		#region Redraw related methods

		public static void DoWithDrawingSuspended(this Control target, Action action)
		{
			DoInUiThread(target, () =>
							   {
								   try
								   {
									   target.SuspendDrawing();
									   action();
								   }
								   finally
								   {
									   // Placed in finally so redrawing resumes even if the action
									   // throws; the exception is then logged by DoInUiThread.
									   target.ResumeDrawing();
								   }
							   });
		}

		public static void SuspendDrawing(this Control target)
		{
			if (IsWindows) SendMessage(target.Handle, WM_SETREDRAW, 0, 0);
		}

		public static void ResumeDrawing(this Control target)
		{
			ResumeDrawing(target, true);
		}

		public static void ResumeDrawing(this Control target, bool redraw)
		{
			if (IsWindows) SendMessage(target.Handle, WM_SETREDRAW, 1, 0);
			if (redraw)
			{
				// Refresh repaints immediately, so changes made while drawing was suspended become
				// visible.
				target.Refresh();
			}
		}
		#endregion//Redraw related methods

		#region Location methods

		public static Point GetLocationRelativeToForm(this Control c, Point offset)
		{
			// Location is in the parent's client coordinates, so the parent converts it to screen
			// coordinates. For example, passing (0, c.Height) gives the screen point just below
			// the control. A control without a parent fails here.
			var location = new Point(c.Location.X + offset.X, c.Location.Y + offset.Y);
			Point p = c.Parent.PointToScreen(location);
			return p;
		}
		#endregion

		#region PRIVATE STATIC METHODS

		internal static void OnControlAddedSetBackColorTransparent(Control control)
		{
			if (control == null)
				return;

			//Now if it is a container, make sure its background color is transparent so we can see the underlying background color.
			bool isContainer = false;
			// Compares exact types, so classes derived from these containers keep their back
			// color.
			isContainer |= control.GetType() == typeof(Panel);
			isContainer |= control.GetType() == typeof(GroupBox);
			isContainer |= control.GetType() == typeof(SplitContainer);
			isContainer |= control.GetType() == typeof(TableLayoutPanel);
			isContainer |= control.GetType() == typeof(FlowLayoutPanel);
			isContainer |= control.GetType() == typeof(TableLayoutPanel);
			isContainer |= control.GetType() == typeof(FlowLayoutPanel);

			if (isContainer)
				control.BackColor = Color.Transparent;
		}

		internal static Rectangle RemoveBorderSize(Rectangle rectangle, int bordersize)
		{
			if (bordersize <= 0) return rectangle;
			rectangle.Offset(bordersize / 2, bordersize / 2);
			rectangle.Width = rectangle.Width - bordersize;
			rectangle.Height = rectangle.Height - bordersize;
			return rectangle;
		}

		internal static float ParseColor(byte clr)
		{
			// Maps a 0 to 255 channel to 0 to 1; for example 51 gives 0.2 and 255 gives 1.0.
			return ((int)clr == 0) ? 0.0f : clr / 255f;
		}

		/// <summary>
		/// Ties the two switches together: the first sets the vertical LineAlignment, the second
		/// the horizontal Alignment. For example, BottomCenter gives LineAlignment Far and
		/// Alignment Center. The caller owns the returned StringFormat.
		/// </summary>
		internal static StringFormat StringFormatAlignment(ContentAlignment textalign)
		{
			var strformat = new StringFormat();
			switch (textalign)
			{
				case ContentAlignment.TopLeft:
				case ContentAlignment.TopCenter:
				case ContentAlignment.TopRight:
					strformat.LineAlignment = StringAlignment.Near;
					break;
				case ContentAlignment.MiddleLeft:
				case ContentAlignment.MiddleCenter:
				case ContentAlignment.MiddleRight:
					strformat.LineAlignment = StringAlignment.Center;
					break;
				case ContentAlignment.BottomLeft:
				case ContentAlignment.BottomCenter:
				case ContentAlignment.BottomRight:
					strformat.LineAlignment = StringAlignment.Far;
					break;
			}

			switch (textalign)
			{
				case ContentAlignment.TopLeft:
				case ContentAlignment.MiddleLeft:
				case ContentAlignment.BottomLeft:
					strformat.Alignment = StringAlignment.Near;
					break;
				case ContentAlignment.TopCenter:
				case ContentAlignment.MiddleCenter:
				case ContentAlignment.BottomCenter:
					strformat.Alignment = StringAlignment.Center;
					break;
				case ContentAlignment.TopRight:
				case ContentAlignment.MiddleRight:
				case ContentAlignment.BottomRight:
					strformat.Alignment = StringAlignment.Far;
					break;
			}
			return strformat;
		}

		/// <summary>
		/// Traces the outline clockwise with r1 top-left, r2 top-right, r3 bottom-right and r4
		/// bottom-left. Each corner is a Bezier whose control point is the square corner. For r at
		/// (0,0,100,50) with r1 10, it starts at (0,10), curves to (10,0), and the final line
		/// returns to (0,10).
		/// </summary>
		internal static GraphicsPath RoundRect(RectangleF r, float r1, float r2, float r3, float r4)
		{
			float x = r.X;
			float y = r.Y;
			float width = r.Width;
			float height = r.Height;
			var gp = new GraphicsPath();
			gp.AddBezier(x, y + r1, x, y, x + r1, y, x + r1, y);
			gp.AddLine(x + r1, y, x + width - r2, y);
			gp.AddBezier(x + width - r2, y, x + width, y, x + width, y + r2, x + width, y + r2);
			gp.AddLine(x + width, y + r2, x + width, y + height - r3);
			gp.AddBezier(x + width, y + height - r3, x + width, y + height, x + width - r3, y + height, x + width - r3, y + height);
			gp.AddLine(x + width - r3, y + height, x + r4, y + height);
			gp.AddBezier(x + r4, y + height, x, y + height, x, y + height - r4, x, y + height - r4);
			gp.AddLine(x, y + height - r4, x, y + r1);
			return gp;
		}

		#endregion//PRIVATE STATIC METHODS

		#region Resolution

		public static Size ScreenResolution(this Control control)
		{
			// Ignores the control and returns the full bounds of the primary screen, including the
			// taskbar area.
			var screenresolution = Screen.PrimaryScreen.Bounds.Size;
			return screenresolution;
		}

		public static int TranslateToScreenResolution(this Control control, int pixels, DirectionEnum direction)
		{
			using (Graphics graphics = control.CreateGraphics())
			{
				// Treats 96 DPI as scale 1. At 144 DPI the factor is 1.5, so 20 pixels become 30; the
				// cast truncates fractions toward zero.
				float factor = (direction.Equals(DirectionEnum.Horizontal))
					? graphics.DpiX / 96.0f
					: graphics.DpiY / 96.0f;

				return (int)(pixels * factor);
			}
		}

		#endregion

	}
}
