/*
 * Tree node for a BACnet device: the device's objects sit below it as TreeNodeObject children, and
 * their properties sit under those. Constructors either wrap an existing model, convert a plainer
 * node by moving its children across, or build a new BACnetDevice from a packet and then record
 * foreign-device status and a route leaf. I-Am and property packets are placed with find-or-create
 * methods keyed by object identifier and property ID, so repeated packets reuse existing branches.
 * Tooltip texts build up without duplicates, and each call applies the newest colour.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

using BACnetLibrary;
using BaseLibrary;
using Reporters;

namespace GUILibrary
{
    public class TreeNodeDevice:TreeNodeBACnetNode
    {
        /// <summary>
        /// Distinct tooltip texts in arrival order, joined by AddToolTipText.
        /// </summary>
        List<string> tooltipStrings = new List<string>();

        //============================================================================
        //============================================================================
        //============================================================================
        //============================================================================
        // CONSTRUCTORS
        public TreeNodeDevice(BACnetNode bacnetNode, uint? packetIndex):base( bacnetNode, packetIndex)
        {
        }

        /// <summary>
        /// The base constructor stores the same model instance, so both nodes share one device
        /// model.
        /// </summary>
        public TreeNodeDevice(TreeNodeDevice tnd) : base ( tnd.bacnetNode, tnd.firstPacketIndex)
        {
            MoveChildNodesFrom(tnd);
        }

        public TreeNodeDevice(TreeNodeBACnetNode tnd) : base(tnd.bacnetNode, tnd.firstPacketIndex)
        {
            MoveChildNodesFrom(tnd);
            // The base constructor built the route leaf from the old model before this line
            // replaces it with a BACnetDevice built from that model.
            bacnetNode = new BACnetDevice(tnd.bacnetNode);
            this.ImageKey = this.SelectedImageKey = "device.png";
            UpdateText();
        }

        public TreeNodeDevice(TreeNodeBACnetNode tnd, BACnetInPacket pkt) : base(new BACnetDevice(pkt), pkt.packetIndex)
        {
            MoveChildNodesFrom(tnd);
            SetupDeviceDetails(pkt);
        }

        /// <summary>
        /// The base constructor builds a new BACnetDevice from the packet.
        /// </summary>
        public TreeNodeDevice(BACnetInPacket pkt) : base(new BACnetDevice(pkt), pkt.packetIndex)
        {
            // The base constructor has already set firstPacketIndex from the same packet, so it
            // stays unchanged.
            ConstructorCommon(pkt.packetIndex);

            try
            {
                

                // Check for Foreign Device
                SetupDeviceDetails(pkt);
            }
            catch (Exception e)
            {
                // Any failure is reported rather than thrown, so the node is still created.
                Reports.MessagePanic( e.ToString());
            }
        }

        void SetupDeviceDetails(BACnetInPacket pkt)
        {
            ImageKey = SelectedImageKey = "device.png";
            // The label is built before the foreign-device tag is appended. A later UpdateText
            // call rebuilds Text without the tag.
            UpdateText();

            if (pkt.bvlcInfo != null)
            {
                // Only a Distribute-Broadcast-To-Network BVLC function marks the node as foreign,
                // and nothing here clears the flag.
                if (pkt.bvlcInfo.function == BVLC_FUNCTION.DISTRIBUTE_BROADCAST_TO_NETWORK)
                {
                    bacnetNode.foreignDevice = true;
                }
            }
            else
            {
                // A packet with no BVLC information is reported, and processing continues.
                Reports.MessageTodoBecauseSomeoneInTheFieldGotHere("m1709 - why was this not decoded?", null);
            }

            if (bacnetNode.foreignDevice)
                Text += " (Foreign Device)";

            // For packets this station sent or received, the directly connected MAC address
            // becomes the route leaf; other packets use the model's route.
            if (pkt.isOutgoing || pkt.isIncoming)
            {
                EstablishMyTreeNodeLeaf(myTreeNode.TREENODE_LEAF_TYPE.Route, pkt.directlyConnectedBACnetMACAddress.ToString(), false, "at_sign-t.gif");
            }
            else
            {
                EstablishMyTreeNodeLeaf(myTreeNode.TREENODE_LEAF_TYPE.Route, bacnetNode.bacnetRoute.ToString(), false, "at_sign-t.gif");
            }
                
        }

        /// <summary>
        /// Iterates over a snapshot list, because removing children from tnd.Nodes while
        /// enumerating it would break the enumerator.
        /// </summary>
        void MoveChildNodesFrom( TreeNodeBACnetNode tnd)
        {
            // The children move to this node with their kind (objects keep their properties)
            foreach( TreeNode child2 in tnd.Nodes.Cast<TreeNode>().ToList())
            {
                // Only myTreeNode children move; plain TreeNode children stay with the old node.
                if( child2 is myTreeNode)
                {
                    myTreeNode mtn = (myTreeNode)child2;
                    // See if it is already in my list
                    bool foundIt = false;
                    foreach( TreeNode child1 in Nodes)
                    {
                        // Duplicates are detected by ToString. A child whose text matches one
                        // already here (for example, the route leaf the base constructor just
                        // added) stays behind on the old node.
                        if( child1 is myTreeNode && child1.ToString().Equals( mtn.ToString()))
                        {
                            foundIt = true;
                            break;
                        }
                    }
                    if( foundIt==false)
                    {
                        // Detached first, because a TreeNode cannot belong to two collections at
                        // once.
                        tnd.Nodes.Remove(mtn);
                        Nodes.Add(mtn);
                    }
                }
            }
        }

        //============================================================================
        //============================================================================
        //============================================================================
        //============================================================================
        // METHODS
        internal void AddToolTipText(Color color, string text)
        {
            // For example, adding "A", then "B", then "A" again gives the tooltip "A / B". The
            // back colour is replaced on every call.
            if (!tooltipStrings.Contains(text))
                tooltipStrings.Add(text);
            ToolTipText = tooltipStrings[0];
            for (int i = 1; i < tooltipStrings.Count; i++)
                ToolTipText += " / " + tooltipStrings[i];
            BackColor = color;
        }

        public void AddTreeNodeObject(TreeNodeObject tno)
        {
            // Unlike EstablishTreeNodeObject, this adds without checking for an existing node.
            Nodes.Add(tno);
        }

        public void AddIam(APDUUnconfirmedServiceRequestIAm biam, uint? pktIndex)
        {
            // The model gets the object before the tree node, which is then found or created by
            // the same identifier.
            device.EstablishObject(biam.objectID);
            TreeNodeObject tno = EstablishTreeNodeObject(biam.objectID);
            TreeNodeProperty tnp;
            // Each call is find-or-create by property ID, so a repeated I-Am keeps the existing
            // nodes. Afterwards, tnp holds the max-APDU node.
            tnp = tno.EstablishTreeNodeProperty(new BACnetPropertyObjectIdentifier(biam.objectID), pktIndex);
            tnp = tno.EstablishTreeNodeProperty(biam.vendorID, pktIndex);
            tnp = tno.EstablishTreeNodeProperty(biam.segmentationSupported, pktIndex);
            tnp = tno.EstablishTreeNodeProperty(biam.maxAPDUlen, pktIndex);

            // A maximum APDU length below 50, such as 40, is highlighted in orange on that
            // property node.
            if (biam.maxAPDUlen.value.ToInt(null)<50)
            {
                tnp.BackColor = System.Drawing.Color.Orange;
                tnp.ToolTipText = "Max APDU len should be >= 50";
            }
            UpdateText();
        }

        public TreeNodeObject AddTreeNodeObject(BACnetDatatypeObjectIdentifier oid)
        {
            // The TreeNodeObject constructor creates the model object through
            // BACnetObject.Factory.
            TreeNodeObject nt = new TreeNodeObject(device, oid);
            Nodes.Add(nt);
            return nt;
        }

        public TreeNodeObject FindTreeNodeObject(BACnetDatatypeObjectIdentifier oid)
        {
            foreach (TreeNode t in Nodes)
            {
                if (t is TreeNodeObject)
                {
                    TreeNodeObject nt = (TreeNodeObject)t;
                    if (((BACnetDatatypeObjectIdentifier)nt.objectID).Equals(oid))
                        return nt;
                }
            }
            return null;
        }

        public TreeNodeObject EstablishTreeNodeObject(BACnetDatatypeObjectIdentifier oid)
        {
            TreeNodeObject t = FindTreeNodeObject(oid);
            if (t != null)
                return t;
            return AddTreeNodeObject(oid);
        }

        internal TreeNodeProperty EstablishTreeNodeProperty(BACnetInPacket pkt)
        {
            // A missing APDU and an undecodable property both end in ProgrammingException.
            BACnetProperty prop = pkt.messageAPDU?.GetBacnetProperty();
            if (prop == null)
                throw new ProgrammingException("m2337", null);

            TreeNodeObject tno = EstablishTreeNodeObject(pkt.messageAPDU.objectID);
            if (tno == null)
                return null;

            // An existing property node is returned as-is, and its value is not refreshed here.
            TreeNodeProperty tnp = tno.FindTreeNodeProperty(prop.propertyID.Value);
            if (tnp != null)
                return tnp;

            prop = pkt.messageAPDU.GetBacnetProperty();
            if (prop == null)
                return null;

            // This node wraps the property taken straight from the packet, without going through
            // the object model's EstablishPropertyWithUpdate.
            TreeNodeProperty ntnp = new TreeNodeProperty(prop, pkt.packetIndex);
            tno.Nodes.Add(ntnp);

            return ntnp;
        }

        // VIRTUAL
        public override string ToString()
        {
            return device.ToString();
        }

        // VIRTUAL
        public override void UpdateText()
        {
            // If this is a network connected device, and it is a bacnet device (not a virtual functino for say wireshark trace file)
            if (bacnetNode is BACnetDevice && device.bacnetDeviceObject != null)
            {
                // The label includes the device object's identifier; when the identifier is null,
                // only "Device " remains.
                UpdateDeviceText("Device " + device.bacnetDeviceObject.propObjectID?.ToString());
            }
            else
            {
                // Continue with Route, who can have been discovered in several ways
                UpdateDeviceText("Device");
            }
        }
    }
}
