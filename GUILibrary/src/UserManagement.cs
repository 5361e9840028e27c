/*
 * Who the user is and what the licence server said about them: the details from the password
 * store, the level from the server's last answer (Expired, not validated, until a server grants
 * more), and the main window's title showing that state. The licence server's name comes from the
 * settings (this machine by default), never null: NetUtils' ping thread locks on it.
 */
using System;
using System.Windows.Forms;
using BaseLibrary;

namespace GUILibrary
{
    public static class UserManagement
    {
        const string titleSeparator = " - User: ";

        public static UserDetailsFromDisk userDetails;
        public static UserLevel userLevel = UserLevel.Expired;

        public static string licenseServerName
        {
            get { return Properties.Settings.Default.licenseServerName; }
        }

        public static string organization
        {
            get { return userDetails == null ? null : userDetails.organization; }
        }

        public static bool validated
        {
            get { return userLevel != UserLevel.Expired; }
        }

        /// <summary>
        /// Appends the user's state to the form's title, replacing what an earlier call appended.
        /// Example: "BACnet Browser (1.0.0) - User: a@b.example, not validated".
        /// </summary>
        public static void UpdateTitle(Form form)
        {
            string title = form.Text;
            int cut = title.IndexOf(titleSeparator);
            if (cut >= 0)
                title = title.Substring(0, cut);
            form.Text = title + titleSeparator + (userDetails == null ? "none" : userDetails.email) + ", " + (validated ? userLevel.ToString() : "not validated");
        }
    }
}
