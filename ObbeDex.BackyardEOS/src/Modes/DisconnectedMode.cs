/*
 * What the main window shows while no camera is connected: the application name and the hint of
 * the Connect button, centred in the content area, coloured by the current skin and recoloured on
 * every SkinChangedArgs.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ObbeDex.Basics.MessageBus;
using ObbeDex.Common.Configurations;
using ObbeDex.Common.Localization;
using ObbeDex.Common.MessageBusArgs;
using ObbeDex.Common.Skins;
using ObbeDex.Controls;

namespace ObbeDex.BackyardEOS.Modes
{
	public class DisconnectedMode : UserControl
	{
		private readonly Label labelTitle;
		private readonly Label labelHint;

		public DisconnectedMode()
		{
			labelTitle = new Label
				{
					Name = "labelTitle",
					Dock = DockStyle.Fill,
					Font = new Font("Arial", 28F, FontStyle.Bold),
					TextAlign = ContentAlignment.BottomCenter,
					Text = BackyardContext.ApplicationName
				};
			labelHint = new Label
				{
					Name = "labelHint",
					Dock = DockStyle.Bottom,
					Height = 160,
					Font = new Font("Arial", 10F),
					TextAlign = ContentAlignment.TopCenter,
					Text = SystemText.Button_Connect_TipText
				};
			Controls.Add(labelTitle);
			Controls.Add(labelHint);

			ApplySkin(SkinContext.CurrentSkin);
			MessageBus<SkinChangedArgs>.Instance.MessageRecieved += SkinChangedOnMessageRecieved;
		}

		/// <summary>
		/// Width of the controls column on the right, set by MainForm.
		/// </summary>
		public int WidthControls { get; set; }

		private void SkinChangedOnMessageRecieved(object sender, MessageBusEventArgs<SkinChangedArgs> e)
		{
			ControlHelper.DoInUiThread(this, () => ApplySkin(e.Message.NewSkin));
		}

		private void ApplySkin(ISkinPlus skin)
		{
			labelTitle.ForeColor = skin.Canvas.ForeColor;
			labelHint.ForeColor = skin.Canvas.ForeColor;
		}

		protected override void Dispose(bool disposing)
		{
			MessageBus<SkinChangedArgs>.Instance.MessageRecieved -= SkinChangedOnMessageRecieved;
			base.Dispose(disposing);
		}
	}
}
