/*
 * Starts the program from the command line. It reads a "/p" switch and an .mpp file argument into
 * MainSolo's static fields, then shares the startup folder with Global, MPPFile and ErrorHandler.
 * A license form then decides whether MainSolo is created at all. With a nonzero command option,
 * MainSolo is constructed without starting a message loop.
 */
namespace Velvario.HPV_Solo
{
    using Velvario.HPV_Solo.License;
    using System;
    using System.Threading;
    using System.Windows.Forms;
    using Velvario.HPV_Solo.Utils;
    using System.Reflection;
    using Velvario.ZENBETRO.Mpp;

    public class Solo
    {
        [STAThread]
        static void Main(string[] args)
        {
            for (int i = 0; i < args.Length; i++)
            {
                // Any "/p" argument sets the option to 1; other arguments are not rejected.
                if (args[i] == "/p")
                {
                    MainSolo.cmdOption = 1;
                }
                // Case-insensitive suffix test. For "plan.MPP" (length 8), IndexOf gives 4, which
                // equals 8-4, so it matches. If several files are passed, the last one wins.
                if (args[i].Length > 4 && args[i].ToLower().IndexOf(".mpp") == args[i].Length - 4)
                {
                    MainSolo.cmdFile = args[i];
                }
            }

            // Set Program Folder
            // Folder of the running executable, without a trailing separator character.
            String appPath = Application.StartupPath;
            // Quotes and surrounding spaces are removed before the same path is copied into all
            // three consumers.
            appPath = appPath.Replace("\"", "");
            appPath = appPath.Replace("'", "");
            appPath = appPath.Trim();
            Velvario.HPV_Solo.Global.mAppPath = appPath;
            MPPFile.AppPath = appPath;
            ErrorHandler.appPath = appPath;
            ErrorHandler.version = Assembly.GetExecutingAssembly().GetName().Version.ToString();

            LicenseForm licenseForm = new Velvario.HPV_Solo.License.LicenseForm();

            if (licenseForm.licenseType == LicenseRW.LicenseTypes.Solo)
            {
                // For Solo, the form is modal, and HPVAction is read only after it closes.
                licenseForm.ShowDialog();

                if (licenseForm.HPVAction == (int)LicenseRW.LicenseTypes.Solo || licenseForm.HPVAction == (int)LicenseRW.LicenseTypes.Lite)
                {
                    if (MainSolo.cmdOption > 0)
                        new Velvario.HPV_Solo.MainSolo();
                    else
                    {
                        new Velvario.HPV_Solo.MainSolo();
                        // Global.app is read only after MainSolo has been constructed.
                        Application.Run(Velvario.HPV_Solo.Global.app);
                    }
                }
            }
            else if (licenseForm.licenseType == LicenseRW.LicenseTypes.Lite)
            {
                // For Lite, the form is flashed for one second, and only in interactive mode.
                if (MainSolo.cmdOption == 0)
                {
                    licenseForm.Show();
                    Application.DoEvents();
                    Thread.Sleep(1000);
                    licenseForm.Close();
                }
                if (licenseForm.HPVAction == (int)LicenseRW.LicenseTypes.Solo || licenseForm.HPVAction == (int)LicenseRW.LicenseTypes.Lite)
                {
                    if (MainSolo.cmdOption > 0)
                        new Velvario.HPV_Solo.MainSolo();
                    else
                    {
                        new Velvario.HPV_Solo.MainSolo();
                        Application.Run(Velvario.HPV_Solo.Global.app);
                    }
                }
            }
            // Reached on every path, including license types other than Solo or Lite.
            if (licenseForm != null)
                licenseForm.Dispose();
        }
    }
}
