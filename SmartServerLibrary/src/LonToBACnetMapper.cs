/*
 * Builds three lookup tables once per process and answers queries against them. The tables link
 * network variable types to building-automation object types, engineering units and named fields.
 * The static constructor fills the type table through two helper methods and direct adds, and the
 * units table by direct adds. It fills the field table with entries that carry their own
 * object-type lists and optional units. Map gathers every object type and unit recorded for a
 * type, then lets a matching field entry replace both lists; the string overload converts a type
 * name first, and GetDefault takes the first element of each result, so the order of the adds
 * decides every default.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using BACnetLibrary;
using Reporters;

namespace SmartServer_Library
{
    /// <summary>
    /// This class is used to map LonWorks SNVT types into BACnet data representations and back again
    /// Should these Mappings be held inside the data or should they be held as a separate (central) listing.
    /// The limitation with having the Mappings in the data is that it is difficult to readily reuse types from one device to another. This saves loading the same
    /// data fromms the file each time.
    /// 
    /// By making the mappings at the Lon Type level we can reuse lower level information (defauult values, limitations etc.)
    /// </summary>
    public static class LonToBACnetMapper
    {
        #region Constructors

        /// <summary>
        /// Runs once, before the first use of any member, and must finish filling all three tables
        /// before Map can return anything. The order of every Add below matters because Map keeps
        /// first-seen order and GetDefault returns the first element of each list. For example,
        /// SNVT_TEMP gets Celsius first, so its default unit is UNITS_DEGREES_CELSIUS, while
        /// SNVT_TEMP_P_US lists Fahrenheit first.
        /// </summary>
        static LonToBACnetMapper()
        {
            // All three lists are created before any entry is added, because the helper methods
            // called further down add to storedTypeMapping and would fail on an unassigned list.
            storedFieldMapping = new List<LonTypeToFieldMapping>();
            storedUnitsMapping = new List<LonToBACnetUnitsMapping>();
            storedTypeMapping = new List<LonToBACnetTypeMapping>();

            #region LonUnits to BACnet Units
            // Each units entry pairs one type with one unit. A type can have several entries, and
            // Map returns them once each, in the order they were added.
            storedUnitsMapping.Add(new LonToBACnetUnitsMapping(iLonTypes.LonType.SNVT_AMP, BACnetEnums.ENGINEERING_UNITS.AMPERES));

            // Types whose values carry no physical unit still get an explicit UNITS_NO_UNITS
            // entry. Map then finds a unit for them and does not raise the missing units message.
            storedUnitsMapping.Add(new LonToBACnetUnitsMapping(iLonTypes.LonType.SNVT_ADDRESS, BACnetEnums.ENGINEERING_UNITS.NO_UNITS));
            storedUnitsMapping.Add(new LonToBACnetUnitsMapping(iLonTypes.LonType.SNVT_ANGLE_DEG, BACnetEnums.ENGINEERING_UNITS.DEGREES_ANGULAR));

            // All count variants share UNITS_NO_UNITS; they are also set up further down with
            // analog and multistate object choices.
            storedUnitsMapping.Add(new LonToBACnetUnitsMapping(iLonTypes.LonType.SNVT_COUNT, BACnetEnums.ENGINEERING_UNITS.NO_UNITS));
            storedUnitsMapping.Add(new LonToBACnetUnitsMapping(iLonTypes.LonType.SNVT_COUNT_32, BACnetEnums.ENGINEERING_UNITS.NO_UNITS));
            storedUnitsMapping.Add(new LonToBACnetUnitsMapping(iLonTypes.LonType.SNVT_COUNT_F, BACnetEnums.ENGINEERING_UNITS.NO_UNITS));
            storedUnitsMapping.Add(new LonToBACnetUnitsMapping(iLonTypes.LonType.SNVT_COUNT_INC, BACnetEnums.ENGINEERING_UNITS.NO_UNITS));
            storedUnitsMapping.Add(new LonToBACnetUnitsMapping(iLonTypes.LonType.SNVT_COUNT_INC_F, BACnetEnums.ENGINEERING_UNITS.NO_UNITS));

            // The level types map to percent, except SNVT_LEV_DISC, which is given UNITS_NO_UNITS.
            storedUnitsMapping.Add(new LonToBACnetUnitsMapping(iLonTypes.LonType.SNVT_LEV_DISC, BACnetEnums.ENGINEERING_UNITS.NO_UNITS));
            storedUnitsMapping.Add(new LonToBACnetUnitsMapping(iLonTypes.LonType.SNVT_LEV_PERCENT, BACnetEnums.ENGINEERING_UNITS.PERCENT));
            storedUnitsMapping.Add(new LonToBACnetUnitsMapping(iLonTypes.LonType.SNVT_LEV_CONT, BACnetEnums.ENGINEERING_UNITS.PERCENT));
            storedUnitsMapping.Add(new LonToBACnetUnitsMapping(iLonTypes.LonType.SNVT_LEV_CONT_F, BACnetEnums.ENGINEERING_UNITS.PERCENT));
            // SNVT_FLOW offers a single unit here, while the two flow variants below offer five
            // each. The first unit added for each type becomes its default from this table, so
            // SNVT_FLOW_US defaults to cubic feet per minute and SNVT_FLOW_SI to cubic metres per
            // hour.
            storedUnitsMapping.Add(new LonToBACnetUnitsMapping(iLonTypes.LonType.SNVT_FLOW, BACnetEnums.ENGINEERING_UNITS.LITERS_PER_SECOND));
            storedUnitsMapping.Add(new LonToBACnetUnitsMapping(iLonTypes.LonType.SNVT_FLOW_US, BACnetEnums.ENGINEERING_UNITS.CUBIC_FEET_PER_MINUTE));
            storedUnitsMapping.Add(new LonToBACnetUnitsMapping(iLonTypes.LonType.SNVT_FLOW_US, BACnetEnums.ENGINEERING_UNITS.CUBIC_FEET_PER_SECOND));
            storedUnitsMapping.Add(new LonToBACnetUnitsMapping(iLonTypes.LonType.SNVT_FLOW_US, BACnetEnums.ENGINEERING_UNITS.CUBIC_METERS_PER_HOUR));
            storedUnitsMapping.Add(new LonToBACnetUnitsMapping(iLonTypes.LonType.SNVT_FLOW_US, BACnetEnums.ENGINEERING_UNITS.CUBIC_METERS_PER_MINUTE));
            storedUnitsMapping.Add(new LonToBACnetUnitsMapping(iLonTypes.LonType.SNVT_FLOW_US, BACnetEnums.ENGINEERING_UNITS.CUBIC_METERS_PER_SECOND));

            storedUnitsMapping.Add(new LonToBACnetUnitsMapping(iLonTypes.LonType.SNVT_FLOW_SI, BACnetEnums.ENGINEERING_UNITS.CUBIC_METERS_PER_HOUR));
            storedUnitsMapping.Add(new LonToBACnetUnitsMapping(iLonTypes.LonType.SNVT_FLOW_SI, BACnetEnums.ENGINEERING_UNITS.CUBIC_METERS_PER_MINUTE));
            storedUnitsMapping.Add(new LonToBACnetUnitsMapping(iLonTypes.LonType.SNVT_FLOW_SI, BACnetEnums.ENGINEERING_UNITS.CUBIC_METERS_PER_SECOND));
            storedUnitsMapping.Add(new LonToBACnetUnitsMapping(iLonTypes.LonType.SNVT_FLOW_SI, BACnetEnums.ENGINEERING_UNITS.CUBIC_FEET_PER_MINUTE));
            storedUnitsMapping.Add(new LonToBACnetUnitsMapping(iLonTypes.LonType.SNVT_FLOW_SI, BACnetEnums.ENGINEERING_UNITS.CUBIC_FEET_PER_SECOND));

            // Each frequency type gets one unit; SNVT_FREQ_MILHZ is given UNITS_NO_UNITS here.
            storedUnitsMapping.Add(new LonToBACnetUnitsMapping(iLonTypes.LonType.SNVT_FREQ_F, BACnetEnums.ENGINEERING_UNITS.HERTZ));
            storedUnitsMapping.Add(new LonToBACnetUnitsMapping(iLonTypes.LonType.SNVT_FREQ_HZ, BACnetEnums.ENGINEERING_UNITS.HERTZ));
            storedUnitsMapping.Add(new LonToBACnetUnitsMapping(iLonTypes.LonType.SNVT_FREQ_KILOHZ, BACnetEnums.ENGINEERING_UNITS.KILOHERTZ));
            storedUnitsMapping.Add(new LonToBACnetUnitsMapping(iLonTypes.LonType.SNVT_FREQ_MILHZ, BACnetEnums.ENGINEERING_UNITS.NO_UNITS));

            // Status and mode types have no unit; their object choices include the multistate
            // types added further down.
            storedUnitsMapping.Add(new LonToBACnetUnitsMapping(iLonTypes.LonType.SNVT_HVAC_STATUS, BACnetEnums.ENGINEERING_UNITS.NO_UNITS));
            storedUnitsMapping.Add(new LonToBACnetUnitsMapping(iLonTypes.LonType.SNVT_HVAC_MODE, BACnetEnums.ENGINEERING_UNITS.NO_UNITS));

            storedUnitsMapping.Add(new LonToBACnetUnitsMapping(iLonTypes.LonType.SNVT_LUX, BACnetEnums.ENGINEERING_UNITS.LUXES));

            storedUnitsMapping.Add(new LonToBACnetUnitsMapping(iLonTypes.LonType.SNVT_OCCUPANCY, BACnetEnums.ENGINEERING_UNITS.NO_UNITS));
            storedUnitsMapping.Add(new LonToBACnetUnitsMapping(iLonTypes.LonType.SNVT_OVERRIDE, BACnetEnums.ENGINEERING_UNITS.NO_UNITS));

            // Only SNVT_PRESS uses kilopascals; the other pressure types listed here use pascals.
            // SNVT_PRESS_F_SI has a units entry but no type entry below, so Map finds no object
            // type for it.
            storedUnitsMapping.Add(new LonToBACnetUnitsMapping(iLonTypes.LonType.SNVT_PRESS, BACnetEnums.ENGINEERING_UNITS.KILOPASCALS));
            storedUnitsMapping.Add(new LonToBACnetUnitsMapping(iLonTypes.LonType.SNVT_PRESS_F, BACnetEnums.ENGINEERING_UNITS.PASCALS));
            storedUnitsMapping.Add(new LonToBACnetUnitsMapping(iLonTypes.LonType.SNVT_PRESS_P, BACnetEnums.ENGINEERING_UNITS.PASCALS));
            storedUnitsMapping.Add(new LonToBACnetUnitsMapping(iLonTypes.LonType.SNVT_PRESS_F_SI, BACnetEnums.ENGINEERING_UNITS.PASCALS));

            // Each temperature type lists the same three units, and the first one added is what
            // GetDefault picks when no field entry replaces the list.
            storedUnitsMapping.Add(new LonToBACnetUnitsMapping(iLonTypes.LonType.SNVT_TEMP, BACnetEnums.ENGINEERING_UNITS.DEGREES_CELSIUS));
            storedUnitsMapping.Add(new LonToBACnetUnitsMapping(iLonTypes.LonType.SNVT_TEMP, BACnetEnums.ENGINEERING_UNITS.DEGREES_FAHRENHEIT));
            storedUnitsMapping.Add(new LonToBACnetUnitsMapping(iLonTypes.LonType.SNVT_TEMP, BACnetEnums.ENGINEERING_UNITS.DEGREES_KELVIN));

            storedUnitsMapping.Add(new LonToBACnetUnitsMapping(iLonTypes.LonType.SNVT_TEMP_F, BACnetEnums.ENGINEERING_UNITS.DEGREES_CELSIUS));
            storedUnitsMapping.Add(new LonToBACnetUnitsMapping(iLonTypes.LonType.SNVT_TEMP_F, BACnetEnums.ENGINEERING_UNITS.DEGREES_FAHRENHEIT));
            storedUnitsMapping.Add(new LonToBACnetUnitsMapping(iLonTypes.LonType.SNVT_TEMP_F, BACnetEnums.ENGINEERING_UNITS.DEGREES_KELVIN));

            storedUnitsMapping.Add(new LonToBACnetUnitsMapping(iLonTypes.LonType.SNVT_TEMP_P, BACnetEnums.ENGINEERING_UNITS.DEGREES_CELSIUS));
            storedUnitsMapping.Add(new LonToBACnetUnitsMapping(iLonTypes.LonType.SNVT_TEMP_P, BACnetEnums.ENGINEERING_UNITS.DEGREES_FAHRENHEIT));
            storedUnitsMapping.Add(new LonToBACnetUnitsMapping(iLonTypes.LonType.SNVT_TEMP_P, BACnetEnums.ENGINEERING_UNITS.DEGREES_KELVIN));

            // Fahrenheit is added first for this type, unlike the other temperature types, so
            // GetDefault returns UNITS_DEGREES_FAHRENHEIT for it.
            storedUnitsMapping.Add(new LonToBACnetUnitsMapping(iLonTypes.LonType.SNVT_TEMP_P_US, BACnetEnums.ENGINEERING_UNITS.DEGREES_FAHRENHEIT));
            storedUnitsMapping.Add(new LonToBACnetUnitsMapping(iLonTypes.LonType.SNVT_TEMP_P_US, BACnetEnums.ENGINEERING_UNITS.DEGREES_CELSIUS));
            storedUnitsMapping.Add(new LonToBACnetUnitsMapping(iLonTypes.LonType.SNVT_TEMP_P_US, BACnetEnums.ENGINEERING_UNITS.DEGREES_KELVIN));

            // SNVT_TEMP_P_SI has units here but no type entry below. Map therefore raises the
            // object mapping message for it, and GetDefault falls back to its fixed object text.
            storedUnitsMapping.Add(new LonToBACnetUnitsMapping(iLonTypes.LonType.SNVT_TEMP_P_SI, BACnetEnums.ENGINEERING_UNITS.DEGREES_CELSIUS));
            storedUnitsMapping.Add(new LonToBACnetUnitsMapping(iLonTypes.LonType.SNVT_TEMP_P_SI, BACnetEnums.ENGINEERING_UNITS.DEGREES_FAHRENHEIT));
            storedUnitsMapping.Add(new LonToBACnetUnitsMapping(iLonTypes.LonType.SNVT_TEMP_P_SI, BACnetEnums.ENGINEERING_UNITS.DEGREES_KELVIN));

            // Types whose names start with UNVT are handled exactly like the standard ones; Map
            // gives the prefix no special meaning.
            storedUnitsMapping.Add(new LonToBACnetUnitsMapping(iLonTypes.LonType.UNVT_ELEC_KWH_LF, BACnetEnums.ENGINEERING_UNITS.KILOWATT_HOURS));

            storedUnitsMapping.Add(new LonToBACnetUnitsMapping(iLonTypes.LonType.UNVT_FLOAT, BACnetEnums.ENGINEERING_UNITS.NO_UNITS));
            storedUnitsMapping.Add(new LonToBACnetUnitsMapping(iLonTypes.LonType.UNVT_unsigned_long, BACnetEnums.ENGINEERING_UNITS.NO_UNITS));

            storedUnitsMapping.Add(new LonToBACnetUnitsMapping(iLonTypes.LonType.UNVT_POWER_LF, BACnetEnums.ENGINEERING_UNITS.KILOWATTS));

            // Text-like types get UNITS_NO_UNITS so they have a unit entry; their object type
            // comes from the CHARACTERSTRING_VALUE entries added further down.
            storedUnitsMapping.Add(new LonToBACnetUnitsMapping(iLonTypes.LonType.SCPT_LOCATION, BACnetEnums.ENGINEERING_UNITS.NO_UNITS));
            storedUnitsMapping.Add(new LonToBACnetUnitsMapping(iLonTypes.LonType.SNVT_STR_ASC, BACnetEnums.ENGINEERING_UNITS.NO_UNITS));
            storedUnitsMapping.Add(new LonToBACnetUnitsMapping(iLonTypes.LonType.SNVT_STR_INT, BACnetEnums.ENGINEERING_UNITS.NO_UNITS));
            storedUnitsMapping.Add(new LonToBACnetUnitsMapping(iLonTypes.LonType.SNVT_RAW, BACnetEnums.ENGINEERING_UNITS.NO_UNITS));
            storedUnitsMapping.Add(new LonToBACnetUnitsMapping(iLonTypes.LonType.SCPT_DIAL_STRING, BACnetEnums.ENGINEERING_UNITS.NO_UNITS));
            storedUnitsMapping.Add(new LonToBACnetUnitsMapping(iLonTypes.LonType.SCPT_FIRE_TXT_1, BACnetEnums.ENGINEERING_UNITS.NO_UNITS));
            storedUnitsMapping.Add(new LonToBACnetUnitsMapping(iLonTypes.LonType.SCPT_FIRE_TXT_2, BACnetEnums.ENGINEERING_UNITS.NO_UNITS));
            storedUnitsMapping.Add(new LonToBACnetUnitsMapping(iLonTypes.LonType.SCPT_FIRE_TXT_3, BACnetEnums.ENGINEERING_UNITS.NO_UNITS));
            storedUnitsMapping.Add(new LonToBACnetUnitsMapping(iLonTypes.LonType.SCPT_OEM_TYPE, BACnetEnums.ENGINEERING_UNITS.NO_UNITS));
            storedUnitsMapping.Add(new LonToBACnetUnitsMapping(iLonTypes.LonType.SCPT_REG_NAME, BACnetEnums.ENGINEERING_UNITS.NO_UNITS));
            storedUnitsMapping.Add(new LonToBACnetUnitsMapping(iLonTypes.LonType.SCPT_SCHEDULE_NAME, BACnetEnums.ENGINEERING_UNITS.NO_UNITS));
            storedUnitsMapping.Add(new LonToBACnetUnitsMapping(iLonTypes.LonType.SCPT_SERIAL_NUMBER, BACnetEnums.ENGINEERING_UNITS.NO_UNITS));
            #endregion

            #region Stanadard Readings
            // Types added through this helper get six object-type choices, the three analog ones
            // first and then the three multistate ones, so their default object is ANALOG_INPUT.
            AddAnalogAndMultistateTypeSelection(iLonTypes.LonType.SNVT_ADDRESS);

            // The standard helper offers only the three analog object types. Several types set up
            // this way, such as SNVT_AMP_AC, SNVT_AREA or SNVT_POWER, have no units entry above,
            // so Map raises the missing units message for them.
            AddStandardAnalogTypeSelection(iLonTypes.LonType.SNVT_AMP);
            AddStandardAnalogTypeSelection(iLonTypes.LonType.SNVT_AMP_AC);
            AddStandardAnalogTypeSelection(iLonTypes.LonType.SNVT_AMP_F);
            AddStandardAnalogTypeSelection(iLonTypes.LonType.SNVT_AMP_MIL);

            // Angle types get both analog and multistate choices; only SNVT_ANGLE_DEG has a units
            // entry above.
            AddAnalogAndMultistateTypeSelection(iLonTypes.LonType.SNVT_ANGLE);
            AddAnalogAndMultistateTypeSelection(iLonTypes.LonType.SNVT_ANGLE_DEG);
            AddAnalogAndMultistateTypeSelection(iLonTypes.LonType.SNVT_ANGLE_F);
            AddAnalogAndMultistateTypeSelection(iLonTypes.LonType.SNVT_ANGLE_VEL);
            AddAnalogAndMultistateTypeSelection(iLonTypes.LonType.SNVT_ANGLE_VEL_F);

            AddStandardAnalogTypeSelection(iLonTypes.LonType.SNVT_AREA);

            // Counts use the six-choice helper, alongside their UNITS_NO_UNITS entries above.
            AddAnalogAndMultistateTypeSelection(iLonTypes.LonType.SNVT_COUNT);
            AddAnalogAndMultistateTypeSelection(iLonTypes.LonType.SNVT_COUNT_32);
            AddAnalogAndMultistateTypeSelection(iLonTypes.LonType.SNVT_COUNT_F);
            AddAnalogAndMultistateTypeSelection(iLonTypes.LonType.SNVT_COUNT_INC);
            AddAnalogAndMultistateTypeSelection(iLonTypes.LonType.SNVT_COUNT_INC_F);

            // Level types get only analog choices. Their percent units come from the units table
            // unless a None field entry replaces them, as it does for SNVT_LEV_CONT and
            // SNVT_LEV_CONT_F.
            AddStandardAnalogTypeSelection(iLonTypes.LonType.SNVT_LEV_DISC);
            AddStandardAnalogTypeSelection(iLonTypes.LonType.SNVT_LEV_PERCENT);
            AddStandardAnalogTypeSelection(iLonTypes.LonType.SNVT_LEV_CONT);
            AddStandardAnalogTypeSelection(iLonTypes.LonType.SNVT_LEV_CONT_F);

            // Flow types are added here and again further down with ANALOG_INPUT alone; these
            // first calls fix their order.
            AddStandardAnalogTypeSelection(iLonTypes.LonType.SNVT_FLOW);
            AddStandardAnalogTypeSelection(iLonTypes.LonType.SNVT_FLOW_SI);
            AddStandardAnalogTypeSelection(iLonTypes.LonType.SNVT_FLOW_US);

            AddStandardAnalogTypeSelection(iLonTypes.LonType.SNVT_FREQ_F);
            AddStandardAnalogTypeSelection(iLonTypes.LonType.SNVT_FREQ_HZ);
            AddStandardAnalogTypeSelection(iLonTypes.LonType.SNVT_FREQ_KILOHZ);
            AddStandardAnalogTypeSelection(iLonTypes.LonType.SNVT_FREQ_MILHZ);

            // HVAC status and mode, and the override and occupancy types below, use the six-choice
            // helper.
            AddAnalogAndMultistateTypeSelection(iLonTypes.LonType.SNVT_HVAC_STATUS);
            AddAnalogAndMultistateTypeSelection(iLonTypes.LonType.SNVT_HVAC_MODE);

            AddStandardAnalogTypeSelection(iLonTypes.LonType.SNVT_LUX);

            AddAnalogAndMultistateTypeSelection(iLonTypes.LonType.SNVT_OVERRIDE);
            AddAnalogAndMultistateTypeSelection(iLonTypes.LonType.SNVT_OCCUPANCY);

            AddStandardAnalogTypeSelection(iLonTypes.LonType.SNVT_POWER);
            AddStandardAnalogTypeSelection(iLonTypes.LonType.SNVT_POWER_F);
            AddStandardAnalogTypeSelection(iLonTypes.LonType.SNVT_POWER_KILO);

            AddStandardAnalogTypeSelection(iLonTypes.LonType.SNVT_PRESS);
            AddStandardAnalogTypeSelection(iLonTypes.LonType.SNVT_PRESS_F);
            AddStandardAnalogTypeSelection(iLonTypes.LonType.SNVT_PRESS_P);

            // SNVT_TEMP, SNVT_TEMP_F and SNVT_TEMP_P get all three analog choices, each paired
            // with three units above.
            AddStandardAnalogTypeSelection(iLonTypes.LonType.SNVT_TEMP);
            AddStandardAnalogTypeSelection(iLonTypes.LonType.SNVT_TEMP_F);
            AddStandardAnalogTypeSelection(iLonTypes.LonType.SNVT_TEMP_P);

            // SNVT_TEMP_P_US is added directly with a single entry. Map therefore offers only
            // ANALOG_INPUT for it, unlike the other temperature types, which get all three analog
            // choices.
            storedTypeMapping.Add(new LonToBACnetTypeMapping(iLonTypes.LonType.SNVT_TEMP_P_US, BACnetEnums.OBJECT_TYPE.ANALOG_INPUT));
            #endregion

            #region Specific Application units

            // These types get the three analog choices like the standard readings. Their units
            // come from the units entries above; for example, UNVT_POWER_LF gives UNITS_KILOWATTS.
            AddStandardAnalogTypeSelection(iLonTypes.LonType.UNVT_ELEC_KWH_LF);
            AddStandardAnalogTypeSelection(iLonTypes.LonType.UNVT_FLOAT);
            AddStandardAnalogTypeSelection(iLonTypes.LonType.UNVT_unsigned_long);
            AddStandardAnalogTypeSelection(iLonTypes.LonType.UNVT_POWER_LF);

            // UNVT_unsigned_long is added a second time here, so its three entries appear twice in
            // storedTypeMapping. Map checks Contains before adding, so the returned choices still
            // hold each object type once and in the same order.
            AddStandardAnalogTypeSelection(iLonTypes.LonType.UNVT_unsigned_long);

            // The flow types already have all three analog choices from the standard readings
            // above. Map's Contains check skips these extra ANALOG_INPUT entries, so they change
            // neither order nor default.
            storedTypeMapping.Add(new LonToBACnetTypeMapping(iLonTypes.LonType.SNVT_FLOW, BACnetEnums.OBJECT_TYPE.ANALOG_INPUT));
            storedTypeMapping.Add(new LonToBACnetTypeMapping(iLonTypes.LonType.SNVT_FLOW_US, BACnetEnums.OBJECT_TYPE.ANALOG_INPUT));
            storedTypeMapping.Add(new LonToBACnetTypeMapping(iLonTypes.LonType.SNVT_FLOW_SI, BACnetEnums.OBJECT_TYPE.ANALOG_INPUT));


            // String and configuration-text types map only to CHARACTERSTRING_VALUE, so Map offers
            // that as the single object type and GetDefault returns it.
            storedTypeMapping.Add(new LonToBACnetTypeMapping(iLonTypes.LonType.SCPT_LOCATION, BACnetEnums.OBJECT_TYPE.CHARACTERSTRING_VALUE));
            storedTypeMapping.Add(new LonToBACnetTypeMapping(iLonTypes.LonType.SNVT_STR_ASC, BACnetEnums.OBJECT_TYPE.CHARACTERSTRING_VALUE));
            storedTypeMapping.Add(new LonToBACnetTypeMapping(iLonTypes.LonType.SNVT_STR_INT, BACnetEnums.OBJECT_TYPE.CHARACTERSTRING_VALUE));
            storedTypeMapping.Add(new LonToBACnetTypeMapping(iLonTypes.LonType.SNVT_RAW, BACnetEnums.OBJECT_TYPE.CHARACTERSTRING_VALUE));
            storedTypeMapping.Add(new LonToBACnetTypeMapping(iLonTypes.LonType.SCPT_DIAL_STRING, BACnetEnums.OBJECT_TYPE.CHARACTERSTRING_VALUE));
            storedTypeMapping.Add(new LonToBACnetTypeMapping(iLonTypes.LonType.SCPT_FIRE_TXT_1, BACnetEnums.OBJECT_TYPE.CHARACTERSTRING_VALUE));
            storedTypeMapping.Add(new LonToBACnetTypeMapping(iLonTypes.LonType.SCPT_FIRE_TXT_2, BACnetEnums.OBJECT_TYPE.CHARACTERSTRING_VALUE));
            storedTypeMapping.Add(new LonToBACnetTypeMapping(iLonTypes.LonType.SCPT_FIRE_TXT_3, BACnetEnums.OBJECT_TYPE.CHARACTERSTRING_VALUE));
            storedTypeMapping.Add(new LonToBACnetTypeMapping(iLonTypes.LonType.SCPT_OEM_TYPE, BACnetEnums.OBJECT_TYPE.CHARACTERSTRING_VALUE));
            storedTypeMapping.Add(new LonToBACnetTypeMapping(iLonTypes.LonType.SCPT_REG_NAME, BACnetEnums.OBJECT_TYPE.CHARACTERSTRING_VALUE));
            storedTypeMapping.Add(new LonToBACnetTypeMapping(iLonTypes.LonType.SCPT_SCHEDULE_NAME, BACnetEnums.OBJECT_TYPE.CHARACTERSTRING_VALUE));
            storedTypeMapping.Add(new LonToBACnetTypeMapping(iLonTypes.LonType.SCPT_SERIAL_NUMBER, BACnetEnums.OBJECT_TYPE.CHARACTERSTRING_VALUE));

            #endregion

            // The lists built here are passed to the field entries below. Each list object is
            // handed to every entry that names it, rather than a new list being built per entry.
            var ObjectTypesForBinary = new List<BACnetEnums.OBJECT_TYPE>();
            ObjectTypesForBinary.Add(BACnetEnums.OBJECT_TYPE.BINARY_INPUT);
            ObjectTypesForBinary.Add(BACnetEnums.OBJECT_TYPE.BINARY_OUTPUT);
            ObjectTypesForBinary.Add(BACnetEnums.OBJECT_TYPE.BINARY_VALUE);

            // The three analog object types, with input first.
            var ObjectTypesForAnalogOutput = new List<BACnetEnums.OBJECT_TYPE>();
            ObjectTypesForAnalogOutput.Add(BACnetEnums.OBJECT_TYPE.ANALOG_INPUT);
            ObjectTypesForAnalogOutput.Add(BACnetEnums.OBJECT_TYPE.ANALOG_OUTPUT);
            ObjectTypesForAnalogOutput.Add(BACnetEnums.OBJECT_TYPE.ANALOG_VALUE);

            // Six choices, analog then multistate, in the same order the
            // AddAnalogAndMultistateTypeSelection helper uses for type entries.
            var ObjectTypesForAnalogAndMultistate = new List<BACnetEnums.OBJECT_TYPE>();
            ObjectTypesForAnalogAndMultistate.Add(BACnetEnums.OBJECT_TYPE.ANALOG_INPUT);
            ObjectTypesForAnalogAndMultistate.Add(BACnetEnums.OBJECT_TYPE.ANALOG_OUTPUT);
            ObjectTypesForAnalogAndMultistate.Add(BACnetEnums.OBJECT_TYPE.ANALOG_VALUE);
            ObjectTypesForAnalogAndMultistate.Add(BACnetEnums.OBJECT_TYPE.MULTI_STATE_INPUT);
            ObjectTypesForAnalogAndMultistate.Add(BACnetEnums.OBJECT_TYPE.MULTI_STATE_OUTPUT);
            ObjectTypesForAnalogAndMultistate.Add(BACnetEnums.OBJECT_TYPE.MULTI_STATE_VALUE);

            // Input-only choices: one analog and one multistate.
            var ObjectTypesForAnalogAndMultistateInput = new List<BACnetEnums.OBJECT_TYPE>();
            ObjectTypesForAnalogAndMultistateInput.Add(BACnetEnums.OBJECT_TYPE.ANALOG_INPUT);
            ObjectTypesForAnalogAndMultistateInput.Add(BACnetEnums.OBJECT_TYPE.MULTI_STATE_INPUT);

            // A single choice, ANALOG_INPUT.
            var ObjectTypesForAnalog = new List<BACnetEnums.OBJECT_TYPE>();
            ObjectTypesForAnalog.Add(BACnetEnums.OBJECT_TYPE.ANALOG_INPUT);

            // A None field entry is what Map matches when the caller passes an empty field name.
            // For SNVT_FLOW this entry replaces the object and unit lists gathered from the type
            // and units tables, so with no field name the result comes from this entry alone.
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_FLOW, LonToBACnetMapper.ILON_FIELDS.None, ObjectTypesForAnalogOutput, BACnetEnums.ENGINEERING_UNITS.LITERS_PER_SECOND));
            // SNVT_ALARM has no type or units entries, so Map returns choices for it only when a
            // field name matches one of these entries. With an empty field name no entry matches,
            // both lists stay empty and both missing-mapping messages are raised.
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_ALARM, LonToBACnetMapper.ILON_FIELDS.location, ObjectTypesForAnalogAndMultistateInput));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_ALARM, LonToBACnetMapper.ILON_FIELDS.object_id, ObjectTypesForAnalogAndMultistateInput));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_ALARM, LonToBACnetMapper.ILON_FIELDS.alarm_type, ObjectTypesForAnalogAndMultistateInput));
            // priority_level, index_to_SNVT, millisecond and alarm_limit use the single
            // ANALOG_INPUT list, while the other alarm fields use the input list that adds
            // MULTISTATE_INPUT.
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_ALARM, LonToBACnetMapper.ILON_FIELDS.priority_level, ObjectTypesForAnalog));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_ALARM, LonToBACnetMapper.ILON_FIELDS.index_to_SNVT, ObjectTypesForAnalog));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_ALARM, LonToBACnetMapper.ILON_FIELDS.value, ObjectTypesForAnalogAndMultistateInput));
            // Field entries may carry a unit, such as UNITS_YEARS here. Entries built without one,
            // like location above, still replace the units list in Map with whatever that entry
            // holds.
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_ALARM, LonToBACnetMapper.ILON_FIELDS.year, ObjectTypesForAnalogAndMultistateInput, BACnetEnums.ENGINEERING_UNITS.YEARS));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_ALARM, LonToBACnetMapper.ILON_FIELDS.month, ObjectTypesForAnalogAndMultistateInput, BACnetEnums.ENGINEERING_UNITS.MONTHS));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_ALARM, LonToBACnetMapper.ILON_FIELDS.day, ObjectTypesForAnalogAndMultistateInput, BACnetEnums.ENGINEERING_UNITS.DAYS));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_ALARM, LonToBACnetMapper.ILON_FIELDS.hour, ObjectTypesForAnalogAndMultistateInput, BACnetEnums.ENGINEERING_UNITS.HOURS));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_ALARM, LonToBACnetMapper.ILON_FIELDS.minute, ObjectTypesForAnalogAndMultistateInput, BACnetEnums.ENGINEERING_UNITS.MINUTES));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_ALARM, LonToBACnetMapper.ILON_FIELDS.second, ObjectTypesForAnalogAndMultistateInput, BACnetEnums.ENGINEERING_UNITS.SECONDS));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_ALARM, LonToBACnetMapper.ILON_FIELDS.millisecond, ObjectTypesForAnalog, BACnetEnums.ENGINEERING_UNITS.MILLISECONDS));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_ALARM, LonToBACnetMapper.ILON_FIELDS.alarm_limit, ObjectTypesForAnalog));

            // SNVT_MULDIV is mapped only through its two fields, so a query without a field name
            // finds no object types for it.
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_MULDIV, LonToBACnetMapper.ILON_FIELDS.multiplier, ObjectTypesForAnalogOutput));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_MULDIV, LonToBACnetMapper.ILON_FIELDS.divisor, ObjectTypesForAnalogOutput));

            // All SNVT_ALARM_2 fields take the three analog choices; alarm_time and milliseconds
            // also carry time units.
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_ALARM_2, LonToBACnetMapper.ILON_FIELDS.alarm_type, ObjectTypesForAnalogOutput));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_ALARM_2, LonToBACnetMapper.ILON_FIELDS.priority_level, ObjectTypesForAnalogOutput));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_ALARM_2, LonToBACnetMapper.ILON_FIELDS.alarm_time, ObjectTypesForAnalogOutput, BACnetEnums.ENGINEERING_UNITS.SECONDS));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_ALARM_2, LonToBACnetMapper.ILON_FIELDS.milliseconds, ObjectTypesForAnalogOutput, BACnetEnums.ENGINEERING_UNITS.MILLISECONDS));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_ALARM_2, LonToBACnetMapper.ILON_FIELDS.sequence_number, ObjectTypesForAnalogOutput));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_ALARM_2, LonToBACnetMapper.ILON_FIELDS.description, ObjectTypesForAnalogOutput));


            // days_to_active and days_to_inactive carry UNITS_DAYS, while Name is added without a
            // unit.
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_DATE_EVENT, LonToBACnetMapper.ILON_FIELDS.days_to_active, ObjectTypesForAnalogOutput, BACnetEnums.ENGINEERING_UNITS.DAYS));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_DATE_EVENT, LonToBACnetMapper.ILON_FIELDS.days_to_inactive, ObjectTypesForAnalogOutput, BACnetEnums.ENGINEERING_UNITS.DAYS));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_DATE_EVENT, LonToBACnetMapper.ILON_FIELDS.Name, ObjectTypesForAnalogOutput));

            // Each environment field maps to ANALOG_INPUT only, with its own unit, so a field
            // query for SNVT_ENVIRONMENT returns a single object choice.
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_ENVIRONMENT, LonToBACnetMapper.ILON_FIELDS.lampCurrent, ObjectTypesForAnalog, BACnetEnums.ENGINEERING_UNITS.MILLIAMPERES));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_ENVIRONMENT, LonToBACnetMapper.ILON_FIELDS.lampVoltage, ObjectTypesForAnalog, BACnetEnums.ENGINEERING_UNITS.VOLTS));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_ENVIRONMENT, LonToBACnetMapper.ILON_FIELDS.supplyVoltage, ObjectTypesForAnalog, BACnetEnums.ENGINEERING_UNITS.VOLTS));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_ENVIRONMENT, LonToBACnetMapper.ILON_FIELDS.supplyCurrent, ObjectTypesForAnalog, BACnetEnums.ENGINEERING_UNITS.MILLIAMPERES));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_ENVIRONMENT, LonToBACnetMapper.ILON_FIELDS.ballastTemp, ObjectTypesForAnalog, BACnetEnums.ENGINEERING_UNITS.DEGREES_CELSIUS));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_ENVIRONMENT, LonToBACnetMapper.ILON_FIELDS.power, ObjectTypesForAnalog, BACnetEnums.ENGINEERING_UNITS.WATTS));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_ENVIRONMENT, LonToBACnetMapper.ILON_FIELDS.powerFactor, ObjectTypesForAnalog, BACnetEnums.ENGINEERING_UNITS.POWER_FACTOR));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_ENVIRONMENT, LonToBACnetMapper.ILON_FIELDS.runHours, ObjectTypesForAnalog, BACnetEnums.ENGINEERING_UNITS.HOURS));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_ENVIRONMENT, LonToBACnetMapper.ILON_FIELDS.energy, ObjectTypesForAnalog, BACnetEnums.ENGINEERING_UNITS.JOULES));

            // SNVT_CURRENCY reuses the value field name also used by SNVT_ALARM and SNVT_SWITCH.
            // Map always filters by type first, so the same field name can map differently per
            // type.
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_CURRENCY, LonToBACnetMapper.ILON_FIELDS.currency, ObjectTypesForAnalog));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_CURRENCY, LonToBACnetMapper.ILON_FIELDS.power_of_10, ObjectTypesForAnalog));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_CURRENCY, LonToBACnetMapper.ILON_FIELDS.value, ObjectTypesForAnalog));

            // SNVT_PH has no entry in the type or units tables. This None entry is therefore the
            // only source of its object type and unit, and it applies only when no field name is
            // given.
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_PH, LonToBACnetMapper.ILON_FIELDS.None, ObjectTypesForAnalog, BACnetEnums.ENGINEERING_UNITS.PH));

            // SNVT_LEV_CONT and SNVT_LEV_CONT_F also have three analog type entries and a percent
            // units entry. With an empty field name this None entry wins and narrows the object
            // choices to ANALOG_INPUT alone.
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_LEV_CONT, LonToBACnetMapper.ILON_FIELDS.None, ObjectTypesForAnalog, BACnetEnums.ENGINEERING_UNITS.PERCENT));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_LEV_CONT_F, LonToBACnetMapper.ILON_FIELDS.None, ObjectTypesForAnalog, BACnetEnums.ENGINEERING_UNITS.PERCENT));

            // Both SNVT_OBJ_REQUEST fields take the analog choices; the type has no type-table
            // entry, so only field queries return object types.
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_OBJ_REQUEST, LonToBACnetMapper.ILON_FIELDS.object_id, ObjectTypesForAnalogOutput));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_OBJ_REQUEST, LonToBACnetMapper.ILON_FIELDS.object_request, ObjectTypesForAnalogOutput));

            // For SNVT_OBJ_STATUS the object_id field is analog, while every flag field after it
            // maps to the binary object types, with BINARY_INPUT first as the default.
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_OBJ_STATUS, LonToBACnetMapper.ILON_FIELDS.object_id, ObjectTypesForAnalogOutput));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_OBJ_STATUS, LonToBACnetMapper.ILON_FIELDS.invalid_id, ObjectTypesForBinary));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_OBJ_STATUS, LonToBACnetMapper.ILON_FIELDS.invalid_request, ObjectTypesForBinary));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_OBJ_STATUS, LonToBACnetMapper.ILON_FIELDS.disabled, ObjectTypesForBinary));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_OBJ_STATUS, LonToBACnetMapper.ILON_FIELDS.out_of_limits, ObjectTypesForBinary));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_OBJ_STATUS, LonToBACnetMapper.ILON_FIELDS.open_circuit, ObjectTypesForBinary));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_OBJ_STATUS, LonToBACnetMapper.ILON_FIELDS.out_of_service, ObjectTypesForBinary));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_OBJ_STATUS, LonToBACnetMapper.ILON_FIELDS.mechanical_failure, ObjectTypesForBinary));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_OBJ_STATUS, LonToBACnetMapper.ILON_FIELDS.feedback_failure, ObjectTypesForBinary));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_OBJ_STATUS, LonToBACnetMapper.ILON_FIELDS.over_range, ObjectTypesForBinary));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_OBJ_STATUS, LonToBACnetMapper.ILON_FIELDS.under_range, ObjectTypesForBinary));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_OBJ_STATUS, LonToBACnetMapper.ILON_FIELDS.electrical_fault, ObjectTypesForBinary));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_OBJ_STATUS, LonToBACnetMapper.ILON_FIELDS.unable_to_measure, ObjectTypesForBinary));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_OBJ_STATUS, LonToBACnetMapper.ILON_FIELDS.comm_failure, ObjectTypesForBinary));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_OBJ_STATUS, LonToBACnetMapper.ILON_FIELDS.fail_self_test, ObjectTypesForBinary));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_OBJ_STATUS, LonToBACnetMapper.ILON_FIELDS.self_test_in_progress, ObjectTypesForBinary));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_OBJ_STATUS, LonToBACnetMapper.ILON_FIELDS.locked_out, ObjectTypesForBinary));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_OBJ_STATUS, LonToBACnetMapper.ILON_FIELDS.manual_control, ObjectTypesForBinary));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_OBJ_STATUS, LonToBACnetMapper.ILON_FIELDS.in_alarm, ObjectTypesForBinary));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_OBJ_STATUS, LonToBACnetMapper.ILON_FIELDS.in_override, ObjectTypesForBinary));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_OBJ_STATUS, LonToBACnetMapper.ILON_FIELDS.report_mask, ObjectTypesForBinary));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_OBJ_STATUS, LonToBACnetMapper.ILON_FIELDS.programming_mode, ObjectTypesForBinary));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_OBJ_STATUS, LonToBACnetMapper.ILON_FIELDS.programming_fail, ObjectTypesForBinary));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_OBJ_STATUS, LonToBACnetMapper.ILON_FIELDS.alam_notify_disabled, ObjectTypesForBinary));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_OBJ_STATUS, LonToBACnetMapper.ILON_FIELDS.reset_complete, ObjectTypesForBinary));

            // SNVT_STATE gets one binary entry per bit, bit0 to bit15. A caller's field name must
            // match the ILON_FIELDS member text exactly, since Map compares against its ToString
            // result.
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_STATE, LonToBACnetMapper.ILON_FIELDS.bit0, ObjectTypesForBinary));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_STATE, LonToBACnetMapper.ILON_FIELDS.bit1, ObjectTypesForBinary));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_STATE, LonToBACnetMapper.ILON_FIELDS.bit2, ObjectTypesForBinary));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_STATE, LonToBACnetMapper.ILON_FIELDS.bit3, ObjectTypesForBinary));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_STATE, LonToBACnetMapper.ILON_FIELDS.bit4, ObjectTypesForBinary));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_STATE, LonToBACnetMapper.ILON_FIELDS.bit5, ObjectTypesForBinary));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_STATE, LonToBACnetMapper.ILON_FIELDS.bit6, ObjectTypesForBinary));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_STATE, LonToBACnetMapper.ILON_FIELDS.bit7, ObjectTypesForBinary));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_STATE, LonToBACnetMapper.ILON_FIELDS.bit8, ObjectTypesForBinary));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_STATE, LonToBACnetMapper.ILON_FIELDS.bit9, ObjectTypesForBinary));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_STATE, LonToBACnetMapper.ILON_FIELDS.bit10, ObjectTypesForBinary));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_STATE, LonToBACnetMapper.ILON_FIELDS.bit11, ObjectTypesForBinary));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_STATE, LonToBACnetMapper.ILON_FIELDS.bit12, ObjectTypesForBinary));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_STATE, LonToBACnetMapper.ILON_FIELDS.bit13, ObjectTypesForBinary));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_STATE, LonToBACnetMapper.ILON_FIELDS.bit14, ObjectTypesForBinary));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_STATE, LonToBACnetMapper.ILON_FIELDS.bit15, ObjectTypesForBinary));

            // SNVT_STATE_64 repeats the pattern for bit0 to bit63, reusing the same enum members
            // as SNVT_STATE; Map keeps them apart because it matches the type first.
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_STATE_64, LonToBACnetMapper.ILON_FIELDS.bit0, ObjectTypesForBinary));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_STATE_64, LonToBACnetMapper.ILON_FIELDS.bit1, ObjectTypesForBinary));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_STATE_64, LonToBACnetMapper.ILON_FIELDS.bit2, ObjectTypesForBinary));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_STATE_64, LonToBACnetMapper.ILON_FIELDS.bit3, ObjectTypesForBinary));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_STATE_64, LonToBACnetMapper.ILON_FIELDS.bit4, ObjectTypesForBinary));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_STATE_64, LonToBACnetMapper.ILON_FIELDS.bit5, ObjectTypesForBinary));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_STATE_64, LonToBACnetMapper.ILON_FIELDS.bit6, ObjectTypesForBinary));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_STATE_64, LonToBACnetMapper.ILON_FIELDS.bit7, ObjectTypesForBinary));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_STATE_64, LonToBACnetMapper.ILON_FIELDS.bit8, ObjectTypesForBinary));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_STATE_64, LonToBACnetMapper.ILON_FIELDS.bit9, ObjectTypesForBinary));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_STATE_64, LonToBACnetMapper.ILON_FIELDS.bit10, ObjectTypesForBinary));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_STATE_64, LonToBACnetMapper.ILON_FIELDS.bit11, ObjectTypesForBinary));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_STATE_64, LonToBACnetMapper.ILON_FIELDS.bit12, ObjectTypesForBinary));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_STATE_64, LonToBACnetMapper.ILON_FIELDS.bit13, ObjectTypesForBinary));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_STATE_64, LonToBACnetMapper.ILON_FIELDS.bit14, ObjectTypesForBinary));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_STATE_64, LonToBACnetMapper.ILON_FIELDS.bit15, ObjectTypesForBinary));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_STATE_64, LonToBACnetMapper.ILON_FIELDS.bit16, ObjectTypesForBinary));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_STATE_64, LonToBACnetMapper.ILON_FIELDS.bit17, ObjectTypesForBinary));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_STATE_64, LonToBACnetMapper.ILON_FIELDS.bit18, ObjectTypesForBinary));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_STATE_64, LonToBACnetMapper.ILON_FIELDS.bit19, ObjectTypesForBinary));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_STATE_64, LonToBACnetMapper.ILON_FIELDS.bit20, ObjectTypesForBinary));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_STATE_64, LonToBACnetMapper.ILON_FIELDS.bit21, ObjectTypesForBinary));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_STATE_64, LonToBACnetMapper.ILON_FIELDS.bit22, ObjectTypesForBinary));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_STATE_64, LonToBACnetMapper.ILON_FIELDS.bit23, ObjectTypesForBinary));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_STATE_64, LonToBACnetMapper.ILON_FIELDS.bit24, ObjectTypesForBinary));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_STATE_64, LonToBACnetMapper.ILON_FIELDS.bit25, ObjectTypesForBinary));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_STATE_64, LonToBACnetMapper.ILON_FIELDS.bit26, ObjectTypesForBinary));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_STATE_64, LonToBACnetMapper.ILON_FIELDS.bit27, ObjectTypesForBinary));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_STATE_64, LonToBACnetMapper.ILON_FIELDS.bit28, ObjectTypesForBinary));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_STATE_64, LonToBACnetMapper.ILON_FIELDS.bit29, ObjectTypesForBinary));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_STATE_64, LonToBACnetMapper.ILON_FIELDS.bit30, ObjectTypesForBinary));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_STATE_64, LonToBACnetMapper.ILON_FIELDS.bit31, ObjectTypesForBinary));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_STATE_64, LonToBACnetMapper.ILON_FIELDS.bit32, ObjectTypesForBinary));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_STATE_64, LonToBACnetMapper.ILON_FIELDS.bit33, ObjectTypesForBinary));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_STATE_64, LonToBACnetMapper.ILON_FIELDS.bit34, ObjectTypesForBinary));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_STATE_64, LonToBACnetMapper.ILON_FIELDS.bit35, ObjectTypesForBinary));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_STATE_64, LonToBACnetMapper.ILON_FIELDS.bit36, ObjectTypesForBinary));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_STATE_64, LonToBACnetMapper.ILON_FIELDS.bit37, ObjectTypesForBinary));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_STATE_64, LonToBACnetMapper.ILON_FIELDS.bit38, ObjectTypesForBinary));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_STATE_64, LonToBACnetMapper.ILON_FIELDS.bit39, ObjectTypesForBinary));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_STATE_64, LonToBACnetMapper.ILON_FIELDS.bit40, ObjectTypesForBinary));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_STATE_64, LonToBACnetMapper.ILON_FIELDS.bit41, ObjectTypesForBinary));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_STATE_64, LonToBACnetMapper.ILON_FIELDS.bit42, ObjectTypesForBinary));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_STATE_64, LonToBACnetMapper.ILON_FIELDS.bit43, ObjectTypesForBinary));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_STATE_64, LonToBACnetMapper.ILON_FIELDS.bit44, ObjectTypesForBinary));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_STATE_64, LonToBACnetMapper.ILON_FIELDS.bit45, ObjectTypesForBinary));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_STATE_64, LonToBACnetMapper.ILON_FIELDS.bit46, ObjectTypesForBinary));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_STATE_64, LonToBACnetMapper.ILON_FIELDS.bit47, ObjectTypesForBinary));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_STATE_64, LonToBACnetMapper.ILON_FIELDS.bit48, ObjectTypesForBinary));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_STATE_64, LonToBACnetMapper.ILON_FIELDS.bit49, ObjectTypesForBinary));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_STATE_64, LonToBACnetMapper.ILON_FIELDS.bit50, ObjectTypesForBinary));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_STATE_64, LonToBACnetMapper.ILON_FIELDS.bit51, ObjectTypesForBinary));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_STATE_64, LonToBACnetMapper.ILON_FIELDS.bit52, ObjectTypesForBinary));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_STATE_64, LonToBACnetMapper.ILON_FIELDS.bit53, ObjectTypesForBinary));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_STATE_64, LonToBACnetMapper.ILON_FIELDS.bit54, ObjectTypesForBinary));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_STATE_64, LonToBACnetMapper.ILON_FIELDS.bit55, ObjectTypesForBinary));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_STATE_64, LonToBACnetMapper.ILON_FIELDS.bit56, ObjectTypesForBinary));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_STATE_64, LonToBACnetMapper.ILON_FIELDS.bit57, ObjectTypesForBinary));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_STATE_64, LonToBACnetMapper.ILON_FIELDS.bit58, ObjectTypesForBinary));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_STATE_64, LonToBACnetMapper.ILON_FIELDS.bit59, ObjectTypesForBinary));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_STATE_64, LonToBACnetMapper.ILON_FIELDS.bit60, ObjectTypesForBinary));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_STATE_64, LonToBACnetMapper.ILON_FIELDS.bit61, ObjectTypesForBinary));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_STATE_64, LonToBACnetMapper.ILON_FIELDS.bit62, ObjectTypesForBinary));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_STATE_64, LonToBACnetMapper.ILON_FIELDS.bit63, ObjectTypesForBinary));

            // SNVT_SCENE and SNVT_SETTING share the function field name, both mapped to the analog
            // choices; setting and rotation add percent and angular units.
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_SCENE, LonToBACnetMapper.ILON_FIELDS.function, ObjectTypesForAnalogOutput));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_SCENE, LonToBACnetMapper.ILON_FIELDS.scene_number, ObjectTypesForAnalogOutput));

            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_SETTING, LonToBACnetMapper.ILON_FIELDS.function, ObjectTypesForAnalogOutput));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_SETTING, LonToBACnetMapper.ILON_FIELDS.setting, ObjectTypesForAnalogOutput, BACnetEnums.ENGINEERING_UNITS.PERCENT));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_SETTING, LonToBACnetMapper.ILON_FIELDS.rotation, ObjectTypesForAnalogOutput, BACnetEnums.ENGINEERING_UNITS.DEGREES_ANGULAR));

            // On SNVT_SWITCH the state field maps to binary objects and value to analog ones,
            // whereas on SNVT_SWITCH_2 state maps to the analog choices.
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_SWITCH, LonToBACnetMapper.ILON_FIELDS.state, ObjectTypesForBinary));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_SWITCH, LonToBACnetMapper.ILON_FIELDS.value, ObjectTypesForAnalogOutput));

            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_SWITCH_2, LonToBACnetMapper.ILON_FIELDS.state, ObjectTypesForAnalogOutput));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_SWITCH_2, LonToBACnetMapper.ILON_FIELDS.setting_value, ObjectTypesForAnalogOutput));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_SWITCH_2, LonToBACnetMapper.ILON_FIELDS.setting_change, ObjectTypesForAnalogOutput));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_SWITCH_2, LonToBACnetMapper.ILON_FIELDS.setting_delay, ObjectTypesForAnalogOutput));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_SWITCH_2, LonToBACnetMapper.ILON_FIELDS.scene_number, ObjectTypesForAnalogOutput));

            // Each time-stamp field uses the three analog choices and the time unit matching its
            // part, from years down to seconds.
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_TIME_STAMP, LonToBACnetMapper.ILON_FIELDS.year, ObjectTypesForAnalogOutput, BACnetEnums.ENGINEERING_UNITS.YEARS));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_TIME_STAMP, LonToBACnetMapper.ILON_FIELDS.month, ObjectTypesForAnalogOutput, BACnetEnums.ENGINEERING_UNITS.MONTHS));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_TIME_STAMP, LonToBACnetMapper.ILON_FIELDS.day, ObjectTypesForAnalogOutput, BACnetEnums.ENGINEERING_UNITS.DAYS));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_TIME_STAMP, LonToBACnetMapper.ILON_FIELDS.hour, ObjectTypesForAnalogOutput, BACnetEnums.ENGINEERING_UNITS.HOURS));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_TIME_STAMP, LonToBACnetMapper.ILON_FIELDS.minute, ObjectTypesForAnalogOutput, BACnetEnums.ENGINEERING_UNITS.MINUTES));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_TIME_STAMP, LonToBACnetMapper.ILON_FIELDS.second, ObjectTypesForAnalogOutput, BACnetEnums.ENGINEERING_UNITS.SECONDS));

            // time_offset is given UNITS_SECONDS.
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.SNVT_TIME_ZONE, LonToBACnetMapper.ILON_FIELDS.time_offset, ObjectTypesForAnalogOutput, BACnetEnums.ENGINEERING_UNITS.SECONDS));


            // UNVT_DATE_EVENT repeats the two day-count fields of SNVT_DATE_EVENT but has no Name
            // entry.
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.UNVT_DATE_EVENT, LonToBACnetMapper.ILON_FIELDS.days_to_active, ObjectTypesForAnalogOutput, BACnetEnums.ENGINEERING_UNITS.DAYS));
            storedFieldMapping.Add(new LonTypeToFieldMapping(iLonTypes.LonType.UNVT_DATE_EVENT, LonToBACnetMapper.ILON_FIELDS.days_to_inactive, ObjectTypesForAnalogOutput, BACnetEnums.ENGINEERING_UNITS.DAYS));

        }
        #endregion

        #region Types To Mapping Methods

        /// <summary>
        /// Adds three type entries for ilt in the order input, output, value, so ANALOG_INPUT comes
        /// first and becomes the GetDefault object. Calling it twice for the same type adds
        /// duplicate entries, which Map's Contains check hides.
        /// </summary>
        static void AddStandardAnalogTypeSelection(iLonTypes.LonType ilt)
        {
            storedTypeMapping.Add(new LonToBACnetTypeMapping(ilt, BACnetEnums.OBJECT_TYPE.ANALOG_INPUT));
            storedTypeMapping.Add(new LonToBACnetTypeMapping(ilt, BACnetEnums.OBJECT_TYPE.ANALOG_OUTPUT));
            storedTypeMapping.Add(new LonToBACnetTypeMapping(ilt, BACnetEnums.OBJECT_TYPE.ANALOG_VALUE));
        }
        /// <summary>
        /// Adds the analog entries first through AddStandardAnalogTypeSelection and then the three
        /// multistate ones. This keeps analog ahead, so the default object stays ANALOG_INPUT.
        /// </summary>
        static void AddAnalogAndMultistateTypeSelection(iLonTypes.LonType ilt)
        {
            AddStandardAnalogTypeSelection(ilt);

            storedTypeMapping.Add(new LonToBACnetTypeMapping(ilt, BACnetEnums.OBJECT_TYPE.MULTI_STATE_INPUT));
            storedTypeMapping.Add(new LonToBACnetTypeMapping(ilt, BACnetEnums.OBJECT_TYPE.MULTI_STATE_OUTPUT));
            storedTypeMapping.Add(new LonToBACnetTypeMapping(ilt, BACnetEnums.OBJECT_TYPE.MULTI_STATE_VALUE));
        }

        #endregion

        #region Mapping Methods.
        /// <summary>
        /// Builds the three choice lists for a type and optional field in three passes. The first
        /// collects every object type from storedTypeMapping and the second every unit from
        /// storedUnitsMapping. The third finds any field entry whose type and field name match and
        /// replaces the object and unit lists outright. Example: SNVT_FLOW with an empty field name
        /// first collects ANALOG_INPUT, ANALOG_OUTPUT, ANALOG_VALUE and UNITS_LITERS_PER_SECOND. It
        /// then matches the None field entry, sets fieldChoices to None and takes that entry's
        /// lists instead.
        /// </summary>
        internal static void Map(iLonTypes.LonType iLonType, String fieldName, LonToBACnetTypeMapping.iLonDirection direction,
                                out List<BACnetEnums.OBJECT_TYPE> botChoices, out List<ILON_FIELDS> fieldChoices, out List<BACnetEnums.ENGINEERING_UNITS> beuChoices)
        {
            // New lists are always assigned first, so even when nothing matches, the caller gets
            // empty lists rather than unassigned out parameters.
            botChoices = new List<BACnetEnums.OBJECT_TYPE>();
            fieldChoices = new List<ILON_FIELDS>();
            beuChoices = new List<BACnetEnums.ENGINEERING_UNITS>();

            // First Select the appropriate lists for the type
            foreach (LonToBACnetTypeMapping ltbt in storedTypeMapping)
            {
                // UNKNOWN acts as a wildcard, collecting every object type in the table, each
                // once, in first-seen order. The Contains check also hides duplicate entries such
                // as the repeated UNVT_unsigned_long ones.
                if ((iLonType == iLonTypes.LonType.UNKNOWN) || (ltbt.iLonType == iLonType))
                    if (!botChoices.Contains(ltbt.bot)) botChoices.Add(ltbt.bot);
            }

            // The same wildcard and deduplication rule applies to units, so SNVT_TEMP yields
            // Celsius, Fahrenheit and Kelvin in that order.
            foreach (LonToBACnetUnitsMapping ltbu in storedUnitsMapping)
            {
                if ((iLonType == iLonTypes.LonType.UNKNOWN) || (ltbu.iLonType == iLonType))
                    if (!beuChoices.Contains(ltbu.beu)) beuChoices.Add(ltbu.beu);
            }

            // Field entries are matched on the exact type only. UNKNOWN gets no wildcard here, and
            // no UNKNOWN field entries are added, so fieldChoices stays empty for it.
            foreach (LonTypeToFieldMapping ltfm in storedFieldMapping)
            {
                if (ltfm.iLonType == iLonType)
                {
                    // A field matches when the caller's name equals the enum member's ToString
                    // text, case-sensitive, or when the caller passes an empty name and the entry
                    // is the None field. A null fieldName is treated like an empty one.
                    if (string.Equals(fieldName, ltfm.fieldType.ToString()) || (string.IsNullOrEmpty(fieldName) && (ltfm.fieldType == LonToBACnetMapper.ILON_FIELDS.None)))
                    {
                        // Because a name matches at most one enum member and Contains blocks
                        // repeats, fieldChoices ends with at most one element. The assignments
                        // that follow swap in the entry's own lists, discarding what the first two
                        // passes found; if several entries matched, the last one added would win.
                        if (!fieldChoices.Contains(ltfm.fieldType)) fieldChoices.Add(ltfm.fieldType);

                        // The following two lists are assumed to be prepopulated by the field and type specific mappings
                        botChoices = ltfm.preferredBACnetObjects;
                        // The units list is replaced even when the entry was built without a unit,
                        // so units from storedUnitsMapping are never returned once a field entry
                        // matches.
                        beuChoices = ltfm.preferredUnits;
                    }
                }
            }

            // An empty object list after all three passes means no table covers this type and
            // field. The message names the type, and the method still returns normally with the
            // empty list.
            if (botChoices.Count == 0)
                Reports.MessageTodoBecauseSomeoneInTheFieldGotHere("m1476 - Need to implement Lon to BACnet Object Mapping for: " + iLonType.ToString());

            // The same check applies to units; SNVT_ALARM queried without a field name reaches
            // both messages.
            if (beuChoices.Count == 0)
                Reports.MessageTodoBecauseSomeoneInTheFieldGotHere("m0988 - Need to implement Lon to BACnet Units Mapping for: " + iLonType.ToString());

        }

        /// <summary>
        /// Reduces Map's result to one string each by taking the first element of every list, with
        /// fixed fallbacks when a list is empty. Example: SNVT_TEMP with an empty field name gives
        /// ANALOG_INPUT, UNITS_DEGREES_CELSIUS and an empty field, since SNVT_TEMP has no field
        /// entries. If converting the type text throws, all three fallbacks are returned.
        /// </summary>
        internal static void GetDefault(String iLonType, String fieldName, LonToBACnetTypeMapping.iLonDirection direction,
                                        out String bacnetObject, out String field, out String units)
        {
            List<BACnetEnums.OBJECT_TYPE> botChoices;
            List<ILON_FIELDS> fieldChoices;
            List<BACnetEnums.ENGINEERING_UNITS> beuChoices;

            // Resolves to the string overload because iLonType is a String here.
            Map(iLonType, fieldName, direction, out botChoices, out fieldChoices, out beuChoices);

            // The default object is whatever was added first for the type, which is ANALOG_INPUT
            // for every type set up through the analog helpers. The fallback text is used only
            // when no object type was found.
            if (botChoices.Count > 0) bacnetObject = botChoices[0].ToString(); else bacnetObject = "ANALOG_INPUT";
            // Units are written as the enum's ToString text when found, otherwise as the fixed
            // fallback text.
            if (beuChoices.Count > 0) units = beuChoices[0].ToString(); else units = "NO_UNITS";
            // A field is returned only when a field entry matched. For an empty field name that is
            // the None member, giving the text None; otherwise the field is an empty string.
            if (fieldChoices.Count > 0) field = fieldChoices[0].ToString(); else field = "";
        }


        /// <summary>
        /// Accepts the type as text, converts it with iLonTypes.StringToType and passes the result
        /// to the enum overload. Any exception from the conversion is caught and reported through
        /// Reports.MessagePanic with the text and the exception message. The method then returns
        /// three empty lists, so callers such as GetDefault always receive assigned lists.
        /// </summary>
        internal static void Map(String iLonType, String fieldName, LonToBACnetTypeMapping.iLonDirection direction,
                    out List<BACnetEnums.OBJECT_TYPE> botChoices, out List<ILON_FIELDS> fieldChoices, out List<BACnetEnums.ENGINEERING_UNITS> beuChoices)
        {
            iLonTypes.LonType lt;

            // Only the conversion is guarded; exceptions raised later inside the enum overload
            // pass to the caller.
            try
            {
                lt = iLonTypes.StringToType(iLonType);
            } catch (Exception ex)
            {
                Reports.MessagePanic(iLonType+" "+ex.Message);
                // Out parameters must be assigned before returning, hence the three empty lists on
                // this path.
                botChoices = new List<BACnetEnums.OBJECT_TYPE>();
                beuChoices = new List<BACnetEnums.ENGINEERING_UNITS>();
                fieldChoices = new List<LonToBACnetMapper.ILON_FIELDS>();
                return;
            }
            

            // Reached only when the conversion succeeded. If lt is UNKNOWN, the enum overload
            // collects every object type and unit in the tables.
            Map(lt, fieldName, direction, out botChoices, out fieldChoices, out beuChoices);
        }



        #endregion

        #region Enums and Structures RELATING TO THE Mapping of LonWorks Types to BACnet Content

        /// <summary>
        /// Names of the fields a structured type can expose. Map compares a caller's field name
        /// with each member's ToString text, not with the Description attributes, so renaming a
        /// member changes which field names match. The same member can serve several types, such as
        /// value or bit0.
        /// </summary>
        public enum ILON_FIELDS
        {
            [Description("value")]               value,  //This will usually be overwritten with a default mapping 
            [Description("state")]               state,
            [Description("year")]                year,
            [Description("month")]               month,
            [Description("day")]                 day,
            [Description("hour")]                hour,
            [Description("minute")]              minute,
            [Description("second")]              second,

            object_id,
            /// <summary>
            /// None marks a field entry that applies when no field name is given. Its ToString text
            /// is None, which is what GetDefault returns as the field in that case.
            /// </summary>
            [Description("")]None,
            Name,
            location,
            object_request,                     //Control Or Status request see 10.2.5
            time_offset,

            days_to_active,
            days_to_inactive,

            alarm_type,
            priority_level,
            alarm_limit,
            index_to_SNVT,
            millisecond,

            alarm_time,
            milliseconds,
            sequence_number,
            description,

            function,
            setting,
            rotation,

            /// <summary>
            /// Field names are matched exactly, including case, so callers must pass these
            /// mixed-case names in this form.
            /// </summary>
            lampCurrent, lampVoltage, supplyVoltage, supplyCurrent, ballastTemp, power, powerFactor, runHours, energy,

            invalid_id, invalid_request, disabled, out_of_limits, open_circuit, out_of_service, mechanical_failure, feedback_failure, over_range, under_range,
            electrical_fault, unable_to_measure, comm_failure, fail_self_test, self_test_in_progress, locked_out, manual_control, in_alarm, in_override,
            report_mask, programming_mode, programming_fail, alam_notify_disabled, reset_complete,
            setting_value, setting_change, setting_delay, scene_number,
            currency, power_of_10, multiplier, divisor,
            /// <summary>
            /// One member per bit position, bit0 to bit63. SNVT_STATE uses the first sixteen and
            /// SNVT_STATE_64 uses all of them.
            /// </summary>
            bit0, bit1, bit2, bit3, bit4, bit5, bit6, bit7, bit8, bit9, bit10, bit11, bit12, bit13, bit14, bit15,
            bit16, bit17, bit18, bit19, bit20, bit21, bit22, bit23, bit24, bit25, bit26, bit27, bit28, bit29, bit30, bit31,
            bit32, bit33, bit34, bit35, bit36, bit37, bit38, bit39, bit40, bit41, bit42, bit43, bit44, bit45, bit46, bit47,
            bit48, bit49, bit50, bit51, bit52, bit53, bit54, bit55, bit56, bit57, bit58, bit59, bit60, bit61, bit62, bit63,
        }

        // The Mapping of the SNVT Types to BACnet Data Type
        internal static List<LonTypeToFieldMapping>  storedFieldMapping;    // Maps lon type.field to BACnet object, property and Engineering Units
        /// <summary>
        /// The units table holds one entry per type and unit pair. Like storedFieldMapping above
        /// it, it is filled only by the static constructor and read by Map in insertion order.
        /// </summary>
        internal static List<LonToBACnetUnitsMapping> storedUnitsMapping;
        /// <summary>
        /// The object-type table holds one entry per type and object type pair. It is filled by the
        /// static constructor both directly and through the two helpers; duplicate entries are
        /// allowed, and Map filters them out.
        /// </summary>
        internal static List<LonToBACnetTypeMapping> storedTypeMapping;

        #endregion

    }
}
