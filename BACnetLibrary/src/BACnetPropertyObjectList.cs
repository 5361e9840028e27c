/*
 * Represents the object list property as an array of object identifiers, decoded by the base class
 * either whole or at one array index. It exposes the items as typed identifiers and always reports
 * having subitems. GetSubitems lists those subitems as strings, and ToInt gives either the array
 * size or the number of items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BaseLibrary;

namespace BACnetLibrary
{
    public class BACnetPropertyObjectList : BACnetPropertyTypeArray, IBACnetProperty
    {
        public override PROPERTY_ID? propertyID
        {
            get { return PROPERTY_ID.OBJECT_LIST; }
        }

        public BACnetPropertyObjectList()
        {
        }

        public BACnetPropertyObjectList(BACnetObject parentBACnetObject)
            : base(parentBACnetObject)
        {
        }

        public BACnetPropertyObjectList(BuildBuffer bbuf, uint? arrayIndex)
            : base(bbuf, arrayIndex)
        {
        }

        // displayable IEnumerable of BACnetDatatypeObjectIdentifier
        public IEnumerable<BACnetDatatypeObjectIdentifier> Values
        {
            get
            {
                // Casts every stored item into a new identifier array. An item of any other
                // datatype throws InvalidCastException, while null items pass through as null.
                return Array.ConvertAll(values, item => (BACnetDatatypeObjectIdentifier) item);
            }
        }

        public override bool hasSubitems
        {
            get { return true; }
        }

        public override IEnumerable<string> GetSubitems(bool epicsFormatted = false)
        {
            // A read at index 0 carries only the array size, so that size is listed first.
            if (arrayIndex.HasValue && arrayIndex.Value == 0)
                yield return "Size: " + size.Value;

            if (values != null)
                foreach (BACnetDatatype dt in values)
                {
                    string subItem;
                    // Null entries show as "-". Otherwise epicsFormatted chooses between
                    // EPICSstring and ToString for each entry.
                    if (dt == null)
                        subItem = "-";
                    else
                    {
                        if (epicsFormatted)
                            subItem = dt.EPICSstring();
                        else
                            subItem = dt.ToString();
                    }
                    yield return subItem;
                }

        }

        public override int ToInt(int? index = null)
        {
            // After a read at index 0 the result is the size, and any other index throws. With no
            // index, the result is the number of items in the array.
            if (arrayIndex.HasValue)
            {
                if (arrayIndex.Value == 0)
                    return size.Value;
                throw new ProgrammingException("m1581 - index with no size?");
            }
            return values.Count();
        }

        protected override BACnetDatatype DecodeOneArrayItem(BuildBuffer bbuf)
        {
            return new BACnetDatatypeObjectIdentifier(bbuf);
        }


    }
}
