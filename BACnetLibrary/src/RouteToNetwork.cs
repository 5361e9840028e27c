namespace BACnetLibrary
{
    public partial class RouteToNetwork
    {
        private CommChannelBACnet commChan;
        public BACnetMACaddress directMACaddress;
        /// <summary>
        /// Don't use this one. It make a mess of the correct routing behaviour
        /// </summary>
        /// <param name="comm"></param>
        internal RouteToNetwork(CommChannelBACnet comm)
        {
            commChan = comm;
        }

        internal RouteToNetwork(CommChannelBACnet comm, BACnetMACaddress directMACaddress)
            : this(comm)
        {
            this.directMACaddress = directMACaddress;
        }
    }
}
