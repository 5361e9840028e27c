/*
 * Holds the active COV subscriptions property as a list of subscription structures. The structures
 * are decoded from a build buffer until the closing tag of the constructed value. SetProperty
 * takes over the list of another instance of this class, and ToString only describes the empty
 * case.
 */
using Reporters;
namespace BACnetLibrary
{
    public class BACnetPropertyActiveCOVsubscriptions : BACnetPropertyTypeList, IBACnetProperty
    {
        public override PROPERTY_ID? propertyID
        {
            get { return PROPERTY_ID.ACTIVE_COV_SUBSCRIPTIONS; }
        }

        public BACnetPropertyActiveCOVsubscriptions()
        {
        }

        public BACnetPropertyActiveCOVsubscriptions(BuildBuffer bbuf)
            : this()
        {
            // Each pass decodes one subscription structure. Reaching the closing tag ends the
            // list, so an empty construct adds nothing.
            while (!bbuf.CheckConstructedContextClosingTag())
            {
                BACnetDatastructureCOVsubscription cs = new BACnetDatastructureCOVsubscription(bbuf);
                values.Add(cs);
            }
        }

        public override void SetProperty(BACnetProperty prop)
        {
            BACnetPropertyActiveCOVsubscriptions t = prop as BACnetPropertyActiveCOVsubscriptions;
            // A property of another class is reported through MessagePanic with that property's
            // text.
            if (t == null)
                Reports.MessagePanic("m2320", prop.ToString());
            // get a reference to our type
            values = t.values;
        }

        public override string ToString()
        {
            // An empty list reads as "None", and any non-empty list gives an empty string.
            if (values.Count == 0)
                return "None";
            return "";
        }
    }
}
