/*
 * The SmartServer-to-BACnet point map: one SSMappingDescriptor per mapped SmartServer point. It is
 * written as XML into the configuration file the gateway on the SmartServer reads, and each
 * BACnet object type gets its own run of instance numbers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Reporters;

namespace SmartServer_Library
{
    [Serializable]
    public class SSMappingDescriptorList
    {
        public List<SSMappingDescriptor> list = new List<SSMappingDescriptor>();

        public SSMappingDescriptorList()
        {
        }

        public void Add(SSMappingDescriptor ssmd)
        {
            list.Add(ssmd);
        }

        /// <summary>
        /// Writes the list as XML to path; false (and a log line) when it cannot be written.
        /// </summary>
        public bool SerializeXML(string path)
        {
            try
            {
                XmlSerializer xs = new XmlSerializer(typeof(SSMappingDescriptorList));
                using (StreamWriter sw = new StreamWriter(path, false))
                {
                    xs.Serialize(sw, this);
                }
                return true;
            }
            catch (Exception ex)
            {
                Reports.MessageLog("m3401 - Could not write the point map to " + path + ": " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Gives every descriptor an instance number that is unique within its BACnet object type:
        /// a descriptor keeps its number when it is not negative and not already taken by an
        /// earlier one of the same type, else it gets the lowest free number of that type.
        /// </summary>
        public void GenerateInstanceNumbers()
        {
            Dictionary<string, HashSet<int>> taken = new Dictionary<string, HashSet<int>>();
            List<SSMappingDescriptor> needNumber = new List<SSMappingDescriptor>();

            foreach (SSMappingDescriptor ssmd in list)
            {
                string objectType = ssmd.BACnetObjectType ?? "";
                if (!taken.ContainsKey(objectType))
                {
                    taken.Add(objectType, new HashSet<int>());
                }
                if (ssmd.BACnetInstance >= 0 && taken[objectType].Add(ssmd.BACnetInstance))
                {
                    continue;
                }
                needNumber.Add(ssmd);
            }

            foreach (SSMappingDescriptor ssmd in needNumber)
            {
                HashSet<int> used = taken[ssmd.BACnetObjectType ?? ""];
                int instance = 0;
                while (used.Contains(instance))
                {
                    instance++;
                }
                ssmd.BACnetInstance = instance;
                used.Add(instance);
            }
        }
    }
}
