namespace BACnetLibrary
{
    /// <summary>
    /// Helperenumerator for BACnetAction
    /// </summary>
    public enum ACTION_VALUE_TYPE
    {
        /// <summary>
        /// Belongs to the Binary choice in the union type Value
        /// </summary>
        BINARY_PV,
        /// <summary>
        /// Belongs to the unsigned 
        /// </summary>
        UNSIGNED,
        /// <summary>
        /// Belongs to the Real choice in the union type Value
        /// </summary>
        FLOAT,
    }
}
