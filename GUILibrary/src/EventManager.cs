/*
 * Shows BACnet event traffic as rows in a virtual-mode list view. The constructor sets up three
 * columns, restores the saved layout and hooks the handlers. Update turns COV and event
 * notifications from received packets into entries and grows VirtualListSize, and the view then
 * asks for each row through the RetrieveVirtualItem handler. The entry list and VirtualListSize
 * are changed together under a lock on that list, so the row count the view is given matches the
 * entries it can index.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using BaseLibrary;
using Reporters;
using BACnetLibrary;

namespace GUILibrary
{
    public class EventManager
    {
        ListView_for_Logs_with_Controls listView;
        /// <summary>
        /// One entry per row: a row's index is its position in this list.
        /// </summary>
        List<EventEntry> ourEvents2 = new List<EventEntry>();

        public EventManager(ListView_for_Logs_with_Controls listViewDisplay)
        {
            listView = listViewDisplay;
            // Details view is needed for the columns to appear, and the row handler is hooked
            // before VirtualMode is turned on so rows can be supplied as soon as the view asks for
            // them.
            listView.View = View.Details;
            listView.RetrieveVirtualItem += listView_RetrieveVirtualItem;
            listView.VirtualMode = true;
            listView.VirtualListSize = 0;
            listView.FullRowSelect = true;
            listView.Columns.Add("Type");
            listView.Columns.Add("Pri");
            listView.Columns.Add("Message");
            listView.ColumnWidthChanged += listViewLog_ColumnWidthChanged;
            // The saved layout is restored only after the three columns exist, and the last column
            // is then stretched to fill the remaining width.
            listView.LoadSettings();
            listView.AdjustLastColumnToFill(listView.Width);
        }

        private void listViewLog_ColumnWidthChanged(object sender, ColumnWidthChangedEventArgs e)
        {
            // Called on every column resize, so the current layout is saved each time.
            listView.SaveSettings();
        }

        /// <summary>
        /// Builds a row on demand: the first column holds "Hi" and the index, the second a fixed
        /// text, the third the entry's message.
        /// </summary>
        void listView_RetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
        {
            ListViewItem item = new ListViewItem($"Hi {e.ItemIndex}");
            item.SubItems.Add($"col2");
            lock (ourEvents2)
            {
                item.SubItems.Add(ourEvents2[e.ItemIndex].message);
                // Only the first meta comment is used: a warning colours the row orange, anything
                // else red, and its text becomes the tooltip.
                if (ourEvents2[e.ItemIndex].metacomments != null && ourEvents2[e.ItemIndex].metacomments?.commentList.Count != 0)
                {
                    if (ourEvents2[e.ItemIndex].metacomments.commentList[0].justWarning)
                    {
                        item.BackColor = Color.Orange;
                    }
                    else
                    {
                        item.BackColor = Color.Red;
                    }
                    item.ToolTipText = ourEvents2[e.ItemIndex].metacomments.commentList[0].text;
                }
                // Pads the row with placeholders so each column has a subitem; with 3 columns the
                // item text plus two added subitems already make 3, so nothing is added, while 5
                // columns would get two placeholders.
                while (item.SubItems.Count < ((ListView_for_Logs_with_Controls) sender).Columns.Count)
                {
                    item.SubItems.Add($"m1148");
                }
            }
            e.Item = item;
        }

        public void Clear()
        {
            lock (ourEvents2)
            {
                // The size drops to zero before the list is emptied, so the view is not asked for
                // entries that are gone.
                listView.VirtualListSize = 0;
                ourEvents2.Clear();
            }
        }

        public void Update(BACnetInPacket pkt)
        {
            if (pkt.networkMessage != null) // what do we do: network or application layer stuff
            {
                return; // we aren't adding network stuff to this list
            }

            if (pkt.bacnetMessage is MessageTypeApp)
            {
                MessageTypeApp msgApp = pkt.bacnetMessage as MessageTypeApp;
                switch (msgApp.pduType) // list all the ways possible
                {
                    case MessageTypeApp.PDU_TYPE.CONFIRMED_SERVICE_REQUEST:
                    {
                        break;
                    }
                    case MessageTypeApp.PDU_TYPE.UNCONFIRMED_SERVICE_REQUEST:
                    {
                        // Identify unconfirmed service type
                        switch (msgApp.unconfirmedServiceChoice)
                        {
                            case APDUUnconfirmedService.UNCONFIRMED_SERVICE.I_AM:
                            case APDUUnconfirmedService.UNCONFIRMED_SERVICE.I_HAVE:
                            case APDUUnconfirmedService.UNCONFIRMED_SERVICE.PRIVATE_TRANSFER:
                            case APDUUnconfirmedService.UNCONFIRMED_SERVICE.WHO_HAS:
                            case APDUUnconfirmedService.UNCONFIRMED_SERVICE.WHO_IS:
                            {
                                break;
                            }
                            case APDUUnconfirmedService.UNCONFIRMED_SERVICE.COV_NOTIFICATION:
                            {
                                lock(ourEvents2)
                                {
                                    // A COV entry carries no meta comments, so its row keeps the
                                    // default colour.
                                    ourEvents2.Add(new EventEntry("COV Notification received from " + pkt.route.localMACaddress));
                                    listView.VirtualListSize = ourEvents2.Count;
                                }
                                break;
                            }
                            case APDUUnconfirmedService.UNCONFIRMED_SERVICE.EVENT_NOTIFICATION:
                            {
                                APDUunconfirmedServiceRequestEventNotification eventNoti = msgApp as APDUunconfirmedServiceRequestEventNotification;
                                // A null result means the packet reported an event notification
                                // but is not of the event-notification class, which is treated as
                                // a programming error.
                                if (eventNoti == null)
                                {
                                    throw new ProgrammingException("m1072 - " + msgApp, null);
                                }
                                lock (ourEvents2)
                                {
                                    EventEntry notification = new EventEntry(eventNoti.eParams.messageText?.ToString());
                                    // The packet's meta comments move onto the entry, passed by
                                    // ref so the entry's field can be assigned, and they decide
                                    // the row's colour and tooltip.
                                    MetaComment.Transfer(ref notification.metacomments, pkt.metaComments);
                                    ourEvents2.Add(notification);
                                    listView.VirtualListSize = ourEvents2.Count;
                                }
                                break;
                            }
                            default:
                            {
                                Reports.MessageTodo("m1149 - Implement: " + msgApp.unconfirmedServiceChoice.ToString());
                                break;
                            }
                        }
                        break;
                    }
                    case MessageTypeApp.PDU_TYPE.SIMPLE_ACK:
                    case MessageTypeApp.PDU_TYPE.COMPLEX_ACK:
                    case MessageTypeApp.PDU_TYPE.SEGMENT_ACK:
                    case MessageTypeApp.PDU_TYPE.ERROR:
                    case MessageTypeApp.PDU_TYPE.REJECT:
                    case MessageTypeApp.PDU_TYPE.ABORT:
                    {
                       break;
                    }
                    default:   // none of their choices found, so we're making this a todo
                    {
                        Reports.MessageTodo("m1150 - EventManager needs to parse this message still: " + pkt.messageAPDU.pduType.ToString());
                        return; // get out of this function
                    }
                }
            }
        }
    }
}
