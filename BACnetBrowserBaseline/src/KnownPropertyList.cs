/*
 * The watched properties of a page, saved as a grid file (*.bbgv): an XML list of KnownProperty
 * (device instance, object identifier, property, read interval). Callers lock the list while they
 * walk it. Loading adds the properties that are not in the list yet; the devices are found again
 * by instance (see DevicePage).
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using BACnetLibrary;

namespace BACnet_Browser_Baseline
{
    public class KnownPropertyList : List<KnownProperty>
    {
        static XmlSerializer serializer = new XmlSerializer(typeof(List<KnownProperty>));

        public void Serialize(string fileName)
        {
            List<KnownProperty> copy;
            lock (this)
                copy = new List<KnownProperty>(this);
            using (StreamWriter writer = new StreamWriter(fileName))
                serializer.Serialize(writer, copy);
        }

        public void Deserialize(string fileName)
        {
            List<KnownProperty> loaded;
            using (StreamReader reader = new StreamReader(fileName))
                loaded = (List<KnownProperty>)serializer.Deserialize(reader);
            lock (this)
                foreach (KnownProperty kp in loaded)
                    if (!Contains(kp))
                        Add(kp);
        }
    }
}
