/*
 * Models BACnet routers and the routing data learnt about them. RoutingFeatures holds a router's
 * routing table entries, adds each distinct entry once, and formats them grouped by port.
 * BACnetRouter builds itself from an incoming network message, an exchange, an earlier node or a
 * direct route. Each of those paths first creates routing features through CommonSetup, then
 * records entries in its table or submits routes to the BACnet manager. When the earlier node was
 * already a router, its routing features carry over with the table learnt so far.
 */
using System;
using System.Collections.Generic;

using BaseLibrary;
using Reporters;

namespace BACnetLibrary
{
    /// <summary>
    /// Wraps a network number so lists of them can be sorted and searched; equality and ordering
    /// both use only net.
    /// </summary>
    public class RoutableNetworkEntry : IComparable<RoutableNetworkEntry>
    {
        public ushort net;

        public RoutableNetworkEntry(ushort net) { this.net = net; }

        public override bool Equals(object obj)
        {
            RoutableNetworkEntry RNE = obj as RoutableNetworkEntry;
            if (RNE == null)
                return false;

            if (net != RNE.net)
                return false;
            return true;
        }

        public int CompareTo(RoutableNetworkEntry other)
        {
            return this.net.CompareTo(other.net);
        }
    }

    /// <summary>
    /// Routers have the following features:
    /// - routingTableEntries, including an indicator of which are legal because they point to port dierctly connected to the same LAN as this router.
    /// A router's entire routingTable is learnt in case it's asked. However, the legal entries are those exposed.
    ///   
    /// - The local Network Number, which it's exposed route from the fetched Routing table (is #1)
    /// - a collection of channels on which this router works
    /// - a running collection of routes learnt to date
    /// 
    ///  the NN of the LAN that may be discoverable from ports other than  the configured local port. Details of how a router functions to different ports is unclear.
    /// </summary>
    public class RoutingFeatures
    {

        private CommChannelBACnet commChannelRouterIsOn;

        public List<RoutingTableEntry> routingTableEntries = new List<RoutingTableEntry>();

        public List<RoutableNetworkEntry> routableNetworks = new List<RoutableNetworkEntry>();

        public RoutingFeatures(CommChannelBACnet commChanForRouter)
        {
            commChannelRouterIsOn = commChanForRouter;
        }


        /// <summary>
        /// Contains relies on RoutingTableEntry.Equals, so an entry with the same port and network
        /// number as a stored one is ignored, while the same network number on another port is
        /// added.
        /// </summary>
        private void UpdateRoutingTableEntries(RoutingTableEntry rte)
        {
            if (!routingTableEntries.Contains(rte))
                routingTableEntries.Add(rte);
        }

        public void UpdateRoutingTableEntries(List<RoutingTableEntry> rteList)
        {
            // An exception stops the loop, keeping the entries added before it, and is reported as
            // a panic.
            try
            {
                foreach (RoutingTableEntry rte in rteList)
                    UpdateRoutingTableEntries(rte);
            }
            catch (Exception e)
            {
                Reports.MessagePanic("m2210", e);
            }
        }

        public UInt16 OneOfThePossibleNearsideNetworkNumbers2
        {
            get
            {
                Reports.MessageTodo("m2515 - Don't throw this away. There are other uses for possible (i.e. available local NNs), to avoid inventing some for tests, eh");
                {
                    byte nearSidePortId = NearSideRouterPortID();
                    RoutingTableEntry preferredRte = routingTableEntries.Find(rte => rte.BACnetRouterPortID == nearSidePortId);

                    if (preferredRte == null)
                    {
                        Reports.MessagePanic("m2191 - Nearside Network Number cannot be found");
                        return 0;
                    }

                    return preferredRte.networkNumber;
                }
            }
        }

        private byte NearSideRouterPortID()
        {
            throw new ProgrammingException("m2463", null);
        }

        /// <summary>
        /// Groups runs of consecutive entries with the same port: P1/5, P1/6, P2/7 gives "P1: 5, 6
        /// / P2: 7". Only adjacent entries are grouped, so an unsorted list can show a port twice;
        /// an empty table gives "".
        /// </summary>
        public string ToStringRoutingTable()
        {
            List<RoutingTableEntry> routes = routingTableEntries;

            if (routes.Count == 0)
                return "";

            byte compareID = routes[0].BACnetRouterPortID;

            System.Text.StringBuilder sb = new System.Text.StringBuilder(
                "P" + routes[0].BACnetRouterPortID.ToString() + ": " + routes[0].networkNumber.ToString()
                );
            for (int i = 1; i < routes.Count; i++)
            {
                if (routes[i].BACnetRouterPortID != compareID)
                {
                    compareID = routes[i].BACnetRouterPortID;
                    sb.Append(" / P" + routes[i].BACnetRouterPortID.ToString() + ": " + routes[i].networkNumber.ToString());
                }
                else
                {
                    sb.Append(", ");
                    sb.Append(routes[i].networkNumber.ToString());
                }
            }

            return sb.ToString();
        }
    }


    /// <summary>
    ///The idea is that most Routers will be instantiated with either an I-am-Router-to-Network or an Initialize-Network-Message. But they can also accumulate info  over time by assimulating said messages or by carefully listening and otherwise bloke at them.
    /// </summary>
    public class BACnetRouter : BACnetNode
    {

        // Has the excessively irritating side effect of making the property public, too 
        private RoutingFeatures _routingFeatures;        
        /// <summary>
        /// Stores routing features separately from the base node; the conversion constructors read
        /// an earlier router's features through this override.
        /// </summary>
        public override RoutingFeatures routingFeatures                  
        {
            get
            {
                return _routingFeatures;
            }
            set
            {
                _routingFeatures = value;
            }
        }

        public BACnetRouter(BACnetNode dev)
            : base(dev)
        {
        }

        /// <summary>
        /// Builds a router from the message it sent. I-Am-Router-To-Network submits its network
        /// list as routes through the packet's manager, and an Initialize-Routing-Table-Ack fills
        /// the table. Network-Number-Is, Who-Is-Router-To-Network and What-Is-Network-Number leave
        /// the table empty, and any other message throws.
        /// </summary>
        public BACnetRouter(BACnetInPacket pkt, uint? packetIndex = null)
            : base(pkt)
        {
            // Must run before the branches below, since the ack branch writes into
            // routingFeatures.
            CommonSetup(pkt.route.commChannel);

            if (pkt.bacnetMessage is NetworkMessageIAmRouter)
            {
                // add to the available routes to this network
                pkt.bacnetManager.SubmitRoutesToNetwork(
                    pkt.route,
                    pkt.bacnetMessage.AsType<NetworkMessageIAmRouter>().networkNumberList
                    );

            }
            else if (pkt.bacnetMessage is NetworkMessageNetworkNumberIs)
            {
            }
            else if (pkt.bacnetMessage is NetworkMessageInitRtTableAck)
            {
                routingFeatures.UpdateRoutingTableEntries(pkt.bacnetMessage.AsType<NetworkMessageInitRtTableAck>().routerTableList);
            }
            else if ((pkt.bacnetMessage is NetworkMessageWhoIsRouterToNetwork) || (pkt.bacnetMessage is NetworkMessageWhatIsNetworkNumber))
            {
                // Logically they are routers, but with what config and what reserved?
            }
            else
            
            {
                throw new ProgrammingException("m1557 - who else uses this?");
            }
        }

        /// <summary>
        /// Creates an empty table bound to the given channel; constructors call it before they use
        /// routingFeatures, and a later assignment may replace it.
        /// </summary>
        private void CommonSetup(CommChannelBACnet commChan)
        {

            routingFeatures = new RoutingFeatures(commChan);
        }

        /// <summary>
        /// Converts an existing node on receipt of an exchange. If the node was already a router,
        /// its routing features, and so the table learnt so far, replace the fresh ones; otherwise
        /// a new empty set is made for its channel. An I-Am-Router exchange is submitted to the
        /// channel's manager and passed to UpdateRoutableNetworkTables, a routing table ack adds
        /// its entries, and other exchanges add nothing.
        /// </summary>
        public BACnetRouter(BACnetNode oldDevice, ExchangeType exchange)
            : base(oldDevice)
        {
            CommonSetup(oldDevice.bacnetRoute.commChannel);
            if (oldDevice.isRouter)
            {
                _routingFeatures = oldDevice.routingFeatures;
            }
            else
            {
                _routingFeatures = new RoutingFeatures(oldDevice.bacnetRoute.commChannel);
            }

            if (exchange is ExchTypeNetworkMessageIAmRouter)
            {
                exchange.bacnetRoute.commChannel.bacnetManager.SubmitRoutesToNetwork(
                    exchange.AsType<ExchTypeNetworkMessageIAmRouter>());

                UpdateRoutableNetworkTables(exchange.AsType<ExchTypeNetworkMessageIAmRouter>());
                

            }
            else
            {
                if (exchange is RespTypeNetworkMessageInitRoutingTableAck)
                {
                    routingFeatures.UpdateRoutingTableEntries(((RespTypeNetworkMessageInitRoutingTableAck)exchange).routingTable);
                }
            }
        }

        /// <summary>
        /// This constructor is used when a new route is found to this device.
        /// </summary>
        /// <param name="oldDevice"></param>
        /// <param name="routingTable"></param>
        public BACnetRouter(BACnetNode oldDevice, List<RoutingTableEntry> routingTable)
            : base(oldDevice)
        {
            // Same carry-over rule as the exchange constructor: an earlier router's table is kept
            // and the new entries are merged into it without duplicates.
            CommonSetup(oldDevice.bacnetRoute.commChannel);
            if (oldDevice.isRouter)
            {
                _routingFeatures = oldDevice.routingFeatures;
            }
            else
            {
                _routingFeatures = new RoutingFeatures(oldDevice.bacnetRoute.commChannel);
            }
            routingFeatures.UpdateRoutingTableEntries(routingTable);
        }

        /// <summary>
        /// Builds a router from an exchange's incoming packet; only an I-Am-Router exchange feeds
        /// the routable network tables, and other exchanges leave the features empty.
        /// </summary>
        public BACnetRouter(ExchangeType  iamr)
            : base(iamr.bacnetInPacket)
        {
            CommonSetup(iamr.bacnetRoute.commChannel);

            if (iamr is ExchTypeNetworkMessageIAmRouter)
            {
                UpdateRoutableNetworkTables(iamr.AsType<ExchTypeNetworkMessageIAmRouter>());
            }
        }

        /// <summary>
        /// Creates a router reached directly over route. A single network number, when given, is
        /// submitted to the manager and takes precedence, so networkList is then ignored; otherwise
        /// networkList, if any, fills the table. A null route throws before CommonSetup would
        /// dereference it.
        /// </summary>
        public BACnetRouter(BACnetManager bacnetManager, BACnetRouteDirect route, List<RoutingTableEntry> networkList = null, ushort? singleNetwork = null)
            : base(bacnetManager, route)
        {
            if (route == null)
                throw new ProgrammingException("m1525");

            CommonSetup(route.commChannel);

            if (singleNetwork != null)
            {
                bacnetManager.SubmitRouteToNetwork(route, singleNetwork.Value);
            }
            else if(networkList != null)
            {
                routingFeatures.UpdateRoutingTableEntries(networkList);
            }
        }

        /// <summary>
        /// Already a router, so conversion only merges the entries and returns the same object.
        /// </summary>
        override public BACnetNode ConvertToRouter(List<RoutingTableEntry> routingTable)
        {
            UpdateRoutingTableEntries(routingTable);
            return this;
        }

        public void UpdateRoutingTableEntries(List<RoutingTableEntry> routingTable)
        {
            routingFeatures.UpdateRoutingTableEntries(routingTable);
        }

        /// <summary>
        /// Accepts only a routing table ack; any other exchange type throws ProgrammingException.
        /// </summary>
        public void UpdateRoutingTableEntries(ExchangeType resp)
        { 
            if (resp is RespTypeNetworkMessageInitRoutingTableAck)
            {
                UpdateRoutingTableEntries(((RespTypeNetworkMessageInitRoutingTableAck)resp).routingTable);
            }
            else
            { 
                throw new ProgrammingException("m1554");
            }
        }


        /// <summary>
        /// True when any stored entry carries the duplicate network number flag, and false for an
        /// empty table; the illegal-value property below works the same way with its own flag.
        /// </summary>
        public bool routerTableHasDuplicates  
        {
            get
            {
                foreach(RoutingTableEntry rte in routingFeatures.routingTableEntries)
                {
                    if (rte.duplicateNetworkNumber)
                        return true;
                }
                return false;
            }
        }

        public bool routerTableHasIllegalValue
        {
            get
            {
                foreach (RoutingTableEntry rte in routingFeatures.routingTableEntries)
                {
                    if (rte.illegalNetworkNumber)
                        return true;
                }
                return false;
            }
        }

        public override string ToString()
        {
            return "Router: " + bacnetRoute.ToString();
        }
    }

}
