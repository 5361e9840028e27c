namespace BACnetLibrary
{
    /// <summary>
    /// Interface of an object that output scheduled logs.
    /// </summary>
    public interface IOutput
    {
        /// <summary>
        /// Method that show the log.
        /// </summary>
        void Output(TimestampedData timestampedData);
    }
}
