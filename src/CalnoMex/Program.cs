using System;
using System.Windows.Forms;

namespace CalnoMex
{
    internal static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // The registration dialog is shown at most once, and the capture form opens whatever
            // its outcome.
            if (!Evraro.Registration.RegistrationLocal.IsValid())
            {
                Evraro.Registration.RegistrationLocal.ShowRegistrationDialog();
            }
            CaptureForm.Launch();
        }
    }
}
