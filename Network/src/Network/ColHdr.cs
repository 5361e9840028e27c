namespace Network
{
    /// <summary>
    /// This is the list of the column names that appear in each of our packet displays.
    /// </summary>
    public class ColHdr
    {
        public const string InvokeID = "IID";
        public const string Packet = "Packet";
        public const string PortID = "Port";
        public const string RemAgent = "Rem Agent";
        public const string TxRx = "TxRx";
        public const string BVLC = "BVLC";
        public const string NPCI = "NPCI";
        public const string Comment = "Comment";
        public const string DestMAC = "Dest MAC";
        public const string SourceMAC = "Source MAC";
        public const string SADR = "Sadr";
        public const string DADR = "Dadr";
    }
}
