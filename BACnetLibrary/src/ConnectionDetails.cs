/*
 * Holds the settings for one BACnet network connection as public get/set properties so that
 * XmlSerializer can save and load them. The resolved endpoint, iPEndPoint, is kept out of the XML
 * and hidden from property grids, so code has to set it after loading.
 */
using System;
using BaseLibrary;
using System.Xml.Serialization;
using System.ComponentModel;
using Reporters;

namespace BACnetLibrary
{
    public class ConnectionDetails
    {
        // ObsvAid - perhaps this should not be in a library... the serializer cannot do Application.UserAppDataPath

        public bool Enable { get; set; }
        public enum ConnectionType { Normal, Foreign_Device, BBMD, Direct }

        public ConnectionType connectionType { get; set; }
        public string ifName { get; set; }
        public string localPort1 { get; set; }
        public string localPort_Hex { get; set; }
        public string remoteIP_Address { get; set; }
        public string remotePort1 { get; set; }
        public string remotePort_Hex { get; set; }
        public bool Local_NAT { get; set; }
        public bool Remote_NAT { get; set; }
        public string Description { get; set; }

        [XmlIgnore]
        [Browsable(false)]
        public myIPEndPoint iPEndPoint { get; set; }

        public ConnectionDetails() // for xml serialization
        {
            Reports.MessageTodo("m2255 - Arrange Npcap license for VU/Microsoft", new DateTime(2021, 10, 01));
            // The serializer sets stored properties after this constructor runs, so this interface
            // name is only a default that a saved ifName value replaces.
            ifName = staticsForBACnetLibrary.interfaceName;
        }
    }
}
