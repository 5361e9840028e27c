/*
 * Normalizes free-text configuration values into canonical BACnet spellings. Two lookup tables,
 * built once by the static constructor, map upper-case synonyms either to a canonical object-type
 * name or to an engineering-units enum member. AutoCorrect upper-cases its input, picks a table by
 * ParameterType and returns the canonical string. On a miss it logs the value and hands back the
 * upper-cased input.
 */
using System;
using System.Collections.Generic;
using Reporters;
using BACnetLibrary;

namespace SmartServer_Library
{
    public static class ConfigSpellChecker
    {
        /// <summary>
        /// Maps each synonym to its canonical object-type name. Every key is upper-case because
        /// AutoCorrect upper-cases input before the lookup, so a key containing lower-case letters
        /// could never match.
        /// </summary>
        private static Dictionary<string, string> BotDictionary;
        /// <summary>
        /// Maps each synonym to a units enum member. "DEGREES" and "DEG" both resolve to Celsius,
        /// and placeholder spellings such as "-", "NA" and "N/A" resolve to NO_UNITS.
        /// </summary>
        private static Dictionary<string, BACnetEnums.ENGINEERING_UNITS> BeuDictionary;

        /// <summary>
        /// Selects which table AutoCorrect consults.
        /// </summary>
        public enum ParameterType
        {
            BACnetObjectType,
            BACnetEngineeringUnits
        }

        /// <summary>
        /// Runs once, before the class is first used. A duplicate key in either initializer makes
        /// the Add call throw, and that surfaces as a type-initialization failure on every later
        /// call to AutoCorrect.
        /// </summary>
        static ConfigSpellChecker()
        {
            BotDictionary = new Dictionary<string, string>()
            {
                {"ANALOG_INPUT", "ANALOG_INPUT"},
                {"ANALOG INPUT", "ANALOG_INPUT"},
                {"AI",           "ANALOG_INPUT"},
                {"ANA-IN",       "ANALOG_INPUT"},
                {"ANA INPUT",    "ANALOG_INPUT"},

                {"BINARY_INPUT", "BINARY_INPUT"},
                {"BINARY INPUT", "BINARY_INPUT"},
                {"BI",           "BINARY_INPUT"},
                {"BIN-IN",       "BINARY_INPUT"},
                {"BIN INPUT",    "BINARY_INPUT"},

                {"ANALOG_OUTPUT", "ANALOG_OUTPUT"},
                {"ANALOG OUTPUT", "ANALOG_OUTPUT"},
                {"AO",            "ANALOG_OUTPUT"},
                {"ANA-OUT",       "ANALOG_OUTPUT"},
                {"ANA OUTPUT",    "ANALOG_OUTPUT"},

                {"BINARY_OUTPUT", "BINARY_OUTPUT"},
                {"BINARY OUTPUT", "BINARY_OUTPUT"},
                {"BO",            "BINARY_OUTPUT"},
                {"BIN-OUT",       "BINARY_OUTPUT"},
                {"BIN OUTPUT",    "BINARY_OUTPUT"},

                {"ANALOG_VALUE",  "ANALOG_VALUE"},
                {"ANALOG VALUE",  "ANALOG_VALUE"},
                {"AV",            "ANALOG_VALUE"},
                {"ANA-VAL",       "ANALOG_VALUE"},
                {"ANA VALUE",     "ANALOG_VALUE"},

                {"BINARY_VALUE",  "BINARY_VALUE"},
                {"BINARY VALUE",  "BINARY_VALUE"},
                {"BV",            "BINARY_VALUE"},
                {"BIN-VAL",       "BINARY_VALUE"},
                {"BIN VALUE",     "BINARY_VALUE"}
            };

            BeuDictionary = new Dictionary<string, BACnetEnums.ENGINEERING_UNITS>()
            {
                {"NO_UNITS", BACnetEnums.ENGINEERING_UNITS.NO_UNITS},
                {"PERCENT", BACnetEnums.ENGINEERING_UNITS.PERCENT},
                {"PERC", BACnetEnums.ENGINEERING_UNITS.PERCENT},
                {"%",   BACnetEnums.ENGINEERING_UNITS.PERCENT},
                {"PERC.", BACnetEnums.ENGINEERING_UNITS.PERCENT},
                {"DEGREES_C", BACnetEnums.ENGINEERING_UNITS.DEGREES_CELSIUS},
                {"DEGREES", BACnetEnums.ENGINEERING_UNITS.DEGREES_CELSIUS},
                {"DEG", BACnetEnums.ENGINEERING_UNITS.DEGREES_CELSIUS },
                {"NONE", BACnetEnums.ENGINEERING_UNITS.NO_UNITS },
                {"NA", BACnetEnums.ENGINEERING_UNITS.NO_UNITS },
                {"N/A", BACnetEnums.ENGINEERING_UNITS.NO_UNITS },
                {"-", BACnetEnums.ENGINEERING_UNITS.NO_UNITS},
                {" ", BACnetEnums.ENGINEERING_UNITS.NO_UNITS},
                {"", BACnetEnums.ENGINEERING_UNITS.NO_UNITS},
                {"NO UNITS", BACnetEnums.ENGINEERING_UNITS.NO_UNITS },
                {"NO-UNITS", BACnetEnums.ENGINEERING_UNITS.NO_UNITS },
                {"CUBIC FEET PER MINUTE", BACnetEnums.ENGINEERING_UNITS.CUBIC_FEET_PER_MINUTE },
                {"CFM", BACnetEnums.ENGINEERING_UNITS.CUBIC_FEET_PER_MINUTE }
            };
        }

        /// <summary>
        /// Returns a string in both branches: for object types it is the mapped name, and for units
        /// it is the enum member's name via ToString. For example, "cfm" becomes "CFM" and then
        /// "CUBIC_FEET_PER_MINUTE". A type value outside the two cases leaves corrected null.
        /// </summary>
        public static string AutoCorrect(string parameter, ParameterType type)
        {
            string corrected = null;
            // This step is the only thing that makes the lookup case-insensitive. Surrounding
            // spaces are not trimmed, so " AI" misses while "ai" finds "ANALOG_INPUT". A null
            // parameter throws here.
            parameter = parameter.ToUpperInvariant();
            switch (type)
            {
                case ParameterType.BACnetObjectType:
                    if (!BotDictionary.TryGetValue(parameter, out corrected))
                        {
                            // On a miss the result is the upper-cased input, not the caller's
                            // original casing: "Foo" comes back as "FOO".
                            Reports.MessageLog("m0990 - Unrecognized synonym for BACnet object type: " + parameter, true, false);
                            corrected = parameter;
                        }
                        break;
                case ParameterType.BACnetEngineeringUnits:
                    BACnetEnums.ENGINEERING_UNITS enumUnits;
                    // enumUnits is read only on success, where the else branch converts it to its
                    // member name.
                    if(!BeuDictionary.TryGetValue(parameter, out enumUnits))
                        {
                            Reports.MessageLog("m0991 - Unrecognized synonym for BACnet engineering units: " + parameter, true, false);
                            corrected = parameter;
                        }
                        else
                            corrected = enumUnits.ToString();
                        break;
            }
            return corrected;
        }
    }
}
