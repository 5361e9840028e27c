/*
 * Names of BACnet vendors by vendor identifier (the identifiers ASHRAE assigns), for display and
 * for looking an identifier up by name. Only the vendors this program meets are listed; any other
 * identifier prints as its number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BACnetLibrary;
using BaseLibrary;

namespace DeviceKnowledgebase
{
    public static class Vendors
    {
        static readonly Dictionary<uint, string> vendorNames = new Dictionary<uint, string>
        {
            { 0, "ASHRAE" },
            { 1, "NIST" },
            { (uint)VendorID.Siemens, "Siemens" },
            { (uint)VendorID.ASI_Controls, "ASI Controls" },
            { (uint)VendorID.Karg, "Karg" },
            { (uint)VendorID.BACTest, "Contoso Devices Ltd." },     // this program's own device (its I-Am carries VendorID.BACTest)
            { (uint)VendorID.ConnectEx, "ConnectEx" },
            { (uint)VendorID.ATI_Airtest_Technologies, "ATI Airtest Technologies" },
            { (uint)VendorID.Enlighted, "Enlighted" },
            { (uint)VendorID.Sangmyung, "Sangmyung" },
            { (uint)VendorID.Echelon, "Echelon" },
        };

        /// <summary>
        /// The identifier of a vendor, by name (case ignored) or by number.
        /// </summary>
        public static int GetVendorID(string name)
        {
            string n = name.Trim();
            foreach (var kv in vendorNames)
            {
                if (string.Equals(kv.Value, n, StringComparison.OrdinalIgnoreCase))
                    return (int)kv.Key;
            }
            int id;
            if (int.TryParse(n, out id) && id >= 0)
                return id;
            throw new ProgrammingException("m2911 - Unknown vendor: " + name);
        }

        /// <summary>
        /// The vendor's name, without its number; the number for vendors not listed.
        /// </summary>
        public static string ToStringNoID(uint vendorID)
        {
            string name;
            if (vendorNames.TryGetValue(vendorID, out name))
                return name;
            return "Vendor " + vendorID;
        }

        /// <summary>
        /// Three letters: the initials of a name of several words, else its first letters.
        /// </summary>
        public static string ToString3LA(uint vendorID)
        {
            return Abbreviate(vendorID, 3);
        }

        /// <summary>
        /// At most four letters, made like ToString3LA.
        /// </summary>
        public static string ToString4LAmax(uint vendorID)
        {
            return Abbreviate(vendorID, 4);
        }

        static string Abbreviate(uint vendorID, int maxLength)
        {
            string name;
            if (!vendorNames.TryGetValue(vendorID, out name))
                return vendorID.ToString();

            string[] words = name.Split(new[] { ' ', '-' }, StringSplitOptions.RemoveEmptyEntries);
            string abbr = words.Length > 1
                ? new string(words.Select(w => w[0]).ToArray())
                : name;
            abbr = abbr.ToUpperInvariant();
            return abbr.Length > maxLength ? abbr.Substring(0, maxLength) : abbr;
        }
    }
}
