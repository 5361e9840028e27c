/*
 * Keeps the PRIORITY property as an array of unsigned values, read as the to-offnormal, to-fault
 * and to-normal priorities in slots 0, 1 and 2. Decoding follows the requested array index: index
 * 0 yields only the size, another index yields one element, and no index yields all three in
 * order. The named properties read and write the shared values array that GetBACnetApplicationData
 * wraps for encoding.
 */
namespace BACnetLibrary
{
    public class BACnetPropertyPriority : BACnetPropertyTypeArray, IBACnetProperty
    {

        public override  PROPERTY_ID? propertyID
        {
            get
            {
                return PROPERTY_ID.PRIORITY;
            }
        }


        /// <summary>
        /// Store the values
        /// </summary>

        public int pri_to_offnormal
        {
            // Any failure reading slot 0, such as a values array that is null or empty, yields 0
            // instead of an exception; the other two getters do the same for slots 1 and 2.
            get
            {
                try
                {
                    return values[0].ToInt();
                }
                catch
                {
                    return 0;
                }
            }

            set
            {
                // The int is cast to uint, so a negative value wraps; -1 is stored as 4294967295.
                values[0] = new BACnetDatatypeUnsignedInt((uint)value);
            }
        }

        public int pri_to_fault
        {
            get
            {
                try
                {
                    return values[1].ToInt();
                }
                catch
                {
                    return 0;
                }
            }
            set
            {
                values[1] = new BACnetDatatypeUnsignedInt((uint)value);
            }
        }

        public int pri_to_normal
        {
            get
            {
                try
                {
                    return values[2].ToInt();
                }
                catch
                {
                    return 0;
                }
            }
            set
            {
                values[2] = new BACnetDatatypeUnsignedInt((uint)value);
            }
        }

        public BACnetPropertyPriority(BuildBuffer bbuf, uint? arrayIndex)
            : base(arrayIndex)
        {
            if(arrayIndex != null)
            {
                if(arrayIndex.Value == 0)
                {
                    size = (int)bbuf.DecodeApplicationTagUInt();
                }
                else
                { 
                    // A single indexed element lands in slot 0 of a one-slot array, so
                    // pri_to_offnormal returns it and the other getters return 0.
                    values = new BACnetDatatypeUnsignedInt[1];
                    values[0] = new BACnetDatatypeUnsignedInt(bbuf.DecodeApplicationTagUInt());
                }
            }else
            { 
                // The array must exist before the setters run, since they assign into it; the
                // three values are read in wire order.
                values = new BACnetDatatypeUnsignedInt[3];
                pri_to_offnormal = (int)bbuf.DecodeApplicationTagUInt();
                pri_to_fault = (int)bbuf.DecodeApplicationTagUInt();
                pri_to_normal = (int)bbuf.DecodeApplicationTagUInt();
                size = 3;
            }
        }

        public override void Encode(BuildBuffer bbuf)
        {
            base.Encode(bbuf);
        }

        public BACnetPropertyPriority()
        {
            values = new BACnetDatatypeUnsignedInt[3];
        }

        public BACnetPropertyPriority(int toOff, int toFault, int toNormal)
        {
            values = new BACnetDatatypeUnsignedInt[3];
            this.pri_to_normal = toNormal;
            this.pri_to_offnormal = toOff;
            this.pri_to_fault = toFault;
        }

        public override BACnetDatatype GetBACnetApplicationData()
        {
            return new BACnetDatatypeArray(values);
        }


        public override string ToString()
        {
            return string.Format("{0}:{1}:{2}", pri_to_offnormal, pri_to_fault, pri_to_normal);
        }

        public override BACnetDatatype StringToDatatype(string strval)
        {
            int val;
            // Text that does not parse gives null; a negative number wraps through the uint cast,
            // so "-2" becomes 4294967294.
            if (int.TryParse(strval, out val))
            {
                return new BACnetDatatypeUnsignedInt((uint)val);
            }
            return null;
        }

    }
}
