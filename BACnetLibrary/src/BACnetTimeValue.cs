/*
 * Pairs a time with a primitive value, as used in daily schedules and special events. The time is
 * written with its application tag, followed by the value.
 */
namespace BACnetLibrary
{

    public class BACnetTimeValue : BACnetDatatype

    {
        BACnetTime time;
        BACnetPrimitiveDatatype value;
        public BACnetTimeValue(BACnetTime time, BACnetPrimitiveDatatype value)
        {
            this.time = time;
            this.value = value;
        }
        public BACnetTimeValue(BuildBuffer bbuf)
        {
            this.time = new BACnetTime(bbuf);
            // The value's type is left to BACnetPrimitiveDatatype.Factory, reading the bytes that
            // follow the time.
            this.value = BACnetPrimitiveDatatype.Factory(bbuf);
        }
        public override void EncodeConstructedData(BuildBuffer bbuf)
        {
            this.time.EncodeConstructedData(bbuf);
            this.value.EncodeConstructedData(bbuf);
        }
        public override string ToString()
        {
            return this.time.ToString() + " | " + this.value.ToString();
        }
        public override bool Equals(object obj)
        {
            BACnetTimeValue t = obj as BACnetTimeValue;
            // Input that is not a time value gives false. The time must match exactly, hundredths
            // included.
            if (t == null) return false;
            else if (!this.time.Equals(t.time)) return false;
            else if (!this.value.Equals(t.value)) return false;
            else return true;
        }

        public override BACnetDatatype CloneDifferent()
        {
            // Both parts differ in the clone: the time by one minute, and the value by its own
            // CloneDifferent.
            return new BACnetTimeValue((BACnetTime)this.time.CloneDifferent(), (BACnetPrimitiveDatatype)this.value.CloneDifferent());
        }

        public override void MakeMeUnique()
        {
            // The time moves four seconds forward, and the value is made unique by its own rule.
            time.MakeMeUnique();
            value.MakeMeUnique();
        }
    }
}
