/*
 * Three record classes pair an iLon LonType with BACnet information: an engineering unit, an
 * object type, or a field with its preferred object types and units. They only store what their
 * constructors are given, with no lookup or validation. The field mapping's three constructors all
 * end in one shared assignment routine, a single unit becoming a one-element list and no unit an
 * empty one.
 */
using System.Collections.Generic;
using BACnetLibrary;

namespace SmartServer_Library
{
    class LonToBACnetUnitsMapping
    {
        public iLonTypes.LonType iLonType;
        public BACnetEnums.ENGINEERING_UNITS beu;

        public LonToBACnetUnitsMapping(iLonTypes.LonType iLonType, BACnetEnums.ENGINEERING_UNITS beu)
        {
            this.iLonType = iLonType;
            this.beu = beu;
        }
    }


    class LonToBACnetTypeMapping
    {
        /// <summary>
        /// Being nested, this enum is named LonToBACnetTypeMapping.iLonDirection from other
        /// classes.
        /// </summary>
        public enum iLonDirection
        {
            Input,
            Output,
            InputOrOutput
        }

        public iLonTypes.LonType iLonType;
        public BACnetEnums.OBJECT_TYPE bot;

        public LonToBACnetTypeMapping(iLonTypes.LonType iLonType, BACnetEnums.OBJECT_TYPE bot)
        {
            this.iLonType = iLonType;
            this.bot = bot;
        }
    }

    class LonTypeToFieldMapping
    {                  
        internal iLonTypes.LonType iLonType;
        internal LonToBACnetMapper.ILON_FIELDS fieldType;
        internal List<BACnetEnums.OBJECT_TYPE> preferredBACnetObjects;
        internal List<BACnetEnums.ENGINEERING_UNITS> preferredUnits;

        internal LonTypeToFieldMapping(iLonTypes.LonType iLonType, LonToBACnetMapper.ILON_FIELDS fieldName, List<BACnetEnums.OBJECT_TYPE> objectTypes,
                                       BACnetEnums.ENGINEERING_UNITS units)
        {
            // A single unit is wrapped in a list so that every instance holds its units the same
            // way, as a list.
            List<BACnetEnums.ENGINEERING_UNITS> unitsList = new List<BACnetEnums.ENGINEERING_UNITS>();
            unitsList.Add(units);
            Helper(iLonType, fieldName, objectTypes, unitsList);
        }

        internal LonTypeToFieldMapping(iLonTypes.LonType iLonType, LonToBACnetMapper.ILON_FIELDS fieldName, List<BACnetEnums.OBJECT_TYPE> objectTypes)
        {
            Helper(iLonType, fieldName, objectTypes, new List<BACnetEnums.ENGINEERING_UNITS>());
        }

        internal LonTypeToFieldMapping(iLonTypes.LonType iLonType, LonToBACnetMapper.ILON_FIELDS fieldName, List<BACnetEnums.OBJECT_TYPE> objectTypes,
                               List<BACnetEnums.ENGINEERING_UNITS> units)
        {
            Helper(iLonType, fieldName, objectTypes, units);
        }

        /// <summary>
        /// Shared body of the constructors. The lists are stored by reference, not copied, so later
        /// changes the caller makes to them show through in this mapping.
        /// </summary>
        private void Helper(iLonTypes.LonType iLonType, LonToBACnetMapper.ILON_FIELDS fieldName, List<BACnetEnums.OBJECT_TYPE> objectTypes,
                                       List<BACnetEnums.ENGINEERING_UNITS> units)
        {
            this.iLonType = iLonType;
            fieldType = fieldName;
            preferredBACnetObjects = objectTypes;
            preferredUnits = units;
        }

        /// <summary>
        /// Gives the LonType and field enum names separated by one space.
        /// </summary>
        public override string ToString()
        {
            return iLonType.ToString() + " " + fieldType.ToString();
        }
    }
}
