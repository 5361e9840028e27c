/*
 * Promotes an existing BACnetNode to a node that is both a device and a router. Each constructor
 * first hands the old node to the base class. It then takes the old node's routing features if the
 * old node was already a router, or its device object if it was a device; otherwise it builds new
 * ones on the route's communication channel. The I-Am and exchange overloads then fold the message
 * that triggered the promotion into the new node's state.
 */
using System.Collections.Generic;

namespace BACnetLibrary
{
    public class BACnetRouterDevice : BACnetDevice
    {
        /// <summary>
        /// Every constructor assigns this, either by sharing the old router's instance or by
        /// building a new one for the channel.
        /// </summary>
        public override RoutingFeatures routingFeatures { get; set; }

        public BACnetRouterDevice(BACnetNode oldNode)
            : base(oldNode)
        {
            if (oldNode is BACnetRouter)
            {
                routingFeatures = oldNode.routingFeatures;
            }
            else if (oldNode is BACnetDevice)
            {
                bacnetDeviceObject = ((BACnetDevice)oldNode).bacnetDeviceObject;
                // A plain device has no routing features to carry over, so new ones are built on
                // the channel of bacnetRoute.
                routingFeatures = new RoutingFeatures(bacnetRoute.commChannel);
            }
            else
            {
                bacnetDeviceObject = new BO_DeviceObject(this);    // Temporary
                routingFeatures = new RoutingFeatures(bacnetRoute.commChannel);
            }
        }

        public BACnetRouterDevice(BACnetNode oldNode, APDUUnconfirmedServiceRequestIAm iam)
            : base(oldNode)
        {
            if (oldNode is BACnetRouter)
            {
                routingFeatures = oldNode.routingFeatures;
                // A router has no device object to carry over, so one is built from the object
                // identifier in the I-Am.
                bacnetDeviceObject = new BO_DeviceObject(this, iam.objectID);    // Temporary
            }
            else if (oldNode is BACnetDevice)
            {
                bacnetDeviceObject = ((BACnetDevice)oldNode).bacnetDeviceObject;
                routingFeatures = new RoutingFeatures(bacnetRoute.commChannel);
            }
            else
            {
                routingFeatures = new RoutingFeatures(bacnetRoute.commChannel);
                bacnetDeviceObject = new BO_DeviceObject(this, iam.objectID);    // Temporary
            }

            // Runs after every branch has set both routingFeatures and bacnetDeviceObject.
            EmbellishWithIAm(iam);
        }

        public BACnetRouterDevice(BACnetNode oldNode, ExchangeType exch)
            : base(oldNode)
        {
            // The BVLL tables are copied before the branch on exch, so the node keeps the old
            // node's tables even when exch updates neither of them.
            broadcastDistributionTable = oldNode.broadcastDistributionTable;
            foreignDeviceTable = oldNode.foreignDeviceTable;

            // Unlike the other constructors, this one tests the isRouter flag rather than the
            // runtime type.
            if (oldNode.isRouter)
            {
                routingFeatures = oldNode.routingFeatures;
            }
            else if (oldNode is BACnetDevice)
            {
                bacnetDeviceObject = ((BACnetDevice)oldNode).bacnetDeviceObject;
                // This branch takes its channel from bacnetRouteUncertain, while the other
                // branches use bacnetRoute.
                routingFeatures = new RoutingFeatures(bacnetRouteUncertain.commChannel);
            }
            else
            {
                routingFeatures = new RoutingFeatures(bacnetRoute.commChannel);
            }

            if (exch is ExchTypeNetworkMessageIAmRouter)
            {
                UpdateRoutableNetworkTables((ExchTypeNetworkMessageIAmRouter)exch);
            }
            else if (exch is RespTypeNetworkMessageInitRoutingTableAck)
            {
                routingFeatures.UpdateRoutingTableEntries(((RespTypeNetworkMessageInitRoutingTableAck)exch).routingTable);
            }
            else if (exch is ExchTypeNetworkNumberIs)
            {
                // Leaves the routing, BDT and FDT tables as they were set above.
                return;
            }
            else if (exch is RespTypeBVLLreadBroadcastDistributionTableAck)
            {
                UpdateBroadcastDistributionTable(((RespTypeBVLLreadBroadcastDistributionTableAck)exch).bvll.bdt);
            }
            else if (exch is RespTypeBVLLreadForeignDeviceTableAck)
            {
                UpdateForeignDeviceTable(((RespTypeBVLLreadForeignDeviceTableAck)exch).bvll.foreignDeviceTable);
            }
            else
            {
                // Any other exchange type is reported with its text appended, and construction
                // still completes.
                Reporters.Reports.MessagePanic("m2470 - " + exch);
            }
        }

        public BACnetRouterDevice(BACnetNode oldNode, uint instance)
            : base(oldNode, instance)
        {
            // This overload copies the old node's route itself before building routing features
            // from that route's channel.
            bacnetRoute = oldNode.bacnetRoute;
            if (oldNode is BACnetRouter)
            {
                routingFeatures = oldNode.routingFeatures;
            }
            else
            {
                routingFeatures = new RoutingFeatures(bacnetRoute.commChannel);
            }
        }

        #region RoutingTable routines

        public void UpdateRoutingTableEntries(List<RoutingTableEntry> routingTable)
        {
            routingFeatures.UpdateRoutingTableEntries(routingTable);
        }

        /// <summary>
        /// Already a router, so conversion only merges the given entries and returns the same
        /// instance.
        /// </summary>
        public override BACnetNode ConvertToRouter(List<RoutingTableEntry> routingTable)
        {
            UpdateRoutingTableEntries(routingTable);
            return this;    // Already a router
        }

        #endregion
    }
}
