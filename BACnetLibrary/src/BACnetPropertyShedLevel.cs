/*
 * Models the three shed level properties, which share one encoding and differ only in the property
 * identifier each subclass reports. The abstract base decodes the value through
 * BACnetShedLevelChoice.FactoryChoice, so whether it becomes the percent, level or amount
 * alternative depends on the data being read. Each subclass also has a parameterless constructor
 * that assigns no value.
 */
namespace BACnetLibrary
{
    /// <summary>
    /// Base of Requested_Shed_Level, Expected_Shed_Level and Actual_Shed_Level, of type BACnetShedLevel:
    /// CHOICE { percent [0] Unsigned, level [1] Unsigned, amount [2] REAL }
    /// </summary>
    public abstract class BACnetPropertyShedLevel : BACnetPropertyWithSingleValue, IBACnetProperty
    {
        protected BACnetPropertyShedLevel()
        {
        }

        protected BACnetPropertyShedLevel(BuildBuffer bbuf)
        {
            // Subclasses reach this only through their buffer constructors, and the value's
            // concrete type varies with the data, so callers cannot assume one alternative.
            value = BACnetShedLevelChoice.FactoryChoice(bbuf);
        }
    }

    public class BACnetPropertyShedLevelRequested : BACnetPropertyShedLevel
    {
        public override PROPERTY_ID? propertyID
        {
            get { return PROPERTY_ID.REQUESTED_SHED_LEVEL; }
        }

        public BACnetPropertyShedLevelRequested()
        {
        }

        public BACnetPropertyShedLevelRequested(BuildBuffer bbuf)
            : base(bbuf)
        {
        }
    }

    public class BACnetPropertyShedLevelExpected : BACnetPropertyShedLevel
    {
        public override PROPERTY_ID? propertyID
        {
            get { return PROPERTY_ID.EXPECTED_SHED_LEVEL; }
        }

        public BACnetPropertyShedLevelExpected()
        {
        }

        public BACnetPropertyShedLevelExpected(BuildBuffer bbuf)
            : base(bbuf)
        {
        }
    }

    public class BACnetPropertyShedLevelActual : BACnetPropertyShedLevel
    {
        public override PROPERTY_ID? propertyID
        {
            get { return PROPERTY_ID.ACTUAL_SHED_LEVEL; }
        }

        public BACnetPropertyShedLevelActual()
        {
        }

        public BACnetPropertyShedLevelActual(BuildBuffer bbuf)
            : base(bbuf)
        {
        }
    }
}
