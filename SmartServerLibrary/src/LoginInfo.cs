/*
 * Holds one server's address, credentials, BACnet identity, protocol choice with MSTP settings,
 * port and COV options. The parameterless constructor, which XmlSerializer needs, leaves every
 * field at its default, so MSTPconfiguration stays null.
 */
using System;
using System.Net;
using LINQtoCSV;
using System.Xml.Serialization;

namespace SmartServer_Library
{
    [Serializable]
    public class LoginInfo
    {
        public string IpAddress2;
        /// <summary>
        /// These three members are skipped by binary and XML serialization, so they come back null
        /// after deserializing and must be set again.
        /// </summary>
        [NonSerialized]
        [XmlIgnore]
        public string User;
        [NonSerialized]
        [XmlIgnore]
        public string Password;
        [NonSerialized]
        [XmlIgnore]
        public NetworkCredential Credentials;

        public string BACnetObjectInstance;
        public string BACnetDeviceObjectName;
        public enum Protocol
        {
            IP, MSTP
        }
        public Protocol protocol;
        public MSTP_Configuration MSTPconfiguration;

        public int bacnetPort;
        public bool useCOV;
        public bool enableBTA;
        public int covLifetime;

        public override string ToString()
        {
            return this.IpAddress2;
        }
        /// <summary>
        /// Credentials is built once from user and password, so later changes to User or Password
        /// do not reach it.
        /// </summary>
        public LoginInfo(string ipAddress, string user = null, string password = null, string ssName = "Please name your SmartServer", string instance = "462001")
        {
            this.IpAddress2 = ipAddress;
            this.User = user;
            this.Password = password;
            this.BACnetObjectInstance = instance;
            this.BACnetDeviceObjectName = ssName;
            this.Credentials = new NetworkCredential(user, password);
            this.MSTPconfiguration = new MSTP_Configuration();
        }
        public LoginInfo() { }
    }
}
