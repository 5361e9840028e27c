using BACnetLibrary;
using Reporters;
using System.Collections;
using System.Collections.Generic;
using System.Linq;


namespace Network
{
    class MSTPnode
    {
        internal byte macAddress;
        internal MSTPnode tokenReceivedFrom; // up our chain.
        internal uint tokenPassTries = 0; // number of times we have been to pass token since we received it.

        internal NodeState nodeState = NodeState.Startup;
        internal MSTPnode(byte value)
        {
            this.macAddress = value;
        }

        public override string ToString()
        {
            return this.macAddress.ToString();
        }

    }


    class MSTPtrunk
    {
        // Key is portId and RemoteAgent IP Addr.

        private static Dictionary<string, MSTPtrunk> trunkDict = new Dictionary<string, MSTPtrunk>();
        internal static MSTPtrunk EstablishTrunk(string id)
        {
            var x = trunkDict.FirstOrDefault(p => p.Key.Equals(id));
            if (x.Value != null)
                return x.Value;
            var trunk = new MSTPtrunk();
            trunkDict.Add(id, trunk);
            return trunk;
        }

        internal Hashtable nodes = new Hashtable();
        // This is an index of all our peers.   Each peer knows who it is connected to, plus 
        // knows it's state.

        internal MSTPnode EstablishNode(byte addr)
        {
            if (nodes.Contains(addr))
                return (MSTPnode)nodes[addr];
            else
            {
                var node = new MSTPnode(addr);
                nodes.Add(addr, node);
                return node;
            }
        }
    }
}
