/*
 * Declares callback signatures for identification messages, progress percentages, and start and
 * completion notifications.
 */
using System.Windows.Forms;
using BaseLibrary;

namespace BACnetLibrary
{
    public delegate void delegateIDmsgReceived(ExchangeType iamMessage, bool localonly);
    public delegate void delegateUpdateProgress(double percentage);
    public delegate void delegateOnCompletion();
    public delegate void delegateOnStart();
}
