/*
 * Represents the BACnet null value. It decodes by consuming a single byte, encodes as a zero byte
 * or a context-tagged null, reads as 0 in numeric form and prints "NULL". Because every null is
 * alike, the increment and uniqueness methods leave it unchanged, and any two instances compare
 * equal.
 */
using System.Collections.Generic;

using BaseLibrary;
using Reporters;

namespace BACnetLibrary
{
    public class BACnetDatatypeNull : BACnetPrimitiveDatatype
    {
        public BACnetDatatypeNull()
        {
        }
        public BACnetDatatypeNull(BuildBuffer bbuf)
        {
            // The byte is read only to advance the buffer past the null.
            byte temp = bbuf.GetByte();
        }
        public override void EncodeConstructedData(BuildBuffer bbuf)
        {
            bbuf.AddByte(0);
        }
        public override void EncodeContextTag(BuildBuffer bbuf, int contextNo)
        {
            bbuf.EncodeContextTagNull(contextNo);
        }
        public override string ToString()
        {
            return "NULL";
        }
        public override float ToReal()
        {
            return 0;
        }
        public override int ToInt(int? index = null)
        {
            return 0;
        }
        public override bool Equals(object toCheck)
        {
            if (toCheck == null)
                return false;
            // Instances of exactly this type are always equal; an instance of a derived type
            // compares unequal.
            if (GetType() != toCheck.GetType())
                return false;
            return true;
        }
        public override void Increment(int val)
        {
            
        }
        public override void MakeMeUnique()
        {
            
        }
        public override BACnetDatatype Clone()
        {
            return new BACnetDatatypeNull();
        }
        public override void MakeMeUnique(IEnumerable<BACnetDatatype> listOfOthers)
        {
            Reports.MessageTodo("m1892 - review who tries this");
        }
        public override BACnetDatatype CloneDifferent()
        {
            // Returns this same instance, not a copy.
            Reports.MessageTodo("m1712");
            return this;
        }
    }
}
