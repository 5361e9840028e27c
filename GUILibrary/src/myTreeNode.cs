/*
 * The base of every node of the device tree. A node may stand for a BACnet node (bacnetNode) or be
 * a leaf with a role (leafType): the route, the first packet index, a diagnostic list or comment.
 * The Establish/Find helpers keep leaves unique; the lookups walk the channels, networks, routers
 * and devices below a node (never into objects and properties).
 */
using System.Collections.Generic;
using System.Windows.Forms;

using BACnetLibrary;
using BaseLibrary;

namespace GUILibrary
{
    /// <summary>
    /// Base class of the device tree's nodes. Subclasses add the BACnet roles, and the lookups
    /// below test for those types.
    /// </summary>
    public class myTreeNode : TreeNode
    {
        /// <summary>
        /// Role of a plain node. Leaves are found by this value and not by their text.
        /// </summary>
        public enum TREENODE_LEAF_TYPE
        {
            NoComment,
            Route,
            DiagnosticList,
            DiagnosticComment,
            SS_BACNET,
        }

        /// <summary>
        /// Nodes made with the parameterless constructor keep NoComment.
        /// </summary>
        public TREENODE_LEAF_TYPE leafType = TREENODE_LEAF_TYPE.NoComment;

        public BACnetNode bacnetNode;

        /// <summary>
        /// Null when bacnetNode is not a BACnetDevice. Setting it replaces bacnetNode.
        /// </summary>
        public BACnetDevice device
        {
            get { return bacnetNode as BACnetDevice; }
            set { bacnetNode = value; }
        }

        public myTreeNode()
        {
        }

        public myTreeNode(TREENODE_LEAF_TYPE leafType, string text)
        {
            this.leafType = leafType;
            Text = text;
        }

        /// <summary>
        /// Empty string for a root node.
        /// </summary>
        public virtual string ShowParent
        {
            get { return (Parent == null) ? "" : Parent.Text; }
        }

        /// <summary>
        /// Does nothing here. Subclasses may override it to refresh their text.
        /// </summary>
        public virtual void Update()
        {
        }

        //============================================================================
        // LEAVES
        public myTreeNode FindmyTreeNodeLeaf(TREENODE_LEAF_TYPE leafType)
        {
            // Looks only at direct children and returns the first with that role.
            foreach (TreeNode tn in Nodes)
                if (tn is myTreeNode && ((myTreeNode)tn).leafType == leafType)
                    return tn as myTreeNode;
            return null;
        }

        // One leaf of each type: its text is replaced when it is there already
        public myTreeNode EstablishMyTreeNodeLeaf(TREENODE_LEAF_TYPE leafType, string text, bool expand, string imageKey)
        {
            // There is at most one leaf of each role under a node. A second call only changes the
            // text if it differs.
            myTreeNode leaf = FindmyTreeNodeLeaf(leafType);
            if (leaf == null)
            {
                leaf = new myTreeNode(leafType, text);
                Nodes.Add(leaf);
            }
            else if (leaf.Text != text)
                leaf.Text = text;

            // The image is set on every call. Both keys get the same image so selecting the leaf
            // keeps its icon.
            leaf.ImageKey = leaf.SelectedImageKey = imageKey;
            // Expands this node and all its ancestors, not the leaf itself, so the new leaf is
            // visible.
            if (expand) ExpandToTurtles();
            return leaf;
        }

        /// <summary>
        /// Exact text match among direct children, whatever their role.
        /// </summary>
        public myTreeNode FindmyTreeNode(string text)
        {
            foreach (TreeNode tn in Nodes)
                if (tn is myTreeNode && tn.Text == text)
                    return tn as myTreeNode;
            return null;
        }

        public myTreeNode EstablishMyTreeNodeText(string text)
        {
            myTreeNode mtn = FindmyTreeNode(text);
            if (mtn == null)
            {
                // New text nodes get the DiagnosticComment role.
                mtn = new myTreeNode(TREENODE_LEAF_TYPE.DiagnosticComment, text);
                Nodes.Add(mtn);
            }
            return mtn;
        }

        public void AddMyTreeNodeTextUnique(string text)
        {
            EstablishMyTreeNodeText(text);
        }

        // Warnings go to a diagnostics list under the node
        public void DecorateWarningText(string text, bool justWarning)
        {
            // The list is created on first use. The same warning text is added only once, and the
            // node's tooltip shows the latest warning.
            myTreeNode list = EstablishMyTreeNodeLeaf(TREENODE_LEAF_TYPE.DiagnosticList, "Diagnostics", false, "unknownNodeType.png");
            list.AddMyTreeNodeTextUnique(text);
            ToolTipText = text;
        }

        public void DecorateMetacomments(MetaComment metaComments)
        {
            // Null means there is nothing to add.
            if (metaComments == null) return;
            foreach (MetaCommentEntry mce in metaComments.commentList)
                DecorateWarningText(mce.text, mce.justWarning);
        }

        //============================================================================
        // SHAPE
        public void ExpandToTurtles()
        {
            // Walks up to the root, expanding each node on the way.
            for (TreeNode tn = this; tn != null; tn = tn.Parent)
                tn.Expand();
        }

        // True when tn is this node's parent, grandparent...
        public bool isAncestor(TreeNode tn)
        {
            // Starts at the parent, so a node is never its own ancestor.
            for (TreeNode p = Parent; p != null; p = p.Parent)
                if (p == tn) return true;
            return false;
        }

        //============================================================================
        // LOOKUPS (channels, networks, routers, devices - not into objects)
        public IEnumerable<TreeNodeBACnetNode> AllTreeNodeBACnetNodes(bool? active)
        {
            // Depth-first: each node is yielded before its descendants. Objects, properties and
            // non-myTreeNode children are skipped together with everything below them.
            foreach (TreeNode tn in Nodes)
            {
                if (!(tn is myTreeNode) || tn is TreeNodeObject || tn is TreeNodeProperty) continue;

                TreeNodeBACnetNode tnbn = tn as TreeNodeBACnetNode;
                // active null yields every node. true yields nodes whose deactivated2 is false,
                // and false yields those where it is true. Filtered nodes are still descended
                // into.
                if (tnbn != null && (active == null || active.Value != tnbn.deactivated2))
                    yield return tnbn;

                foreach (TreeNodeBACnetNode inner in ((myTreeNode)tn).AllTreeNodeBACnetNodes(active))
                    yield return inner;
            }
        }

        /// <summary>
        /// Searches active and deactivated nodes. The first match in depth-first order wins.
        /// </summary>
        public TreeNodeDevice FindTreeNodeDevice(int deviceInstance)
        {
            foreach (TreeNodeBACnetNode tnbn in AllTreeNodeBACnetNodes(null))
            {
                TreeNodeDevice tnd = tnbn as TreeNodeDevice;
                if (tnd != null && tnd.device != null && tnd.device.bacnetDeviceObject != null &&
                    tnd.device.bacnetDeviceObject.propObjectID.objectID.objectInstance == deviceInstance)
                    return tnd;
            }
            return null;
        }

        public TreeNodeBACnetNode FindTreeNodeBACnetNode(BACnetRouteDirect route)
        {
            // Only active nodes match, so a deactivated node with the same route is ignored.
            foreach (TreeNodeBACnetNode tnbn in AllTreeNodeBACnetNodes(true))
                if (tnbn.bacnetNode != null && tnbn.bacnetNode.bacnetRoute != null && tnbn.bacnetNode.bacnetRoute.Equals(route))
                    return tnbn;
            return null;
        }

        public TreeNodeBACnetNode EstablishTreeNodeBACnetNode(BACnetManager manager, BACnetRouteDirect route, uint? packetIndex)
        {
            // An existing node anywhere below this one is reused. A new node is added as a direct
            // child.
            TreeNodeBACnetNode tnbn = FindTreeNodeBACnetNode(route);
            if (tnbn != null) return tnbn;

            tnbn = new TreeNodeBACnetNode(manager, route, packetIndex);
            Nodes.Add(tnbn);
            return tnbn;
        }

        /// <summary>
        /// Same lookup as EstablishTreeNodeBACnetNode. A new node is built as a TreeNodeRouter with
        /// its network.
        /// </summary>
        public TreeNodeBACnetNode EstablishTreeNodeRouter(DeviceTreeView tv, BACnetManager manager, BACnetRouteDirect route, ushort networkNumber, uint? packetIndex)
        {
            TreeNodeBACnetNode tnbn = FindTreeNodeBACnetNode(route);
            if (tnbn == null)
            {
                tnbn = new TreeNodeRouter(tv, manager, route, networkNumber, packetIndex);
                Nodes.Add(tnbn);
                return tnbn;
            }

            // An existing node is replaced by what UpgradeToRouterIfNecessary returns. The network
            // is then established on that node.
            tnbn = TreeNodeBACnetNode.UpgradeToRouterIfNecessary(tnbn);
            tnbn.EstablishTreeNodeNetwork(tv, networkNumber);
            return tnbn;
        }

        // Every network with this number below this node, the deepest first
        public bool CreateSortedDescendingNetworkList(ushort networkNumber, ref int level, List<TreeNodeNetwork> sortedNetworks)
        {
            // level goes up on entry and down on exit, so it is back at the caller's value on
            // return.
            bool found = false;
            level++;
            foreach (TreeNode tn in Nodes)
            {
                if (!(tn is myTreeNode) || tn is TreeNodeObject || tn is TreeNodeProperty) continue;

                TreeNodeNetwork tnn = tn as TreeNodeNetwork;
                if (tnn != null && tnn.networkNumber == networkNumber)
                {
                    sortedNetworks.Add(tnn);
                    found = true;
                }
                // found becomes true if this node or any descendant holds the number.
                if (((myTreeNode)tn).CreateSortedDescendingNetworkList(networkNumber, ref level, sortedNetworks))
                    found = true;
            }
            level--;
            // Sorted by TreeNode.Level, deepest first, at every depth, so the outermost call
            // orders the whole list. For example, matches at levels 1 and 3 come back as [3, 1].
            // List.Sort does not keep the order of equal levels.
            sortedNetworks.Sort((a, b) => b.Level.CompareTo(a.Level));
            return found;
        }
    }
}
