/*
 * Pairs received bytes with a time. Both are set only in the constructor, and the array is kept by
 * reference.
 */
using System;


namespace BACnetLibrary
{
    public class TimestampedData
    {
        public DateTime Timestamp { get; private set; }

        public byte[] Data { get; private set; }

        public TimestampedData(DateTime timestamp, byte[] data)
        {
            Timestamp = timestamp;
            Data = data;
        }
    }
}
