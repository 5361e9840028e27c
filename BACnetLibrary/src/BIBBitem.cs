using System;
using System.Collections.Generic;
using System.Linq;
using BaseLibrary;
using Reporters;

namespace BACnetLibrary
{
    [Serializable()]
    public class BIBBitem
    {
        public enum BIBBitemType
        {
            /// <summary>
            /// Data Sharing-ReadProperty-A
            /// </summary>
            DS_RP_A,
            /// <summary>
            /// Data Sharing-ReadProperty-B
            /// </summary>
            DS_RP_B,
            /// <summary>
            /// Data Sharing-ReadPropertyMultiple-A
            /// </summary>
            DS_RPM_A,
            /// <summary>
            /// Data Sharing-ReadPropertyMultiple-B
            /// </summary>
            DS_RPM_B,
            /// <summary>
            /// Data Sharing-WriteProperty-A
            /// </summary>
            DS_WP_A,
            /// <summary>
            /// Data Sharing-WriteProperty-B
            /// </summary>
            DS_WP_B,
            /// <summary>
            /// Data Sharing-WritePropertyMultiple-A
            /// </summary>
            DS_WPM_A,
            /// <summary>
            /// Data Sharing-WritePropertyMultiple-B
            /// </summary>
            DS_WPM_B,
            /// <summary>
            /// Data Sharing-Change Of Value-A
            /// </summary>
            DS_COV_A,
            /// <summary>
            /// Data Sharing-Change Of Value-B
            /// </summary>
            DS_COV_B,
            /// <summary>
            /// Data Sharing-Change Of Value Property-A
            /// </summary>
            DS_COVP_A,
            /// <summary>
            /// Data Sharing-Change Of Value Property-B
            /// </summary>
            DS_COVP_B,
            /// <summary>
            /// Data Sharing-Change Of Value Unsubscribed-A
            /// </summary>
            DS_COVU_A,
            /// <summary>
            /// Data Sharing-Change Of Value Unsubscribed-B
            /// </summary>
            DS_COVU_B,
            /// <summary>
            /// Data Sharing-View-A
            /// </summary>
            DS_V_A,
            /// <summary>
            /// Data Sharing-Advanced View-A
            /// </summary>
            DS_AV_A,
            /// <summary>
            /// Data Sharing-Modify-A
            /// </summary>
            DS_M_A,
            /// <summary>
            /// Data Sharing-Advanced Modify-A
            /// </summary>
            DS_AM_A,
            /// <summary>
            /// Data Sharing-WriteGroup-A
            /// </summary>
            DS_WG_A,
            /// <summary>
            /// Data Sharing-WriteGroup-Internal-B
            /// </summary>
            DS_WG_I_B,
            /// <summary>
            /// Data Sharing-WriteGroup-External-B
            /// </summary>
            DS_WG_E_B,
            /// <summary>
            /// Data Sharing-Value Source Information-B
            /// </summary>
            DS_VSI_B,
            /// <summary>
            /// Data Sharing-Change Of Value Mulitple-A
            /// </summary>
            DS_COVM_A,
            /// <summary>
            /// Data Sharing-Change Of Value Mulitple-B
            /// </summary>
            DS_COVM_B,
            /// <summary>
            /// Data Sharing-Life Safety View-A
            /// </summary>
            DS_LSV_A,
            /// <summary>
            /// Data Sharing-Life Safety Advanced View-A
            /// </summary>
            DS_LSAV_A,
            /// <summary>
            /// Data Sharing-Life Safety Modify-A
            /// </summary>
            DS_LSM_A,
            /// <summary>
            /// Data Sharing-Life Safety Advanced Modify-A
            /// </summary>
            DS_LSAM_A,
            /// <summary>
            /// Data Sharing-Access Control View-A
            /// </summary>
            DS_ACV_A,
            /// <summary>
            /// Data Sharing-Access Control Advanced View-A
            /// </summary>
            DS_ACAV_A,
            /// <summary>
            /// Data Sharing-Access Control Modify-A
            /// </summary>
            DS_ACM_A,
            /// <summary>
            /// Data Sharing-Access Control Advanced Modify-A
            /// </summary>
            DS_ACAM_A,
            /// <summary>
            /// Data Sharing-Access Control User Configuration-A
            /// </summary>
            DS_ACUC_A,
            /// <summary>
            /// Data Sharing-Access Control User Configuration-B
            /// </summary>
            DS_ACUC_B,
            /// <summary>
            /// Data Sharing-Access Control Site Configuration-A
            /// </summary>
            DS_ACSC_A,
            /// <summary>
            /// Data Sharing-Access Control Site Configuration-B
            /// </summary>
            DS_ACSC_B,
            /// <summary>
            /// Data Sharing-Access Control Access Door-B
            /// </summary>
            DS_ACAD_B,
            /// <summary>
            /// Data Sharing-Access Control Credential Data Input-A
            /// </summary>
            DS_ACCDI_A,
            /// <summary>
            /// Data Sharing-Access Control Credential Data Input-B
            /// </summary>
            DS_ACCDI_B,
            /// <summary>
            /// Alarm and Event Management-Notification-A
            /// </summary>
            AE_N_A,
            /// <summary>
            /// Alarm and Event Management-Notification-Internal-B
            /// </summary>
            AE_N_I_B,
            /// <summary>
            /// Alarm and Event Management-Notification-External-B
            /// </summary>
            AE_N_E_B,
            /// <summary>
            /// Alarm and Event Management-Acknowledge-A
            /// </summary>
            AE_ACK_A,
            /// <summary>
            /// Alarm and Event Management-Acknowledge-B
            /// </summary>
            AE_ACK_B,
            /// <summary>
            /// Alarm and Event Management-Alarm Summary-A
            /// </summary>
            AE_ASUM_A,
            /// <summary>
            /// Alarm and Event Management-Alarm Summary-B
            /// </summary>
            AE_ASUM_B,
            /// <summary>
            /// Alarm and Event Management-Enrollment Summary-A
            /// </summary>
            AE_ESUM_A,
            /// <summary>
            /// Alarm and Event Management-Enrollment Summary-B
            /// </summary>
            AE_ESUM_B,
            /// <summary>
            /// Alarm and Event Management-Information-A
            /// </summary>
            AE_INFO_A,
            /// <summary>
            /// Alarm and Event Management-Information-B
            /// </summary>
            AE_INFO_B,
            /// <summary>
            /// Alarm and Event Management-LifeSafety-A
            /// </summary>
            AE_LS_A,
            /// <summary>
            /// Alarm and Event Management-LifeSafety-B
            /// </summary>
            AE_LS_B,
            /// <summary>
            /// Alarm and Event Management-View Notifications-A
            /// </summary>
            AE_VN_A,
            /// <summary>
            /// Alarm and Event Management-Advanced View Notifications-A
            /// </summary>
            AE_AVN_A,
            /// <summary>
            /// Alarm and Event Management-View and Modify-A
            /// </summary>
            AE_VM_A,
            /// <summary>
            /// Alarm and Event Management-Advanced View and Modify-A
            /// </summary>
            AE_AVM_A,
            /// <summary>
            /// Alarm and Event Management-Alarm Summary View-A
            /// </summary>
            AE_AS_A,
            /// <summary>
            /// Alarm and Event Management-Event Log View-A
            /// </summary>
            AE_ELV_A,
            /// <summary>
            /// Alarm and Event Management-Event Log View and Modify-A
            /// </summary>
            AE_ELVM_A,
            /// <summary>
            /// Alarm and Event Management-Event Log-Internal-B
            /// </summary>
            AE_EL_I_B,
            /// <summary>
            /// Alarm and Event Management-Event Log-External-B
            /// </summary>
            AE_EL_E_B,
            /// <summary>
            /// Alarm and Event Management-Notification Forwarder-B
            /// </summary>
            AE_NF_B,
            /// <summary>
            /// Alarm and Event Management-Notification Forwarder-Internal-B
            /// </summary>
            AE_NF_I_B,
            /// <summary>
            /// Alarm and Event Management-Configurable Recipient Lists-B
            /// </summary>
            AE_CRL_B,
            /// <summary>
            /// Alarm and Event Management-Temporary Event Subscription-A
            /// </summary>
            AE_TES_A,
            /// <summary>
            /// Alarm and Event Management-Life Safety View Notifications-A
            /// </summary>
            AE_LSVN_A,
            /// <summary>
            /// Alarm and Event Management-Life Safety Advanced View Notifications-A
            /// </summary>
            AE_LSAVN_A,
            /// <summary>
            /// Alarm and Event Management-Life Safety View and Modify-A
            /// </summary>
            AE_LSVM_A,
            /// <summary>
            /// Alarm and Event Management-Life Safety Advanced View and Modify-A
            /// </summary>
            AE_LSAVM_A,
            /// <summary>
            /// Alarm and Event Management-Access Control-A
            /// </summary>
            AE_AC_A,
            /// <summary>
            /// Alarm and Event Management-Access Control-B
            /// </summary>
            AE_AC_B,
            /// <summary>
            /// Alarm and Event Management-Access Control Advanced View Notifications-A
            /// </summary>
            AE_ACAVN_A,
            /// <summary>
            /// Alarm and Event Management-Access Control View and Modify-A
            /// </summary>
            AE_ACVM_A,
            /// <summary>
            /// Alarm and Event Management-Access Control Advanced View and Modify-A
            /// </summary>
            AE_ACAVM_A,
            /// <summary>
            /// Scheduling-A
            /// </summary>
            SCHED_A,
            /// <summary>
            /// Scheduling-Internal-B
            /// </summary>
            SCHED_I_B,
            /// <summary>
            /// Scheduling-External-B
            /// </summary>
            SCHED_E_B,
            /// <summary>
            /// Scheduling-Readonly-B
            /// </summary>
            SCHED_R_B,
            /// <summary>
            /// Scheduling-Advanced View and Modify-A
            /// </summary>
            SCHED_AVM_A,
            /// <summary>
            /// Scheduling-View and Modify-A
            /// </summary>
            SCHED_VM_A,
            /// <summary>
            /// Scheduling-Weekly Schedule-A
            /// </summary>
            SCHED_WS_A,
            /// <summary>
            /// Scheduling-Weekly Schedule-Internal-B
            /// </summary>
            SCHED_WS_I_B,
            /// <summary>
            /// Scheduling-Timer-Internal-B
            /// </summary>
            SCHED_TMR_I_B,
            /// <summary>
            /// Scheduling-Timer-External-B
            /// </summary>
            SCHED_TMR_E_B,
            /// <summary>
            /// Trending-Viewing and Modifying Trends-A
            /// </summary>
            T_VMT_A,
            /// <summary>
            /// Trending-Viewing and Modifying Trends-Internal-B
            /// </summary>
            T_VMT_I_B,
            /// <summary>
            /// Trending-Viewing and Modifying Trends-External-B
            /// </summary>
            T_VMT_E_B,
            /// <summary>
            /// Trending-Automated Trend Retrieval-A
            /// </summary>
            T_ATR_A,
            /// <summary>
            /// Trending-Automated Trend Retrieval-B
            /// </summary>
            T_ATR_B,
            /// <summary>
            /// Trending-Viewing and Modifying Multiple Values-A
            /// </summary>
            T_VMMV_A,
            /// <summary>
            /// Trending-Viewing and Modifying Multiple Values-Internal-B
            /// </summary>
            T_VMMV_I_B,
            /// <summary>
            /// Trending-Viewing and Modifying Multiple Values-External-B
            /// </summary>
            T_VMMV_E_B,
            /// <summary>
            /// Trending-Automated Multiple Value Retrieval-A
            /// </summary>
            T_AMVR_A,
            /// <summary>
            /// Trending-Automated Multiple Value Retrieval-B
            /// </summary>
            T_AMVR_B,
            /// <summary>
            /// Trending-View-A
            /// </summary>
            T_V_A,
            /// <summary>
            /// Trending-Advanced View and Modify-A
            /// </summary>
            T_AVM_A,
            /// <summary>
            /// Trending-Archival-A
            /// </summary>
            T_A_A,
            /// <summary>
            /// Device Management-Dynamic Device Binding-A
            /// </summary>
            DM_DDB_A,
            /// <summary>
            /// Device Management-Dynamic Device Binding-B
            /// </summary>
            DM_DDB_B,
            /// <summary>
            /// Device Management-Dynamic Object Binding-A
            /// </summary>
            DM_DOB_A,
            /// <summary>
            /// Device Management-Dynamic Object Binding-B
            /// </summary>
            DM_DOB_B,
            /// <summary>
            /// Device Management-DeviceCommunicationControl-A
            /// </summary>
            DM_DCC_A,
            /// <summary>
            /// Device Management-DeviceCommunicationControl-B
            /// </summary>
            DM_DCC_B,
            /// <summary>
            /// Device Management-Text Message-A
            /// </summary>
            DM_TM_A,
            /// <summary>
            /// Device Management-Text Message-B
            /// </summary>
            DM_TM_B,
            /// <summary>
            /// Device Management-TimeSynchronization-A
            /// </summary>
            DM_TS_A,
            /// <summary>
            /// Device Management-TimeSynchronization-B
            /// </summary>
            DM_TS_B,
            /// <summary>
            /// Device Management-UTCTimeSynchronization-A
            /// </summary>
            DM_UTC_A,
            /// <summary>
            /// Device Management-UTCTimeSynchronization-B
            /// </summary>
            DM_UTC_B,
            /// <summary>
            /// Device Management-ReinitializeDevice-A
            /// </summary>
            DM_RD_A,
            /// <summary>
            /// Device Management-ReinitializeDevice-B
            /// </summary>
            DM_RD_B,
            /// <summary>
            /// Device Management-Backup and Restore-A
            /// </summary>
            DM_BR_A,
            /// <summary>
            /// Device Management-Backup and Restore-B
            /// </summary>
            DM_BR_B,
            /// <summary>
            /// Device Management-Restart-A
            /// </summary>
            DM_R_A,
            /// <summary>
            /// Device Management-Restart-B
            /// </summary>
            DM_R_B,
            /// <summary>
            /// Device Management-List Manipulation-A
            /// </summary>
            DM_LM_A,
            /// <summary>
            /// Device Management-List Manipulation-B
            /// </summary>
            DM_LM_B,
            /// <summary>
            /// Device Management-Object Creation and Deletion-A
            /// </summary>
            DM_OCD_A,
            /// <summary>
            /// Device Management-Object Creation and Deletion-B
            /// </summary>
            DM_OCD_B,
            /// <summary>
            /// Device Management-Virtual Terminal-A
            /// </summary>
            DM_VT_A,
            /// <summary>
            /// Device Management-Virtual Terminal-B
            /// </summary>
            DM_VT_B,
            /// <summary>
            /// Network Management-Connection Establishment-A
            /// </summary>
            NM_CE_A,
            /// <summary>
            /// Network Management-Connection Establishment-B
            /// </summary>
            NM_CE_B,
            /// <summary>
            /// Network Management-Router Configuration-A
            /// </summary>
            NM_RC_A,
            /// <summary>
            /// Network Management-Router Configuration-B
            /// </summary>
            NM_RC_B,
            /// <summary>
            /// Device Management-Automatic Network Mapping-A
            /// </summary>
            DM_ANM_A,
            /// <summary>
            /// Device Management-Automatic Device Mapping-A
            /// </summary>
            DM_ADM_A,
            /// <summary>
            /// Device Management-Automatic Time Synchronization-A
            /// </summary>
            DM_ATS_A,
            /// <summary>
            /// Device Management-Manual Time Synchronization-A
            /// </summary>
            DM_MTS_A,
            /// <summary>
            /// Device Management-Slave Proxy-View and Modify-A
            /// </summary>
            DM_SP_VM_A,
            /// <summary>
            /// Device Management-Slave Proxy-B
            /// </summary>
            DM_SP_B,
            /// <summary>
            /// Network Management-BBMD Configuration-A
            /// </summary>
            NM_BBMDC_A,
            /// <summary>
            /// Network Management-BBMD Configuration-B
            /// </summary>
            NM_BBMDC_B,
            /// <summary>
            /// Network Management-Foreign Device Registration-A
            /// </summary>
            NM_FDR_A,
            /// <summary>
            /// Gateway-Virtual Network-B
            /// </summary>
            GW_VN_B,
            /// <summary>
            /// Gateway-Embedded Objects-B
            /// </summary>
            GW_EO_B,
            /// <summary>
            /// Network Security-Secure Device
            /// </summary>
            NS_SD,
            /// <summary>
            /// Network Security-Encrypted Device
            /// </summary>
            NS_ED,
            /// <summary>
            /// Network Security-Multi-Application Device
            /// </summary>
            NS_MAD,
            /// <summary>
            /// Network Security-Device Master Key-A
            /// </summary>
            NS_DMK_A,
            /// <summary>
            /// Network Security-Device Master Key-B
            /// </summary>
            NS_DMK_B,
            /// <summary>
            /// Network Security-Key Server
            /// </summary>
            NS_KS,
            /// <summary>
            /// Network Security-Temporary Key Server
            /// </summary>
            NS_TKS,
            /// <summary>
            /// Network Security-Secure Router
            /// </summary>
            NS_SR,
            /// <summary>
            /// Network Security-Security Proxy
            /// </summary>
            NS_SP
        }

        public string comment;
        public bool isClient = false;
        public bool isServer = false;
        public bool isNetworkSecurity = false;
        public bool isTrending = false;
        public bool isScheduling = false;

        private uint? protocolRevision;

        public string BIBBname
        {
            get
            {
                var f = bibbList(protocolRevision).FirstOrDefault(p => p.bibbItemType == type);
                if (f == null) throw new ProgrammingException("m1440");
                return f.description;
            }
        }
        public string BIBBdescription
        {
            get
            {
                var f = bibbList(protocolRevision).FirstOrDefault(p => p.bibbItemType == type);
                if (f == null) return "m1996 - No description";
                return f.description;
            }
        }

        public BIBBitemType type;

        public List<BIBBservice> bibbServices = new List<BIBBservice>();

        /// <summary>
        /// bibb has been tested and passed, this bibb is subset of the supported extent of revision tested
        /// </summary>
        public bool complianceTested = false;
        /// <summary>
        /// bibb has been claimed as part of the conformance claim, does not imply tested yet
        /// </summary>
        public bool complianceClaimed = false;
        public bool compliancePassed = false;

        static List<BIBBitemParams> _bibbList;
        static uint? _bibbListRevision;

        private BIBBitem()
        {
        }

        public BIBBitem(uint? protocolRevision)
        {
            this.protocolRevision = protocolRevision;
        }

        static public List<BIBBitemParams> bibbList(uint? protocolRevision)
        {
            if (_bibbList == null || _bibbListRevision != protocolRevision)
            {
                _bibbList = BIBBitems2(protocolRevision);
                _bibbListRevision = protocolRevision;
            }
            return _bibbList;
        }

        static List<BIBBitemParams> BIBBitems2(uint? protocolRevision)
        {
            List<BIBBitemParams> b = new List<BIBBitemParams>();
            b.Add(new BIBBitemParams("K.1.1", "Data Sharing - ReadProperty-A", BIBBitemType.DS_RP_A));
            b.Add(new BIBBitemParams("K.1.2", "Data Sharing-ReadProperty-B", BIBBitemType.DS_RP_B));
            b.Add(new BIBBitemParams("K.1.3", "Data Sharing-ReadPropertyMultiple-A", BIBBitemType.DS_RPM_A));
            b.Add(new BIBBitemParams("K.1.4", "Data Sharing-ReadPropertyMultiple-B", BIBBitemType.DS_RPM_B));
            b.Add(new BIBBitemParams("K.1.7", "Data Sharing-WriteProperty-A", BIBBitemType.DS_WP_A));
            b.Add(new BIBBitemParams("K.1.8", "Data Sharing-WriteProperty-B", BIBBitemType.DS_WP_B));
            b.Add(new BIBBitemParams("K.1.9", "Data Sharing-WritePropertyMultiple-A", BIBBitemType.DS_WPM_A));
            b.Add(new BIBBitemParams("K.1.10", "Data Sharing-WritePropertyMultiple-B", BIBBitemType.DS_WPM_B));
            b.Add(new BIBBitemParams("K.1.11", "Data Sharing-Change Of Value-A", BIBBitemType.DS_COV_A));
            b.Add(new BIBBitemParams("K.1.12", "Data Sharing-Change Of Value-B", BIBBitemType.DS_COV_B));
            b.Add(new BIBBitemParams("K.1.13", "Data Sharing-Change Of Value Property-A", BIBBitemType.DS_COVP_A));
            b.Add(new BIBBitemParams("K.1.14", "Data Sharing-Change Of Value Property-B", BIBBitemType.DS_COVP_B));
            b.Add(new BIBBitemParams("K.1.15", "Data Sharing-Change Of Value Unsubscribed-A", BIBBitemType.DS_COVU_A));
            b.Add(new BIBBitemParams("K.1.16", "Data Sharing-Change Of Value Unsubscribed-B", BIBBitemType.DS_COVU_B));
            b.Add(new BIBBitemParams("K.1.17", "Data Sharing-View-A", BIBBitemType.DS_V_A));
            b.Add(new BIBBitemParams("K.1.18", "Data Sharing-Advanced View-A", BIBBitemType.DS_AV_A));
            b.Add(new BIBBitemParams("K.1.19", "Data Sharing-Modify-A", BIBBitemType.DS_M_A));
            b.Add(new BIBBitemParams("K.1.20", "Data Sharing-Advanced Modify-A", BIBBitemType.DS_AM_A));
            b.Add(new BIBBitemParams("K.1.21", "Data Sharing-WriteGroup-A", BIBBitemType.DS_WG_A));
            b.Add(new BIBBitemParams("K.1.22", "Data Sharing-WriteGroup-Internal-B", BIBBitemType.DS_WG_I_B));
            b.Add(new BIBBitemParams("K.1.23", "Data Sharing-WriteGroup-External-B", BIBBitemType.DS_WG_E_B));
            b.Add(new BIBBitemParams("K.1.24", "Data Sharing-Value Source Information-B", BIBBitemType.DS_VSI_B));
            b.Add(new BIBBitemParams("K.1.25", "Data Sharing-Change Of Value Mulitple-A", BIBBitemType.DS_COVM_A));
            b.Add(new BIBBitemParams("K.1.26", "Data Sharing-Change Of Value Mulitple-B", BIBBitemType.DS_COVM_B));
            b.Add(new BIBBitemParams("K.1.27", "Data Sharing-Life Safety View-A", BIBBitemType.DS_LSV_A));
            b.Add(new BIBBitemParams("K.1.28", "Data Sharing-Life Safety Advanced View-A", BIBBitemType.DS_LSAV_A));
            b.Add(new BIBBitemParams("K.1.29", "Data Sharing-Life Safety Modify-A", BIBBitemType.DS_LSM_A));
            b.Add(new BIBBitemParams("K.1.30", "Data Sharing-Life Safety Advanced Modify-A", BIBBitemType.DS_LSAM_A));
            b.Add(new BIBBitemParams("K.1.31", "Data Sharing-Access Control View-A", BIBBitemType.DS_ACV_A));
            b.Add(new BIBBitemParams("K.1.32", "Data Sharing-Access Control Advanced View-A", BIBBitemType.DS_ACAV_A));
            b.Add(new BIBBitemParams("K.1.33", "Data Sharing-Access Control Modify-A", BIBBitemType.DS_ACM_A));
            b.Add(new BIBBitemParams("K.1.34", "Data Sharing-Access Control Advanced Modify-A", BIBBitemType.DS_ACAM_A));
            b.Add(new BIBBitemParams("K.1.35", "Data Sharing-Access Control User Configuration-A", BIBBitemType.DS_ACUC_A));
            b.Add(new BIBBitemParams("K.1.36", "Data Sharing-Access Control User Configuration-B", BIBBitemType.DS_ACUC_B));
            b.Add(new BIBBitemParams("K.1.37", "Data Sharing-Access Control Site Configuration-A", BIBBitemType.DS_ACSC_A));
            b.Add(new BIBBitemParams("K.1.38", "Data Sharing-Access Control Site Configuration-B", BIBBitemType.DS_ACSC_B));
            b.Add(new BIBBitemParams("K.1.40", "Data Sharing-Access Control Access Door-B", BIBBitemType.DS_ACAD_B));
            b.Add(new BIBBitemParams("K.1.41", "Data Sharing-Access Control Credential Data Input-A", BIBBitemType.DS_ACCDI_A));
            b.Add(new BIBBitemParams("K.1.42", "Data Sharing-Access Control Credential Data Input-B", BIBBitemType.DS_ACCDI_B));

            b.Add(new BIBBitemParams("K.2.1", "Alarm and Event Management-Notification-A", BIBBitemType.AE_N_A));
            b.Add(new BIBBitemParams("K.2.2", "Alarm and Event Management-Notification-Internal-B", BIBBitemType.AE_N_I_B));
            b.Add(new BIBBitemParams("K.2.3", "Alarm and Event Management-Notification-External-B", BIBBitemType.AE_N_E_B));
            b.Add(new BIBBitemParams("K.2.4", "Alarm and Event Management-Acknowledge-A", BIBBitemType.AE_ACK_A));
            b.Add(new BIBBitemParams("K.2.5", "Alarm and Event Management-Acknowledge-B", BIBBitemType.AE_ACK_B));
            b.Add(new BIBBitemParams("K.2.6", "Alarm and Event Management-Alarm Summary-A", BIBBitemType.AE_ASUM_A));
            b.Add(new BIBBitemParams("K.2.7", "Alarm and Event Management-Alarm Summary-B", BIBBitemType.AE_ASUM_B));
            if ((protocolRevision.HasValue && protocolRevision.Value < 13) || !protocolRevision.HasValue)
            {
                // Deprecated in 135-2016bj, Revision 13.
                b.Add(new BIBBitemParams("K.2.8", "Alarm and Event Management-Enrollment Summary-A", BIBBitemType.AE_ESUM_A));
                b.Add(new BIBBitemParams("K.2.9", "Alarm and Event Management-Enrollment Summary-B", BIBBitemType.AE_ESUM_B));
            }
            b.Add(new BIBBitemParams("K.2.10", "Alarm and Event Management-Information-A", BIBBitemType.AE_INFO_A));
            b.Add(new BIBBitemParams("K.2.11", "Alarm and Event Management-Information-B", BIBBitemType.AE_INFO_B));
            b.Add(new BIBBitemParams("K.2.12", "Alarm and Event Management-LifeSafety-A", BIBBitemType.AE_LS_A));
            b.Add(new BIBBitemParams("K.2.13", "Alarm and Event Management-LifeSafety-B", BIBBitemType.AE_LS_B));
            b.Add(new BIBBitemParams("K.2.14", "Alarm and Event Management-View Notifications-A", BIBBitemType.AE_VN_A));
            b.Add(new BIBBitemParams("K.2.15", "Alarm and Event Management-Advanced View Notifications-A", BIBBitemType.AE_AVN_A));
            b.Add(new BIBBitemParams("K.2.16", "Alarm and Event Management-View and Modify-A", BIBBitemType.AE_VM_A));
            b.Add(new BIBBitemParams("K.2.17", "Alarm and Event Management-Advanced View and Modify-A", BIBBitemType.AE_AVM_A));
            b.Add(new BIBBitemParams("K.2.18", "Alarm and Event Management-Alarm Summary View-A", BIBBitemType.AE_AS_A));
            b.Add(new BIBBitemParams("K.2.19", "Alarm and Event Management-Event Log View-A", BIBBitemType.AE_ELV_A));
            b.Add(new BIBBitemParams("K.2.20", "Alarm and Event Management-Event Log View and Modify-A", BIBBitemType.AE_ELVM_A));
            b.Add(new BIBBitemParams("K.2.21", "Alarm and Event Management-Event Log-Internal-B", BIBBitemType.AE_EL_I_B));
            b.Add(new BIBBitemParams("K.2.22", "Alarm and Event Management-Event Log-External-B", BIBBitemType.AE_EL_E_B));
            b.Add(new BIBBitemParams("K.2.23", "Alarm and Event Management-Notification Forwarder-B", BIBBitemType.AE_NF_B));
            b.Add(new BIBBitemParams("K.2.24", "Alarm and Event Management-Notification Forwarder-Internal-B", BIBBitemType.AE_NF_I_B));
            b.Add(new BIBBitemParams("K.2.25", "Alarm and Event Management-Configurable Recipient Lists-B", BIBBitemType.AE_CRL_B));
            b.Add(new BIBBitemParams("K.2.26", "Alarm and Event Management-Temporary Event Subscription-A", BIBBitemType.AE_TES_A));
            b.Add(new BIBBitemParams("K.2.27", "Alarm and Event Management-Life Safety View Notifications-A", BIBBitemType.AE_LSVN_A));
            b.Add(new BIBBitemParams("K.2.28", "Alarm and Event Management-Life Safety Advanced View Notifications-A", BIBBitemType.AE_LSAVN_A));
            b.Add(new BIBBitemParams("K.2.29", "Alarm and Event Management-Life Safety View and Modify-A", BIBBitemType.AE_LSVM_A));
            b.Add(new BIBBitemParams("K.2.30", "Alarm and Event Management-Life Safety Advanced View and Modify-A", BIBBitemType.AE_LSAVM_A));
            b.Add(new BIBBitemParams("K.2.31", "Alarm and Event Management-Access Control-A", BIBBitemType.AE_AC_A));
            b.Add(new BIBBitemParams("K.2.32", "Alarm and Event Management-Access Control-B", BIBBitemType.AE_AC_B));
            b.Add(new BIBBitemParams("K.2.33", "Alarm and Event Management-Access Control Advanced View Notifications-A", BIBBitemType.AE_ACAVN_A));
            b.Add(new BIBBitemParams("K.2.34", "Alarm and Event Management-Access Control View and Modify-A", BIBBitemType.AE_ACVM_A));
            b.Add(new BIBBitemParams("K.2.35", "Alarm and Event Management-Access Control Advanced View and Modify-A", BIBBitemType.AE_ACAVM_A));

            b.Add(new BIBBitemParams("K.3.1", "Scheduling-A", BIBBitemType.SCHED_A));
            b.Add(new BIBBitemParams("K.3.2", "Scheduling-Internal-B", BIBBitemType.SCHED_I_B));
            b.Add(new BIBBitemParams("K.3.3", "Scheduling-External-B", BIBBitemType.SCHED_E_B));
            b.Add(new BIBBitemParams("K.3.4", "Scheduling-Readonly-B", BIBBitemType.SCHED_R_B));
            b.Add(new BIBBitemParams("K.3.5", "Scheduling-Advanced View and Modify-A", BIBBitemType.SCHED_AVM_A));
            b.Add(new BIBBitemParams("K.3.6", "Scheduling-View and Modify-A", BIBBitemType.SCHED_VM_A));
            b.Add(new BIBBitemParams("K.3.7", "Scheduling-Weekly Schedule-A", BIBBitemType.SCHED_WS_A));
            b.Add(new BIBBitemParams("K.3.8", "Scheduling-Weekly Schedule-Internal-B", BIBBitemType.SCHED_WS_I_B));
            b.Add(new BIBBitemParams("K.3.9", "Scheduling-Timer-Internal-B", BIBBitemType.SCHED_TMR_I_B));
            b.Add(new BIBBitemParams("K.3.10", "Scheduling-Timer-External-B", BIBBitemType.SCHED_TMR_E_B));

            b.Add(new BIBBitemParams("K.4.1", "Trending-Viewing and Modifying Trends-A", BIBBitemType.T_VMT_A));
            b.Add(new BIBBitemParams("K.4.2", "Trending-Viewing and Modifying Trends-Internal-B", BIBBitemType.T_VMT_I_B));
            b.Add(new BIBBitemParams("K.4.3", "Trending-Viewing and Modifying Trends-External-B", BIBBitemType.T_VMT_E_B));
            b.Add(new BIBBitemParams("K.4.4", "Trending-Automated Trend Retrieval-A", BIBBitemType.T_ATR_A));
            b.Add(new BIBBitemParams("K.4.5", "Trending-Automated Trend Retrieval-B", BIBBitemType.T_ATR_B));
            b.Add(new BIBBitemParams("K.4.6", "Trending-Viewing and Modifying Multiple Values-A", BIBBitemType.T_VMMV_A));
            b.Add(new BIBBitemParams("K.4.7", "Trending-Viewing and Modifying Multiple Values-Internal-B", BIBBitemType.T_VMMV_I_B));
            b.Add(new BIBBitemParams("K.4.8", "Trending-Viewing and Modifying Multiple Values-External-B", BIBBitemType.T_VMMV_E_B));
            b.Add(new BIBBitemParams("K.4.9", "Trending-Automated Multiple Value Retrieval-A", BIBBitemType.T_AMVR_A));
            b.Add(new BIBBitemParams("K.4.10", "Trending-Automated Multiple Value Retrieval-B", BIBBitemType.T_AMVR_B));
            b.Add(new BIBBitemParams("K.4.11", "Trending-View-A", BIBBitemType.T_V_A));
            b.Add(new BIBBitemParams("K.4.12", "Trending-Advanced View and Modify-A", BIBBitemType.T_AVM_A));
            b.Add(new BIBBitemParams("K.4.13", "Trending-Archival-A", BIBBitemType.T_A_A));

            b.Add(new BIBBitemParams("K.5.1", "Device Management-Dynamic Device Binding-A", BIBBitemType.DM_DDB_A));
            b.Add(new BIBBitemParams("K.5.2", "Device Management-Dynamic Device Binding-B", BIBBitemType.DM_DDB_B));
            b.Add(new BIBBitemParams("K.5.3", "Device Management-Dynamic Object Binding-A", BIBBitemType.DM_DOB_A));
            b.Add(new BIBBitemParams("K.5.4", "Device Management-Dynamic Object Binding-B", BIBBitemType.DM_DOB_B));
            b.Add(new BIBBitemParams("K.5.5", "Device Management-DeviceCommunicationControl-A", BIBBitemType.DM_DCC_A));
            b.Add(new BIBBitemParams("K.5.6", "Device Management-DeviceCommunicationControl-B", BIBBitemType.DM_DCC_B));
            b.Add(new BIBBitemParams("K.5.9", "Device Management-Text Message-A", BIBBitemType.DM_TM_A));
            b.Add(new BIBBitemParams("K.5.10", "Device Management-Text Message-B", BIBBitemType.DM_TM_B));
            b.Add(new BIBBitemParams("K.5.11", "Device Management-TimeSynchronization-A", BIBBitemType.DM_TS_A));
            b.Add(new BIBBitemParams("K.5.12", "Device Management-TimeSynchronization-B", BIBBitemType.DM_TS_B));
            b.Add(new BIBBitemParams("K.5.13", "Device Management-UTCTimeSynchronization-A", BIBBitemType.DM_UTC_A));
            b.Add(new BIBBitemParams("K.5.14", "Device Management-UTCTimeSynchronization-B", BIBBitemType.DM_UTC_B));
            b.Add(new BIBBitemParams("K.5.15", "Device Management-ReinitializeDevice-A", BIBBitemType.DM_RD_A));
            b.Add(new BIBBitemParams("K.5.16", "Device Management-ReinitializeDevice-B", BIBBitemType.DM_RD_B));
            b.Add(new BIBBitemParams("K.5.17", "Device Management-Backup and Restore-A", BIBBitemType.DM_BR_A));
            b.Add(new BIBBitemParams("K.5.18", "Device Management-Backup and Restore-B", BIBBitemType.DM_BR_B));
            b.Add(new BIBBitemParams("K.5.19", "Device Management-Restart-A", BIBBitemType.DM_R_A));
            b.Add(new BIBBitemParams("K.5.20", "Device Management-Restart-B", BIBBitemType.DM_R_B));
            b.Add(new BIBBitemParams("K.5.21", "Device Management-List Manipulation-A", BIBBitemType.DM_LM_A));
            b.Add(new BIBBitemParams("K.5.22", "Device Management-List Manipulation-B", BIBBitemType.DM_LM_B));
            b.Add(new BIBBitemParams("K.5.23", "Device Management-Object Creation and Deletion-A", BIBBitemType.DM_OCD_A));
            b.Add(new BIBBitemParams("K.5.24", "Device Management-Object Creation and Deletion-B", BIBBitemType.DM_OCD_B));
            b.Add(new BIBBitemParams("K.5.25", "Device Management-Virtual Terminal-A", BIBBitemType.DM_VT_A));
            b.Add(new BIBBitemParams("K.5.26", "Device Management-Virtual Terminal-B", BIBBitemType.DM_VT_B));
            b.Add(new BIBBitemParams("K.5.27", "Network Management-Connection Establishment-A", BIBBitemType.NM_CE_A));
            b.Add(new BIBBitemParams("K.5.28", "Network Management-Connection Establishment-B", BIBBitemType.NM_CE_B));
            b.Add(new BIBBitemParams("K.5.29", "Network Management-Router Configuration-A", BIBBitemType.NM_RC_A));
            b.Add(new BIBBitemParams("K.5.30", "Network Management-Router Configuration-B", BIBBitemType.NM_RC_B));
            b.Add(new BIBBitemParams("K.5.31", "Device Management-Automatic Network Mapping-A", BIBBitemType.DM_ANM_A));
            b.Add(new BIBBitemParams("K.5.32", "Device Management-Automatic Device Mapping-A", BIBBitemType.DM_ADM_A));
            b.Add(new BIBBitemParams("K.5.33", "Device Management-Automatic Time Synchronization-A", BIBBitemType.DM_ATS_A));
            b.Add(new BIBBitemParams("K.5.34", "Device Management-Manual Time Synchronization-A", BIBBitemType.DM_MTS_A));
            b.Add(new BIBBitemParams("K.5.35", "Device Management-Slave Proxy-View and Modify-A", BIBBitemType.DM_SP_VM_A));
            b.Add(new BIBBitemParams("K.5.36", "Device Management-Slave Proxy-B", BIBBitemType.DM_SP_B));
            b.Add(new BIBBitemParams("K.5.37", "Network Management-BBMD Configuration-A", BIBBitemType.NM_BBMDC_A));
            b.Add(new BIBBitemParams("K.5.38", "Network Management-BBMD Configuration-B", BIBBitemType.NM_BBMDC_B));
            b.Add(new BIBBitemParams("K.5.39", "Network Management-Foreign Device Registration-A", BIBBitemType.NM_FDR_A));
            b.Add(new BIBBitemParams("K.5.40", "Gateway-Virtual Network-B", BIBBitemType.GW_VN_B));
            b.Add(new BIBBitemParams("K.5.41", "Gateway-Embedded Objects-B", BIBBitemType.GW_EO_B));

            b.Add(new BIBBitemParams("K.6.1", "Network Security-Secure Device", BIBBitemType.NS_SD));
            b.Add(new BIBBitemParams("K.6.2", "Network Security-Encrypted Device", BIBBitemType.NS_ED));
            b.Add(new BIBBitemParams("K.6.3", "Network Security-Multi-Application Device", BIBBitemType.NS_MAD));
            b.Add(new BIBBitemParams("K.6.4", "Network Security-Device Master Key-A", BIBBitemType.NS_DMK_A));
            b.Add(new BIBBitemParams("K.6.5", "Network Security-Device Master Key-B", BIBBitemType.NS_DMK_B));
            b.Add(new BIBBitemParams("K.6.6", "Network Security-Key Server", BIBBitemType.NS_KS));
            b.Add(new BIBBitemParams("K.6.7", "Network Security-Temporary Key Server", BIBBitemType.NS_TKS));
            b.Add(new BIBBitemParams("K.6.8", "Network Security-Secure Router", BIBBitemType.NS_SR));
            b.Add(new BIBBitemParams("K.6.9", "Network Security-Security Proxy", BIBBitemType.NS_SP));

            return b;
        }

        /// <summary>
        /// If BACnet service already has been added to the list of this BIBB, this updates the existing BACnet service, 
        /// otherwise the BACnet service is added to this BIBB.
        /// </summary>
        /// <param name="newService">The new BACnet service</param>
        internal static void AddBIBBservice(List<BIBBservice> list, BIBBservice newService)
        {
            var existingService = list.FirstOrDefault(f => f.service == newService.service);
            if (existingService == null)
            {
                list.Add(newService);
            }
            else // Need to update the existing one to match the requirements from this one
            {
                if (existingService.comment != null && newService.comment != null && !existingService.comment.Equals(newService.comment))
                {
                    Reports.MessageTodo("m1944 - Time to make this a list to enable multiple comments");
                }
                if (newService.comment != null) existingService.comment = newService.comment; // non-null force update to existing version
                if (newService.execute) existingService.execute = true;
                if (newService.initiate) existingService.initiate = true;
            }
        }

        /// <summary>
        /// Creates a standard B/BIBB, ready for use
        /// </summary>
        public BIBBitem(BIBBitemType it, uint? protocolRevision)
        {
            this.protocolRevision = protocolRevision;
            switch (it)
            {
                case BIBBitemType.DM_DDB_A:
                    AddBIBBservice(bibbServices, new BIBBservice(BACnetEnums.SERVICES_SUPPORTED.WHO_IS, execute: true, initiate: false));
                    AddBIBBservice(bibbServices, new BIBBservice(BACnetEnums.SERVICES_SUPPORTED.I_AM, execute: false, initiate: true));
                    break;
                case BIBBitemType.DM_DDB_B:
                    AddBIBBservice(bibbServices, new BIBBservice(BACnetEnums.SERVICES_SUPPORTED.WHO_IS, execute: false, initiate: true));
                    AddBIBBservice(bibbServices, new BIBBservice(BACnetEnums.SERVICES_SUPPORTED.I_AM, execute: true, initiate: false));
                    break;
                case BIBBitemType.DM_DOB_A:
                    AddBIBBservice(bibbServices, new BIBBservice(BACnetEnums.SERVICES_SUPPORTED.WHO_HAS, execute: true, initiate: false));
                    AddBIBBservice(bibbServices, new BIBBservice(BACnetEnums.SERVICES_SUPPORTED.I_HAVE, execute: false, initiate: true));
                    break;
                case BIBBitemType.DM_DOB_B:
                    AddBIBBservice(bibbServices, new BIBBservice(BACnetEnums.SERVICES_SUPPORTED.WHO_HAS, execute: false, initiate: true));
                    AddBIBBservice(bibbServices, new BIBBservice(BACnetEnums.SERVICES_SUPPORTED.I_HAVE, execute: true, initiate: false));
                    break;
                case BIBBitemType.DS_RP_A:
                    AddBIBBservice(bibbServices, new BIBBservice(BACnetEnums.SERVICES_SUPPORTED.READ_PROPERTY, execute: true, initiate: false));
                    break;
                case BIBBitemType.DS_RP_B:
                    AddBIBBservice(bibbServices, new BIBBservice(BACnetEnums.SERVICES_SUPPORTED.READ_PROPERTY, execute: false, initiate: true));
                    break;
                case BIBBitemType.DS_WP_A:
                    AddBIBBservice(bibbServices, new BIBBservice(BACnetEnums.SERVICES_SUPPORTED.WRITE_PROPERTY, execute: true, initiate: false));
                    break;
                case BIBBitemType.DS_WP_B:
                    AddBIBBservice(bibbServices, new BIBBservice(BACnetEnums.SERVICES_SUPPORTED.WRITE_PROPERTY, execute: false, initiate: true));
                    break;
                case BIBBitemType.GW_EO_B:
                    AddBIBBservice(bibbServices, new BIBBservice(BACnetEnums.SERVICES_SUPPORTED.READ_PROPERTY, execute: false, initiate: true));
                    break;
                case BIBBitemType.DS_RPM_A:
                    AddBIBBservice(bibbServices, new BIBBservice(BACnetEnums.SERVICES_SUPPORTED.I_AM, execute: false, initiate: true));
                    AddBIBBservice(bibbServices, new BIBBservice(BACnetEnums.SERVICES_SUPPORTED.READ_PROP_MULTIPLE, execute: true, initiate: false));
                    break;
                case BIBBitemType.DS_WPM_A:
                    AddBIBBservice(bibbServices, new BIBBservice(BACnetEnums.SERVICES_SUPPORTED.I_AM, execute: false, initiate: true));
                    AddBIBBservice(bibbServices, new BIBBservice(BACnetEnums.SERVICES_SUPPORTED.WRITE_PROP_MULTIPLE, execute: true, initiate: false));
                    break;
                case BIBBitemType.AE_N_A:
                    AddBIBBservice(bibbServices, new BIBBservice(BACnetEnums.SERVICES_SUPPORTED.GET_EVENT_INFORMATION, execute: false, initiate: true));
                    break;
                case BIBBitemType.AE_ACK_A:
                    AddBIBBservice(bibbServices, new BIBBservice(BACnetEnums.SERVICES_SUPPORTED.ACKNOWLEDGE_ALARM, execute: false, initiate: true));
                    break;
                case BIBBitemType.AE_INFO_A:
                    AddBIBBservice(bibbServices, new BIBBservice(BACnetEnums.SERVICES_SUPPORTED.GET_EVENT_INFORMATION, execute: false, initiate: true));
                    break;
                case BIBBitemType.AE_ESUM_A:
                    AddBIBBservice(bibbServices, new BIBBservice(BACnetEnums.SERVICES_SUPPORTED.GET_ENROLLMENT_SUMMARY, execute: false, initiate: true));
                    break;
                case BIBBitemType.SCHED_E_B:
                    AddBIBBservice(bibbServices, new BIBBservice(BACnetEnums.SERVICES_SUPPORTED.WRITE_PROPERTY, execute: false, initiate: true));
                    AddBIBBservice(bibbServices, new BIBBservice(BACnetEnums.SERVICES_SUPPORTED.READ_PROPERTY, execute: false, initiate: true));
                    break;
                case BIBBitemType.T_VMT_I_B:
                    AddBIBBservice(bibbServices, new BIBBservice(BACnetEnums.SERVICES_SUPPORTED.READ_RANGE, execute: false, initiate: true));
                    break;
                case BIBBitemType.T_ATR_A:
                    AddBIBBservice(bibbServices, new BIBBservice(BACnetEnums.SERVICES_SUPPORTED.CONFIRMED_EVENT_NOTIFICATION, execute: false, initiate: true));
                    AddBIBBservice(bibbServices, new BIBBservice(BACnetEnums.SERVICES_SUPPORTED.UNCONFIRMED_EVENT_NOTIFICATION, execute: false, initiate: true));
                    AddBIBBservice(bibbServices, new BIBBservice(BACnetEnums.SERVICES_SUPPORTED.READ_RANGE, execute: false, initiate: true));
                    break;

                case BIBBitemType.DM_DCC_A:
                    AddBIBBservice(bibbServices, new BIBBservice(BACnetEnums.SERVICES_SUPPORTED.DEVICE_COMMUNICATION_CONTROL, execute: false, initiate: true));
                    break;
                case BIBBitemType.DM_TS_A:
                    AddBIBBservice(bibbServices, new BIBBservice(BACnetEnums.SERVICES_SUPPORTED.TIME_SYNCHRONIZATION, execute: false, initiate: true));
                    break;
                case BIBBitemType.DM_RD_A:
                    AddBIBBservice(bibbServices, new BIBBservice(BACnetEnums.SERVICES_SUPPORTED.REINITIALIZE_DEVICE, execute: false, initiate: true));
                    break;
                case BIBBitemType.DM_BR_A:
                    AddBIBBservice(bibbServices, new BIBBservice(BACnetEnums.SERVICES_SUPPORTED.ATOMIC_READ_FILE, execute: false, initiate: true));
                    AddBIBBservice(bibbServices, new BIBBservice(BACnetEnums.SERVICES_SUPPORTED.ATOMIC_WRITE_FILE, execute: false, initiate: true));
                    AddBIBBservice(bibbServices, new BIBBservice(BACnetEnums.SERVICES_SUPPORTED.REINITIALIZE_DEVICE, execute: false, initiate: true));
                    break;

                // NB! WhoIs and Iam are not listed for NM_RC_A and NM_RC_B any longer - but if it isn't there, it still works
                case BIBBitemType.NM_RC_B:
                    break;

                case BIBBitemType.DM_DCC_B:
                    AddBIBBservice(bibbServices, new BIBBservice(BACnetEnums.SERVICES_SUPPORTED.DEVICE_COMMUNICATION_CONTROL, execute: false, initiate: true));
                    break;
                case BIBBitemType.DS_RPM_B:
                    AddBIBBservice(bibbServices, new BIBBservice(BACnetEnums.SERVICES_SUPPORTED.READ_PROP_MULTIPLE, execute: false, initiate: true));
                    break;
                case BIBBitemType.DS_WPM_B:
                    AddBIBBservice(bibbServices, new BIBBservice(BACnetEnums.SERVICES_SUPPORTED.WRITE_PROP_MULTIPLE, execute: false, initiate: true));
                    break;
                case BIBBitemType.AE_ESUM_B:
                    if ((protocolRevision.HasValue && protocolRevision.Value < 13) || !protocolRevision.HasValue)
                    {
                        // Deprecated in 135-2016bj, Revision 13.
                        AddBIBBservice(bibbServices, new BIBBservice(BACnetEnums.SERVICES_SUPPORTED.GET_ENROLLMENT_SUMMARY, execute: false, initiate: true));
                    }
                    break;
                case BIBBitemType.AE_ACK_B:
                    AddBIBBservice(bibbServices, new BIBBservice(BACnetEnums.SERVICES_SUPPORTED.ACKNOWLEDGE_ALARM, execute: false, initiate: true));
                    break;
                case BIBBitemType.AE_INFO_B:
                    AddBIBBservice(bibbServices, new BIBBservice(BACnetEnums.SERVICES_SUPPORTED.GET_EVENT_INFORMATION, execute: false, initiate: true));
                    break;
                case BIBBitemType.T_ATR_B:
                    AddBIBBservice(bibbServices, new BIBBservice(BACnetEnums.SERVICES_SUPPORTED.READ_RANGE, execute: false, initiate: true));
                    break;
                case BIBBitemType.DM_TS_B:
                    AddBIBBservice(bibbServices, new BIBBservice(BACnetEnums.SERVICES_SUPPORTED.TIME_SYNCHRONIZATION, execute: false, initiate: true));
                    break;
                case BIBBitemType.DM_BR_B:
                    AddBIBBservice(bibbServices, new BIBBservice(BACnetEnums.SERVICES_SUPPORTED.REINITIALIZE_DEVICE, execute: false, initiate: true));
                    AddBIBBservice(bibbServices, new BIBBservice(BACnetEnums.SERVICES_SUPPORTED.ATOMIC_READ_FILE, execute: false, initiate: true));
                    AddBIBBservice(bibbServices, new BIBBservice(BACnetEnums.SERVICES_SUPPORTED.ATOMIC_WRITE_FILE, execute: false, initiate: true));
                    break;
                case BIBBitemType.DS_COV_A:
                    AddBIBBservice(bibbServices, new BIBBservice(BACnetEnums.SERVICES_SUPPORTED.SUBSCRIBE_COV, execute: true, initiate: false));
                    AddBIBBservice(bibbServices, new BIBBservice(BACnetEnums.SERVICES_SUPPORTED.CONFIRMED_COV_NOTIFICATION, execute: false, initiate: true));
                    AddBIBBservice(bibbServices, new BIBBservice(BACnetEnums.SERVICES_SUPPORTED.UNCONFIRMED_COV_NOTIFICATION, execute: false, initiate: true));
                    break;
                case BIBBitemType.DS_COV_B:
                    AddBIBBservice(bibbServices, new BIBBservice(BACnetEnums.SERVICES_SUPPORTED.SUBSCRIBE_COV, execute: false, initiate: true));
                    AddBIBBservice(bibbServices, new BIBBservice(BACnetEnums.SERVICES_SUPPORTED.I_AM, execute: false, initiate: true));
                    AddBIBBservice(bibbServices, new BIBBservice(BACnetEnums.SERVICES_SUPPORTED.CONFIRMED_COV_NOTIFICATION, execute: true, initiate: false));
                    AddBIBBservice(bibbServices, new BIBBservice(BACnetEnums.SERVICES_SUPPORTED.UNCONFIRMED_COV_NOTIFICATION, execute: true, initiate: false));
                    break;
                case BIBBitemType.DS_COVP_A:
                    AddBIBBservice(bibbServices, new BIBBservice(BACnetEnums.SERVICES_SUPPORTED.SUBSCRIBE_COV_PROPERTY, execute: true, initiate: false));
                    AddBIBBservice(bibbServices, new BIBBservice(BACnetEnums.SERVICES_SUPPORTED.CONFIRMED_COV_NOTIFICATION, execute: false, initiate: true));
                    AddBIBBservice(bibbServices, new BIBBservice(BACnetEnums.SERVICES_SUPPORTED.UNCONFIRMED_COV_NOTIFICATION, execute: false, initiate: true));
                    break;
                case BIBBitemType.DS_COVP_B:
                    AddBIBBservice(bibbServices, new BIBBservice(BACnetEnums.SERVICES_SUPPORTED.SUBSCRIBE_COV_PROPERTY, execute: false, initiate: true));
                    AddBIBBservice(bibbServices, new BIBBservice(BACnetEnums.SERVICES_SUPPORTED.I_AM, execute: false, initiate: true));
                    AddBIBBservice(bibbServices, new BIBBservice(BACnetEnums.SERVICES_SUPPORTED.CONFIRMED_COV_NOTIFICATION, execute: true, initiate: false));
                    AddBIBBservice(bibbServices, new BIBBservice(BACnetEnums.SERVICES_SUPPORTED.UNCONFIRMED_COV_NOTIFICATION, execute: true, initiate: false));
                    break;
                case BIBBitemType.DS_ACCDI_B:
                    Reports.MessageTodo("m1824", ReleaseTarget.CurrentVersion);
                    break;
                case BIBBitemType.DS_ACAD_B:
                    Reports.MessageTodo("m1825", ReleaseTarget.CurrentVersion);
                    break;
                case BIBBitemType.NM_BBMDC_B:
                    Reports.MessageTodo("m1826", ReleaseTarget.CurrentVersion);
                    break;
                case BIBBitemType.DM_LM_B:
                    AddBIBBservice(bibbServices, new BIBBservice(BACnetEnums.SERVICES_SUPPORTED.ADD_LIST_ELEMENT, execute: false, initiate: true));
                    AddBIBBservice(bibbServices, new BIBBservice(BACnetEnums.SERVICES_SUPPORTED.REMOVE_LIST_ELEMENT, execute: false, initiate: true));
                    break;
                case BIBBitemType.DM_RD_B:
                    AddBIBBservice(bibbServices, new BIBBservice(BACnetEnums.SERVICES_SUPPORTED.REINITIALIZE_DEVICE, execute: false, initiate: true));
                    break;
                case BIBBitemType.AE_N_I_B:
                    // Warning: This is based on NM_CE_B which requires I_AM when NC is working as "initiate"
                    // and AE_N_I_B requires NC to work as "initiate" when using "BACnetDeviceObjectReference"
                    // which isn't that common - unless you use a ERROR_SERVER product, in which case that is what it IS :(
                    AddBIBBservice(bibbServices, new BIBBservice(BACnetEnums.SERVICES_SUPPORTED.I_AM, execute: false, initiate: true, comment: "I_AM has been added because AE-N-I-B uses Notification Classes, which _normally_ use BACnet Device ObjectIDs for Recipients"));
                    Reports.MessageTodo("m1945 - We could use 7.3.2.25.3.5 to _measure_ if this is needed or not.", ReleaseTarget.CurrentVersion);
                    Reports.MessageTodo("m1946 - And I should comment to the committee on this subject.", ReleaseTarget.CurrentVersion);
                    break;

                default:
                    Reports.MessageTodo("m1042 - Get this done for " + it);
                    break;
            }
            this.type = it;
        }

        public override string ToString()
        {
            return BACnetEnums.EnumToDescription(this.type);
        }
    }
}
