/*
 * The program's start: the main window with the logos of this edition.
 */
using System;
using System.Windows.Forms;
using BACnet_Browser_SmartServer.Properties;

namespace BACnet_Browser_Baseline
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FormMain(new BBparams { corpImage = Resources.garmetec_logo_small, appImage = Resources.BACnetLogo }));
        }
    }
}
