namespace BACnetLibrary
{
    /// <summary>
    /// Which App? BTA, SmartServer or EasyPHY
    /// </summary>
    public enum WhichApp { SmartServer = 1, BTA = 2, EasyPHY = 3 };
}//namespace
