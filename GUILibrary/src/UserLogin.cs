/*
 * Logs the user in: reads the details kept in the password store (passwordstore.xml under the
 * common application data folder) and asks the licence server to validate them. One UDP datagram
 * each way to UserManagement.licenseServerName and the port in the settings, UTF-8 lines:
 *   request: "UserQuery\nValidateUser\n<email>\n<password>"
 *   answer:  "ServerResponse\nValidateUser\n<UserLevel>"   (Expired is a refusal)
 * A refusal, any other answer, or none within two seconds leaves the user at Expired, not
 * validated. Nothing waits on the result: the program goes on either way.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using BaseLibrary;

namespace GUILibrary
{
    public static class UserLogin
    {
        const int timeoutMilliseconds = 2000;

        static string passwordStorePath
        {
            get { return Path.Combine(Application.CommonAppDataPath, "passwordstore.xml"); }
        }

        public static void Startup()
        {
            UserManagement.userLevel = UserLevel.Expired;
            UserManagement.userDetails = Load();
            if (UserManagement.userDetails == null)
                return;     // nobody to validate

            try
            {
                using (UdpClient udp = new UdpClient())
                {
                    udp.Client.ReceiveTimeout = timeoutMilliseconds;
                    udp.Connect(UserManagement.licenseServerName, Properties.Settings.Default.licenseServerPort);
                    byte[] request = Encoding.UTF8.GetBytes(String.Join("\n", NetworkCommandTypes.UserQuery, UserQueryTypes.ValidateUser, UserManagement.userDetails.email, UserManagement.userDetails.password));
                    udp.Send(request, request.Length);

                    IPEndPoint from = null;
                    string[] answer = Encoding.UTF8.GetString(udp.Receive(ref from)).Split('\n');
                    UserLevel level;
                    if (answer.Length == 3 && answer[0] == NetworkCommandTypes.ServerResponse.ToString() && answer[1] == UserQueryTypes.ValidateUser.ToString() && Enum.TryParse(answer[2], out level))
                        UserManagement.userLevel = level;
                }
            }
            catch (Exception)
            {
                // No answer (timeout, no server, unknown host): the user stays not validated.
            }
        }

        public static UserDetailsFromDisk Load()
        {
            try
            {
                using (FileStream stream = File.OpenRead(passwordStorePath))
                    return (UserDetailsFromDisk)new XmlSerializer(typeof(UserDetailsFromDisk)).Deserialize(stream);
            }
            catch (Exception)
            {
                return null;    // no store yet, or unreadable
            }
        }

        public static void Save(UserDetailsFromDisk details)
        {
            using (FileStream stream = File.Create(passwordStorePath))
                new XmlSerializer(typeof(UserDetailsFromDisk)).Serialize(stream, details);
        }
    }
}
