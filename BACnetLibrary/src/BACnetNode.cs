/*
 * Anything with a BACnet address that we have heard from or talk to: the base of BACnetDevice
 * (has a Device object) and BACnetRouter (routes to other networks). A node keeps its route, its
 * manager and, when read from it, the BBMD's broadcast distribution and foreign device tables.
 * Nodes are often learnt in stages (a router first seen by its I-Am-Router-To-Network later
 * answers Who-Is), so the constructors copy an older node and the Upgrade/Convert methods replace
 * a node with a richer kind, keeping the manager's node list up to date.
 */
using System.Collections.Generic;
using System.Linq;
using BaseLibrary;
using Reporters;

namespace BACnetLibrary
{
    public class BACnetNode
    {
        public BACnetRouteDirect bacnetRoute;
        public BACnetManager bacnetManager;

        BACnetRouteDirect _bacnetRouteUncertain;

        /// <summary>
        /// A route learnt but not yet confirmed; the known route when there is none.
        /// </summary>
        public BACnetRouteDirect bacnetRouteUncertain
        {
            get { return _bacnetRouteUncertain ?? bacnetRoute; }
            set { _bacnetRouteUncertain = value; }
        }

        public List<BDTentry> broadcastDistributionTable = new List<BDTentry>();
        public List<FDTentry> foreignDeviceTable = new List<FDTentry>();

        /// <summary>
        /// The node talks to us as a foreign device of a BBMD.
        /// </summary>
        public bool foreignDevice;

        string _defaultNodeSettingsPath;

        #region Constructors

        /// <summary>
        /// Copies what is known of an older node, when that node is replaced by a richer kind.
        /// </summary>
        protected BACnetNode(BACnetNode old)
        {
            bacnetRoute = old.bacnetRoute;
            _bacnetRouteUncertain = old._bacnetRouteUncertain;
            bacnetManager = old.bacnetManager;
            broadcastDistributionTable = old.broadcastDistributionTable;
            foreignDeviceTable = old.foreignDeviceTable;
            foreignDevice = old.foreignDevice;
        }

        protected BACnetNode(BACnetRouteDirect route)
        {
            bacnetRoute = route;
            bacnetManager = route?.commChannel?.bacnetManager;
        }

        public BACnetNode(BACnetManager bacnetManager, BACnetRouteDirect route)
        {
            this.bacnetManager = bacnetManager;
            bacnetRoute = route;
        }

        /// <summary>
        /// The sender of a received packet.
        /// </summary>
        public BACnetNode(BACnetInPacket pkt)
        {
            bacnetManager = pkt.bacnetManager;
            bacnetRoute = pkt.route;
            if (pkt.bvlcInfo is BVLCinfoDistributeBroadcastToNetwork)
                foreignDevice = true;
        }

        #endregion

        #region Routing

        public virtual bool isRouter
        {
            get { return routingFeatures != null; }
        }

        /// <summary>
        /// Null for a node that is not a router; routers override this with their tables.
        /// </summary>
        public virtual RoutingFeatures routingFeatures
        {
            get { return null; }
            set { throw new ProgrammingException("m2909 - Not a router, use ConvertToRouter: " + this); }
        }

        /// <summary>
        /// Returns a router (or router-device) node for this node with the routing table added, and
        /// puts it in the manager's node list in place of this one.
        /// </summary>
        public virtual BACnetNode ConvertToRouter(List<RoutingTableEntry> routingTable)
        {
            BACnetNode router;
            if (this is BACnetDevice)
            {
                BACnetRouterDevice routerDevice = new BACnetRouterDevice(this);
                routerDevice.UpdateRoutingTableEntries(routingTable);
                router = routerDevice;
            }
            else
                router = new BACnetRouter(this, routingTable);

            ReplaceInManagerList(this, router);
            return router;
        }

        /// <summary>
        /// The node as a router that announced iamr's networks: itself if it already is one,
        /// otherwise a new router (or router-device) node that takes its place in the manager's
        /// node list.
        /// </summary>
        public static BACnetNode UpgradeToRouterIfNecessary(BACnetNode node, ExchTypeNetworkMessageIAmRouter iamr)
        {
            if (node.isRouter)
                return node;

            BACnetNode router;
            if (node is BACnetDevice)
                router = new BACnetRouterDevice(node, iamr);
            else
                router = new BACnetRouter(node, iamr);

            ReplaceInManagerList(node, router);
            return router;
        }

        static void ReplaceInManagerList(BACnetNode oldNode, BACnetNode newNode)
        {
            List<BACnetNode> list = oldNode.bacnetManager?.listOfBACnetDevices;
            if (list == null)
                return;
            lock (list)
            {
                int index = list.FindIndex(n => ReferenceEquals(n, oldNode));
                if (index >= 0)
                    list[index] = newNode;
            }
        }

        /// <summary>
        /// Adds the networks announced in an I-Am-Router-To-Network to this router's routable
        /// networks.
        /// </summary>
        public void UpdateRoutableNetworkTables(ExchTypeNetworkMessageIAmRouter iamr)
        {
            RoutingFeatures rf = routingFeatures;
            if (rf == null)
            {
                Reports.MessageTodo("m2910 - I-Am-Router for a node that is not a router: " + this);
                return;
            }
            lock (rf.routableNetworks)
            {
                foreach (ushort net in iamr.networkNumberList)
                {
                    RoutableNetworkEntry rne = new RoutableNetworkEntry(net);
                    if (!rf.routableNetworks.Contains(rne))
                        rf.routableNetworks.Add(rne);
                }
                rf.routableNetworks.Sort();
            }
        }

        #endregion

        #region BBMD tables

        public void UpdateBroadcastDistributionTable(List<BDTentry> bdt)
        {
            List<BDTentry> sorted = new List<BDTentry>(bdt);
            sorted.Sort();
            broadcastDistributionTable = sorted;
        }

        public void UpdateForeignDeviceTable(List<FDTentry> fdt)
        {
            List<FDTentry> sorted = new List<FDTentry>(fdt);
            sorted.Sort();
            foreignDeviceTable = sorted;
        }

        #endregion

        /// <summary>
        /// The device instance as text; nodes without a Device object have none.
        /// </summary>
        public virtual string InstanceAsString
        {
            get { return ""; }
        }

        /// <summary>
        /// Where this node's settings are saved (see BACnetNodeParameters).
        /// </summary>
        public string defaultNodeSettingsPath
        {
            get
            {
                if (_defaultNodeSettingsPath == null)
                    _defaultNodeSettingsPath = BACnetNodeParameters.BuildDefaultNodeSettingsName(this);
                return _defaultNodeSettingsPath;
            }
        }

        /// <summary>
        /// Nodes are the same node when they are reached by the same route.
        /// </summary>
        public override bool Equals(object obj)
        {
            BACnetNode other = obj as BACnetNode;
            if (other == null)
                return false;
            if (bacnetRoute == null || other.bacnetRoute == null)
                return ReferenceEquals(this, other);
            return bacnetRoute.Equals(other.bacnetRoute);
        }

        public override int GetHashCode()
        {
            return bacnetRoute == null ? 0 : bacnetRoute.GetHashCode();
        }

        public override string ToString()
        {
            return "Node: " + bacnetRoute;
        }
    }
}
