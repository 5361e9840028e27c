/*
 * The names of the connections dialog's grid columns, set when the dialog builds its grid, so the
 * handlers can address a row's cells by what they hold.
 */
namespace GUILibrary
{
    public static class ConnectionColumnName
    {
        public static string enabled;
        public static string localIFname;
        public static string localPortDec;
        public static string localPortHex;
        public static string remoteIPaddress;
        public static string remotePortDec;
        public static string remotePortHex;
        public static string behindNATme;
        public static string behindNATthem;
        public static string connectionType;
        public static string description;
    }
}
