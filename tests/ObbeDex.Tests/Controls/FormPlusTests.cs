using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ObbeDex.Controls.ABase;
using ObbeDex.Controls.ABase.Forms;
using Xunit;

namespace ObbeDex.Tests.Controls
{
	public class FormPlusTests
	{
		private static void Click(Control control)
		{
			typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic)
			               .Invoke(control, new object[] { EventArgs.Empty });
		}

		[Fact]
		public void AValueChosenInADialogsComboAndSpinEditorsReachesTheCode()
		{
			UiThread.Run(() =>
			{
				using (var dialog = new FormDialogPlus(new Point(-4000, -4000)))
				{
					var combo = new ComboBoxEditPlus { Dock = DockStyle.Top };
					combo.Properties.Items.AddRange(new object[] { "CAMERA", "PC", "BOTH" });
					combo.EditValue = "PC";
					var spin = new SpinEditPlus { Dock = DockStyle.Top };
					spin.Properties.MinValue = 0;
					spin.Properties.MaxValue = 10;
					spin.Value = 3;
					dialog.TopContentPanel.Controls.Add(combo);
					dialog.TopContentPanel.Controls.Add(spin);
					var seen = new List<string>();
					combo.SelectedValueChanged += (s, e) => seen.Add("combo " + combo.EditValue);
					combo.Properties.SelectedValueChanged += (s, e) => seen.Add("item " + ((ComboBoxEditPlus)s).Text);
					spin.EditValueChanged += (s, e) => seen.Add("spin " + spin.EditValue);
					dialog.Show();
					Application.DoEvents();

					// What the user does: pick the third item, press the spin's up arrow.
					combo.Controls.OfType<ComboBox>().Single().SelectedIndex = 2;
					spin.Controls.OfType<NumericUpDown>().Single().UpButton();

					Assert.Equal(new[] { "combo BOTH", "item BOTH", "spin 4" }, seen);
					Assert.Equal("BOTH", combo.EditValue);
					Assert.Equal(4, (int)spin.Value);
				}
			});
		}

		[Fact]
		public void FormPlusTitleIconsRaiseFormPlusIconClicked()
		{
			UiThread.Run(() =>
			{
				using (var form = new FormPlus())
				{
					var clicked = new List<FormPlusIconClickedArgs.IconEnum>();
					form.FormPlusIconClicked += args => clicked.Add(args.IconClicked);
					form.Show();
					Application.DoEvents();

					Click(form.TopTitlePanel.Controls["iconAbout"]);
					Click(form.TopTitlePanel.Controls["iconHelp"]);

					Assert.Equal(new[] { FormPlusIconClickedArgs.IconEnum.About, FormPlusIconClickedArgs.IconEnum.Help }, clicked.ToArray());
				}
			});
		}
	}
}
