using BaseLibrary;

namespace BACnetLibrary
{
    /// <summary>
    ///  The BACnetPropertyShedLevels class provides for an array of unsigned numbers of values which represent the various possible
    ///  shed levels.Each level is represented by an unsigned number.
    /// </summary>
    public class BACnetPropertyShedLevels : BACnetPropertyTypeArray
    {
        public override PROPERTY_ID? propertyID { get { return PROPERTY_ID.SHED_LEVELS; } }

        public BACnetPropertyShedLevels()
        {
        }

        public BACnetPropertyShedLevels(BuildBuffer bbuf, uint? index) : base(bbuf, index)
        {

        }

        public override void SetProperty(BACnetProperty property)
        {
            var thisProp = property as BACnetPropertyShedLevels;
            if (thisProp == null) throw new ProgrammingException("m1478");
        }

        protected override BACnetDatatype DecodeOneArrayItem(BuildBuffer bbuf)
        {
            return new BACnetDatatypeUnsignedInt(bbuf);
        }
    }
}
