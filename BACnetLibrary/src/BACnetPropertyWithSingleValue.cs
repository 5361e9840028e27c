/*
 * Holds one datatype in value and passes property operations on to it. Constructors decode an
 * application-tagged value from a BuildBuffer, take a value directly, or leave value unset. Only
 * the two value-taking constructors without a PROPERTY_ID, and SetValue, run DataTypeCheck.
 * Encoding, ToInt and ToBool all work on value, so it must be set before they are called. Equals
 * and ToString cope with an empty property.
 */
using BaseLibrary;

namespace BACnetLibrary
{
    /// <summary>
    /// Base of every property whose value is one BACnet datatype (a primitive or one constructed datatype).
    /// The datatype is held in value; encoding, printing and comparing are passed to it.
    /// </summary>
    public class BACnetPropertyWithSingleValue : BACnetProperty, IBACnetProperty
    {
        public BACnetDatatype value;

        public BACnetPropertyWithSingleValue()
        {
        }

        public BACnetPropertyWithSingleValue(PROPERTY_ID pid) : base(pid)
        {
        }

        /// <summary>
        /// Decodes one application-tagged value of any datatype
        /// </summary>
        public BACnetPropertyWithSingleValue(BuildBuffer bbuf)
        {
            // The application tag in the buffer picks the datatype, and DataTypeCheck is not run
            // on a decoded value.
            value = bbuf.DecodeApplicationDatatype();
        }

        public BACnetPropertyWithSingleValue(PROPERTY_ID pid, BuildBuffer bbuf) : base(pid)
        {
            value = bbuf.DecodeApplicationDatatype();
        }

        /// <summary>
        /// The datatype depends on the object type (e.g. COV_Increment is REAL for analog objects, Unsigned for
        /// positive integer values), so the application tag decides.
        /// </summary>
        public BACnetPropertyWithSingleValue(BACnetEnums.OBJECT_TYPE objectType, PROPERTY_ID pid, BuildBuffer bbuf) : base(pid)
        {
            // objectType is not read here, so the result is the same as with the (pid, bbuf)
            // constructor.
            value = bbuf.DecodeApplicationDatatype();
        }

        public BACnetPropertyWithSingleValue(BACnetDatatype value)
        {
            // A null value skips the check and leaves the property empty; encoding it then throws
            // m2801 until a value is set.
            if (value != null)
                DataTypeCheck(value);
            this.value = value;
        }

        public BACnetPropertyWithSingleValue(PROPERTY_ID pid, BACnetDatatype value) : base(pid)
        {
            // Unlike the constructor that takes only a value, this one does not run DataTypeCheck.
            this.value = value;
        }

        public BACnetPropertyWithSingleValue(BACnetProperty orig) : base(orig)
        {
        }

        public BACnetPropertyWithSingleValue(BACnetObject parentBACnetObject) : base(parentBACnetObject)
        {
        }

        public BACnetPropertyWithSingleValue(BACnetObject parentBACnetObject, BACnetDatatype value) : base(parentBACnetObject)
        {
            if (value != null)
                DataTypeCheck(value);
            this.value = value;
        }

        /// <summary>
        /// Subclasses that only accept one datatype throw a ProgrammingException here
        /// </summary>
        protected virtual void DataTypeCheck(BACnetDatatype data)
        {
        }

        public override void Encode(BuildBuffer bbuf)
        {
            // Encode and EncodeApplicationTag write the same bytes as EncodeConstructedData,
            // because the datatype writes its own tag.
            EncodeConstructedData(bbuf);
        }

        public override void EncodeApplicationTag(BuildBuffer bbuf)
        {
            EncodeConstructedData(bbuf);
        }

        public override void EncodeConstructedData(BuildBuffer bbuf)
        {
            if (value == null)
                throw new ProgrammingException("m2801 - No value to encode for " + GetType());
            value.EncodeConstructedData(bbuf);
        }

        public override void SetValue(BACnetDatatype newValue)
        {
            // The check runs before the assignment, so a value it rejects leaves the previous
            // value in place.
            DataTypeCheck(newValue);
            value = newValue;
        }

        public override void SetProperty(BACnetProperty prop)
        {
            if (prop == null)
                throw new ProgrammingException("m2802 - Setting " + GetType() + " from a null property");
            BACnetPropertyWithSingleValue sv = prop as BACnetPropertyWithSingleValue;
            // Another single-value property hands over its datatype field directly; any other
            // property supplies one through GetBACnetApplicationData. DataTypeCheck is not run on
            // either.
            value = (sv != null) ? sv.value : prop.GetBACnetApplicationData();
        }

        public override BACnetDatatype GetBACnetApplicationData()
        {
            return value;
        }

        public override BACnetDatatype GetBACnetApplicationData(int index = -1)
        {
            // The index is ignored: a single value answers every index with the same datatype.
            return value;
        }

        public override int ToInt(int? index = null)
        {
            // The index is passed on, so the datatype decides what an index means.
            return value.ToInt(index);
        }

        public override bool ToBool()
        {
            return value.ToBool();
        }

        public override bool Equals(object obj)
        {
            BACnetPropertyWithSingleValue other = obj as BACnetPropertyWithSingleValue;
            if (other == null)
            {
                // A bare datatype is compared with value, so a property holding a given datatype
                // equals that datatype.
                if (obj is BACnetDatatype)
                    return value != null && value.Equals(obj);
                return false;
            }
            if (value == null || other.value == null)
                return value == other.value;
            return value.Equals(other.value);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            if (value == null)
                return "";
            return value.ToString();
        }
    }
}
