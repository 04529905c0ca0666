/*
 * Starts the app: gets the free-version flag from license activation, shows a splash form, then
 * runs the main form, handing it the arguments, flag and splash.
 */
using System;
using System.Windows.Forms;

using LicenseActivationClassLibrary;
using SplashFormClassLibrary;
using MainFormClassLibrary;

namespace MainClassLibrary
{
	public class MainClass
	{
		[STAThread]
		public static void Main(string[] strArgs)
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			bool isFreeVersion = true;
			LicenseActivation.Activate(out isFreeVersion);
			SplashForm sf = new SplashForm();
			sf.FreeVersion = isFreeVersion;
			sf.Show();
			sf.Refresh();

			// Paired with the delete after Application.Run, which runs once the main form closes.
			StandardClassLibrary.InternetExplorerInfo.CreateFeatureBrowserEmulationRegOfMyApp();
			Application.Run(new MainForm() { Args = strArgs, FreeVersion = isFreeVersion, SplashForm = sf });
			StandardClassLibrary.InternetExplorerInfo.DeleteFeatureBrowserEmulationRegOfMyApp();
		}
	}
}
