/*
 * Tree node for a station that is both a device and a router: it inherits device behaviour and
 * holds a BACnetRouterDevice model. Each constructor converts an existing device or router node
 * and then runs SetupCommon, which sets the icon, carries over the filter lists and rebuilds the
 * "RouterDevice" label. One constructor also establishes a network branch for a single network
 * number.
 */
using BACnetLibrary;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace GUILibrary
{
    // A Router Device needs every feature of both the Device and the Router
    public class TreeNodeRouterDevice : TreeNodeDevice
    {
        public TreeNodeRouterDevice(TreeNodeDevice oldTreeNodeDevice): base(oldTreeNodeDevice)
        {
            // The base constructor moved the children and shared the old model; here that model is
            // replaced by a router-device built from it, so the old node's model must be a
            // BACnetDevice.
            bacnetNode = new BACnetRouterDevice((BACnetDevice)oldTreeNodeDevice.bacnetNode);
            SetupCommon( oldTreeNodeDevice);
        }

        /// <summary>
        /// The base constructor adds a route leaf from the new model, so this converted router does
        /// not need its own.
        /// </summary>
        public TreeNodeRouterDevice( TreeNodeRouter oldTreeNodeRouter) : base( new BACnetRouterDevice(oldTreeNodeRouter.bacnetNode), oldTreeNodeRouter.firstPacketIndex)
        {
            SetupCommon(oldTreeNodeRouter);

            List<TreeNode> r3 = new List<TreeNode>();
            foreach (TreeNode n3 in oldTreeNodeRouter.Nodes)
            {
                // Route leaves are left out, since the base already added one; all other children
                // move across.
                if (!(n3 is myTreeNode) || ((myTreeNode)n3).leafType != myTreeNode.TREENODE_LEAF_TYPE.Route)
                    r3.Add(n3);
            }

            // Copy the nodes
            oldTreeNodeRouter.Nodes.Clear();
            // The original collection is cleared before adding, because a TreeNode cannot sit in
            // two collections at once.
            Nodes.AddRange(r3.ToArray());
        }

        /// <summary>
        /// This variant moves no children from the router.
        /// </summary>
        public TreeNodeRouterDevice( TreeNodeRouter oldTreeNodeRouter, uint instanceNumber) : base(new BACnetRouterDevice(oldTreeNodeRouter.bacnetNode, instanceNumber), oldTreeNodeRouter.firstPacketIndex)
        {
            SetupCommon(oldTreeNodeRouter);
        }

        public TreeNodeRouterDevice( DeviceTreeView tv, TreeNodeDevice oldTreeNodeDevice, UInt16 singleNetworkNumber) : base( oldTreeNodeDevice)
        {
            // Same as the first constructor, but the router-device is built from the old node's
            // device model.
            bacnetNode = new BACnetRouterDevice(oldTreeNodeDevice.device);
            SetupCommon(oldTreeNodeDevice);

            // Make sure a TreeNodeNetwork is established - but just the one way is establsihed
            EstablishTreeNodeNetwork(tv, singleNetworkNumber);
        }

        void SetupCommon( TreeNodeBACnetNode oldNode)
        {
            this.SelectedImageKey = this.ImageKey = "routerDevice.png";
            // The lists are shared by reference with the old node, not copied.
            this.includeFilterList = oldNode.includeFilterList;
            this.excludeFilterList = oldNode.excludeFilterList;
            UpdateText();
        }

        //============================================================================
        //============================================================================
        //============================================================================
        //============================================================================
        // METHODS
        // VIRTUAL
        public override void UpdateText()
        {
            UpdateDeviceText("RouterDevice");
        }


    }
}
