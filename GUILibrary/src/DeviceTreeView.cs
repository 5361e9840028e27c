/*
 * Keeps a Windows Forms tree in step with the BACnet traffic it is fed, building a hierarchy of
 * channel nodes at the root with routers, networks, devices, objects and properties below them.
 * UpdateDeviceTreeView is the entry point. ProcessIAm first settles duplicate or conflicting I-Am
 * claims and can end processing there. Packets flagged as incoming or outgoing then go through
 * ProcessBothNodes, which works out the source and destination addresses and places routers and
 * end nodes. Any other packet is placed by route alone. The Find methods only search, while the
 * Establish methods find or create and may replace a node with a richer type in place. The Submit
 * helpers build I-Am packets and send them down the same path.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using System.Windows.Forms;
using System.Net;
using System.Drawing;
using System.Drawing.Imaging;
using System.Xml.XPath;
using System.Xml.Serialization;
using System.Xml.Schema;

using BaseLibrary;
using BACnetLibrary;
using Reporters;

namespace GUILibrary
{
    public partial class DeviceTreeView
	{
        /// <summary>
        /// The tree this class fills and searches. Every top-level node is expected to be a
        /// TreeNodeChannel: FindTreeNodeChannel throws on anything else, and the enumerators cast
        /// each root to that type.
        /// </summary>
        public System.Windows.Forms.TreeView TreeViewOnUI2;

        public static int debugCount = 0;

        private bool onlyReportIssuesWithIUT = true;
            

        /// <summary>
        /// Installs the shared image list on the supplied tree so that image indices set by the
        /// node classes resolve to real images.
        /// </summary>
        public DeviceTreeView(TreeView tv)
        {
            TreeViewOnUI2 = tv;
            tv.ImageList = FormCommonResources.GetCommonImageList();
        }

        // Look for a node device or object 'EQUAL' to the one in the packet
        private TreeNodeObject FindTreeNodeObject(BACnetInPacket pkt)
        {
            // Looks up the device by the packet's route first and then asks that device for the
            // object named in the APDU. An unknown device yields null, so an object is never found
            // without its device.
            TreeNodeDevice mtn = FindTreeNodeDevice(pkt);
            if (mtn == null) return null;
            return mtn.FindTreeNodeObject( pkt.messageAPDU.objectID );
        }

        public TreeNodeChannel FindTreeNodeChannel(CommChannelBACnet channel)
        {
            // Scans the roots one by one and returns the first channel whose channel compares
            // Equal. A root that is not a channel node raises a ProgrammingException instead of
            // being skipped.
            foreach (TreeNode mtn in TreeViewOnUI2.Nodes)
            {
                if (!(mtn is TreeNodeChannel)) throw new ProgrammingException("m0290");
                TreeNodeChannel tnc = mtn as TreeNodeChannel;
                if (tnc.channel.Equals(channel)) return tnc;
            }
            return null;
        }

        // strictly local network
        private TreeNodeNetwork FindTreeNodeNetwork(ushort networkNumber)
        {
            List<TreeNodeNetwork> sortedNetworks;
            // Returns the head of the list that FindDescendingNetworks builds across all channels;
            // null when no channel reports the number.
            if (FindDescendingNetworks(networkNumber, out sortedNetworks))
                return sortedNetworks[0];
            return null;
        }

        private TreeNodeNetwork FindTreeNodeNetwork(BACnetRoute route)
        {
            // Routes on the local BACnet network have no remote network node, so they yield null
            // straight away. For other routes, a failed cast to BACnetRouteDirect or a failed
            // lookup is reported and also gives null.
            if (route.isOnLocalBACnetNetwork) return null;
            try
            {
                return FindTreeNodeNetwork(((BACnetRouteDirect)route).bacnetAddress.networkNumber);
            }
            catch (Exception ex) { Reports.MessagePanic("m0994", ex); return null; }
        }

        /// <summary>
        /// Find or create: calling it twice with channels that compare Equal returns the same node.
        /// A new node is appended at the root, which keeps the rule that roots are channel nodes.
        /// </summary>
        public TreeNodeChannel EstablishTreeNodeChannel(CommChannelBACnet channel)
        {
            TreeNodeChannel mtn = FindTreeNodeChannel(channel);
            if (mtn != null) return mtn;

            mtn = new TreeNodeChannel(channel);
            TreeViewOnUI2.Nodes.Add(mtn);
            return mtn;
        }

        /// <summary>
        /// A lazy iterator over every channel's BACnet nodes. The optional active flag is passed
        /// unchanged to each channel.
        /// </summary>
        public IEnumerable<TreeNodeBACnetNode> AllTreeNodeBACnetNodes(bool? active=null)
        {
            foreach (TreeNodeChannel tnChannel in TreeViewOnUI2.Nodes)
                foreach (TreeNodeBACnetNode node in tnChannel.AllTreeNodeBACnetNodes(active))
                    yield return node;
        }

        /// <summary>
        /// Yields both plain routers and devices that also act as routers, in the order
        /// AllTreeNodeBACnetNodes gives them.
        /// </summary>
        public IEnumerable<TreeNodeBACnetNode> AllTreeNodeRouters()
        {
            foreach (TreeNodeBACnetNode node in this.AllTreeNodeBACnetNodes())
                if (node is TreeNodeRouterDevice || node is TreeNodeRouter)
                    yield return node;
        }

        public IEnumerable<TreeNodeDevice> AllTreeNodeDevices(bool? active=null)
        {
            // Copies the whole walk into a list before yielding anything. The tree traversal
            // therefore finishes before a caller deactivates or replaces nodes in the middle of
            // its own loop.
            List<TreeNodeBACnetNode> inner = new List<TreeNodeBACnetNode>(AllTreeNodeBACnetNodes(active));
                foreach (TreeNodeBACnetNode node in inner)
                    if (node is TreeNodeDevice)
                        yield return node as TreeNodeDevice;
        }

        /// <summary>
        /// Returns the first device whose Model Name contains the given text, so "ABC" also matches
        /// "ABC-12". A networkNumber of 0 means any network. Any other value also requires the
        /// device's BACnet address to carry that network number.
        /// </summary>
        public TreeNodeDevice FindTreeNodeDevice(BACnetDatatypeCharacterString modelName, ushort networkNumber = 0)
        {
            foreach (TreeNodeDevice mtn in AllTreeNodeDevices())
            {
                try
                {
                    // Other property values are not automatically set
                    if (mtn.device.bacnetDeviceObject == null) continue;
                    // The `as` cast yields null when the property is missing or has another type,
                    // and the test below then skips the device.
                    BACnetPropertyModelName n = mtn.device.bacnetDeviceObject.FindProperty(PROPERTY_ID.MODEL_NAME) as BACnetPropertyModelName;
                    if (n != null && n.ToString().Contains(modelName.ToString()))
                        if (networkNumber !=0) 
                        {
                            if (mtn.device.bacnetRoute.bacnetAddress.networkNumber == networkNumber)
                                return mtn;
                        }
                        else 
                            return mtn;
                }
                catch (Exception ex)
                {
                    // An exception while checking one device is reported and the scan moves on to
                    // the next device rather than ending.
                    Reports.MessagePanic("m1500", ex);
                }
            }
            return null;
        }

        /// <summary>
        /// Only active nodes are searched. The list copy fixes the set of candidates before the
        /// route comparisons run.
        /// </summary>
        public TreeNodeBACnetNode FindTreeNodeBACnetNode(BACnetRouteDirect route)
        {
            foreach (TreeNodeBACnetNode mtn in new List<TreeNodeBACnetNode>(AllTreeNodeBACnetNodes(true)))
                if (mtn.bacnetNode.bacnetRoute.Equals(route))
                    return mtn;
            return null;
        }

        public TreeNodeBACnetNode FindTreeNodeBACnetNode(BACnetInPacket pkt)
        {
            return FindTreeNodeBACnetNode(pkt.route);
        }
 
        /// <summary>
        /// Searches active devices only. Nodes without a bacnetNode are skipped before their route
        /// is read.
        /// </summary>
        public TreeNodeDevice FindTreeNodeDevice(BACnetRouteDirect route)
        {
            // check each of the nodes (children) for
            /// their equality with the new nodes
            foreach (TreeNodeDevice mtn in AllTreeNodeDevices(true))
                if (mtn.bacnetNode != null)
                    if (mtn.bacnetNode.bacnetRoute.Equals(route))
                        return mtn;
            return null;
        }

        public TreeNodeDevice FindTreeNodeDevice(BACnetInPacket pkt)
        {
            return FindTreeNodeDevice(pkt.route);
        }

        /// <summary>
        /// Each root is asked to search its own subtree, and the first hit wins. Any exception
        /// during the walk is reported and swallowed, and the method then returns null.
        /// </summary>
        public TreeNodeDevice FindTreeNodeDevice(int deviceInstance)
        {
            
            try
            {
                foreach (myTreeNode mtn in TreeViewOnUI2.Nodes)
                {
                    TreeNodeDevice t = mtn.FindTreeNodeDevice(deviceInstance);
                    if (t != null) return t;
                }
            }
            catch
            {
                Reports.MessagePanic("m0441 - This has occurred when trying to refresh treeview as smartserver is rebooting");
                ;
            }

            return null;
        }

        // used by router to determine my local network and
        // all other networks 'upstream' from my local network
        public bool FindDescendingNetworks(
            UInt16 networkNumber,	// network I am looking for
            out List<TreeNodeNetwork> sortedNetworks
            )
        {
            // found becomes true if any channel locates the network. The level counter and the
            // result list are shared by reference across all channels, so results from several
            // channels collect in one list.
            bool found = false;
            sortedNetworks = new List<TreeNodeNetwork>();
            int level = 0;

            foreach (myTreeNode mtn in TreeViewOnUI2.Nodes)
                if (mtn.CreateSortedDescendingNetworkList(networkNumber, ref level, sortedNetworks))
                    found = true;
            return found;
        }

        // Establish the 'end' of the journey to get to this device
        // There are two choices here. One where I am the end, and
        // One where I must find the end.
        private TreeNodeNetwork EstablishTreeNodeNetwork(BACnetInPacket pkt)
        {
            // A known remote network is returned as it is. Otherwise the channel is ensured first,
            // because a new network node is added under it.
            TreeNodeNetwork mtn = FindTreeNodeNetwork(pkt.route);
            if (mtn != null) return mtn;

            TreeNodeChannel tnc = EstablishTreeNodeChannel( pkt.commChannelBACnet);
            try
            {
                // When the NPCI carries a source address, the network hangs under the router on
                // the local side of the packet's route. The router is found or created and then
                // asked for a network with the source network number.
                if (pkt.npci.sourceAdr != null)
                {
                    mtn = this.EstablishTreeNodeRouterLocal( pkt.commChannelBACnet, pkt.bacnetManager, pkt.route, pkt.npci.sourceAdr.networkNumber)
                        .EstablishTreeNodeNetwork(this, pkt.npci.sourceAdr.networkNumber);
                }

                if (mtn != null) return mtn;

                // New network
                mtn = new TreeNodeNetwork(pkt.route);

                // A network created without a source address goes straight under the channel.
                // Exceptions in this part are reported and then rethrown to the caller.
                mtn.Expand();
                tnc.Nodes.Add(mtn);
            }
            catch (Exception ex)
            {
                Reports.MessagePanic("m1523", ex);
                throw;
            }
            return mtn;
        }

        /// <summary>
        /// Only local routes can be matched to a channel, by comparing the route's comm channel
        /// with each root's channel. Remote routes always give null here.
        /// </summary>
        public TreeNodeChannel FindTreeNodeChannel(BACnetRouteDirect route)
        {
            
            // extra sanity check
            if (route.isOnLocalBACnetNetwork)
            {
                foreach (TreeNodeChannel mtn in TreeViewOnUI2.Nodes)
                    if (route.commChannel.Equals(mtn.channel))
                        return mtn ;// network on local channel
            }

            // We have insufficient info with respect to 'off network' messages
            // to establish their comm channel automatically.
            return null;
        }

        /// <summary>
        /// Makes sure a router node with this direct route exists on the channel and serves
        /// singleNetworkNumber. An unknown route gets a new TreeNodeRouter. Existing routers and
        /// router-devices just gain the network. A plain device is upgraded to
        /// TreeNodeRouterDevice, and any other node kind to TreeNodeRouter.
        /// </summary>
        protected TreeNodeBACnetNode EstablishTreeNodeRouterLocal(
            CommChannelBACnet commChannel,
            BACnetManager manager,
            BACnetRouteDirect directRoute, ushort singleNetworkNumber
            )
        {

            TreeNodeChannel tnc = EstablishTreeNodeChannel( commChannel);
            TreeNodeBACnetNode tnbn = tnc.FindTreeNodeBACnetNode(directRoute);
            if (tnbn == null)
            {	// create a new router node
                
                TreeNodeRouter tnr = new TreeNodeRouter(
                    this, manager, directRoute, singleNetworkNumber, null);

                tnc.Nodes.Add(tnr);
                return tnr;
            }

            // or re-use an existing one
            if (tnbn is TreeNodeRouterDevice)
            {
                (tnbn as TreeNodeRouterDevice).EstablishTreeNodeNetwork(this, singleNetworkNumber);
                return tnbn;
            }

            if (tnbn is TreeNodeRouter)
            {
                (tnbn as TreeNodeRouter).EstablishTreeNodeNetwork(this, singleNetworkNumber);
                return tnbn;
            }

            if (tnbn is TreeNodeDevice)
            {
                // An upgrade removes the old node and appends the new one at the end of the
                // channel's children, so the node's position among its siblings changes.
                TreeNodeRouterDevice r = new TreeNodeRouterDevice(tnbn as TreeNodeDevice);
                r.EstablishTreeNodeNetwork(this, singleNetworkNumber);
                tnc.Nodes.Remove(tnbn);
                tnc.Nodes.Add(r);
                return r;
            }

            TreeNodeRouter n = new TreeNodeRouter(tnbn);
            n.EstablishTreeNodeNetwork(this, singleNetworkNumber);
            tnc.Nodes.Remove(tnbn);
            tnc.Nodes.Add(n);
            return n;
        }
        /// <summary>
        /// Places both ends of a packet that is flagged as incoming or outgoing. For each side it
        /// derives three values: a local MAC, which is the router hop on this channel, a network
        /// number, and a remote MAC. When the NPCI has no address for that side, only the remote
        /// MAC is set, taken from the packet's IP endpoint.
        /// </summary>
        protected void ProcessBothNodes(DeviceTreeView tv, BACnetPacket pkt)
        {
            BACnetInPacket bacPkt = pkt as BACnetInPacket;
            // Only BACnetInPacket is accepted, because the direct MAC address and the channel are
            // read from that type.
            if (bacPkt == null) throw new ProgrammingException("m2325");

            BACnetMACaddress srcLocal = null;
            UInt16? srcNetwork = null;
            BACnetMACaddress srcRemote = null;

            BACnetMACaddress dstLocal = null;
            UInt16? dstNetwork = null;
            BACnetMACaddress dstRemote = null;

            try
            {

                if (pkt.isIncoming)
                {
                    // Incoming with a source network: the router is the directly connected MAC it
                    // arrived from, and the source device is the NPCI source MAC on that network.
                    if (pkt.npci.sourceAdr != null)
                    {
                        // The packet as it appears on LOCAL side of router
                        srcLocal = bacPkt.directlyConnectedBACnetMACAddress;
                        // The BACnet source address in the packet
                        srcNetwork = pkt.npci.sourceAdr.networkNumber;
                        // The BACnet source mac address in the packet
                        srcRemote = pkt.npci.sourceAdr.mac;
                    }
                    else
                    {
                        srcRemote = new BACnetMACaddressIPEP(bacPkt.srcIPEP);
                        srcNetwork = null;
                        srcLocal = null;
                    }
                    if (pkt.npci.dadr != null)
                    {
                        // The BACnet destination network in the packet
                        dstNetwork = pkt.npci.dadr.networkNumber;
                        // The BACnet destination address in pkt
                        dstLocal = new BACnetMACaddressIPEP(((CommChannelBACnetPcapFile)bacPkt.commChannelBACnet).captureIPEP);
                        dstRemote = pkt.npci.dadr.mac;
                    }
                    else
                    {
                        dstNetwork = null;
                        dstLocal = null;
                        dstRemote = new BACnetMACaddressIPEP(bacPkt.dstIPEP);
                    }
                }
                else if (pkt.isOutgoing)
                {

                    // Outgoing packets mirror the incoming case. A routed source uses the capture
                    // endpoint as its router, and a routed destination uses the local MAC of the
                    // packet's route.
                    if (pkt.npci.sourceAdr != null)
                    {
                        srcRemote = pkt.npci.sourceAdr.mac;
                        srcNetwork = pkt.npci.sourceAdr.networkNumber;
                        // THe local (either from the filename, or most likely here because we know that we must have come from a netwride
                        srcLocal = new BACnetMACaddressIPEP(((CommChannelBACnetPcapFile)bacPkt.commChannelBACnet).captureIPEP);

                    }
                    else
                    {
                        srcNetwork = null;
                        srcLocal = null;
                        srcRemote = new BACnetMACaddressIPEP(pkt.srcIPEP);
                    }
                    if (pkt.npci.dadr != null)
                    {
                        dstNetwork = pkt.npci.dadr.networkNumber;

                        // THe remote (either from the filename, or most likely here because we know that we must have come from a netwride
                        dstLocal = bacPkt.route.localMACaddress;

                        dstRemote = pkt.npci.dadr.mac;
                    }
                    else
                    {
                        dstNetwork = null;
                        dstLocal = null;
                        dstRemote = new BACnetMACaddressIPEP(pkt.dstIPEP);
                    }
                }
                else
                    throw new ProgrammingException("m2326");

                // The actual unique channel   
                CommChannelBACnet commChannel = ((BACnetInPacket)pkt).commChannelBACnet;

                // The actual channel in tree view
                TreeNodeChannel tnChannel = this.EstablishTreeNodeChannel(commChannel);

                // routerNode serves the source side and routerNode2 the destination side. Either
                // stays null when that side is not routed.
                TreeNodeBACnetNode routerNode = null;

                TreeNodeBACnetNode routerNode2 = null;

                // Establish any routers
                if (srcLocal != null)
                {
                    // Network number 0 is rejected: the packet is reported and dropped before
                    // either end node is created.
                    if (srcNetwork == 0)
                    {
                        Reports.MessagePanic("m2327 - grok", pkt.ToString());
                        return;
                    }
                    routerNode = tnChannel.EstablishTreeNodeRouter(tv, pkt.bacnetManager,
                       new BACnetRouteDirect(commChannel, srcLocal), srcNetwork.Value, pkt.packetIndex);
                }

                if (dstLocal != null)
                {
                    if (dstNetwork == 0)
                    {
                        // By the time dstNetwork is found to be 0, the source router above has
                        // already been established, so this early return leaves that partial
                        // update in place.
                        Reports.MessagePanic("m2328 - grok", pkt.ToString());
                        return;
                    }
                    // A global broadcast destination has no single router to record, so no
                    // destination router node is made.
                    if (dstNetwork != BACnetAddress.GLOBAL_BROADCAST_NETWORK)
                    {
                        routerNode2 = tnChannel.EstablishTreeNodeRouter(tv, pkt.bacnetManager,
                           new BACnetRouteDirect(commChannel, dstLocal), dstNetwork.Value, pkt.packetIndex);
                    }
                }

                TreeNodeBACnetNode src;

                // An unrouted source is placed directly on the channel. A routed one is placed
                // under its network node, with a four-part route of channel, router MAC, network
                // and remote MAC. That lookup relies on the router step above having registered
                // this network number.
                if (srcNetwork == null)
                    src = tnChannel.EstablishTreeNodeBACnetNode(pkt.bacnetManager,
                        new BACnetRouteDirect(commChannel, srcRemote), pkt.packetIndex);
                else
                    src = this.FindTreeNodeNetwork((ushort)srcNetwork).EstablishTreeNodeBACnetNode(pkt.bacnetManager,
                        new BACnetRouteDirect(commChannel, srcLocal, (int)srcNetwork, srcRemote), pkt.packetIndex);

                TreeNodeBACnetNode dst;

                if (dstNetwork == null)
                    dst = tnChannel.EstablishTreeNodeBACnetNode(pkt.bacnetManager,
                        new BACnetRouteDirect(commChannel, dstRemote), pkt.packetIndex);
                else
                    if (dstNetwork != BACnetAddress.GLOBAL_BROADCAST_NETWORK && dstNetwork != 0)
                        dst = this.FindTreeNodeNetwork((ushort)dstNetwork).EstablishTreeNodeBACnetNode(pkt.bacnetManager,
                            new BACnetRouteDirect(commChannel, dstLocal, (int)dstNetwork, dstRemote), pkt.packetIndex);
                    else
                        dst = null;

                // Updates run in this order: source router, source, destination router,
                // destination. Each one is skipped when its node is null.
                if (routerNode != null)
                    this.UpdateRouterWithOutgoingPacket(routerNode, bacPkt);

                if (src != null)
                    this.UpdateTargetWithOutgoingPacket(src, bacPkt);

                if (routerNode2 != null)
                    this.UpdateRouterWithIncomingPacket(routerNode2, bacPkt);

                if (dst != null)
                    this.UpdateTargetWithIncomingPacket(dst, bacPkt);

            }
            catch (Exception ex)
            {
                // Any failure while processing a packet is reported and swallowed, so one bad
                // packet does not stop the caller's stream of updates.
                Reports.MessagePanic("m2329", ex);
            }

        }

        /// <summary>
        /// Returns the active node already on the packet's route if there is one. Otherwise the
        /// Factory builds a node, which goes on the channel for local routes or under its network
        /// for remote ones.
        /// </summary>
        protected TreeNodeBACnetNode EstablishTreeNodeBACnetNode(BACnetInPacket pkt)
        {
            
            try
            {
                TreeNodeBACnetNode mtn = FindTreeNodeBACnetNode(pkt);
                if (mtn != null) return mtn;

                TreeNodeBACnetNode retNode;

                if (pkt.route.isOnLocalBACnetNetwork)
                {
                    retNode = TreeNodeBACnetNode.Factory(this, pkt);
                    TreeNodeChannel tnc = EstablishTreeNodeChannel( pkt.commChannelBACnet);
                    tnc.Nodes.Add(retNode);
                    tnc.Expand();
                }
                else
                {

                    // The router on the local side must exist first. EstablishTreeNodeNetwork
                    // below finds networks through FindDescendingNetworks, which can then see the
                    // network this router was just given.
                    EstablishTreeNodeRouterLocal( pkt.commChannelBACnet, pkt.bacnetManager,
                        new BACnetRouteDirect(
                            pkt.route.commChannel,
                            pkt.route.localMACaddress),
                        pkt.route.bacnetAddress.networkNumber);

                    retNode = TreeNodeBACnetNode.Factory(this, pkt);

                    TreeNodeNetwork net = EstablishTreeNodeNetwork(pkt);
                    net.Nodes.Add(retNode);
                    net.ExpandToTurtles();
                }
                return retNode;
            }
            catch (Exception)
            {
                // resignal
                throw;
            }

        }

        /// <summary>
        /// Prefers an active device on the route, then any active node on it. Existing routers and
        /// plain nodes are upgraded to device kinds when the packet is an I-Am. With nothing on the
        /// route, a new device is built as in EstablishTreeNodeBACnetNode.
        /// </summary>
        protected TreeNodeDevice EstablishTreeNodeDevice(BACnetInPacket pkt)
        {
            
            try
            {
                TreeNodeBACnetNode rt = FindTreeNodeDevice(pkt);

                if (rt is TreeNodeDevice) return rt as TreeNodeDevice;

                rt = FindTreeNodeBACnetNode(pkt);

                if (rt is TreeNodeDevice) return rt as TreeNodeDevice;

                TreeNodeDevice retNode;

                // Is it already a router, we need to preserve it, but
                // also establish its device instance

                if (rt is TreeNodeRouter)
                {
                    // Only an I-Am carries the device instance, so only then is the router swapped
                    // for a TreeNodeRouterDevice with that instance.
                    if (pkt.bacnetMessage is APDUUnconfirmedServiceRequestIAm)
                    {
                        APDUUnconfirmedServiceRequestIAm IAm = pkt.bacnetMessage as APDUUnconfirmedServiceRequestIAm;
                        TreeNodeRouterDevice trd = new TreeNodeRouterDevice(rt as TreeNodeRouter, IAm.objectID.objectInstance);

                        // The upgraded node takes the old node's parent by remove-then-add, so it
                        // ends up last among its siblings.
                        TreeNode rtParent = rt.Parent;
                        rtParent.Nodes.Remove(rt);
                        rtParent.Nodes.Add(trd);

                        // The I-Am's vendor ID, segmentation and max APDU length are stored on the
                        // new device object. These are the values a later I-Am is compared against
                        // in ProcessIAm.
                        trd.device.bacnetDeviceObject.StoreProperty(IAm.vendorID);
                        trd.device.bacnetDeviceObject.StoreProperty(PROPERTY_ID.SEGMENTATION_SUPPORTED, IAm.segmentationSupported);
                        trd.device.bacnetDeviceObject.StoreProperty(PROPERTY_ID.MAX_APDU_LENGTH_ACCEPTED, IAm.maxAPDUlen);
                        trd.ExpandToTurtles();
                        return trd;
                    }
                    return new TreeNodeRouterDevice(rt as TreeNodeRouter);
                }

                // Same, but just a simple device, no need to get instance
                if (rt != null)
                {
                    if (pkt.bacnetMessage is APDUUnconfirmedServiceRequestIAm)
                    {
                        // A plain node is replaced by a TreeNodeDevice built from the old node and
                        // the I-Am packet, again by remove-then-add under the same parent.
                        TreeNodeDevice trd = new TreeNodeDevice(rt, pkt);

                        TreeNode rtParent = rt.Parent;
                        rtParent.Nodes.Remove(rt);
                        rtParent.Nodes.Add(trd);

                        return trd;
                    }
                    return new TreeNodeDevice(pkt);
                }

                // Nothing exists on the route yet. The Factory result is cast to TreeNodeDevice,
                // and placement follows the same local or remote rule as
                // EstablishTreeNodeBACnetNode.
                if (pkt.route.isOnLocalBACnetNetwork)
                {
                    retNode = (TreeNodeBACnetNode.Factory(this, pkt) as TreeNodeDevice);
                    TreeNodeChannel tnc = EstablishTreeNodeChannel( pkt.commChannelBACnet);
                    tnc.Nodes.Add(retNode);
                    tnc.Expand();
                }
                else
                {
                    EstablishTreeNodeRouterLocal(pkt.commChannelBACnet, pkt.bacnetManager,
                        new BACnetRouteDirect(
                            pkt.route.commChannel,
                            pkt.route.localMACaddress),
                        pkt.route.bacnetAddress.networkNumber);

                    retNode = (TreeNodeBACnetNode.Factory(this, pkt) as TreeNodeDevice);

                    TreeNodeNetwork net = EstablishTreeNodeNetwork(pkt);

                    net.Nodes.Add(retNode);
                    net.ExpandToTurtles();
                }
                return retNode;
            }
            catch (Exception)
            {
                throw;
            }
        }

        // returns a 'linked' Object? A single packet 
        private TreeNodeObject EstablishTreeNodeObject(BACnetInPacket pkt)
        {
            // Find or create. A new object node is attached through the device's
            // AddTreeNodeObject, and null is returned when no device can be established.
            TreeNodeObject mtn = FindTreeNodeObject(pkt);
            if (mtn != null) return mtn;

            TreeNodeDevice device = EstablishTreeNodeDevice(pkt);
            if (device == null) return null;

            TreeNodeObject to = new TreeNodeObject(device.device, pkt);
            device.AddTreeNodeObject(to);
            return to;
        }

        private TreeNodeProperty FindTreeNodeProperty(BACnetInPacket pkt)
        {
            // The property is matched by the property identifier the APDU reports. An APDU without
            // a property is reported and gives null.
            TreeNodeObject mto = FindTreeNodeObject(pkt);
            if (mto == null) return null;

            BACnetProperty p = pkt.messageAPDU.GetBacnetProperty();
            if (p == null) { Reports.MessagePanic("m0876 - " + pkt.ToString()); return null; }
            return mto.FindTreeNodeProperty(p.propertyID.Value);
        }

        /// <summary>
        /// Find or create, walking down the chain: the object is ensured first, then the property
        /// is added beneath it. A new property node records the packet index it came from. The
        /// result is null when the object cannot be made or the packet reports no property.
        /// </summary>
        protected TreeNodeProperty EstablishTreeNodeProperty(BACnetInPacket pkt)
        {

            TreeNodeProperty retFindNodeProperty = FindTreeNodeProperty(pkt);
            if (retFindNodeProperty != null) return retFindNodeProperty;

            TreeNodeObject tno = EstablishTreeNodeObject(pkt);
            if (tno == null) return null;

            BACnetProperty reportedProperty = pkt.messageAPDU.GetBacnetProperty();
			if (reportedProperty == null)
				return null;


            TreeNodeProperty tnp = new TreeNodeProperty(reportedProperty, pkt.packetIndex);
            tno.Nodes.Add(tnp);

            return tnp;
        }

        // used to be called UpdateNodeDetailReadPropertyAck
        private void UpdateDeviceTreeviewDetailReadPropertyAck(TreeNodeDevice tnDevice, 
            APDUConfirmedService mapdu, BACnetInPacket pkt)
        {

            // The property node is obtained through the device node's own
            // EstablishTreeNodeProperty rather than this class's method.
            TreeNodeProperty tnp = tnDevice.EstablishTreeNodeProperty(pkt);

            BACnetProperty bp = mapdu.GetBacnetProperty();

            if (bp != null && tnp != null)
            {
                try
                {
                    // A failed value update is reported, but the subitems, text and decoration
                    // steps below still run.
                    tnp.UpdateTreeNodeProperty(bp, pkt.packetIndex);
                }
                catch (Exception ex)
                {
                    Reports.MessagePanic("m1963", ex);
                }


                // Subitem children are rebuilt from scratch on every update: the old children are
                // cleared and each subitem string is added once.
                if (bp.hasSubitems)
                {
                    tnp.Nodes.Clear();
                    foreach (string s in tnp.associatedProperty.GetSubitems(false))
                    {
                        tnp.AddMyTreeNodeTextUnique(s);
                    }
                }


                (tnp.Parent as TreeNodeObject).UpdateText(bp);

                // The packet's meta comments are attached to the property node.
                tnp.DecorateMetacomments(pkt.metaComments);

                // Special case device object
                if (mapdu.objectID.objectType == BACnetEnums.OBJECT_TYPE.DEVICE)
                {
                    // Property nodes sit under an object node, which sits under a device node, so
                    // the grandparent is the device when this tree shape holds.
                    TreeNodeDevice tnd = tnp.Parent.Parent as TreeNodeDevice;

                    if (tnd != null)
                    {
                        // Check we have encountered this pkt BEFORE we submit a ReadProperty
                        if (tnd.device.bacnetDeviceObject == null)
                        {
                            pkt.GetPropertyFromPacket();
                            tnd.device.EstablishObject(mapdu.objectID);
                        }

                        // Only at this point will properties have been defined
                        try
                        {
                            // A failure to store the property is reported and ends the method,
                            // which skips the tooltip checks and the text refresh.
                            tnd.device.bacnetDeviceObject.EstablishPropertyWithUpdate(bp);
                        }
                        catch (Exception ex)
                        {
                            Reports.MessagePanic("m1035 - Fix this", ex);
                            return;
                        }
                    }
                    // Add tooltip text to device
                    if (tnp.associatedProperty.propertyID.Value == PROPERTY_ID.SYSTEM_STATUS)
                    {

                        // When the stored Model Name equals a fixed value and the reported system
                        // status is not Operational, the device node is turned yellow and given a
                        // fixed tooltip.
                        BACnetProperty p = tnd.device.bacnetDeviceObject.FindProperty(typeof(BACnetPropertyModelName));

                        if (p != null &&
                            p.Equals("SSBI01") &&
                            !mapdu.GetBacnetProperty().ToString().Equals("Operational"))
                        { 
                            tnd.BackColor = Color.Yellow;
                            tnd.ToolTipText = "Not Authorized, will only run for 72 hours. Contact info@vendor.example";
                        }
                    }
                    if (tnp.associatedProperty.propertyID.Value == PROPERTY_ID.FIRMWARE_REVISION)
                    {

                        // Firmware Revision arrived: it is checked against the Model Name already
                        // stored. A mismatch adds an orange tooltip line with the expected version
                        // and any detail.
                        BACnetProperty p = tnd.device.bacnetDeviceObject.FindProperty(typeof(BACnetPropertyModelName));
                        string warning, detail;

                        if (p != null &&
                            !VersionCheck.CheckVersion(p.ToString(), mapdu.GetBacnetProperty().ToString(), out warning, out detail))
                        {
                            string s = "Obsolete Version - Reported: " + mapdu.GetBacnetProperty().ToString() + ", expected " + warning;
                            if (detail != null)
                                s = s + ". " + detail;
                            tnd.AddToolTipText(Color.Orange, s);
                        }
                    }
                    else if (tnp.associatedProperty.propertyID.Value == PROPERTY_ID.MODEL_NAME)
                    {
                        // don't need to go overboard with this.
                        BACnetProperty p = tnd.device.bacnetDeviceObject.FindProperty(typeof(BACnetPropertyFirmwareRevision));
                        // Model Name arrived: the same check runs against a Firmware Revision
                        // already read. Between them, the two branches cover either order of
                        // arrival.
                        string warning, detail;
                        if (p != null && !p.neverRead &&
                            !VersionCheck.CheckVersion(mapdu.GetBacnetProperty().ToString(), p.ToString(), out warning, out detail))
                        {
                               string s = "Obsolete Version - Reported: " + p.ToString() + ", expected " + warning;
                               if (detail != null)
                                   s = s + ". " + detail;
                               tnd.AddToolTipText(Color.Orange, s);
                        }

                    }

                    // The device's label is refreshed after all properties and tooltips have been
                    // applied.
                    tnd.UpdateText();
                }
            }
        }

        public void UpdateDeviceTreeView(BACnetInPacket pkt)
        {
            // Stops in an attached debugger when the tree-view break flag is set.
            if (staticsForBACnetLibrary.CheckBreakPointFlag(BreakType.TreeViewBreak))
                System.Diagnostics.Debugger.Break();

            // A false result means the I-Am was settled against an existing device, so no node
            // needs creating or updating.
            if (!ProcessIAm(pkt)) return;

            // ****************** Any packet which is outgoing
            if (pkt.isIncoming || pkt.isOutgoing)
            {
                // Packets with a known direction have both ends placed. Any other packet is placed
                // by its route and treated as outgoing from that node.
                ProcessBothNodes(this, pkt);
                return;
            }

            // ****************** Query or response packets

            TreeNodeBACnetNode device = EstablishTreeNodeBACnetNode(pkt);
            // We're only interested in packets going OUT at the moment
            UpdateTargetWithOutgoingPacket(device, pkt);
        }

        private void DeactivateInstance(TreeNodeDevice tnd, uint deviceInstance, BACnetRouteDirect route)
        {
            // Marks the device inactive and adds a warning naming the other device's instance and
            // its BACnet address.
            tnd.DecorateWarningText(string.Format("Deactivated because Device with an identical Instance Dev:{0}, BACnet Address [{1}] claims this Instance with an I-Am message", deviceInstance, route.bacnetAddress), false);
            tnd.deactivated2 = true;

        }

        private void DeactivateRoute(TreeNodeDevice tnd, BACnetRouteDirect route, uint deviceInstance)
        {
            // The format arguments are swapped against the argument order so that {0} is the
            // address and {1} is the instance.
            tnd.DecorateWarningText(string.Format("Deactivated because another Dev:{1} with an identical BACnet Address [{0}] claims this BACnet Address with an I-Am message", route.bacnetAddress, deviceInstance), false);
            tnd.deactivated2 = true;

        }
        private void Deactivate(TreeNodeDevice tnd, string reason)
        {
            // reason is used as a format string with no arguments, so a literal brace in it would
            // make string.Format throw FormatException.
            tnd.DecorateWarningText(string.Format(reason), false);
            tnd.deactivated2 = true;
        }

        /// <summary>
        /// Deactivates every active device whose device object has this instance. The route appears
        /// only in the warning text. Returns true when at least one device was marked.
        /// </summary>
        private bool DeactivateDevID(uint deviceInstance, BACnetRouteDirect route)
        {
            // deactivate not all of them, but just a few
            bool deactivated = false;
            foreach (TreeNodeDevice tnd in AllTreeNodeDevices(true))
            {
                // Disagree, leave runs clean DON'T DEFCOM
                if (tnd.bacnetNode != null &&
                    tnd.device.bacnetDeviceObject != null &&
                    tnd.device.bacnetDeviceObject.propObjectID.objectID.objectInstance == deviceInstance)
                {
                    DeactivateInstance(tnd, deviceInstance, route);
                    deactivated = true;
                }
            }

            return deactivated;
        }
        // deactivate this IP address, because we have another device claiming this IP address
        // for a different device instance
        private bool DeactivateBACaddr(BACnetRouteDirect route, uint deviceInstance)
        {
            bool deactivated = false;
            // deactivate not all of them, but just a few
            foreach (TreeNodeDevice tnd in AllTreeNodeDevices(true))
            {
                // Disagree, leave runs clean DON'T DEFCOM
                if (tnd.bacnetNode != null && tnd.device.bacnetRoute.Equals(route))
                {
                    DeactivateRoute(tnd, route, deviceInstance);
                    deactivated = true;
                }
            }
            return deactivated;
        }

        /// <summary>
        /// Returns true to let processing continue, and false when an I-Am matched or reactivated
        /// an existing device. Any packet that is not an I-Am returns true at once.
        /// </summary>
        private bool ProcessIAm(BACnetInPacket pkt)
        {
            MessageTypeApp mtapp = pkt.bacnetMessage as MessageTypeApp;

            if (mtapp == null ||
                mtapp.pduType != MessageTypeApp.PDU_TYPE.UNCONFIRMED_SERVICE_REQUEST ||
                mtapp.unconfirmedServiceChoice != APDUUnconfirmedService.UNCONFIRMED_SERVICE.I_AM)
                return true;

            APDUUnconfirmedServiceRequestIAm iAm = (APDUUnconfirmedServiceRequestIAm)mtapp;

            if (iAm == null)
                throw new ProgrammingException("m2336 - why are we even trying this then? " + mtapp);

            try
            {
                TreeNodeDevice tnd = null;

                // This function of deactivating devices is a tad busy
                foreach (TreeNodeDevice t in new List<TreeNodeDevice>(AllTreeNodeDevices(true)))
                {
                    // Disagree, leave runs clean DON'T DEFCOM
                    if (t.bacnetNode != null)
                    {
                        if (t.device.bacnetDeviceObject != null &&
                            t.device.bacnetDeviceObject.propObjectID.objectID.objectInstance == iAm.objectID.objectInstance)
                        {
                            // Same instance and same route: vendor ID and max APDU must both be
                            // stored and must both match the I-Am. A mismatch deactivates the
                            // device, and a missing value just blocks the match.
                            if (t.bacnetNode.bacnetRoute.Equals(pkt.route))
                            {
                                BACnetProperty vendorID = t.device.bacnetDeviceObject.FindProperty(PROPERTY_ID.VENDOR_IDENTIFIER);
                                BACnetProperty maxapdu = t.device.bacnetDeviceObject.FindProperty(PROPERTY_ID.MAX_APDU_LENGTH_ACCEPTED);
                                bool ok = true;

                                if (vendorID == null || maxapdu == null)
                                    ok = false;
                                else
                                {
                                    ok &= t.device.bacnetDeviceObject != null;

                                    if (!vendorID.Equals(iAm.vendorID))
                                    {
                                        Deactivate(t, string.Format("New Vendor ID [{0}] does not match original [{1}], we are no longer certain we are referencing the same device. Deactivating.", iAm.vendorID, vendorID));
                                        ok = false;
                                    }
                                    else
                                        if (!maxapdu.Equals(iAm.maxAPDUlen))
                                        {
                                            Deactivate(t, string.Format("New Max APDU len [{0}] does not match original [{1}], we are no longer certain we are referencing the same device. Deactivating.", iAm.maxAPDUlen, maxapdu));
                                            ok = false;
                                        }
                                }
                                if (ok)
                                    tnd = t; // There can only be one
                            }
                            else
                                // device instance conflict 
                                DeactivateInstance(t, iAm.objectID.objectInstance, pkt.route);
                        }
                        else
                            // not set, waiting for ack
                            if (t.device.bacnetDeviceObject == null)
                            {
                                // An active device whose device object is not yet known is filled
                                // in from this I-Am and counts as the match.
                                t.device.EmbellishWithIAm(iAm);
                                tnd = t;
                            }
                    }
                }
                // If phase one matched, false ends processing. Otherwise phase two looks among the
                // non-active devices for one with the same route, instance, vendor ID and max
                // APDU. That device is reactivated, with a note on whether devices holding the
                // same instance or address were deactivated, and false is returned.
                if (tnd != null) 
                    // Yes we have a matching device already
                    // Not necessary to update
                    return false; // RETURN!!!

                // First, do we have an offline conflict
                foreach (TreeNodeDevice t in AllTreeNodeDevices(false))
                    // Disagree, leave runs clean DON'T DEFCOM
                    if (t.bacnetNode != null)
                    {
                        // check vendor id 
                        if (t.bacnetNode.bacnetRoute.Equals(pkt.route) && 
                            t.device.bacnetDeviceObject != null &&
                            t.device.bacnetDeviceObject.propObjectID.objectID.objectInstance == iAm.objectID.objectInstance &&
                            t.device.bacnetDeviceObject.FindProperty(PROPERTY_ID.VENDOR_IDENTIFIER)?.Equals(iAm.vendorID) == true &&
                            t.device.bacnetDeviceObject.FindProperty(PROPERTY_ID.MAX_APDU_LENGTH_ACCEPTED)?.Equals(iAm.maxAPDUlen) == true)
                        {
                            // One device comes online, and the other others goes offline
                            if (DeactivateDevID(t.device.bacnetDeviceObject.propObjectID.objectID.objectInstance, pkt.route))
                            {
                                // Let the user know we reactivated as well
                                t.DecorateWarningText(string.Format("Reactivated - very likely to be an identical Device Instance [{0}]", iAm.objectID.objectInstance), false);
                            }
                            else
                            if (DeactivateBACaddr(t.bacnetNode.bacnetRoute, iAm.objectID.objectInstance))
                            {
                                // Let the user know we reactivated as well
                                t.DecorateWarningText(string.Format("Reactivated - very likely to be an identical BACnet Address [{0}]", pkt.route.bacnetAddress), false);
                            }
                            else
                                t.DecorateWarningText(string.Format("Reactivated"), false);

                            // whatever the reason, this device has been affected
                            t.deactivated2 = false;

                            // There can be only one
                            return false;
                        }
                    }

                // Secondly, deactivate any online devices with the same instance
                foreach (TreeNodeDevice t in AllTreeNodeDevices(true))
                {
                    // Phase three runs when nothing matched. Active devices on the same route are
                    // deactivated for an address clash, and others with the same instance for an
                    // instance clash. True then lets the caller build a node for the new device.
                    // Example: instance 5 at route A, while an active device at A holds instance
                    // 7, means the device at A is deactivated.
                    if (t.bacnetNode.bacnetRoute.Equals(pkt.route))
                    {
                        DeactivateRoute(t, pkt.route, iAm.objectID.objectInstance);
                        continue;
                    }
                    // Disagree, leave runs clean DON'T DEFCOM
                    if (t.device.bacnetDeviceObject != null &&
                        t.device.bacnetDeviceObject.propObjectID.objectID.objectInstance ==
                        iAm.objectID.objectInstance)
                    {
                        DeactivateInstance(t, iAm.objectID.objectInstance, pkt.route);
                        continue;
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public void UpdateRouterWithOutgoingPacket(TreeNodeBACnetNode mtnbn, BACnetInPacket pkt)
        {
            Reports.MessageTodo("m2359");
            ;
        }


        public void UpdateRouterWithIncomingPacket(TreeNodeBACnetNode mtnbn, BACnetInPacket pkt)
        {
            Reports.MessageTodo("m2360");
            ;
 
        }

        #region OnLine easy to use by anyone
		/// <summary>
		/// Every submitted packet is stamped as an original unicast on the given channel before it
		/// enters the normal update path.
		/// </summary>
		private void Submit_Packet(CommChannelBACnet commChannel, BACnetInPacket pkt)
		{
			pkt.bvlcInfo = new BVLCinfoOriginalUnicast();
			pkt.commChannelBACnet = commChannel;
			UpdateDeviceTreeView(pkt);
		}

        private void Submit_IAm(CommChannelBACnet commChannel,  BACnetInPacket pkt, uint instance)
        {
            // Builds an I-Am for a device object with the given instance, a max APDU of 1024, no
            // segmentation and the fixed vendor ID.
            APDUUnconfirmedServiceRequestIAm iAm = new APDUUnconfirmedServiceRequestIAm(
                new BACnetPropertyObjectIdentifier(BACnetEnums.OBJECT_TYPE.DEVICE,instance),
                1024,
                new BACnetPropertySegmentation(BACnetPropertySegmentation.SEGMENTATION.NONE),
                VendorID.BACTest
                );

            pkt.messageAPDU =  iAm;

            Submit_Packet(commChannel, pkt);
        }

		public void Submit_IAm_Routed(CommChannelBACnet commChannel, BACnetMACaddress routerMacAddress, BACnetMACaddress endMacAddress, UInt16 networkNumber, uint instance)
		{
            BACnetInPacket pkt = new BACnetInPacket();

            // The NPCI carries the network number and end MAC, while the router MAC becomes the
            // directly connected address. Together they let the tree place the device behind a
            // router on that network.
            NPCI npci = new NPCI(new BACnetAddress(networkNumber, endMacAddress));

            pkt.npci = npci;

            pkt.directlyConnectedBACnetMACAddress = routerMacAddress;

            Submit_IAm(commChannel, pkt, instance);
        }

        public void Submit_IAm_Routed(CommChannelBACnet commChannel, UInt16 networkNumber, uint instance)
        {
            BACnetInPacket pkt = new BACnetInPacket();

            // Uses a fixed router endpoint and a fixed MS/TP end address, so only the network
            // number and the instance vary between calls.
            BACnetMACaddressIPEP broadcastAddressRouter = new BACnetMACaddressIPEP(IPAddress.Parse("192.168.1.99"), 47808);

            BACnetMACAddressMSTP clientBACNet = new BACnetMACAddressMSTP(77);

            NPCI npci = new NPCI(new BACnetAddress(networkNumber, clientBACNet));

            pkt.npci = npci;

            pkt.directlyConnectedBACnetMACAddress = broadcastAddressRouter;

            Submit_IAm(commChannel, pkt, instance);
        }
        
        public void Submit_IAm_Direct( CommChannelBACnet commChannel, BACnetMACaddress endMacAddress, uint instance)
        {
            BACnetInPacket pkt = new BACnetInPacket();
            // No NPCI is set, so the device is treated as sitting directly on the channel at this
            // MAC address.
            pkt.directlyConnectedBACnetMACAddress = endMacAddress;
            Submit_IAm(commChannel, pkt, instance);
        }

        public void Submit_IAm_Direct( CommChannelBACnet commChannel, uint instance)
        {
            BACnetInPacket pkt = new BACnetInPacket();

            // Submits an unrouted I-Am from a fixed IP endpoint, with only the instance supplied
            // by the caller.
            BACnetMACaddressIPEP endusermacAddress = new BACnetMACaddressIPEP(IPAddress.Parse("10.10.10.79"), 47809);

            Submit_IAm_Direct(commChannel, endusermacAddress, instance);
        }
        #endregion
    }
}
