/*
 * The program's start. Main names the application, sets the UI culture from the settings, sets up
 * the container with every plug-in of the program's folder and checks the stored licence; a
 * refused licence is shown to the user and ends the program there. Past the check, Start opens the
 * splash and the main window, with the remote API server when enabled, and restarts the program
 * when the settings asked for it.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using ObbeDex.Basics.DependencyInjection;
using ObbeDex.Basics.Diagnostics;
using ObbeDex.Common.Configurations;
using ObbeDex.Common.Security;

namespace ObbeDex.BackyardEOS
{
	public static class Program
	{
		public const string ApplicationName = "ObbeDex";

		[STAThread]
		public static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);

			BackyardContext.ApplicationName = ApplicationName;
			BackyardContext.ImageFolderBase = ApplicationName;

			try
			{
				Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo(SystemCulture.Value);
			}
			catch (CultureNotFoundException ex)
			{
				Logger.LogError(ex);
			}

			Register.Execute();

			try
			{
				LicenceValidator.Validate();
			}
			catch (Exception ex)
			{
				Logger.LogError(ex);
				MessageBox.Show(ex.Message, ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return;
			}

			Start();
		}

		/// <summary>
		/// Runs the main window behind the licence check; the window itself starts the splash.
		/// </summary>
		internal static void Start()
		{
			// The remote API listens while the main window runs, when the settings enable it and the
			// licence allows it.
			using (SystemIntegrationTcpEnabled.Value && Features.HasAccess(Feature.IntegrationTcpSocket) ? new IntegrationTcpServer(SystemIntegrationTcpPort.Value) : null)
			{
				Application.Run(new MainForm());
			}

			if (SystemRestart.Value)
			{
				SystemRestart.Value = false;
				Application.Restart();
			}
		}
	}
}
