/*
 * Holds BACnet protocol constants and enumerations, and converts between enum values and display
 * text through DescriptionAttribute. EnumToDescription goes from a value to text by reflecting on
 * the enum field whose name matches the value's ToString. The two DescriptionToEnum overloads go
 * the other way by scanning every public field of the enum type. They differ in what they accept
 * and in what they do when nothing matches: the generic one returns default(T), the Type-based one
 * throws. All members are static, so they share no state and can be called in any order.
 */
using System;
using BaseLibrary;
using System.ComponentModel;
using Reporters;
using System.Reflection;

namespace BACnetLibrary
{
    /// <summary>
    /// Abstract and without instance members, so it is used only as a container: callers write
    /// BACnetEnums.OBJECT_TYPE, BACnetEnums.EnumToDescription and so on.
    /// </summary>
    public abstract class BACnetEnums
    {
        /// <summary>
        /// Takes Object rather than Enum, so any value can be passed. The lookup still works only
        /// when ToString yields the name of a public field on the value's own type. Example:
        /// ENGINEERING_UNITS.DEGREES_CELSIUS gives "DEGREES_CELSIUS", that field carries
        /// [Description("°C")], so "°C" is returned. ENGINEERING_UNITS.CURRENCY1 has no attribute,
        /// so "CURRENCY1" comes back. For a value with several names, such as BINARY_PV 0
        /// (MIN_BINARY_PV and BINARY_INACTIVE), .NET does not define which name ToString picks.
        /// </summary>
        public static string EnumToDescription(Object oeu)
        {
            // A null argument does not throw. The case is reported and "---" is returned so
            // display code still has a string to show.
            if (oeu == null)
            {
                // The stack trace is appended so the report shows which caller passed null.
                // Execution then continues to the placeholder return.
                Reports.MessageTodo("m0544 - How does this ever get to be null?" + Environment.StackTrace);
                return "---";
            }
            // For an enum, a numeric value that matches no member makes ToString return digits.
            // For example, (ENGINEERING_UNITS)223 gives "223", there is no field of that name, and
            // GetField returns null.
            FieldInfo fi = oeu.GetType().GetField(oeu.ToString());

            // The unmatched case falls back to plain ToString, so undefined numbers display as
            // their digits instead of failing.
            if (fi == null)
            {
                return oeu.ToString();
            }

            // inherit is false, so only attributes placed directly on the enum member count. The
            // cast relies on the runtime returning an array typed to the requested attribute type.
            DescriptionAttribute[] attributes = (DescriptionAttribute[])fi.GetCustomAttributes(typeof(DescriptionAttribute), false);
            // DescriptionAttribute cannot be applied more than once, so taking element 0 covers
            // every case. An empty array means the member has no attribute.
            return (attributes.Length > 0) ? attributes[0].Description : oeu.ToString();
        }

        /// <summary>
        /// Fixed numeric limits used elsewhere in the library. They are compile-time constants, so
        /// changing one needs every dependent assembly rebuilt.
        /// </summary>
        public const int MX_MAC_ADDRESS = 7;
        /// <summary>
        /// 2^22 is 4194304, so this is the largest 22-bit value. MAX_BACNET_PROPERTY_ID and
        /// DEVICE_WILDCARD below hold the same number, and the three are not linked, so a change to
        /// one leaves the others as they are.
        /// </summary>
        public const int BACNET_MAX_INSTANCE = 4194303;  //0x3FFFFF   22 bits
        public const byte BVLC_TYPE_BIP = 0x81;
        public const int MAX_BACNET_PROPERTY_ID = 4194303;

        #region Enums

        /// <summary>
        /// No explicit values, so ALL, ACKED and NOT_ACKED are 0, 1 and 2. Reordering the members
        /// would change their numbers.
        /// </summary>
        public enum ACKNOWLEDGMENT_FILTER
        {
            ALL,
            ACKED,
            NOT_ACKED
        }

        /// <summary>
        /// Numbering starts at 1, so 0 is not a named member. Yet 0 is default(BACNET_MODE): the
        /// generic DescriptionToEnum returns it on a failed lookup, and EnumToDescription renders
        /// it as "0".
        /// </summary>
        public enum BACNET_MODE
        {
            BACnetClient = 1,
            BACnetServer,
            BACnetCloudRouter,
            BACnetRouter
        }

        /// <summary>
        /// Two pairs of names share a number: MIN_BINARY_PV and BINARY_INACTIVE are 0, and
        /// BINARY_ACTIVE (implicitly 1) equals MAX_BINARY_PV. DescriptionToEnum("MIN_BINARY_PV")
        /// returns 0, which may later print as either name.
        /// </summary>
        public enum BINARY_PV
        {
            MIN_BINARY_PV = 0,
            BINARY_INACTIVE = 0,
            BINARY_ACTIVE,
            MAX_BINARY_PV = 1,  // kludge to match intended ignored values for binary event algorithms
            /* proprietary values may follow */
            BINARY_NULL = 2  // kludge for certain results of ReadRangeInstancesOfObjectType
        }

        /// <summary>
        /// No member has a Description, so EnumToDescription returns the bare name, such as
        /// "UTF_8". DescriptionToEnum matches these members by name only.
        /// </summary>
        public enum CHARACTER_STRING_ENCODING
        {
            UTF_8 = 0,
            MS_DBCS = 1,
            JISC_6226 = 2,
            UCS4 = 3,
            UCS2 = 4,
            ISO8859 = 5
        }

        /// <summary>
        /// Implicit numbering gives ENABLE 0, DISABLE 1, DISABLE_INITIATION 2 and
        /// MAX_COMMUNICATION_ENABLE_DISABLE 3. The last one therefore equals the count of real
        /// options, and it moves if a member is inserted before it.
        /// </summary>
        public enum COMMUNICATION_ENABLE_DISABLE
        {
            ENABLE = 0,
            DISABLE,
            DISABLE_INITIATION,
            MAX_COMMUNICATION_ENABLE_DISABLE
        }


        /// <summary>
        /// Mon is 1 and Sun is 7, and 0 is not a member. This differs from System.DayOfWeek, where
        /// Sunday is 0, so a direct integer cast between the two misaligns every day. Any is 0xFF,
        /// outside the 1 to 7 range.
        /// </summary>
        public enum DAYS_OF_WEEK
        {
            Mon = 1,
            Tue = 2,
            Wed = 3,
            Thu = 4,
            Fri = 5,
            Sat = 6,
            Sun = 7,
            Any = 0xFF
        }

        /// <summary>
        /// default(DEVICE_TYPE) is Unknown, so a failed generic DescriptionToEnum lookup here gives
        /// Unknown.
        /// </summary>
        public enum DEVICE_TYPE
        {
            Unknown = 0,
            Workstation = 1,
            Server = 2,
        };

        /// <summary>
        /// Members are listed by quantity, not by number, so values do not rise in order. Some
        /// members have no Description and display by name. Numbers are not contiguous: for
        /// example, 190 to 206 and 223 are absent and display as digits.
        /// </summary>
        public enum ENGINEERING_UNITS
        {
            /// <summary>
            /// METERS_PER_SECOND_PER_SECOND is listed first but SQUARE_METERS holds 0, so
            /// default(ENGINEERING_UNITS) is SQUARE_METERS. A failed generic lookup cannot be told
            /// apart from that unit.
            /// </summary>
            [Description("m/sec/sec")] METERS_PER_SECOND_PER_SECOND = 166,
            [Description("m²")] SQUARE_METERS = 0,
            [Description("cm²")] SQUARE_CENTIMETERS = 116,
            [Description("ft²")] SQUARE_FEET = 1,
            [Description("in²")] SQUARE_INCHES = 115,
            /// <summary>
            /// Members without Description, such as these CURRENCY values, match only by name in
            /// the generic DescriptionToEnum. Members with one match only by their Description
            /// there: DescriptionToEnum&lt;ENGINEERING_UNITS&gt;("DEGREES_CELSIUS") returns
            /// SQUARE_METERS (0), not DEGREES_CELSIUS.
            /// </summary>
            CURRENCY1 = 105,
            CURRENCY2 = 106,
            CURRENCY3 = 107,
            CURRENCY4 = 108,
            CURRENCY5 = 109,
            CURRENCY6 = 110,
            CURRENCY7 = 111,
            CURRENCY8 = 112,
            CURRENCY9 = 113,
            CURRENCY10 = 114,
            [Description("mA")] MILLIAMPERES = 2,
            [Description("A")] AMPERES = 3,
            [Description("A/m")] AMPERES_PER_METER = 167,
            [Description("A/m²")] AMPERES_PER_SQUARE_METER = 168,
            [Description("Am²")] AMPERE_SQUARE_METERS = 169,
            [Description("F")] FARADS = 170,
            [Description("H")] HENRYS = 171,
            [Description("Ω")] OHMS = 4,
            [Description("Ωm")] OHM_METERS = 172,
            [Description("mΩ")] MILLIOHMS = 145,
            [Description("KΩ")] KILOHMS = 122,
            [Description("MΩ")] MEGOHMS = 123,
            [Description("S")] SIEMENS = 173,
            [Description("S/m")] SIEMENS_PER_METER = 174,
            /// <summary>
            /// "T" is also the Description of TONS below. The reverse lookup of "T" returns
            /// whichever field reflection lists first, and .NET does not promise field order.
            /// </summary>
            [Description("T")] TESLAS = 175,
            [Description("V")] VOLTS = 5,
            [Description("mV")] MILLIVOLTS = 124,
            [Description("KV")] KILOVOLTS = 6,
            [Description("MV")] MEGAVOLTS = 7,
            [Description("VA")] VOLT_AMPERES = 8,
            [Description("KVA")] KILOVOLT_AMPERES = 9,
            [Description("MVA")] MEGAVOLT_AMPERES = 10,
            [Description("var")] VOLT_AMPERES_REACTIVE = 11,
            [Description("Kvar")] KILOVOLT_AMPERES_REACTIVE = 12,
            [Description("Mvar")] MEGAVOLT_AMPERES_REACTIVE = 13,
            [Description("V/°K")] VOLTS_PER_DEGREE_KELVIN = 176,
            [Description("V/m")] VOLTS_PER_METER = 177,
            [Description("°Ø")] DEGREES_PHASE = 14,
            [Description("PF")] POWER_FACTOR = 15,
            [Description("Wb")] WEBERS = 178,
            [Description("J")] JOULES = 16,
            [Description("KJ")] KILOJOULES = 17,
            [Description("KJ/Kg")] KILOJOULES_PER_KILOGRAM = 125,
            [Description("MJ")] MEGAJOULES = 126,
            [Description("WHrs")] WATT_HOURS = 18,
            [Description("KWHrs")] KILOWATT_HOURS = 19,
            [Description("MWHrs")] MEGAWATT_HOURS = 146,
            [Description("Btu")] BTUS = 20,
            [Description("KBtu")] KILO_BTUS = 147,
            [Description("MBtu")] MEGA_BTUS = 148,
            [Description("thm")] THERMS = 21,
            [Description("THrs")] TON_HOURS = 22,
            JOULES_PER_KILOGRAM_DRY_AIR = 23,
            KILOJOULES_PER_KILOGRAM_DRY_AIR = 149,
            MEGAJOULES_PER_KILOGRAM_DRY_AIR = 150,
            BTUS_PER_POUND_DRY_AIR = 24,
            [Description("Btu/lb")] BTUS_PER_POUND = 117,
            [Description("J/°K")] JOULES_PER_DEGREE_KELVIN = 127,
            [Description("KJ/°K")] KILOJOULES_PER_DEGREE_KELVIN = 151,
            [Description("MJ/°K")] MEGAJOULES_PER_DEGREE_KELVIN = 152,
            [Description("J/Kg/°K")] JOULES_PER_KILOGRAM_DEGREE_KELVIN = 128,
            [Description("N")] NEWTON = 153,
            [Description("Cycles/Hr")] CYCLES_PER_HOUR = 25,
            [Description("Cycles/Min")] CYCLES_PER_MINUTE = 26,
            [Description("Hz")] HERTZ = 27,
            [Description("KHz")] KILOHERTZ = 129,
            [Description("MHz")] MEGAHERTZ = 130,
            [Description("/Hr")] PER_HOUR = 131,
            [Description("gH20/kgAir")] GRAMS_OF_WATER_PER_KILOGRAM_DRY_AIR = 28,
            [Description("%RH")] PERCENT_RELATIVE_HUMIDITY = 29,
            [Description("mm")] MILLIMETERS = 30,
            [Description("cm")] CENTIMETERS = 118,
            [Description("m")] METERS = 31,
            [Description("in")] INCHES = 32,
            [Description("ft")] FEET = 33,
            [Description("cd")] CANDELAS = 179,
            [Description("cd/m²")] CANDELAS_PER_SQUARE_METER = 180,
            [Description("W/ft²")] WATTS_PER_SQUARE_FOOT = 34,
            [Description("W/m²")] WATTS_PER_SQUARE_METER = 35,
            [Description("lm")] LUMENS = 36,
            [Description("lx")] LUXES = 37,
            [Description("ftcd")] FOOT_CANDLES = 38,
            [Description("Kg")] KILOGRAMS = 39,
            [Description("lbm")] POUNDS_MASS = 40,
            /// <summary>
            /// Shares its Description "T" with TESLAS above, so text "T" does not identify a single
            /// unit.
            /// </summary>
            [Description("T")] TONS = 41,
            [Description("gm/s")] GRAMS_PER_SECOND = 154,
            [Description("gm/Min")] GRAMS_PER_MINUTE = 155,
            [Description("Kg/s")] KILOGRAMS_PER_SECOND = 42,
            [Description("Kg/Min")] KILOGRAMS_PER_MINUTE = 43,
            [Description("Kg/Hr")] KILOGRAMS_PER_HOUR = 44,
            [Description("lbm/s")] POUNDS_MASS_PER_SECOND = 119,
            [Description("lbm/Min")] POUNDS_MASS_PER_MINUTE = 45,
            [Description("lbm/Hr")] POUNDS_MASS_PER_HOUR = 46,
            [Description("T/Hr")] TONS_PER_HOUR = 156,
            [Description("mW")] MILLIWATTS = 132,
            [Description("W")] WATTS = 47,
            [Description("KW")] KILOWATTS = 48,
            [Description("MW")] MEGAWATTS = 49,
            [Description("Btu/Hr")] BTUS_PER_HOUR = 50,
            [Description("KBtu/Hr")] KILO_BTUS_PER_HOUR = 157,
            [Description("HP")] HORSEPOWER = 51,
            TONS_REFRIGERATION = 52,
            [Description("Pa")] PASCALS = 53,
            [Description("HPa")] HECTOPASCALS = 133,
            [Description("KPa")] KILOPASCALS = 54,
            [Description("mbar")] MILLIBARS = 134,
            [Description("bar")] BARS = 55,
            [Description("lbf/in²")] POUNDS_FORCE_PER_SQUARE_INCH = 56,
            [Description("cmw")] CENTIMETERS_OF_WATER = 57,
            [Description("inw")] INCHES_OF_WATER = 58,
            [Description("mmHg")] MILLIMETERS_OF_MERCURY = 59,
            [Description("cmHg")] CENTIMETERS_OF_MERCURY = 60,
            [Description("inHg")] INCHES_OF_MERCURY = 61,
            [Description("°C")] DEGREES_CELSIUS = 62,
            [Description("°K")] DEGREES_KELVIN = 63,
            [Description("°K/Hr")] DEGREES_KELVIN_PER_HOUR = 181,
            [Description("°K/Min")] DEGREES_KELVIN_PER_MINUTE = 182,
            [Description("°F")] DEGREES_FAHRENHEIT = 64,
            [Description("ddC")] DEGREE_DAYS_CELSIUS = 65,
            [Description("ddF")] DEGREE_DAYS_FAHRENHEIT = 66,
            [Description("δ°F")] DELTA_DEGREES_FAHRENHEIT = 120,
            [Description("δ°K")] DELTA_DEGREES_KELVIN = 121,
            [Description("Y")] YEARS = 67,
            [Description("M")] MONTHS = 68,
            [Description("Wk")] WEEKS = 69,
            [Description("D")] DAYS = 70,
            [Description("Hrs")] HOURS = 71,
            [Description("Mins")] MINUTES = 72,
            [Description("Secs")] SECONDS = 73,
            [Description("100thsec")] HUNDREDTHS_SECONDS = 158,
            [Description("°msec")] MILLISECONDS = 159,
            [Description("Nm")] NEWTON_METERS = 160,
            [Description("mm/s")] MILLIMETERS_PER_SECOND = 161,
            [Description("mm/Min")] MILLIMETERS_PER_MINUTE = 162,
            [Description("m/s")] METERS_PER_SECOND = 74,
            [Description("m/Min")] METERS_PER_MINUTE = 163,
            [Description("m/Hr")] METERS_PER_HOUR = 164,
            [Description("°Km/Hr")] KILOMETERS_PER_HOUR = 75,
            [Description("ft/s")] FEET_PER_SECOND = 76,
            [Description("ft/Min")] FEET_PER_MINUTE = 77,
            [Description("M/Hr")] MILES_PER_HOUR = 78,
            [Description("ft³")] CUBIC_FEET = 79,
            [Description("m³")] CUBIC_METERS = 80,
            IMPERIAL_GALLONS = 81,
            [Description("lts")] LITERS = 82,
            US_GALLONS = 83,
            [Description("ft³/s")] CUBIC_FEET_PER_SECOND = 142,
            [Description("ft³/Min")] CUBIC_FEET_PER_MINUTE = 84,
            [Description("m³/s")] CUBIC_METERS_PER_SECOND = 85,
            [Description("m³/Min")] CUBIC_METERS_PER_MINUTE = 165,
            [Description("m³/Hr")] CUBIC_METERS_PER_HOUR = 135,
            IMPERIAL_GALLONS_PER_MINUTE = 86,
            [Description("lts/s")] LITERS_PER_SECOND = 87,
            [Description("lts/Min")] LITERS_PER_MINUTE = 88,
            [Description("lts/Hr")] LITERS_PER_HOUR = 136,
            [Description("Gal/Min")] US_GALLONS_PER_MINUTE = 89,
            [Description("°")] DEGREES_ANGULAR = 90,
            [Description("°C/Hr")] DEGREES_CELSIUS_PER_HOUR = 91,
            [Description("°C/Min")] DEGREES_CELSIUS_PER_MINUTE = 92,
            [Description("°F/Hr")] DEGREES_FAHRENHEIT_PER_HOUR = 93,
            [Description("°F/Min")] DEGREES_FAHRENHEIT_PER_MINUTE = 94,
            [Description("J/Sec")] JOULE_SECONDS = 183,
            [Description("Kg/m³")] KILOGRAMS_PER_CUBIC_METER = 186,
            [Description("KWHrs/m²")] KW_HOURS_PER_SQUARE_METER = 137,
            [Description("KWHrs/ft²")] KW_HOURS_PER_SQUARE_FOOT = 138,
            [Description("MJ/m²")] MEGAJOULES_PER_SQUARE_METER = 139,
            [Description("MJ/ft²")] MEGAJOULES_PER_SQUARE_FOOT = 140,
            [Description("-")] NO_UNITS = 95,
            [Description("Ns")] NEWTON_SECONDS = 187,
            [Description("N/m")] NEWTONS_PER_METER = 188,
            [Description("ppm")] PARTS_PER_MILLION = 96,
            [Description("ppb")] PARTS_PER_BILLION = 97,
            [Description("%")] PERCENT = 98,
            [Description("%obs/ft")] PERCENT_OBSCURATION_PER_FOOT = 143,
            [Description("%obs/m")] PERCENT_OBSCURATION_PER_METER = 144,
            [Description("%/s")] PERCENT_PER_SECOND = 99,
            [Description("/Min")] PER_MINUTE = 100,
            [Description("/s")] PER_SECOND = 101,
            [Description("lb/In²/°F")] PSI_PER_DEGREE_FAHRENHEIT = 102,
            [Description("rad")] RADIANS = 103,
            [Description("rad/s")] RADIANS_PER_SECOND = 184,
            [Description("rpm")] REVOLUTIONS_PER_MINUTE = 104,
            [Description("m²/N")] SQUARE_METERS_PER_NEWTON = 185,
            [Description("W/m/°K")] WATTS_PER_METER_PER_DEGREE_KELVIN = 189,
            [Description("W/m²°K")] WATTS_PER_SQUARE_METER_DEGREE_KELVIN = 141,
            /// <summary>
            /// From here the numbers jump to 207 onward and the names carry a UNITS_ prefix that
            /// the earlier members lack. A name lookup must use the prefixed form, such as
            /// "UNITS_GRAY".
            /// </summary>
            UNITS_PER_MILLE = 207,
            UNITS_GRAMS_PER_GRAM = 208,
            UNITS_KILOGRAMS_PER_KILOGRAM = 209,
            UNITS_GRAMS_PER_KILOGRAM = 210,
            UNITS_MILLIGRAMS_PER_GRAM = 211,
            UNITS_MILLIGRAMS_PER_KILOGRAM = 212,
            UNITS_GRAMS_PER_MILLILITER = 213,
            UNITS_GRAMS_PER_LITER = 214,
            UNITS_MILLIGRAMS_PER_LITER = 215,
            UNITS_MICROGRAMS_PER_LITER = 216,
            UNITS_GRAMS_PER_CUBIC_METER = 217,
            UNITS_MILLIGRAMS_PER_CUBIC_METER = 218,
            UNITS_MICROGRAMS_PER_CUBIC_METER = 219,
            UNITS_NANOGRAMS_PER_CUBIC_METER = 220,
            UNITS_GRAMS_PER_CUBIC_CENTIMETER = 221,
            UNITS_BECQUERELS = 222,
            UNITS_MEGABECQUERELS = 224,
            UNITS_GRAY = 225,
            UNITS_MILLIGRAY = 226,
            UNITS_MICROGRAY = 227,
            UNITS_SIEVERTS = 228,
            UNITS_MILLISIEVERTS = 229,
            UNITS_MICROSIEVERTS = 230,
            UNITS_MICROSIEVERTS_PER_HOUR = 231,
            UNITS_DECIBELS_A = 232,
            UNITS_NEPHELOMETRIC_TURBIDITY_UNIT = 233,
            /// <summary>
            /// PH is the only member in this range with a Description, so it displays as "pH". The
            /// generic lookup matches "pH", not "PH".
            /// </summary>
            [Description("pH")] PH = 234,
            UNITS_GRAMS_PER_SQUARE_METER = 235,
            UNITS_MINUTES_PER_DEGREE_KELVIN = 236
        };


        /// <summary>
        /// Implicit numbering gives ALL the value 3 here. ACKNOWLEDGMENT_FILTER.ALL is 0 and
        /// SELECTION_LOGIC.ALL is 2, so a same-named member cannot be carried across these types by
        /// integer cast.
        /// </summary>
        public enum EVENT_STATE_FILTER
        {
            OFFNORMAL,
            FAULT,
            NORMAL,
            ALL,
            ACTIVE
        }

        /// <summary>
        /// Values are explicit and contiguous from 0 to 14. GOTO_LEVEL and RELINQUISH sit on one
        /// line but are separate members.
        /// </summary>
        public enum LIGHTING_OPERATION
        {
            STOP = 0,
            FADE_TO = 1,
            FADE_TO_OVER = 2,
            RAMP_TO = 3,
            RAMP_TO_AT_RATE = 4,
            RAMP_UP = 5,
            RAMP_UP_AT_RATE = 6,
            RAMP_DOWN = 7,
            RAMP_DOWN_AT_RATE = 8,
            STEP_UP = 9,
            STEP_DOWN = 10,
            STEP_UP_BY = 11,
            STEP_DOWN_BY = 12,
            GOTO_LEVEL = 13, RELINQUISH = 14
        }

        /// <summary>
        /// Values are explicit from 0 to 11, with UNKNOWN at 0. A failed generic lookup therefore
        /// yields UNKNOWN.
        /// </summary>
        public enum NODE_TYPE
        {
            UNKNOWN = 0,
            SYSTEM = 1, // system
            NETWORK = 2, // network
            DEVICE = 3, // device
            ORGANIZATIONAL = 4, // organizational
            AREA = 5, // area
            EQUIPMENT = 6, // equipment
            POINT = 7, // point
            COLLECTION = 8, // collection
            PROPERTY = 9, // property
            FUNCTIONAL = 10, // functional
            OTHER = 11 // other
        }


        /// <summary>
        /// Every member has a Description, so EnumToDescription(OBJECT_TYPE.TRENDLOG) gives "Trend
        /// Log". The generic DescriptionToEnum accepts only "Trend Log". The Type-based overload
        /// accepts both "Trend Log" and "TRENDLOG".
        /// </summary>
        public enum OBJECT_TYPE
        {
            /// <summary>
            /// ANALOG_INPUT is 0, so it is also what the generic
            /// DescriptionToEnum&lt;OBJECT_TYPE&gt; returns when no field matches.
            /// </summary>
            [Description("Analog Input")] ANALOG_INPUT = 0,
            [Description("Analog Output")] ANALOG_OUTPUT = 1,
            [Description("Analog Value")] ANALOG_VALUE = 2,
            [Description("Binary Input")] BINARY_INPUT = 3,
            [Description("Binary Output")] BINARY_OUTPUT = 4,
            [Description("Binary Value")] BINARY_VALUE = 5,
            [Description("Calendar")] CALENDAR = 6,
            [Description("Command")] COMMAND = 7,
            [Description("Device")] DEVICE = 8,
            [Description("Event Enrollment")] EVENT_ENROLLMENT = 9,
            [Description("File")] FILE = 10,
            [Description("Group")] GROUP = 11,
            [Description("Loop")] LOOP = 12,
            [Description("Multi State Input")] MULTI_STATE_INPUT = 13,
            [Description("Multi State Output")] MULTI_STATE_OUTPUT = 14,
            [Description("Notification Class")] NOTIFICATION_CLASS = 15,
            [Description("Program")] PROGRAM = 16,
            [Description("Schedule")] SCHEDULE = 17,
            [Description("Averaging")] AVERAGING = 18,
            [Description("Multi State Value")] MULTI_STATE_VALUE = 19,
            [Description("Trend Log")] TRENDLOG = 20,
            [Description("Life Safety Point")] LIFE_SAFETY_POINT = 21,
            [Description("Life Safety Zone")] LIFE_SAFETY_ZONE = 22,
            [Description("Accumulator")] ACCUMULATOR = 23,
            [Description("Pulse Converter")] PULSE_CONVERTER = 24,
            [Description("Event Log")] EVENT_LOG = 25,
            [Description("Global Group")] GLOBAL_GROUP = 26,
            [Description("Trend Log Multiple")] TREND_LOG_MULTIPLE = 27,
            [Description("Load Control")] LOAD_CONTROL = 28,
            [Description("Structured View")] STRUCTURED_VIEW = 29,
            [Description("Access Door")] ACCESS_DOOR = 30,
            [Description("Timer")] TIMER = 31,
            [Description("Access Credential")] ACCESS_CREDENTIAL = 32,
            [Description("Access Point")] ACCESS_POINT = 33,
            [Description("Access Rights")] ACCESS_RIGHTS = 34,
            [Description("Access User")] ACCESS_USER = 35,
            [Description("Access Zone")] ACCESS_ZONE = 36,
            [Description("Credential Data Input")] CREDENTIAL_DATA_INPUT = 37,
            [Description("Network Security")] NETWORK_SECURITY = 38,
            [Description("Bitstring Value")] BITSTRING_VALUE = 39,
            [Description("Character String Value")] CHARACTERSTRING_VALUE = 40,
            [Description("Date Pattern Value")] DATE_PATTERN_VALUE = 41,
            [Description("Date Value")] DATE_VALUE = 42,
            [Description("Datetime Pattern Value")] DATETIME_PATTERN_VALUE = 43,
            [Description("Datetime Value")] DATETIME_VALUE = 44,
            [Description("Integer Value")] INTEGER_VALUE = 45,
            [Description("Large Analog Value")] LARGE_ANALOG_VALUE = 46,
            [Description("Octetstring Value")] OCTETSTRING_VALUE = 47,
            [Description("Positive Integer Value")] POSITIVE_INTEGER_VALUE = 48,
            [Description("Time Pattern Value")] TIME_PATTERN_VALUE = 49,
            [Description("Time Value")] TIME_VALUE = 50,
            [Description("Notification Forwarder")] NOTIFICATION_FORWARDER = 51,
            [Description("Alert Enrollment")] ALERT_ENROLLMENT = 52,
            [Description("Channel")] CHANNEL = 53,
            [Description("Lighting Output")] LIGHTING_OUTPUT = 54,
            [Description("Binary Lighting Output")] BINARY_LIGHTING_OUTPUT = 55,
            [Description("Network Port")] NETWORK_PORT = 56,
            [Description("Elevator Group")] ELEVATOR_GROUP = 57,
            [Description("Escalator")] ESCALATOR = 58,
            [Description("Lift")] LIFT = 59
        };


        /// <summary>
        /// NORMAL also names members of PROGRAM_ERROR and EVENT_STATE_FILTER. A name lookup
        /// resolves only within the enum type passed in, so "NORMAL" gives 0 here and 2 in
        /// EVENT_STATE_FILTER.
        /// </summary>
        public enum POLARITY
        {
            NORMAL = 0,
            REVERSE = 1
        }

        /// <summary>
        /// NORMAL is 0 and is also the default, so a failed generic lookup reads as no error.
        /// </summary>
        public enum PROGRAM_ERROR
        {
            NORMAL = 0,
            LOAD_FAILED = 1,
            INTERNAL = 2,
            PROGRAM = 3,
            OTHER = 4
        }

        /// <summary>
        /// Values run 0 to 5 in declaration order, matching the layout of PROGRAM_STATE. The two
        /// enums are still separate types with different meanings per number.
        /// </summary>
        public enum PROGRAM_REQUEST
        {
            READY = 0,
            LOAD = 1,
            RUN = 2,
            HALT = 3,
            RESTART = 4,
            UNLOAD = 5
        }

        /// <summary>
        /// IDLE at 0 is the default value of this type.
        /// </summary>
        public enum PROGRAM_STATE
        {
            IDLE = 0,
            LOADING = 1,
            RUNNING = 2,
            WAITING = 3,
            HALTED = 4,
            UNLOADING = 5
        }

        /// <summary>
        /// MAX_REINITIALIZED_STATE is 7, one past ABORTRESTORE (6), so it equals the number of real
        /// states. Range checks can use "value &lt; MAX_REINITIALIZED_STATE".
        /// </summary>
        public enum REINITIALIZED_STATE
        {
            COLDSTART = 0,
            WARMSTART = 1,
            STARTBACKUP = 2,
            ENDBACKUP = 3,
            STARTRESTORE = 4,
            ENDRESTORE = 5,
            ABORTRESTORE = 6,
            MAX_REINITIALIZED_STATE = 7 //other enums could follow
        }

        /// <summary>
        /// Values 0 to 5 are explicit. EQUAL is the default, so a failed generic lookup gives
        /// EQUAL.
        /// </summary>
        public enum RELATION_SPECIFIER
        {
            EQUAL = 0,
            NOT_EQUAL = 1,
            LESS_THAN = 2,
            GREATER_THAN = 3,
            LESS_THAN_OR_EQUAL = 4,
            GREATER_THAN_OR_EQUAL = 5
        }

        /// <summary>
        /// Implicit numbering gives AND 0, OR 1 and ALL 2.
        /// </summary>
        public enum SELECTION_LOGIC
        {
            AND,
            OR,
            ALL
        }

        /// <summary>
        /// Descriptions mix three spellings: joined words ("ReadProperty"), hyphens ("Who-Is") and
        /// underscores ("Get_Event_Information"). DescriptionToEnum compares exact, case-sensitive
        /// text, so "WhoIs" or "who-is" finds nothing.
        /// </summary>
        public enum SERVICES_SUPPORTED
        {
            /// <summary>
            /// Every member carries a Description, so the generic DescriptionToEnum never matches
            /// the enum name here. A failed lookup returns ACKNOWLEDGE_ALARM (0).
            /// </summary>
            [Description("AcknowledgeAlarm")]
            ACKNOWLEDGE_ALARM = 0,
            [Description("ConfirmedCOVNotification")]
            CONFIRMED_COV_NOTIFICATION = 1,
            [Description("ConfirmedEventNotification")]
            CONFIRMED_EVENT_NOTIFICATION = 2,
            [Description("GetAlarmSummary")]
            GET_ALARM_SUMMARY = 3,
            [Description("GetEnrollmentSummary")]
            GET_ENROLLMENT_SUMMARY = 4,
            [Description("SubscribeCOV")]
            SUBSCRIBE_COV = 5,
            [Description("AtomicReadFile")]
            ATOMIC_READ_FILE = 6,
            [Description("AtomicWriteFile")]
            ATOMIC_WRITE_FILE = 7,
            [Description("AddListElement")]
            ADD_LIST_ELEMENT = 8,
            [Description("RemoveListElement")]
            REMOVE_LIST_ELEMENT = 9,
            [Description("CreateObject")]
            CREATE_OBJECT = 10,
            [Description("DeleteObject")]
            DELETE_OBJECT = 11,
            [Description("ReadProperty")]
            READ_PROPERTY = 12,
            [Description("ReadPropertyConditional")]
            READ_PROP_CONDITIONAL = 13,
            [Description("ReadPropertyMultiple")]
            READ_PROP_MULTIPLE = 14,
            [Description("WriteProperty")]
            WRITE_PROPERTY = 15,
            [Description("WritePropertyMultiple")]
            WRITE_PROP_MULTIPLE = 16,
            [Description("DeviceCommunicationControl")]
            DEVICE_COMMUNICATION_CONTROL = 17,
            [Description("ConfirmedPrivateTransfer")]
            PRIVATE_TRANSFER = 18,
            /// <summary>
            /// The enum name TEXT_MESSAGE and the Description "ConfirmedTextMessage" differ, so
            /// code searching by one form will not find the other in the generic lookup.
            /// </summary>
            [Description("ConfirmedTextMessage")]
            TEXT_MESSAGE = 19,
            [Description("ReinitializeDevice")]
            REINITIALIZE_DEVICE = 20,
            [Description("VT-Open")]
            VT_OPEN = 21,
            [Description("VT-Close")]
            VT_CLOSE = 22,
            [Description("VT-Data")]
            VT_DATA = 23,
            [Description("Authenticate")]
            AUTHENTICATE = 24,
            [Description("RequestKey")]
            REQUEST_KEY = 25,
            [Description("I-Am")]
            I_AM = 26,
            [Description("I-Have")]
            I_HAVE = 27,
            [Description("UnconfirmedCOVNotification")]
            UNCONFIRMED_COV_NOTIFICATION = 28,
            [Description("UnconfirmedEventNotification")]
            UNCONFIRMED_EVENT_NOTIFICATION = 29,
            [Description("UnconfirmedPrivateTransfer")]
            UNCONFIRMED_PRIVATE_TRANSFER = 30,
            [Description("UnconfirmedTextMessage")]
            UNCONFIRMED_TEXT_MESSAGE = 31,
            [Description("TimeSynchronization")]
            TIME_SYNCHRONIZATION = 32,
            [Description("Who-Has")]
            WHO_HAS = 33,
            [Description("Who-Is")]
            WHO_IS = 34,
            [Description("ReadRange")]
            READ_RANGE = 35,
            [Description("UTCTimeSynchronization")]
            UTC_TIME_SYNCHRONIZATION = 36,
            [Description("Life_Safety_Operation")]
            LIFE_SAFETY_OPERATION = 37,
            [Description("Subscribe_COV_Property")]
            SUBSCRIBE_COV_PROPERTY = 38,
            [Description("Get_Event_Information")]
            GET_EVENT_INFORMATION = 39,
            [Description("Write_Group")]
            WRITE_GROUP = 40,
            [Description("Subscribe_COV_Property_Multiple")]
            SUBSCRIBE_COV_PROPERTY_MULTIPLE = 41,
            [Description("Confirmed_COV_Notification_Multiple")]
            CONFIRMED_COV_NOTIFICATION_MULTIPLE = 42,
            [Description("Unconfirmed_COV_Notification_Multiple")]
            UNCONFIRMED_COV_NOTIFICATION_MULTIPLE = 43
        }

        [Flags]
        public enum STATUS_FLAGS
        {
            // IN_ALARM - logical TRUE (1) if the In_Alarm property exists and its
            // value is not equal to NORMAL or LOW_LIMIT_ENABLE or HIGH_LIMIT_ENABLE.
            // A logical FALSE (0) if the In_Alarm property does not exist or its
            // value is equal to NORMAL or LOW_LIMIT_ENABLE or HIGH_LIMIT_ENABLE.
            IN_ALARM = 0,

            // FAULT - logical TRUE (1) if the Reliability property is present and does not
            // have a value of NO_FAULT_DETECTED. A logical FALSE (0) if the Reliability
            // property is not present or if it does have a value of NO_FAULT_DETECTED.
            FAULT = 1,

            // OVERRIDDEN - logical TRUE (1) if the point has been overridden by some
            // mechanism local to the BACnet Device and is flagged locally. A logical
            // FALSE (0) if the point is not overridden or if it is overridden but not
            // flagged locally. Whether or not the override facility is supported locally
            // or has been invoked does not directly affect the value of Status_Flags.
            // The Overridden bit of Status_Flags is indirectly affected if the Reliability
            // is changed because the point is overridden.
            OVERRIDDEN = 2,

            // OUT_OF_SERVICE - logical TRUE (1) if the Out_Of_Service property exists and
            // has a value of TRUE. A logical FALSE (0) if the Out_Of_Service property
            // does not exist or has a value of FALSE.
            OUT_OF_SERVICE = 3
        }

        /// <summary>
        /// CONTEXT is 0 and APPLICATION is 1 by implicit numbering.
        /// </summary>
        public enum TAG
        {
            CONTEXT,
            APPLICATION
        }

        /// <summary>
        /// Values are explicit from 0 to 4, with DEFAULT at 0 so it is also default(VT_CLASS).
        /// </summary>
        public enum VT_CLASS
        {
            DEFAULT = 0,
            ANSI_X34 = 1,
            DEC_VT52 = 2,
            DEC_VT100 = 3,
            DEC_VT220 = 4
        }

        #endregion

        /// <summary>
        /// Same number as BACNET_MAX_INSTANCE, the top 22-bit value, kept as a separate constant.
        /// </summary>
        public const int DEVICE_WILDCARD = 4194303;
        /// <summary>
        /// CLIENT_DEVICE_ID and SERVER_DEVICE_ID are fixed numbers within 0..BACNET_MAX_INSTANCE.
        /// Being const, they are copied into callers at compile time.
        /// </summary>
        public const int CLIENT_DEVICE_ID = 1001;
        public const int SERVER_DEVICE_ID = 5001;

        /// <summary>
        /// Reverse of EnumToDescription for a type known at compile time. T has no enum constraint,
        /// so the check below happens at run time. For each public field, a field with a
        /// Description matches only on that text, and a field without one matches only on its name.
        /// The first match in reflection order wins. Comparison is exact and case-sensitive. With
        /// no match, including a null description, it returns default(T), the zero value, whether
        /// or not 0 is a named member.
        /// </summary>
        public static T DescriptionToEnum<T>(string description)
        {
            Type type = typeof(T);
            // Passing a non-enum T, such as int, throws here before any field is read.
            if (!type.IsEnum) throw new InvalidOperationException();

            foreach (var field in type.GetFields())
            {
                // Attribute.GetCustomAttribute returns null when the field has no
                // DescriptionAttribute, and that choice decides which of the two comparisons below
                // runs.
                var attribute = Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute)) as DescriptionAttribute;
                if (attribute != null)
                {
                    if (attribute.Description == description)
                        return (T)field.GetValue(null);
                }
                else
                {
                    // Reached only for fields without a Description, so names of described members
                    // are never accepted by this overload.
                    if (field.Name == description)
                        return (T)field.GetValue(null);
                }
            }

            // Callers cannot tell "no match" from a real member whose value is 0. For example,
            // OBJECT_TYPE gives ANALOG_INPUT and ENGINEERING_UNITS gives SQUARE_METERS.
            return default(T);
        }

        /// <summary>
        /// Type-based variant for when the enum type is only known at run time; it returns a boxed
        /// Enum for the caller to cast. It is looser on input and stricter on failure than the
        /// generic one. A field matches on its Description or, in every case, on its name. When
        /// nothing matches it throws instead of returning a default.
        /// </summary>
        public static Enum DescriptionToEnum(Type enumType, string description)
        {
            if (!enumType.IsEnum) throw new InvalidOperationException();

            foreach (var field in enumType.GetFields())
            {
                var attribute = Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute)) as DescriptionAttribute;
                if (attribute != null)
                {
                    // String.Equals here is ordinal and case-sensitive, the same as == in the
                    // generic overload. A null description never equals a non-null Description.
                    if (attribute.Description.Equals(description))
                        return (Enum)field.GetValue(null);
                }
                // Runs even when the field has a Description, so both "°C" and "DEGREES_CELSIUS"
                // resolve to DEGREES_CELSIUS here. The generic overload accepts only "°C".
                if (field.Name.Equals(description))
                    return (Enum)field.GetValue(null);
            }
            // Every field was checked without a match, including the case of a null description.
            // The caller gets an exception rather than a zero value it might mistake for a real
            // member.
            throw new ProgrammingException("m1303", null);
        }

    }
}
