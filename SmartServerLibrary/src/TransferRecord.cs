using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Net.Sockets;
using Network;

namespace SmartServer_Library
{
    //Class that's used to store the device names and their corresponding program IDs
    class DeviceInfo
    {
        internal string deviceName;
        internal string programId;
        internal static List<DeviceInfo> deviceInfoList = new List<DeviceInfo>();
    }

    //Class that's used to store the devices that are downloaded.
    class TransferRecord
    {
        internal string datapointName;
        internal static List<TransferRecord> transferList = new List<TransferRecord>();

        internal string GetChannelName()
        {
            string[] splitBuf = datapointName.Split('/');
            return splitBuf[0] + "/" + splitBuf[1];
        }

        internal string GetDeviceName()
        {
            string[] splitBuf = datapointName.Split('/');
            //Create device name
            return splitBuf[0] + "/" + splitBuf[1] + "/" + splitBuf[2];
        }

        internal string GetFunctionblockName()
        {
            string[] splitBuf = datapointName.Split('/');
            return splitBuf[0] + "/" + splitBuf[1] + "/" + splitBuf[2] + "/" + splitBuf[3];
        }

        internal string GetDatapointName()
        {
            return datapointName;
        }
    }
}
