/*
 * Tree nodes for a device's objects and for their properties. A TreeNodeObject pairs a branch with
 * a BACnetObject model made by BACnetObject.Factory, and finds or adds property children by
 * property ID. A TreeNodeProperty shows one property as a padded description followed by its
 * value. On update, it copies the new value into its property, rewrites its label if the label
 * changed, and rebuilds its sub-item children.
 */
using BACnetLibrary;
using BaseLibrary;
using Reporters;
using System;
using System.Collections.Generic;

namespace GUILibrary
{
    public class TreeNodeObject : myTreeNode
    {
        public BACnetObject referencedBACnetObject;

        /// <summary>
        /// Null when either the model or its identifier property is missing.
        /// </summary>
        public BACnetDatatypeObjectIdentifier objectID { get { return referencedBACnetObject?.propObjectID?.objectID; } }

        /// <summary>
        /// Requires a packet with a decoded APDU.
        /// </summary>
        public TreeNodeObject(BACnetDevice device, BACnetInPacket pkt) : this(device, pkt.messageAPDU.objectID)
        {
        }

        public TreeNodeObject(BACnetDevice device, BACnetDatatypeObjectIdentifier oID) : base(TREENODE_LEAF_TYPE.DiagnosticComment, oID.ToString())
        {
            this.device = device;
            referencedBACnetObject = BACnetObject.Factory( device, oID);
            SelectedImageKey = ImageKey = "object.png";
        }

        // VIRTUAL
        public override object Clone()
        {
            // Builds a fresh node with a new model from the factory; child nodes are not copied.
            return new TreeNodeObject(device, objectID);
        }

        public void AddTreeNodeProperty(TreeNodeProperty tnp)
        {
            Nodes.Add(tnp);
        }

        public TreeNodeProperty FindTreeNodeProperty(PROPERTY_ID prop)
        {
            foreach (System.Windows.Forms.TreeNode t in Nodes)
            {
                if (t is TreeNodeProperty)
                {
                    // Every property node's property must carry a property ID, since .Value is
                    // read unconditionally.
                    if (((TreeNodeProperty)t).associatedProperty.propertyID.Value.Equals(prop))
                        return (t as TreeNodeProperty);
                }
            }
            return null;
        }

        public TreeNodeProperty EstablishTreeNodeProperty(BACnetProperty prop, uint? pktIndex)
        {
            // A null or ID-less property is reported and null is returned, so callers must handle
            // null, as Update does.
            if (prop == null || !prop.propertyID.HasValue)
            {
                Reports.MessageTodo("m2225");
                return null;
            }
            else
            {
                TreeNodeProperty t = FindTreeNodeProperty(prop.propertyID.Value);
                if (t != null)
                    return t;
            }
            return AddTreeNodeProperty(prop, pktIndex);
        }

        private TreeNodeProperty AddTreeNodeProperty(BACnetProperty prop, uint? pktIndex)
        {
            // The object holds the property too, so that Refresh and Change Property find it
            TreeNodeProperty tnp = new TreeNodeProperty(referencedBACnetObject.EstablishPropertyWithUpdate(prop), pktIndex);
            Nodes.Add(tnp);
            return tnp;
        }

        //============================================================================
        //============================================================================
        //============================================================================
        //============================================================================
        // METHODS
        public override string ToString()
        {
            return objectID.ToString();
        }

        public void UpdateText(BACnetProperty property)
        {
            // The property is registered with the model first, so a newly arrived name or
            // description shows at once. For example, the label becomes "identifier / name".
            referencedBACnetObject.EstablishPropertyWithUpdate(property);

            Text = referencedBACnetObject.propObjectID.ToString();
            if (referencedBACnetObject.propObjectName != null)
                Text += " / " + referencedBACnetObject.propObjectName.ToString();
            if (referencedBACnetObject.propDescription != null)
                Text += " / " + referencedBACnetObject.propDescription.ToString();
        }

        // USED
        public void Update(BACnetProperty property, uint? pktIndex)
        {
            // On first sight, the node is created from this property and then updated with the
            // same value.
            TreeNodeProperty oldTreeProperty = EstablishTreeNodeProperty(property, pktIndex);
            if (oldTreeProperty == null)
            {
                Reports.MessagePanic("m2226 - " + property);
                return;
            }

            oldTreeProperty.UpdateTreeNodeProperty(property, pktIndex);
        }
    }

    // Used to display decodes of BACnetProperties
    // AND BACnetPropertyStates
    public class TreeNodeProperty : myTreeNode
    {
        public BACnetProperty associatedProperty;

        //============================================================================
        //============================================================================
        //============================================================================
        //============================================================================
        // CONSTRUCTORS
        static string UpdateText(BACnetProperty prop, uint? pktIndex)
        {
            // IDs below 512 get their standard description. Higher IDs are labelled as vendor
            // proprietary using the enum's ToString, so an undefined value of 600 shows as "Vendor
            // Proprietary: 600".
            PROPERTY_ID property = prop.propertyID.Value;
            string desc;
            if ((int)property < 512)
            {
                desc = BACnetLibrary.BACnetEnums.EnumToDescription(property);
            }
            else
            {
                desc = "Vendor Proprietary: " + property.ToString();
            }
            string line3 = prop.ToString();
            // The description is left-aligned in 30 columns, followed by two spaces and the value.
            // A packet index of 7 then appends " (#7)".
            string text = string.Format("{0,-30}  {1}", desc, line3);
            if (pktIndex != null)
                text += " (#" + pktIndex.Value.ToString() + ")";

            return text;
        }

        public TreeNodeProperty(BACnetProperty prop, uint? pktIndex) : base(TREENODE_LEAF_TYPE.DiagnosticComment, UpdateText(prop, pktIndex))
        {
            associatedProperty = prop;
            this.SelectedImageKey = this.ImageKey = "property.png";
        }

        // USED
        public void UpdateTreeNodeProperty(BACnetProperty bnProp, uint? pktIndex)
        {
            // The new value is copied into the existing property instance. For nodes made by
            // TreeNodeObject, that instance is the one the object model holds.
            associatedProperty.SetProperty(bnProp);

            // This line corrects what shows up in the expansion of the property
            string txt = UpdateText(associatedProperty, pktIndex);
            // Text is assigned only when the new label differs.
            if( !Text.Equals( txt))
                Text = txt;

            // Here is where we expand the tree in Decode
            if (bnProp.hasSubitems)
            {
                // Children are rebuilt only when the new value has sub-items; otherwise any
                // earlier sub-item children stay.
                Nodes.Clear();
                IEnumerable<string> l1 = associatedProperty.GetSubitems(false);
                foreach (string s in l1)
                {
                    AddMyTreeNodeTextUnique(s);
                }
            }
        }
    }
}
