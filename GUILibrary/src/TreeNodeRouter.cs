using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using BACnetLibrary;
using BaseLibrary;
using Reporters;


namespace GUILibrary
{
    public class TreeNodeRouter : TreeNodeBACnetNode
    {
        public const string accessibleNetworksText = "Accessible Networks";
        public const string routerTableText = "Router Table";

        //============================================================================
        //============================================================================
        //============================================================================
        //============================================================================
        // CONSTRUCTORS
        public TreeNodeRouter( DeviceTreeView tv, BACnetManager manager, BACnetRouteDirect route, UInt16 singleNetworkNumber, uint? packetIndex=null) : base(new BACnetRouter(manager, route, null, singleNetworkNumber), packetIndex)
        {
            SetupRouterCommon();
            
            // Make sure a TreeNodeNetwork is established - but just the one way is establsihed.
            EstablishTreeNodeNetwork(tv, singleNetworkNumber);
        }

        public TreeNodeRouter(TreeNodeBACnetNode originalTreeNode) : base(new BACnetRouter(originalTreeNode.bacnetNode.bacnetManager, originalTreeNode.bacnetNode.bacnetRoute), originalTreeNode.firstPacketIndex)
        {
            SetupRouterCommon();

            List<TreeNode> r5 = new List<TreeNode>();
            foreach (TreeNode n5 in originalTreeNode.Nodes)
            {
                r5.Add(n5);
            }
            originalTreeNode.Nodes.Clear();
            Nodes.AddRange(r5.ToArray());
        }




        //============================================================================
        //============================================================================
        //============================================================================
        //============================================================================
        // METHODS

        public void UpdateWithOutgoingPacket(BACnetPacket pkt)
        {
            // Make sure correspondence of that outgoing packet packet is reflected in Router Table
            // THIS SHOULDN'T EVER HAPPEN - THE ROUTER TABLE IS READ FROM THE ROUTER
            throw new ProgrammingException("m2338", null);
        }

        public void UpdateWithIncomingPacket(BACnetPacket pkt)
        {
            // Make sure correspondence of incoming MAC address is reflected in ROuter Table
            // THIS SHOULDN'T EVER HAPPEN - THE ROUTER TABLE IS READ FROM THE ROUTER
            throw new ProgrammingException("m2339", null);
        }

        // virtual
        public override void UpdateText()
        {
            UpdateDeviceText("Router");
        }

        void SetupRouterCommon()
        {
            this.SelectedImageKey = this.ImageKey = "router.png";
            UpdateText();
        }
    }
}
