namespace BACnetLibrary
{
    /// <summary>
    /// Deskribe ways to retreive a log
    /// </summary>
    public enum BACnetLoggingType
    {
        Polled,
        COV,
        Triggered
    }
}
