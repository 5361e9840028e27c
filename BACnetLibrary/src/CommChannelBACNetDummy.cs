/*
 * A protocol channel that carries nothing. Shutting it down does no work, and any two instances
 * compare equal.
 */
using BaseLibrary;
using Reporters;

namespace BACnetLibrary
{
    public class CommChannelBACNetDummy : CommChannelBACnet
    {
        public CommChannelBACNetDummy(BACnetManager manager):
            base(manager)
        {
        }

        public override void ShutDown()
        {
            // I don't need to do anything!
        }

        public override bool Equals(object obj)
        {
            // Equality goes by type alone, so every dummy channel matches every other one.
            if (obj is CommChannelBACNetDummy)
                return true;
            return false;
        }

    }
}
