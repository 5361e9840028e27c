namespace BACnetLibrary
{
    /// <summary>
    /// Event_Time_Stamps, a BACnetARRAY[3] of BACnetTimeStamp: the last to-offnormal, to-fault and to-normal transitions
    /// </summary>
    public class BACnetPropertyEventTimeStamps : BACnetPropertyTypeArray, IBACnetProperty
    {
        public override PROPERTY_ID? propertyID
        {
            get { return PROPERTY_ID.EVENT_TIME_STAMPS; }
        }

        public BACnetPropertyEventTimeStamps()
        {
        }

        /// <param name="arrayIndex">null indicates that the whole array follows</param>
        public BACnetPropertyEventTimeStamps(BuildBuffer bbuf, uint? arrayIndex)
            : base(bbuf, arrayIndex)
        {
        }

        protected override BACnetDatatype DecodeOneArrayItem(BuildBuffer bbuf)
        {
            return BACnetTimeStampChoice.Factory(bbuf);
        }

        public BACnetTimeStampChoice toOffNormal
        {
            get { return values[0] as BACnetTimeStampChoice; }
        }

        public BACnetTimeStampChoice toFault
        {
            get { return values[1] as BACnetTimeStampChoice; }
        }

        public BACnetTimeStampChoice toNormal
        {
            get { return values[2] as BACnetTimeStampChoice; }
        }

        /// <summary>
        /// The time stamp of the transition into the given state
        /// </summary>
        public BACnetTimeStampChoice GetTimeStamp(EVENT_STATE toState)
        {
            switch (toState)
            {
                case EVENT_STATE.NORMAL:
                    return toNormal;
                case EVENT_STATE.FAULT:
                    return toFault;
                default:
                    return toOffNormal;
            }
        }
    }
}
