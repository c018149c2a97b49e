/*
 * Drives real WinForms controls on a UI thread and checks their visible results: the on-screen
 * log, the DSLR capture plan editor with its save-as and load dialogs, the bad-thumbnail rename,
 * the centre strip across two editions, and the StarHD layout. User actions are simulated by
 * invoking the controls' protected On* handlers through reflection, and asynchronous effects are
 * awaited by pumping the message loop. Licence and folder settings are set beforehand because the
 * controls read them while they are built.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ObbeDex.Basics.Configurations;
using ObbeDex.Basics.Diagnostics;
using ObbeDex.Basics.MessageBus;
using ObbeDex.Common;
using ObbeDex.Common.Configurations;
using ObbeDex.Common.MessageBusArgs;
using ObbeDex.Common.Security;
using ObbeDex.Controls.Capture;
using ObbeDex.Controls.Centers;
using ObbeDex.Controls.Imaging;
using ObbeDex.Controls.IO;
using ObbeDex.Controls.Logging;
using ObbeDex.Controls.Thumbnail;
using Xunit;

namespace ObbeDex.Tests.Controls
{
	public class CaptureControlsTests
	{
		/// <summary>Pumps the message loop until the condition holds or 5 s have passed.</summary>
		private static void PumpUntil(Func<bool> condition)
		{
			var watch = Stopwatch.StartNew();
			// Both the condition and the timeout are checked before each pump; after 5 s the
			// caller's assertion reports the failure.
			while (!condition() && watch.ElapsedMilliseconds < 5000)
			{
				Application.DoEvents();
				Thread.Sleep(10);
			}
		}

		private static void Invoke(Control control, string method, EventArgs args)
		{
			// Finds the non-public handler that takes exactly the argument type passed and calls
			// it, so a click is simulated without real input.
			control.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { args.GetType() }, null)
			       .Invoke(control, new object[] { args });
		}

		private static T Find<T>(Control parent, string name) where T : Control
		{
			// Searches all nested controls; Single throws when the name is missing or duplicated.
			return (T)parent.Controls.Find(name, true).Single();
		}

		[Fact]
		public void TheOnScreenLogShowsALineLoggedFromAnotherThread()
		{
			UiThread.Run(() =>
			{
				using (var form = new Form())
				{
					var log = new LogUiControl { Dock = DockStyle.Fill };
					form.Controls.Add(log);
					form.Show();
					var list = log.Controls.OfType<ListBox>().Single();

					var worker = new Thread(() => Logger.LogUI("plan started on worker"));
					worker.Start();
					// The line is logged from another thread and reaches the list through the UI
					// message loop, hence the pumping below.
					worker.Join();
					PumpUntil(() => list.Items.Count > 0);

					// Only the end is compared, so extra text before the message does not fail the
					// test.
					Assert.EndsWith("plan started on worker", (string)list.Items[list.Items.Count - 1]);
				}
			});
		}

		[Fact]
		public void APlanBuiltInTheEditorIsSavedThroughSaveAsAndLoadedBack()
		{
			// A fresh folder per run keeps earlier plan files out of the load list.
			var folder = Path.Combine(Path.GetTempPath(), "obbedex-plans-" + Guid.NewGuid().ToString("N"));
			SettingManager.SetKeyValue("Capture.ImagePlanFolder", folder);
			BackyardContext.ImageFolderBase = "ObbeDex";
			// The editor reads the licence while it is built, so the edition must be set first.
			BackyardContext.LicenseInstance = new LicenseInstance { Edition = "P" };
			UiThread.Run(() =>
			{
				using (var form = new Form { Size = new Size(720, 320) })
				{
					var editor = new PlanItemDslrCapture { Dock = DockStyle.Fill };
					form.Controls.Add(editor);
					form.Show();
					Application.DoEvents();

					// The camera announces what it offers; the user fills two rows and the target.
					MessageBus<CameraPropertyChangedArgs>.Instance.SendMessage(this, new CameraPropertyChangedArgs(CameraPropertyEnum.Tv, "BULB", new List<string> { "BULB", "30\"", "1/100" }));
					MessageBus<CameraPropertyChangedArgs>.Instance.SendMessage(this, new CameraPropertyChangedArgs(CameraPropertyEnum.Iso, "800", new List<string> { "800", "1600" }));
					var row1 = Find<PlanItemDslr>(editor, "planItemDslr1");
					var row2 = Find<PlanItemDslr>(editor, "planItemDslr2");
					row1.PlanExposures = 5; row1.PlanTv = "BULB"; row1.PlanDuration = 120; row1.PlanIso = "800";
					row2.PlanExposures = 3; row2.PlanTv = "1/100"; row2.PlanIso = "1600"; row2.PlanPause = 2;
					Find<Control>(editor, "txtTargetName").Text = "M31";

					Func<string> plan = () => string.Join(";", editor.ImageSessionItems.Select(i =>
						string.Format("{0} {1}x{2} {3}s {4} {5}", i.Plan.FrameType, i.Exposures, i.Shutter, i.BulbDuration, i.Iso, i.Pause)));
					// Each item reads as frame type, exposures x shutter, bulb duration, ISO and
					// pause; the 1/100 row reports a duration of 1 s.
					const string entered = "Lights 5xBULB 120s 800 0;Lights 3x1/100 1s 1600 2";
					Assert.Equal(entered, plan());

					// Save as: the dialog proposes LIGHT-M31; the user accepts it.
					var timer = new System.Windows.Forms.Timer { Interval = 50 };
					timer.Tick += (s, e) =>
					{
						var dialog = Application.OpenForms.OfType<SaveAs>().FirstOrDefault();
						if (dialog == null) return;
						timer.Stop();
						Invoke(Find<Control>(dialog, "btnSave"), "OnClick", EventArgs.Empty);
					};
					timer.Start();
					Invoke(Find<Control>(editor, "lblSaveAs"), "OnClick", EventArgs.Empty);
					Assert.True(File.Exists(Path.Combine(folder, "LIGHT-M31.txt")));

					// Reset, then pick the plan in the load list.
					Invoke(Find<Control>(editor, "lblClear"), "OnClick", EventArgs.Empty);
					Assert.Equal("", plan());
					Invoke(Find<Control>(editor, "lblLoad"), "OnClick", EventArgs.Empty);
					// The load list must hold exactly one file, the plan just saved.
					var item = editor.Controls.Find("fileNameEx1", true).Single().Controls[0].Controls.OfType<FileItem>().Single();
					Invoke(item, "OnClick", EventArgs.Empty);

					Assert.Equal(entered, plan());
					Assert.Equal("M31", Find<Control>(editor, "txtTargetName").Text);

					// A BIAS plan is proposed under its whole frame type.
					Find<Control>(editor, "lstFrameType").Text = "BIAS";
					// The timer stopped itself after the first dialog, so it is restarted for the
					// second save-as.
					timer.Start();
					Invoke(Find<Control>(editor, "lblSaveAs"), "OnClick", EventArgs.Empty);
					Assert.True(File.Exists(Path.Combine(folder, "BIAS-M31.txt")));
				}
			});
		}

		[Fact]
		public void AThumbnailMarkedBadRenamesItsImageAndSiblingsWithTheBadPrefix()
		{
			var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "obbedex-thumbs-" + Guid.NewGuid().ToString("N"))).FullName;
			var image = Path.Combine(folder, "IMG_0001.JPG");
			File.WriteAllText(image, "jpg");
			File.WriteAllText(Path.Combine(folder, "IMG_0001.CR2"), "raw");
			// IMG_00010 shares the prefix IMG_0001 but is a different image, so it must keep its
			// name.
			File.WriteAllText(Path.Combine(folder, "IMG_00010.JPG"), "another image");
			UiThread.Run(() =>
			{
				using (var form = new Form())
				{
					var thumbnail = new ThumbnailControl();
					thumbnail.SetThumbnail(new Bitmap(30, 20), image, "1 @ 22:00:00", 20);
					var menu = new ThumbnailContextMenu(thumbnail);
					form.Controls.Add(thumbnail);
					form.Controls.Add(menu);
					form.Show();

					// Marking bad runs asynchronously, so the test pumps until the original image
					// has gone.
					Invoke(Find<Control>(menu, "btnBad"), "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
					PumpUntil(() => !File.Exists(image));

					Assert.Equal(new[] { "BAD_IMG_0001.CR2", "BAD_IMG_0001.JPG", "IMG_00010.JPG" }, Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(n => n));
					// The thumbnail follows its image to the new name.
					Assert.Equal(Path.Combine(folder, "BAD_IMG_0001.JPG"), thumbnail.Fullpath);
				}
			});
		}

		[Fact]
		public void TheCentreChosenByItsIconStaysAfterARepaintAndClassicShowsTheCameraAlone()
		{
			var shown = new List<string>();
			UiThread.Run(() =>
			{
				foreach (var edition in new[] { "Ca", "C" })
				{
					// The strip reads the licence when it is built, so each pass sets the edition
					// before creating the form.
					BackyardContext.LicenseInstance = new LicenseInstance { Edition = edition };
					using (var form = new Form { ClientSize = new Size(472, 139) })
					{
						var strip = new CenterStripControl { MinimumSizePerCenter = 205, Dock = DockStyle.Fill };
						form.Controls.Add(strip);
						form.Show();
						strip.ResetSize();
						Invoke(Find<Control>(strip, "iconTelescopeSelector"), "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
						PumpUntil(() => Find<Control>(strip, "panelTelescopeCenter").Visible);
						// A repaint after the choice must leave the chosen centre visible.
						strip.Refresh();
						Application.DoEvents();
						shown.Add(string.Join(" ", new[] { "panelCameraCenter", "panelFocuserCenter", "panelTelescopeCenter", "panelSelectorContainer" }
							.Where(name => Find<Control>(strip, name).Visible)));
					}
				}
			});
			// Reset after the UI run so later tests do not inherit the last edition.
			BackyardContext.LicenseInstance = null;

			// The first edition shows camera and telescope beside the selector; the C edition
			// shows only the camera centre.
			Assert.Equal(new[] { "panelCameraCenter panelTelescopeCenter panelSelectorContainer", "panelCameraCenter" }, shown);
		}

		[Fact]
		public void TheStarHdCheckBoxesAreLaidOutWideEnoughToClick()
		{
			UiThread.Run(() =>
			{
				using (var form = new Form { ClientSize = new Size(650, 39) })
				{
					var starHd = new StarHdControl { Dock = DockStyle.Fill };
					form.Controls.Add(starHd);
					form.Show();
					Application.DoEvents();

					// Each of the four check boxes must be at least 20 pixels wide after layout.
					Assert.All(new[] { "edge1", "edge2", "logarihtm", "invert" }, name => Assert.True(Find<Control>(starHd, name).Width >= 20, name));
				}
			});
		}
	}
}
