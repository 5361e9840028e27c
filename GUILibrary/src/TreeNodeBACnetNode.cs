/*
 * Builds and maintains the tree-view node for one BACnet node, plus the child branches that hang
 * under it. Factory picks the node kind from what an incoming packet carries: router-related
 * network messages give a router node, application messages with an APDU give a device node, and
 * other packets give a plain node. Constructors record the first packet index as a leaf, and some
 * also add a route leaf. UpdateText and UpdateDeviceText then build the one-line label. The
 * "Accessible Networks" and "Router Table" branches are found by their text and created on first
 * use, and the two upgrade methods swap a node in place inside its parent's collection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BACnetLibrary;
using BaseLibrary;
using System.Windows.Forms;  // For TreeNode
using Reporters;
using System.Collections;

namespace GUILibrary
{
    public class TreeNodeBACnetNode:myTreeNode
    {
        public bool deactivated2;
        /// <summary>
        /// These lists are handed on by reference when the node is upgraded to a router device (see
        /// SetupCommon in TreeNodeRouterDevice).
        /// </summary>
        public List<string> includeFilterList;
        public List<string> excludeFilterList;
        /// <summary>
        /// Index of the packet that first revealed this node. ConstructorCommon sets it only while
        /// it is null. It appears both in the label and as a leaf.
        /// </summary>
        internal uint? firstPacketIndex;

        /// <summary>
        /// Static, so it is shared by every instance: each time EstablishAccessibleNetworks creates
        /// a branch, it stores that branch here, replacing the previous one.
        /// </summary>
        static public myTreeNode watchedNode = null;

        // Definitions for building up ToolTipText common strings
        static int padDescription = 0;
        /// <summary>
        /// Passed by reference to PadRight from UpdateDeviceText.
        /// </summary>
        static int padName = 0;
        static int padVendorName = 0;

        // Common constructor aspects
        protected void ConstructorCommon(uint? packetIndex)
        {
            // The first non-null index sticks. A later call with a different index leaves the
            // earlier value in place.
            if (firstPacketIndex == null)
                firstPacketIndex = packetIndex;

            // When no index is known, no packet-index leaf is added.
            if( firstPacketIndex!=null)
                EstablishMyTreeNodeLeaf(myTreeNode.TREENODE_LEAF_TYPE.NoComment, firstPacketIndex.Value.ToString(), false, "property.png");
        }

        // Called by TreeNodeNetworkTableEntry
        public TreeNodeBACnetNode(BACnetNode bacnetNode, uint? packetIndex)
        {
            ConstructorCommon(packetIndex);

            // The route leaf below reads the model's route, so the node passed in must have a
            // non-null bacnetRoute.
            this.bacnetNode = bacnetNode;
            EstablishMyTreeNodeLeaf(myTreeNode.TREENODE_LEAF_TYPE.Route, bacnetNode.bacnetRoute.ToString(), false, "at_sign-t.gif");
        }

        public TreeNodeBACnetNode(BACnetManager bacnetManager, BACnetRouteDirect route, uint? packetIndex)
        {
            if (firstPacketIndex == null)
                firstPacketIndex = packetIndex;

            ConstructorCommon(packetIndex);
            this.bacnetNode = new BACnetNode(bacnetManager, route);
            // Generic icon until the node is upgraded to a device or router kind.
            this.ImageKey = this.SelectedImageKey = "unknownNodeType.png";
            EstablishMyTreeNodeLeaf(myTreeNode.TREENODE_LEAF_TYPE.Route, route.ToString(), false, "at_sign-t.gif");

            // UpdateText is virtual, so for a derived instance the override runs here, before the
            // derived constructor body.
            UpdateText();
        }


        // Called by TreeViewMstpSniffer
        public TreeNodeBACnetNode(BACnetInPacket pkt)
        {
            ConstructorCommon(pkt.packetIndex);

            // If building the model from the packet fails, the failure is reported and the node is
            // still returned, but without the icon or label set here.
            try
            {
                bacnetNode = new BACnetNode(pkt);
                this.ImageKey = this.SelectedImageKey = "unknownNodeType.png";
                UpdateText();
            }
            catch (Exception e)
            {
                Reports.MessagePanic(e.ToString());
            }
        }

        //============================================================================
        //============================================================================
        //============================================================================
        //============================================================================
        // FACTORY
        public static TreeNodeBACnetNode Factory(DeviceTreeView tv, BACnetInPacket pkt)
        {
            // Network-layer messages are checked before application messages. For example, an
            // I-Am-Router packet yields a TreeNodeRouter that wraps a plain node built from the
            // same packet, while any network message type not listed throws ProgrammingException.
            if (pkt.networkMessage != null)
            {
                if (pkt.networkMessage is NetworkMessageIAmRouter ||
                    pkt.networkMessage is NetworkMessageNetworkNumberIs ||
                    pkt.networkMessage is NetworkMessageWhoIsRouterToNetwork ||
                    pkt.networkMessage is NetworkMessageWhatIsNetworkNumber ||
                    pkt.networkMessage is NetworkMessageNetworkNumberIs ||
                    pkt.networkMessage is NetworkMessageInitRtTableAck)
                    return new TreeNodeRouter(new TreeNodeBACnetNode(pkt));

                else if (pkt.networkMessage is NetworkMessageRejectMessageToNetwork)
                {
                    return new TreeNodeBACnetNode(pkt);
                }
                else
                    throw new ProgrammingException("m1777: " + pkt.networkMessage, null);
            }
            else if (pkt.bacnetMessage != null)
            {
                // Application messages become device nodes only when an APDU was decoded;
                // otherwise they get a plain node.
                if (pkt.messageAPDU != null)
                    return new TreeNodeDevice(pkt);
                else
                {
                    return new TreeNodeBACnetNode(pkt);
                }
            }
            else
            {
                return new TreeNodeBACnetNode(pkt);
            }
        }

        public myTreeNode FindTreeNodeDiagnostics()
        {
            return FindmyTreeNodeLeaf(myTreeNode.TREENODE_LEAF_TYPE.DiagnosticList);
        }

        public myTreeNode FindAccessibleNetworks()
        {
            // The lookup is by branch text, so this string must match the one
            // EstablishAccessibleNetworks creates.
            return FindmyTreeNode("Accessible Networks");
        }

        public myTreeNode EstablishAccessibleNetworks()
        {
            myTreeNode accessibleNetworks = FindAccessibleNetworks();
            if (accessibleNetworks == null)
            {
                accessibleNetworks = new myTreeNode(TREENODE_LEAF_TYPE.DiagnosticComment, "Accessible Networks");               
                accessibleNetworks.ImageKey = accessibleNetworks.SelectedImageKey = "network.png";
                Nodes.Add(accessibleNetworks);
                // A later creation on any instance overwrites this static reference.
                watchedNode = accessibleNetworks;
            }
            return accessibleNetworks;
        }

        public myTreeNode EstablishRouterTable()
        {
            // Uses the same find-or-create-by-text pattern as EstablishAccessibleNetworks, but
            // does not touch watchedNode.
            myTreeNode rt = FindmyTreeNode("Router Table");
            if (rt == null)
            {
                rt = new myTreeNode(TREENODE_LEAF_TYPE.DiagnosticComment, "Router Table");
                rt.ImageKey = rt.SelectedImageKey = "Table_32x.png";
                Nodes.Add(rt);
            }
            return rt;
        }

        //----------------------------------------
        public IEnumerable<TreeNodeBACnetNode> AllHigherTreeNodeBACnetNodes()
        {
            // Yields nothing when the branch is missing, and does not create it. Children of the
            // branch that are not TreeNodeNetwork are skipped.
            myTreeNode accessibleNetworks = FindmyTreeNode("Accessible Networks");
            if (accessibleNetworks == null)
                yield break;

            foreach (TreeNode child in accessibleNetworks.Nodes)
            {
                if (child is TreeNodeNetwork)
                {
                    foreach (TreeNodeBACnetNode tnbn in ((TreeNodeNetwork)child).AllTreeNodeBACnetNodes(null))
                        yield return tnbn;
                }
            }
        }

        //----------------------------------------

        public IEnumerable<TreeNodeBACnetNode> AllHigherTreeNodeDevices()
        {
            myTreeNode accessibleNetworks = FindmyTreeNode("Accessible Networks");
            if (accessibleNetworks == null)
                yield break;

            foreach (TreeNode child in accessibleNetworks.Nodes)
            {
                if (child is TreeNodeNetwork)
                {
                    // Same walk as AllHigherTreeNodeBACnetNodes, but each network is asked only
                    // for the devices on it.
                    foreach (TreeNodeBACnetNode tnd in ((TreeNodeNetwork)child).AllTreeNodeDevicesOnNetwork())
                        yield return tnd;
                }
            }
        }

        public myTreeNode EstablishTreeNodeRouterTable(DeviceTreeView tv, List<RoutingTableEntry> rte)
        {
            // The branch is created even when rte is null or empty, so callers always get a Router
            // Table node back.
            myTreeNode rt = EstablishRouterTable();  // See if rt has already been created
            myTreeNode n;

            // A null list leaves whatever entries the branch already holds.
            if (rte == null)
                return rt;

            // Add entries in the router table, creating new networks as necessary
            foreach (RoutingTableEntry rtn in rte)
            {
                // Create a TreeNode for the R's Router Table
                n = rt.EstablishMyTreeNodeText(rtn.ToString());
            }
            return rt;
        }

        public TreeNodeNetwork EstablishTreeNodeNetwork(DeviceTreeView tv, ushort networkNumber)
        {
            // The branch is established before the broadcast check, so it exists even when the
            // check below throws.
            myTreeNode smc = EstablishAccessibleNetworks();  // Singular most common - smc

            // The global broadcast number is not a real network, so it cannot get a branch.
            if (networkNumber == BACnetAddress.GLOBAL_BROADCAST_NETWORK)
                throw new ProtocolException("m2332", ProtocolException.ExceptionType.ExceptionGeneral);

            TreeNodeNetwork network = null;
            // The foreach casts each child to TreeNodeNetwork, so the branch must hold only
            // network nodes, or an InvalidCastException is thrown.
            foreach (TreeNodeNetwork n in smc.Nodes)    // Type - List of TreeNodeNetwork - named "n"
            {
                if (n.networkNumber == networkNumber)
                {
                    network = n;
                    break;
                }
            }
            if (network == null)
            {
                network = new TreeNodeNetwork(networkNumber);
                smc.Nodes.Add(network);
            }

            // Remap if the network number is hierarchically defined
            List<TreeNodeNetwork> others;
            // Regrouping happens only when the view reports several related networks and this
            // network is first in that list. In that case, children of each later network that are
            // not ancestors of this network node are moved under it.
            if( tv.FindDescendingNetworks( networkNumber, out others))
            { 
                if (others.Count > 1)
                {
                    if (others[0] == network)
                    {
                        // Time to remap some of the TreeNodes from network of others[0] to network of others[1]
                        for( int i=1; i<others.Count; i++)  // Note - start at 1 and go to Count
                        {
                            List<TreeNodeBACnetNode> moveNodes = new List<TreeNodeBACnetNode>();
                            // Removing a child shrinks Nodes, so k-- keeps the loop on the child
                            // that slid into place. For example, with children A and B at 0 and 1,
                            // removing A at k=0 moves B to 0, and k-- followed by k++ revisits 0.
                            for (int k=0; k<others[i].Nodes.Count; k++)
                            {
                                TreeNodeBACnetNode n = others[i].Nodes[k] as TreeNodeBACnetNode;
                                if (!network.isAncestor(n))
                                {
                                    n.Remove();
                                    moveNodes.Add(n);
                                    k--;
                                }
                            }

                            // Moving the nodes after the Remove is more polite that I can tell but better symmetry
                            foreach (TreeNodeBACnetNode n in moveNodes)
                            {
                                // A TreeNode can have only one parent, so each node was detached
                                // above before being added here.
                                network.Nodes.Add(n);
                                n.ExpandToTurtles();
                            }
                        }
                    }
                }
            }


            return network;
        }

        /// <summary>
        /// False only when the node's route runs through a pcap file channel, meaning captured
        /// traffic. It is true otherwise, including when the model or route is null.
        /// </summary>
        public bool isRealDevice
        {
            get
            {
                if (this != null && this.bacnetNode != null && this.bacnetNode.bacnetRoute != null &&
                    this.bacnetNode.bacnetRoute.commChannel is CommChannelBACnetPcapFile)
                    return false;
                else
                    return true;
            }
        }

        // VIRTUAL - This means has TreeNodeDevice and TreeNodeRouter override
        public virtual void UpdateText()
        {
            UpdateDeviceText("Generic");
        }

        public void UpdateDeviceText(string DeviceType)
        {
            // Left-aligns the type name in 13 characters so labels line up; for example, "Router"
            // gets 7 trailing spaces.
            Text = string.Format("{0,-13}", DeviceType);
            string s = " ǁ ";
            // Model, vendor, name and description are shown only for a device node with a
            // BACnetDevice model whose device object identifier is known. A device node still
            // missing that identifier gets neither these details nor the route.
            if (this is TreeNodeDevice && bacnetNode is BACnetDevice)
            {
                if (device != null && device.bacnetDeviceObject != null && device.bacnetDeviceObject.propObjectID != null)
                {
                    // The "as" cast gives null when a property is absent or of another type, and
                    // the label then shows an empty value after its caption.
                    BACnetPropertyModelName probe = device.bacnetDeviceObject.FindProperty(typeof(BACnetPropertyModelName)) as BACnetPropertyModelName;
                    BACnetPropertyDescription description = device.bacnetDeviceObject.FindProperty(typeof(BACnetPropertyDescription)) as BACnetPropertyDescription;
                    BACnetProperty p = device.bacnetDeviceObject.FindProperty(PROPERTY_ID.OBJECT_NAME);
                    BACnetProperty pVender = device.bacnetDeviceObject.FindProperty(PROPERTY_ID.VENDOR_IDENTIFIER);

                    Text += s + string.Format("Model: {0,-15}", probe);
                    Text += s + PadRight(ref padVendorName, pVender, "Vendor:");
                    Text += s + PadRight(ref padName, p, "Name:");
                    Text += s + PadRight(ref padDescription, description, "Desc:");
                }
            }
            else
            {
                // Non-device nodes show their route instead, so bacnetRoute must be set here.
                Text += ", " + bacnetNode.bacnetRoute.ToString();
            }
            // For example, a first packet index of 42 appends ", (42)".
            if (firstPacketIndex != null)
                Text += string.Format(", ({0})", firstPacketIndex.Value);
        }

        private string PadRight(ref int currentPad, object desc, string clue)
        {
            // A null value yields just the caption and a space, for example "Name: ".
            return clue + " " + desc;
        }


        // Sometimes need to make an automatic upgrade to a router
        public static TreeNodeBACnetNode UpgradeToRouterIfNecessary(TreeNodeBACnetNode originalTreeNode)
        {
            // Nodes that are already router kinds are returned unchanged, so calling this again is
            // idempotent.
            if (originalTreeNode is TreeNodeRouter || originalTreeNode is TreeNodeRouterDevice)
                return originalTreeNode;

            TreeNodeBACnetNode tnr = null;

            // A device becomes a router-device and keeps its device detail; any other node becomes
            // a plain router. Either constructor takes the original's children.
            if (originalTreeNode is TreeNodeDevice)
                tnr = new TreeNodeRouterDevice(originalTreeNode as TreeNodeDevice);
            else
                tnr = new TreeNodeRouter(originalTreeNode);

            TreeNode parent = originalTreeNode.Parent;
            // The replacement is built first, so an unattached node throws only after its children
            // have already been moved to the discarded replacement.
            if (parent == null)
                throw new ProgrammingException("m2334", null);

            // Reinserting at the same index keeps the node's position among its siblings. Callers
            // must use the returned node, because the original is detached.
            int i = parent.Nodes.IndexOf(originalTreeNode);
            parent.Nodes.RemoveAt(i);
            parent.Nodes.Insert(i, tnr);

            return tnr;
        }


        // Sometimes need to make an automatic upgrade to a device
        public static TreeNodeDevice UpgradeToDeviceIfNecessary(TreeNodeBACnetNode originalTn)
        {
            // TreeNodeRouterDevice derives from TreeNodeDevice, so the "as" cast succeeds for both
            // kinds.
            if (originalTn is TreeNodeDevice || originalTn is TreeNodeRouterDevice)
                return originalTn as TreeNodeDevice;

            TreeNodeDevice tnd = null;

            // A router becomes a router-device and keeps its router role; any other node becomes a
            // plain device.
            if (originalTn is TreeNodeRouter)
                tnd = new TreeNodeRouterDevice(originalTn as TreeNodeRouter);
            else
                tnd = new TreeNodeDevice(originalTn);

            TreeNode parent = originalTn.Parent;
            if (parent == null)
                throw new ProgrammingException("m2335", null);

            int i = parent.Nodes.IndexOf(originalTn);
            parent.Nodes.RemoveAt(i);
            parent.Nodes.Insert(i, tnd);

            return tnd;
        }
    }
}
