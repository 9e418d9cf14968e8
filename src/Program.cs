using System;
using System.Windows.Forms;

namespace PelsaVik.ShiftSimulator.Utils.Config
{
    /// <summary>
    /// Starts the configuration form on an STA thread, which Windows Forms drag and drop and
    /// dialogs require.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // Must run before any window is created, or Windows Forms throws.
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new ConfigUtil());
        }
    }
}
