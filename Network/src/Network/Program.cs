/*
 * Enables visual styles and starts the Windows Forms message loop with no main form, so the
 * program runs until the application exits.
 */
using System;
using System.Windows.Forms;

namespace Network {
    static class Program {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main() {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run();
        }

    }


}
