/*
 * Opens the settings dialog on its own STA thread through UiThread.Run. It changes the sound
 * setting through the dialog's private controls and a reflected Save click, then rereads the
 * settings file with SettingManager.Load to see what was stored. The licence passed in decides
 * whether saving is allowed; it is cleared in finally, and tests that may change the sound restore
 * or compare it afterwards.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ObbeDex.BackyardEOS.Settings;
using ObbeDex.Basics.Configurations;
using ObbeDex.Basics.DependencyInjection;
using ObbeDex.Common.Configurations;
using ObbeDex.Common.Security;
using ObbeDex.Controls.ABase;
using Xunit;

namespace ObbeDex.Tests.Program
{
	public class SettingsTests
	{
		private static void InSettingsDialog(LicenseInstance licence, Action<Setting> action)
		{
			UiThread.Run(() =>
			{
				try
				{
					// The context and registration must be in place before the Setting dialog is
					// constructed.
					BackyardContext.ApplicationName = BackyardContext.ImageFolderBase = BackyardEOS.Program.ApplicationName;
					Register.Execute();
					BackyardContext.LicenseInstance = licence;
					using (var setting = new Setting())
					{
						setting.Show();
						action(setting);
					}
				}
				finally
				{
					BackyardContext.LicenseInstance = null;
				}
			});
		}

		private static T Field<T>(Setting setting, string name)
		{
			return (T)typeof(Setting).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(setting);
		}

		/// <summary>Picks another sound in the dialog and clicks Save.</summary>
		private static string ChooseAnotherSoundAndSave(Setting setting)
		{
			// Takes the first item whose key differs from the current one, so saving always
			// changes the value. This needs at least two items, or First throws.
			var other = SystemSound.Items.First(item => item.Key != SystemSound.Value);
			// The combo box is set to the item's Value, while its Key is what the file should hold
			// afterwards.
			Field<ComboBoxEditPlus>(setting, "lstSounds").EditValue = other.Value;
			typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic)
			               .Invoke(Field<ButtonPlus>(setting, "btnSave"), new object[] { EventArgs.Empty });
			return other.Key;
		}

		[Fact]
		public void ASettingChangedInTheDialogAndSavedIsReadBackFromTheSettingsFile()
		{
			var before = SystemSound.Value;
			try
			{
				string chosen = null;
				InSettingsDialog(new LicenseInstance { Edition = "P" }, setting =>
				{
					chosen = ChooseAnotherSoundAndSave(setting);
					// A successful save is expected to close the dialog.
					Assert.True(setting.IsClosed);
				});

				// Rereading the file makes the check depend on what was written to disk, not on
				// the value held in memory.
				SettingManager.Load();
				Assert.Equal(chosen, SystemSound.Value);
			}
			finally
			{
				SystemSound.Value = before;
			}
		}

		[Fact]
		public void TheDemoLicenceRefusesToSave()
		{
			var before = SystemSound.Value;
			var refusals = 0;
			InSettingsDialog(new LicenseInstance { Edition = "P", IsDemo = true }, setting =>
			{
				// The refusal is a message box on this thread; close it as soon as it is open.
				var timer = new System.Windows.Forms.Timer { Interval = 200 };
				timer.Tick += (sender, e) =>
				{
					// !InvokeRequired limits the search to forms owned by this thread.
					foreach (var box in Application.OpenForms.Cast<Form>().Where(f => !f.InvokeRequired && f.GetType().Name.Contains("MessageBox")).ToList())
					{
						refusals++;
						box.Close();
					}
				};
				timer.Start();
				ChooseAnotherSoundAndSave(setting);
				timer.Stop();
			});

			SettingManager.Load();
			// Exactly one refusal, and the reloaded value is unchanged.
			Assert.Equal(1, refusals);
			Assert.Equal(before, SystemSound.Value);
		}
	}
}
