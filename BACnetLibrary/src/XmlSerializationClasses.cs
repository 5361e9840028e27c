/*
 * Defines the profile and parameter data for BACnet devices and nodes, turns profiles into lists
 * of BIBB items and services, and saves them as XML settings files. A profile enum value picks a
 * fixed BIBB list in BACnetNodeProfile.StartBIBBlist. BACnetNodeParameters starts from that list,
 * merges in BBMD and router add-on lists with duplicates by type removed, and then appends
 * optional BIBBs chosen by its boolean flags. MakeServicesConfiguredList flattens the result into
 * services. DeviceParameters and BACnetNodeParameters each read and write their own XML file,
 * named from the node's route. Profile equality and hashing use only the enum value and ignore the
 * BIBB list.
 */
#pragma warning disable IDE1006 // Naming Styles
#pragma warning disable 612, 618

using Reporters;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace BACnetLibrary
{
    /// <summary>
    /// Treats two BIBB items as equal when their type fields match, even if they were built for
    /// different protocol revisions. Enumerable.Union in MakeBIBBsMandatedList uses it, so the item
    /// already in the first sequence is kept and the later one of the same type is dropped.
    /// </summary>
    public class BIBBitemEqualityHelper : IEqualityComparer<BIBBitem>
    {
        /// <summary>
        /// Both arguments must be non-null, because type is read from each without a check.
        /// </summary>
        public bool Equals(BIBBitem x, BIBBitem y)
        {
            if (x.type != y.type)
                return false;

            return true;
        }

        /// <summary>
        /// Hashes only on type, matching Equals, so items that compare equal fall into the same
        /// bucket as Union requires.
        /// </summary>
        public int GetHashCode(BIBBitem obj)
        {
            return obj.type.GetHashCode();
        }
    }

    public class BACnetNodeProfiles
    {
        /// <summary>
        /// Each member's Description text is the readable name that the ToString methods below
        /// append after the enum name.
        /// </summary>
        public enum Profile
        {
            [Description("Smart Sensor")]
            B_SS,
            [Description("Building Controller")]
            B_BC,
            [Description("Advanced Application Controller")]
            B_AAC,
            [Description("Application Specific Controller")]
            B_ASC,
            [Description("Smart Actuator")]
            B_SA,

            [Description("BACnet Router")]
            B_RTR,
            [Description("Gateway")]
            B_GW,
            [Description("BBMD")]
            B_BBMD,

            [Description("Access Control Door Controller")]
            B_ACDC,
            [Description("Access Control Credential Reader")]
            B_ACCR,
            [Description("Access Control Controller")]
            B_ACC,

            [Description("Life Safety Controller")]
            B_LSC,
            [Description("Advanced Life Safety Controller")]
            B_ALSC,
        }
    }


    /// <summary>
    /// Holds a device's client/server role as two booleans and derives the combined mode from them.
    /// </summary>
    [Serializable]
    public class DeviceProfile
    {        
        public bool AClient  = false ;
        /// <summary>
        /// Computed only from AClient and BServer. The setter discards whatever is assigned, so the
        /// role can change only through those two fields.
        /// </summary>
        public ClientServerMode mode
        {
            get
            {
                if (AClient && BServer)
                    return ClientServerMode.ClientAndServer;
                else if (AClient)
                    return ClientServerMode.Client;
                else if (BServer)
                    return ClientServerMode.Server;
                else
                {
                    // Reached when both flags are false: a panic is reported and Server is
                    // returned anyway, so callers still get a value.
                    Reports.MessagePanic("No clientServer mode set");
                    return ClientServerMode.Server;
                }
            }
            set
            { }
        }
        public bool BServer = true;

        DeviceProfile() { }
        /// <summary>
        /// True for Server or ClientAndServer. It reads mode, so with both flags false it first
        /// reports the panic and then returns true, because mode falls back to Server.
        /// </summary>
        public bool isServerType
        {
            get
            {
                if (mode == ClientServerMode.Server ||  mode == ClientServerMode.ClientAndServer)
                {
                    return true;
                }
                else
                    return false;
            }
        }
        /// <summary>
        /// True for Client or ClientAndServer. With the field defaults (AClient false, BServer
        /// true) mode is Server, so this returns false.
        /// </summary>
        public bool isClientType
        {
            get
            {
                if (mode == ClientServerMode.Client ||mode == ClientServerMode.ClientAndServer)
                {
                    return true;
                }
                else
                    return false;
            }
        }
        public enum ClientServerMode
        {
            Client,
            Server,
            ClientAndServer
        }
    }
    [Serializable]
    public class BACnetNodeProfile : IEquatable<BACnetNodeProfile>
    {
        /// <summary>
        /// Filled by StartBIBBlist. The parameterless constructor leaves it null until
        /// deserialization or an explicit StartBIBBlist call fills it.
        /// </summary>
        public List<BIBBitem> bibbItemList;
        /// <summary>
        /// The only value Equals and GetHashCode compare, so two profiles with different BIBB lists
        /// but the same enum count as equal.
        /// </summary>
        public BACnetNodeProfiles.Profile profileEnum2;

        public BACnetNodeProfile() { }
        /// <summary>
        /// Records the profile and builds its BIBB list at once, passing protocolRevision through
        /// to every BIBBitem it creates.
        /// </summary>
        public BACnetNodeProfile(BACnetNodeProfiles.Profile p, uint? protocolRevision)
        {
            profileEnum2 = p;
            StartBIBBlist(profileEnum2, protocolRevision);
        }

        /// <summary>
        /// Replaces any existing list with a new one on each call, so calling it again discards
        /// earlier additions.
        /// </summary>
        public void StartBIBBlist(BACnetNodeProfiles.Profile profile, uint? protocolRevision)
        {
            bibbItemList = new List<BIBBitem>();

            switch (profile)
            {
                // B_GW, B_ASC, B_RTR and B_BBMD share the same first four items (DS_RP_B, DS_WP_B,
                // DM_DDB_B, DM_DOB_B). Only the fifth differs: GW_EO_B, DM_DCC_B, NM_RC_B or
                // NM_BBMDC_B.
                case BACnetNodeProfiles.Profile.B_GW:
                    bibbItemList.Add(new BIBBitem(BIBBitem.BIBBitemType.DS_RP_B, protocolRevision));
                    bibbItemList.Add(new BIBBitem(BIBBitem.BIBBitemType.DS_WP_B, protocolRevision));

                    bibbItemList.Add(new BIBBitem(BIBBitem.BIBBitemType.DM_DDB_B, protocolRevision));
                    bibbItemList.Add(new BIBBitem(BIBBitem.BIBBitemType.DM_DOB_B, protocolRevision));
                    bibbItemList.Add(new BIBBitem(BIBBitem.BIBBitemType.GW_EO_B, protocolRevision));
                    break;

                // B_SA and B_SS each mandate only DS_RP_B.
                case BACnetNodeProfiles.Profile.B_SA:
                    bibbItemList.Add(new BIBBitem(BIBBitem.BIBBitemType.DS_RP_B, protocolRevision));
                    break;

                case BACnetNodeProfiles.Profile.B_SS:
                    bibbItemList.Add(new BIBBitem(BIBBitem.BIBBitemType.DS_RP_B, protocolRevision));
                    break;

                case BACnetNodeProfiles.Profile.B_ASC:
                    bibbItemList.Add(new BIBBitem(BIBBitem.BIBBitemType.DS_RP_B, protocolRevision));
                    bibbItemList.Add(new BIBBitem(BIBBitem.BIBBitemType.DS_WP_B, protocolRevision));

                    bibbItemList.Add(new BIBBitem(BIBBitem.BIBBitemType.DM_DDB_B, protocolRevision));
                    bibbItemList.Add(new BIBBitem(BIBBitem.BIBBitemType.DM_DOB_B, protocolRevision));
                    bibbItemList.Add(new BIBBitem(BIBBitem.BIBBitemType.DM_DCC_B, protocolRevision));
                    break;

                case BACnetNodeProfiles.Profile.B_RTR:
                    bibbItemList.Add(new BIBBitem(BIBBitem.BIBBitemType.DS_RP_B, protocolRevision));
                    bibbItemList.Add(new BIBBitem(BIBBitem.BIBBitemType.DS_WP_B, protocolRevision));

                    bibbItemList.Add(new BIBBitem(BIBBitem.BIBBitemType.DM_DDB_B, protocolRevision));
                    bibbItemList.Add(new BIBBitem(BIBBitem.BIBBitemType.DM_DOB_B, protocolRevision));
                    bibbItemList.Add(new BIBBitem(BIBBitem.BIBBitemType.NM_RC_B, protocolRevision));
                    break;

                // B_BC and B_AAC produce the same list except that B_AAC adds DS_WPM_A after
                // DS_WP_B. An edit to one usually has to be mirrored in the other.
                case BACnetNodeProfiles.Profile.B_BC:
                    bibbItemList.Add(new BIBBitem(BIBBitem.BIBBitemType.DS_RP_A, protocolRevision));
                    bibbItemList.Add(new BIBBitem(BIBBitem.BIBBitemType.DS_RP_B, protocolRevision));
                    bibbItemList.Add(new BIBBitem(BIBBitem.BIBBitemType.DS_RPM_A, protocolRevision));
                    bibbItemList.Add(new BIBBitem(BIBBitem.BIBBitemType.DS_RPM_B, protocolRevision));

                    bibbItemList.Add(new BIBBitem(BIBBitem.BIBBitemType.DS_WP_A, protocolRevision));
                    bibbItemList.Add(new BIBBitem(BIBBitem.BIBBitemType.DS_WP_B, protocolRevision));
                    bibbItemList.Add(new BIBBitem(BIBBitem.BIBBitemType.DS_WPM_B, protocolRevision));

                    bibbItemList.Add(new BIBBitem(BIBBitem.BIBBitemType.AE_N_A, protocolRevision));
                    bibbItemList.Add(new BIBBitem(BIBBitem.BIBBitemType.AE_ACK_B, protocolRevision));
                    bibbItemList.Add(new BIBBitem(BIBBitem.BIBBitemType.AE_INFO_B, protocolRevision));

                    // Lifted nullable comparison: revision 12 adds AE_ESUM_B, while 13, 14 or a
                    // null revision skip it, because null < 13 evaluates to false.
                    if (protocolRevision < 13)
                        bibbItemList.Add(new BIBBitem(BIBBitem.BIBBitemType.AE_ESUM_B, protocolRevision));

                    bibbItemList.Add(new BIBBitem(BIBBitem.BIBBitemType.SCHED_E_B, protocolRevision));
                    bibbItemList.Add(new BIBBitem(BIBBitem.BIBBitemType.T_VMT_I_B, protocolRevision));
                    bibbItemList.Add(new BIBBitem(BIBBitem.BIBBitemType.T_ATR_B, protocolRevision));

                    bibbItemList.Add(new BIBBitem(BIBBitem.BIBBitemType.DM_DDB_A, protocolRevision));
                    bibbItemList.Add(new BIBBitem(BIBBitem.BIBBitemType.DM_DDB_B, protocolRevision));
                    bibbItemList.Add(new BIBBitem(BIBBitem.BIBBitemType.DM_DOB_B, protocolRevision));
                    bibbItemList.Add(new BIBBitem(BIBBitem.BIBBitemType.DM_DCC_B, protocolRevision));
                    bibbItemList.Add(new BIBBitem(BIBBitem.BIBBitemType.DM_TS_B, protocolRevision));
                    bibbItemList.Add(new BIBBitem(BIBBitem.BIBBitemType.DM_RD_B, protocolRevision));
                    bibbItemList.Add(new BIBBitem(BIBBitem.BIBBitemType.DM_BR_B, protocolRevision));
                    break;
                case BACnetNodeProfiles.Profile.B_AAC:
                    bibbItemList.Add(new BIBBitem(BIBBitem.BIBBitemType.DS_RP_A, protocolRevision));
                    bibbItemList.Add(new BIBBitem(BIBBitem.BIBBitemType.DS_RP_B, protocolRevision));
                    bibbItemList.Add(new BIBBitem(BIBBitem.BIBBitemType.DS_RPM_A, protocolRevision));
                    bibbItemList.Add(new BIBBitem(BIBBitem.BIBBitemType.DS_RPM_B, protocolRevision));

                    bibbItemList.Add(new BIBBitem(BIBBitem.BIBBitemType.DS_WP_A, protocolRevision));
                    bibbItemList.Add(new BIBBitem(BIBBitem.BIBBitemType.DS_WP_B, protocolRevision));
                    bibbItemList.Add(new BIBBitem(BIBBitem.BIBBitemType.DS_WPM_A, protocolRevision));
                    bibbItemList.Add(new BIBBitem(BIBBitem.BIBBitemType.DS_WPM_B, protocolRevision));

                    bibbItemList.Add(new BIBBitem(BIBBitem.BIBBitemType.AE_N_A, protocolRevision));
                    bibbItemList.Add(new BIBBitem(BIBBitem.BIBBitemType.AE_ACK_B, protocolRevision));
                    bibbItemList.Add(new BIBBitem(BIBBitem.BIBBitemType.AE_INFO_B, protocolRevision));

                    // Same revision rule as the B_BC case: AE_ESUM_B is added only when the
                    // revision is known and below 13.
                    if (protocolRevision < 13)
                        bibbItemList.Add(new BIBBitem(BIBBitem.BIBBitemType.AE_ESUM_B, protocolRevision));

                    bibbItemList.Add(new BIBBitem(BIBBitem.BIBBitemType.SCHED_E_B, protocolRevision));
                    bibbItemList.Add(new BIBBitem(BIBBitem.BIBBitemType.T_VMT_I_B, protocolRevision));
                    bibbItemList.Add(new BIBBitem(BIBBitem.BIBBitemType.T_ATR_B, protocolRevision));

                    bibbItemList.Add(new BIBBitem(BIBBitem.BIBBitemType.DM_DDB_A, protocolRevision));
                    bibbItemList.Add(new BIBBitem(BIBBitem.BIBBitemType.DM_DDB_B, protocolRevision));
                    bibbItemList.Add(new BIBBitem(BIBBitem.BIBBitemType.DM_DOB_B, protocolRevision));
                    bibbItemList.Add(new BIBBitem(BIBBitem.BIBBitemType.DM_DCC_B, protocolRevision));
                    bibbItemList.Add(new BIBBitem(BIBBitem.BIBBitemType.DM_TS_B, protocolRevision));
                    bibbItemList.Add(new BIBBitem(BIBBitem.BIBBitemType.DM_RD_B, protocolRevision));
                    bibbItemList.Add(new BIBBitem(BIBBitem.BIBBitemType.DM_BR_B, protocolRevision));
                    break;

                case BACnetNodeProfiles.Profile.B_BBMD:
                    bibbItemList.Add(new BIBBitem(BIBBitem.BIBBitemType.DS_RP_B, protocolRevision));
                    bibbItemList.Add(new BIBBitem(BIBBitem.BIBBitemType.DS_WP_B, protocolRevision));

                    bibbItemList.Add(new BIBBitem(BIBBitem.BIBBitemType.DM_DDB_B, protocolRevision));
                    bibbItemList.Add(new BIBBitem(BIBBitem.BIBBitemType.DM_DOB_B, protocolRevision));
                    bibbItemList.Add(new BIBBitem(BIBBitem.BIBBitemType.NM_BBMDC_B, protocolRevision));
                    break;

                // B_ACDC differs from the four access-control and life-safety profiles below: it
                // has DS_ACAD_B in place of DS_COV_B and DS_ACCDI_B.
                case BACnetNodeProfiles.Profile.B_ACDC:
                    bibbItemList.Add(new BIBBitem(BIBBitem.BIBBitemType.DS_RP_B, protocolRevision));
                    bibbItemList.Add(new BIBBitem(BIBBitem.BIBBitemType.DS_WP_B, protocolRevision));
                    bibbItemList.Add(new BIBBitem(BIBBitem.BIBBitemType.DS_ACAD_B, protocolRevision));

                    bibbItemList.Add(new BIBBitem(BIBBitem.BIBBitemType.DM_DDB_B, protocolRevision));
                    bibbItemList.Add(new BIBBitem(BIBBitem.BIBBitemType.DM_DOB_B, protocolRevision));
                    bibbItemList.Add(new BIBBitem(BIBBitem.BIBBitemType.DM_DCC_B, protocolRevision));
                    break;
                // B_ACCR, B_ACC, B_LSC and B_ALSC all build the identical seven-item list.
                case BACnetNodeProfiles.Profile.B_ACCR:

                    bibbItemList.Add(new BIBBitem(BIBBitem.BIBBitemType.DS_RP_B, protocolRevision));
                    bibbItemList.Add(new BIBBitem(BIBBitem.BIBBitemType.DS_WP_B, protocolRevision));
                    bibbItemList.Add(new BIBBitem(BIBBitem.BIBBitemType.DS_COV_B, protocolRevision));
                    bibbItemList.Add(new BIBBitem(BIBBitem.BIBBitemType.DS_ACCDI_B, protocolRevision));

                    bibbItemList.Add(new BIBBitem(BIBBitem.BIBBitemType.DM_DDB_B, protocolRevision));
                    bibbItemList.Add(new BIBBitem(BIBBitem.BIBBitemType.DM_DOB_B, protocolRevision));
                    bibbItemList.Add(new BIBBitem(BIBBitem.BIBBitemType.DM_DCC_B, protocolRevision));
                    break;

                case BACnetNodeProfiles.Profile.B_ACC:
                    bibbItemList.Add(new BIBBitem(BIBBitem.BIBBitemType.DS_RP_B, protocolRevision));
                    bibbItemList.Add(new BIBBitem(BIBBitem.BIBBitemType.DS_WP_B, protocolRevision));
                    bibbItemList.Add(new BIBBitem(BIBBitem.BIBBitemType.DS_COV_B, protocolRevision));
                    bibbItemList.Add(new BIBBitem(BIBBitem.BIBBitemType.DS_ACCDI_B, protocolRevision));

                    bibbItemList.Add(new BIBBitem(BIBBitem.BIBBitemType.DM_DDB_B, protocolRevision));
                    bibbItemList.Add(new BIBBitem(BIBBitem.BIBBitemType.DM_DOB_B, protocolRevision));
                    bibbItemList.Add(new BIBBitem(BIBBitem.BIBBitemType.DM_DCC_B, protocolRevision));
                    break;
                case BACnetNodeProfiles.Profile.B_LSC:
                    bibbItemList.Add(new BIBBitem(BIBBitem.BIBBitemType.DS_RP_B, protocolRevision));
                    bibbItemList.Add(new BIBBitem(BIBBitem.BIBBitemType.DS_WP_B, protocolRevision));
                    bibbItemList.Add(new BIBBitem(BIBBitem.BIBBitemType.DS_COV_B, protocolRevision));
                    bibbItemList.Add(new BIBBitem(BIBBitem.BIBBitemType.DS_ACCDI_B, protocolRevision));

                    bibbItemList.Add(new BIBBitem(BIBBitem.BIBBitemType.DM_DDB_B, protocolRevision));
                    bibbItemList.Add(new BIBBitem(BIBBitem.BIBBitemType.DM_DOB_B, protocolRevision));
                    bibbItemList.Add(new BIBBitem(BIBBitem.BIBBitemType.DM_DCC_B, protocolRevision));
                    break;
                case BACnetNodeProfiles.Profile.B_ALSC:
                    bibbItemList.Add(new BIBBitem(BIBBitem.BIBBitemType.DS_RP_B, protocolRevision));
                    bibbItemList.Add(new BIBBitem(BIBBitem.BIBBitemType.DS_WP_B, protocolRevision));
                    bibbItemList.Add(new BIBBitem(BIBBitem.BIBBitemType.DS_COV_B, protocolRevision));
                    bibbItemList.Add(new BIBBitem(BIBBitem.BIBBitemType.DS_ACCDI_B, protocolRevision));

                    bibbItemList.Add(new BIBBitem(BIBBitem.BIBBitemType.DM_DDB_B, protocolRevision));
                    bibbItemList.Add(new BIBBitem(BIBBitem.BIBBitemType.DM_DOB_B, protocolRevision));
                    bibbItemList.Add(new BIBBitem(BIBBitem.BIBBitemType.DM_DCC_B, protocolRevision));
                    break;


                // Every named enum member has its own case, so this branch runs only for a value
                // cast outside the declared members. The list is then left empty.
                default:
                    Reports.MessageTodoBecauseSomeoneInTheFieldGotHere("m0874_Setting BACnet Device Profile for " + profile.ToString());
                    break;
            }
        }

        /// <summary>
        /// Builds the display text from the enum name with underscores turned into hyphens, then
        /// two spaces and the description. For example, B_AAC gives "B-AAC  Advanced Application
        /// Controller".
        /// </summary>
        public override string ToString()
        {
            string s = profileEnum2.ToString();
            s = s.Replace('_', '-');
            s = s + "  " + BACnetEnums.EnumToDescription(profileEnum2);
            return s;
        }

        /// <summary>
        /// Returns false for null or for any other type, since the is test fails in both cases.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (! (obj is BACnetNodeProfile)) return false;
            if (!(profileEnum2 == ((BACnetNodeProfile)obj).profileEnum2)) return false;
            return true;
        }
        /// <summary>
        /// The argument must be non-null, because its profileEnum2 is read directly.
        /// </summary>
        public bool Equals(BACnetNodeProfile obj)
        {
            if (!(profileEnum2 == obj.profileEnum2)) return false;
            return true;
        }
        /// <summary>
        /// Hashes only the enum so it agrees with both Equals overloads.
        /// </summary>
        public override int GetHashCode()
        {
            return profileEnum2.GetHashCode();
        }

    }

    /// <summary>
    /// Wraps a single profile value so that a list of choices can display each one with its
    /// description.
    /// </summary>
    [Serializable]
    public class NodeProfileChoice
    {
        public BACnetNodeProfiles.Profile profileType;
        NodeProfileChoice() { }
        public NodeProfileChoice(BACnetNodeProfiles.Profile profile)
        {
            profileType = profile;
        }
        /// <summary>
        /// Same format as BACnetNodeProfile.ToString but with three spaces before the description.
        /// For example, B_SS gives "B-SS   Smart Sensor".
        /// </summary>
        public override string ToString()
        {
            string s = profileType.ToString();
            s = s.Replace('_', '-');
            s = s + "   " + BACnetEnums.EnumToDescription(profileType);
            return s;
        }

        /// <summary>
        /// Yields one choice per enum member, 13 in all. The members have no explicit values, so
        /// Enum.GetValues returns them in declaration order, starting with B_SS.
        /// </summary>
        public static List<NodeProfileChoice> MakeListOfProfileChoices()
        {
            List<NodeProfileChoice> list = new List<NodeProfileChoice>();
            foreach (BACnetNodeProfiles.Profile p in Enum.GetValues(typeof(BACnetNodeProfiles.Profile)))
            {
                list.Add(new NodeProfileChoice(p));
            }
            return list;
        }
    }

    /// <summary>
    /// Per-device numeric limits and password strings, saved to and restored from their own XML
    /// file. The field initializers supply the values used when no file exists.
    /// </summary>
    [Serializable]
    public class DeviceParameters
    {
        public uint notifTimeCount = 0;
        public uint notifTimeAcc = 0;
        public string coldstartPassword = "";
        public string warmstartPassword = "";
        public string commControlPassword = "";
        public uint notificationFailTime = 30;
        public uint maxSeenNontificationTime = 0;
        public uint ackFailTime = 30;
        public uint unconfResponseFailTime = 10;
        public double analogObjectLowLimit = 0;
        public double analogObjectHighLimit = 100;
        public DeviceParameters() { }

        /// <summary>
        /// Returns null when the file is missing or cannot be deserialized. The exception is
        /// swallowed after a Reports.MessageTodo call, so callers must check for null and fall back
        /// to defaults.
        /// </summary>
        public static DeviceParameters RestoreSettings(string defaultSettingsPath)
        {
            Stream stream = null;
            DeviceParameters devicePara = null;
            if (File.Exists(defaultSettingsPath))
            {
                try
                {
                    stream = File.Open(defaultSettingsPath, FileMode.Open);
                    // FromTypes returns one serializer per type in the array, and index 0 is the
                    // one for DeviceParameters.
                    XmlSerializer s = XmlSerializer.FromTypes(new Type[] { typeof(DeviceParameters) })[0];
                    devicePara = s.Deserialize(stream) as DeviceParameters;
                }
                catch
                {
                    Reports.MessageTodo("m1700_Replace panic for diagnostics", new DateTime(2015, 1, 1));
                }
                finally
                {
                    // The stream is null when File.Open itself threw, so it is closed only if it
                    // was opened.
                    if (stream != null) stream.Close();
                }
            }
            return devicePara;
        }
        /// <summary>
        /// File.Create is outside the try, so an error creating or overwriting the file propagates
        /// to the caller. Only serialization errors are reported through MessagePanic. The stream
        /// is closed in every case that gets past File.Create.
        /// </summary>
        public void Save(BACnetDevice device)
        {
            Stream stream = File.Create(device.defaultDeviceSettingsPath);
            try
            {
                XmlSerializer s = XmlSerializer.FromTypes(new Type[] { typeof(DeviceParameters) })[0];
                s.Serialize(stream, this);
            }
            catch (Exception e)
            {
                Reports.MessagePanic(e.ToString());
            }
            finally
            {
                stream.Close();
            }
        }
        /// <summary>
        /// Uses the root "Dev", while node parameters use "Gen", so a device's two settings files
        /// for the same route get different names.
        /// </summary>
        public static string BuildDefaultDeviceSettingsName(BACnetDevice device)
        {
            return BACnetNodeParameters.BuildDefaultSettingsName(device, "Dev");
        }
    }
    /// <summary>
    /// Per-node configuration: the base profile, optional BIBB flags, BBMD and router add-ons, and
    /// filter file names, all stored as one XML file.
    /// </summary>
    [Serializable]
    public class BACnetNodeParameters
    {
        public string includeFilterFilename = null;
        public string excludeFilterFilename = null;

        /// <summary>
        /// Supplies the mandated BIBB list that MakeBIBBsMandatedList starts from. It must be
        /// non-null before any of the list-building methods run.
        /// </summary>
        public BACnetNodeProfile BACnetProfile;
        /// <summary>
        /// Each of these flags adds the matching optional BIBB item in MakeBIBBsConfiguredList,
        /// except ds_rr_b, which adds only a READ_RANGE service in MakeServicesConfiguredList.
        /// </summary>
        public bool ds_cov_a = false;
        public bool ds_cov_b = false;
        public bool ds_covp_a = false;
        public bool ds_covp_b = false;
        public bool ds_rpm_b = false;
        public bool ds_wpm_b = false;
        public bool ds_rr_b = false;
        public bool ae_ack_b = false;
        public bool ae_info_b = false;
        public bool ae_n_i_b = false;
        public bool dm_lm_b = false;
        public bool dm_rd_b = false;
        public bool dm_br_b = false;
        public bool dm_dcc_b = false;
        /// <summary>
        /// When set, MakeBIBBsMandatedList also sets addonRTR, so a BBMD add-on always brings the
        /// router items with it.
        /// </summary>
        public bool addonBBMD = false;
        public bool addonRTR = false;
        public bool settingsConfiguredByUser = false;

        /// <summary>
        /// Leaves BACnetProfile null; used when instances are created by deserialization, which
        /// then fills the fields.
        /// </summary>
        public BACnetNodeParameters() { }

        /// <summary>
        /// Defaults the profile to B_ASC, with its BIBB list built for the given revision.
        /// </summary>
        public BACnetNodeParameters(uint? protocolRevision)
        {
            if (BACnetProfile == null)
                BACnetProfile = new BACnetNodeProfile(BACnetNodeProfiles.Profile.B_ASC, protocolRevision);
        }
        /// <summary>
        /// MemberwiseClone copies field values only, so the copy shares the same BACnetProfile
        /// object and its bibbItemList with the original.
        /// </summary>
        public BACnetNodeParameters ShallowCopy()
        {
            return (BACnetNodeParameters)this.MemberwiseClone();
        }
        /// <summary>
        /// All service additions go through BIBBitem.AddBIBBservice, which decides how a new
        /// service is combined with the list.
        /// </summary>
        void UpdateServiceList(List<BIBBservice> serviceList, BIBBservice newService)
        {
            BIBBitem.AddBIBBservice(serviceList, newService);
        }
        /// <summary>
        /// Walks the configured BIBB items in list order and passes each of their services to
        /// AddBIBBservice. READ_RANGE is added last, and only when ds_rr_b is set.
        /// </summary>
        public List<BIBBservice> MakeServicesConfiguredList(uint? protocolRevision)
        {
            List<BIBBservice> serviceList = new List<BIBBservice>();
            List<BIBBitem> list = MakeBIBBsConfiguredList(protocolRevision);
            foreach (BIBBitem item in list)
            {
                foreach (BIBBservice serv in item.bibbServices)
                {
                    UpdateServiceList(serviceList, serv);
                }
            }
            if (ds_rr_b)  UpdateServiceList(serviceList, new BIBBservice(BACnetEnums.SERVICES_SUPPORTED.READ_RANGE, false, true, null));           
            return serviceList;
        }
        /// <summary>
        /// Starts from the mandated list and then appends optional items in a fixed flag order.
        /// These additions are not deduplicated: a B_BC profile with ae_ack_b set ends up with two
        /// AE_ACK_B items.
        /// </summary>
        public List<BIBBitem> MakeBIBBsConfiguredList(uint? protocolRevision)
        {
            List<BIBBitem> bibbList = new List<BIBBitem>();
            bibbList.AddRange(MakeBIBBsMandatedList(protocolRevision));

            if (ds_cov_a)
            {
                BIBBitem cov = new BIBBitem(BIBBitem.BIBBitemType.DS_COV_A, protocolRevision);
                bibbList.Add(cov);

            }
            if (ds_cov_b)
            {
                BIBBitem cov = new BIBBitem(BIBBitem.BIBBitemType.DS_COV_B, protocolRevision);
                bibbList.Add(cov);
            }
            if (ds_covp_a)
            {
                BIBBitem cov = new BIBBitem(BIBBitem.BIBBitemType.DS_COVP_A, protocolRevision);
                bibbList.Add(cov);
            }
            if (ds_covp_b)
            {
                BIBBitem cov = new BIBBitem(BIBBitem.BIBBitemType.DS_COVP_B, protocolRevision);
                bibbList.Add(cov);
            }

            if (ds_rpm_b)
            {
                BIBBitem bibb = new BIBBitem(BIBBitem.BIBBitemType.DS_RPM_B, protocolRevision);
                bibbList.Add(bibb);
            }
            if (ds_wpm_b)
            {
                BIBBitem bibb = new BIBBitem(BIBBitem.BIBBitemType.DS_WPM_B, protocolRevision);
                bibbList.Add(bibb);
            }

            if (ae_ack_b)
            {
                BIBBitem ae = new BIBBitem(BIBBitem.BIBBitemType.AE_ACK_B, protocolRevision);
                bibbList.Add(ae);
            }
            if (ae_info_b)
            {
                BIBBitem ae = new BIBBitem(BIBBitem.BIBBitemType.AE_INFO_B, protocolRevision);
                bibbList.Add(ae);
            }
            if (ae_n_i_b)
            {
                BIBBitem ae = new BIBBitem(BIBBitem.BIBBitemType.AE_N_I_B, protocolRevision);
                bibbList.Add(ae);
            }

            if (dm_lm_b)
            {
                BIBBitem dm = new BIBBitem(BIBBitem.BIBBitemType.DM_LM_B, protocolRevision);
                bibbList.Add(dm);
            }
            if (dm_rd_b)
            {
                BIBBitem dm = new BIBBitem(BIBBitem.BIBBitemType.DM_RD_B, protocolRevision);
                bibbList.Add(dm);
            }
            if (dm_br_b)
            {
                BIBBitem dm = new BIBBitem(BIBBitem.BIBBitemType.DM_BR_B, protocolRevision);
                bibbList.Add(dm);
            }

            if (dm_dcc_b)
            {
                BIBBitem dm = new BIBBitem(BIBBitem.BIBBitemType.DM_DCC_B, protocolRevision);
                bibbList.Add(dm);
            }

            return bibbList;
        }
        /// <summary>
        /// Copies the profile's list into a new list, so the unions below never change
        /// BACnetProfile.bibbItemList itself.
        /// </summary>
        public List<BIBBitem> MakeBIBBsMandatedList(uint? protocolRevision=null)
        {
            List<BIBBitem> bibbList = new List<BIBBitem>();
            bibbList.AddRange(BACnetProfile.bibbItemList);
            // Merges the B_BBMD items by type. Example: a B_ASC profile (5 items) gains NM_BBMDC_B
            // here and then NM_RC_B from the router merge, giving 7 items.
            if (addonBBMD)
            {
                BACnetNodeProfile profile = new BACnetNodeProfile(BACnetNodeProfiles.Profile.B_BBMD, protocolRevision);
                bibbList = bibbList.Union(profile.bibbItemList, new BIBBitemEqualityHelper()).ToList<BIBBitem>();
                // Sets the field on this instance, not just for this call, so the router add-on
                // stays on afterwards and is written by a later Save.
                addonRTR = true;
            }
            if (addonRTR)
            {
                BACnetNodeProfile profile = new BACnetNodeProfile(BACnetNodeProfiles.Profile.B_RTR, protocolRevision);
                bibbList = bibbList.Union(profile.bibbItemList, new BIBBitemEqualityHelper()).ToList<BIBBitem>();
            }
            return bibbList;
        }
        /// <summary>
        /// Same pattern as DeviceParameters.RestoreSettings: null on a missing or unreadable file,
        /// with the error reported and swallowed.
        /// </summary>
        public static BACnetNodeParameters RestoreSettings(string defaultSettingsPath)
        {
            Stream stream = null;
            BACnetNodeParameters devicePara = null;
            if (File.Exists(defaultSettingsPath))
            {
                try
                {
                    stream = File.Open(defaultSettingsPath, FileMode.Open);
                    XmlSerializer s = XmlSerializer.FromTypes(new Type[] { typeof(BACnetNodeParameters) })[0];
                    devicePara = s.Deserialize(stream) as BACnetNodeParameters;
                }
                catch (Exception)
                {
                    Reports.MessageTodo("m1474 - Replace panic for diagnostics", new DateTime(2017, 7, 19));
                }
                finally
                {
                    if (stream != null) stream.Close();
                }
            }
            return devicePara;
        }

        /// <summary>
        /// The target path comes from defaultNodeSettingsPath. File.Create overwrites an existing
        /// file, and its own failures are not caught here.
        /// </summary>
        public void Save(BACnetNode device)
        {
            Stream stream;
            if (device as BACnetDevice != null)
            {
                stream = File.Create(device.defaultNodeSettingsPath);
            }
            else
                stream = File.Create(device.defaultNodeSettingsPath);

            try
            {
                // The serializer is built from the runtime type, so an instance of a derived class
                // is written with that type's members and root name.
                XmlSerializer s = XmlSerializer.FromTypes(new Type[] { GetType() })[0];
                s.Serialize(stream, this);
            }
            catch (Exception e)
            {
                Reports.MessagePanic(e.ToString());
            }
            finally
            {
                stream.Close();
            }
        }
        /// <summary>
        /// Node settings use the root "Gen". The result is a full path, not a bare file name.
        /// </summary>
        public static string BuildDefaultNodeSettingsName(BACnetNode device)
        {
            return BuildDefaultSettingsName(device, "Gen");
        }
        /// <summary>
        /// Makes sure the settings folder exists (CreateDirectory does nothing if it is already
        /// there). It then appends a backslash, a space, the root and the sanitized route text, and
        /// ends with ".xml".
        /// </summary>
        internal static string BuildDefaultSettingsName(BACnetNode device, string root)
        {
            string s = Path.Combine(Reports.applicationFileDirectory, staticsForBACnetLibrary.deviceSettingsFolder);
            Directory.CreateDirectory(s);
            s = s + "\\ " + root;
            string routeText;
            // Without an address the route's own ToString is used, or an empty string when there
            // is no route. The name then reduces to just the root plus ".xml".
            if (device.bacnetRoute?.bacnetAddress == null)
                routeText = device.bacnetRoute?.ToString() ?? string.Empty;
            else
                routeText = string.Format("NN {0} MAC {1}", device.bacnetRoute.bacnetAddress.networkNumber, device.bacnetRoute.bacnetAddress.mac);
            // Replaces each ':', ';' or '/' in the route text with an underscore so that it can be
            // used in a file name. For example, "NN 5 MAC 0A:1B" becomes "NN 5 MAC 0A_1B".
            System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex(@"[:;\/]");
            s = s + reg.Replace(routeText, "_") + ".xml";
            return s;
        }
    }
}
#pragma warning restore 612, 618
#pragma warning restore IDE1006 // Naming Styles
