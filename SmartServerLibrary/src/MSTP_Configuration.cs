/*
 * Holds four unsigned MSTP settings (baud rate, max masters, max info frames and MAC address) as a
 * serializable value with a readable summary, field-by-field equality and a copy method. Equals
 * and Clone both cover exactly these four fields, so a field added later must be added to both.
 */
using System;

namespace SmartServer_Library
{
    [Serializable]
    public class MSTP_Configuration
    {
        public uint baudRate;
        public uint maxMasters;
        public uint maxInfoFrames;
        public uint macAddress;

        override public string ToString()
        {
            return "Baud: " + baudRate.ToString() + "; Max Masters: " + maxMasters.ToString() + "; Max Info Frames: "
                + maxInfoFrames.ToString() + "; MAC Address: " + macAddress.ToString();
        }

        /// <summary>
        /// Returns true only when obj is an MSTP_Configuration whose four fields all match; null or
        /// any other type gives false.
        /// </summary>
        public override bool Equals(System.Object obj)
        {
            if (obj is MSTP_Configuration)
            {
                MSTP_Configuration cfg = obj as MSTP_Configuration;

                if (cfg.baudRate == this.baudRate &
                    cfg.maxMasters == this.maxMasters &
                    cfg.maxInfoFrames == this.maxInfoFrames &
                    cfg.macAddress == this.macAddress)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Builds a separate instance with the same four values, so changing the copy leaves this
        /// one untouched.
        /// </summary>
        public MSTP_Configuration Clone()
        {
            MSTP_Configuration cfg = new MSTP_Configuration();
            cfg.baudRate = this.baudRate;
            cfg.maxMasters = this.maxMasters;
            cfg.maxInfoFrames = this.maxInfoFrames;
            cfg.macAddress = this.macAddress;

            return cfg;
        }
    }
}
