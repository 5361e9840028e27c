using Reporters;

namespace BACnetLibrary
{
    public abstract class BACnetPropertyTypeStringArray : BACnetPropertyTypeArray
    {

        public BACnetPropertyTypeStringArray() : base()
        {
        }

        /// <param name="arrayIndex">null indicates that the index is missing, please decode one item off the bbuf</param>
        public BACnetPropertyTypeStringArray(BuildBuffer bbuf, uint? arrayIndex) : base(bbuf, arrayIndex)
        { }

        protected override BACnetDatatype DecodeOneArrayItem(BuildBuffer bbuf)
        {
            return new BACnetDatatypeCharacterString(bbuf);
        }

        public override BACnetDatatype StringToDatatypeArrayElement(string strval)
        {
            return new BACnetDatatypeCharacterString(strval);
        }
    }
}
