/*
 * Keeps a list of device object property references inside a wrapper datatype. All state lives in
 * that wrapper rather than in the base list's values. Decoding fills it until the constructed
 * closing tag. Setting, encoding, string output and application data all go through the wrapper.
 * MakeMeUnique replaces the first entry with a fixed reference so the list differs from before.
 * Equals compares the wrapped lists entry by entry in order.
 */
using BaseLibrary;
namespace BACnetLibrary
{
    public class BACnetPropertyListOfObjectPropertyReferences : BACnetPropertyTypeList
    {
        public override PROPERTY_ID? propertyID
        {
            get { return PROPERTY_ID.LIST_OF_OBJECT_PROPERTY_REFERENCES; }
        }

        /// <summary>
        /// The wrapper whose inner list holds the entries. SetProperty and SetValue replace this
        /// wrapper object as a whole rather than its contents.
        /// </summary>
        public BACnetListOfObjectPropertyReferences listOfObjectPropertyReferences = new BACnetListOfObjectPropertyReferences();

        public BACnetPropertyListOfObjectPropertyReferences()
        {
        }

        public BACnetPropertyListOfObjectPropertyReferences(BuildBuffer bbuf)
        {
            // Each pass decodes one device object property reference, and reaching the closing tag
            // ends the list.
            while (!bbuf.CheckConstructedContextClosingTag())
                listOfObjectPropertyReferences.listOfObjectPropertyReferences.Add(new BACnetDeviceObjectPropertyReference(bbuf));
        }

        public override void SetProperty(BACnetProperty property)
        {
            // Only another instance of this class is accepted; any other property throws.
            if (!(property is BACnetPropertyListOfObjectPropertyReferences))
                throw new ProgrammingException("m0338");
            listOfObjectPropertyReferences = (property as BACnetPropertyListOfObjectPropertyReferences).listOfObjectPropertyReferences;
        }

        public override string ToString()
        {
            return BaseLib.StringifyList(listOfObjectPropertyReferences.listOfObjectPropertyReferences);
        }

        public override void EncodeConstructedData(BuildBuffer bbuf)
        {
            listOfObjectPropertyReferences.EncodeConstructedData(bbuf);
        }

        public override BACnetDatatype GetBACnetApplicationData()
        {
            return listOfObjectPropertyReferences;
        }

        public override void SetValue(BACnetDatatype newValue)
        {
            BACnetListOfObjectPropertyReferences v = newValue as BACnetListOfObjectPropertyReferences;
            // A value that is not the wrapper type is reported through MessagePanic, and the
            // current list is kept unchanged.
            if (v == null)
                Reporters.Reports.MessagePanic("m1730 - unexpected parameter: " + newValue);
            else
                listOfObjectPropertyReferences = v;
        }

        /// <summary>
        /// An empty wrapper serves as the sample value for writes.
        /// </summary>
        public override BACnetDatatype GetDummyDatatypeForWrite()
        {
            return new BACnetListOfObjectPropertyReferences();
        }

        public override void MakeMeUnique()
        {
            {
                // Removes the first entry if there is one, then appends a reference to the
                // PRESENT_VALUE of ANALOG_OUTPUT 0 on DEVICE 1111. For example, [A, B] becomes [B,
                // new], while an empty list becomes [new].
                if (listOfObjectPropertyReferences.listOfObjectPropertyReferences.Count > 0)
                    listOfObjectPropertyReferences.listOfObjectPropertyReferences.RemoveAt(0);
            }

            listOfObjectPropertyReferences.listOfObjectPropertyReferences.Add(
                new BACnetDeviceObjectPropertyReference(
                    new BACnetDatatypeObjectIdentifier(BACnetEnums.OBJECT_TYPE.DEVICE, 1111),
                    new BACnetObjectPropertyReference(new BACnetDatatypeObjectIdentifier(BACnetEnums.OBJECT_TYPE.ANALOG_OUTPUT, 0), PROPERTY_ID.PRESENT_VALUE)));
        }

        /// <summary>
        /// Two instances are equal only if their lists have the same count and every entry equals
        /// the other list's entry at the same position, so order matters.
        /// </summary>
        public override bool Equals(object obj)
        {
            BACnetPropertyListOfObjectPropertyReferences other = obj as BACnetPropertyListOfObjectPropertyReferences;
            if (other == null)
                return false;
            if (other.listOfObjectPropertyReferences.listOfObjectPropertyReferences.Count != listOfObjectPropertyReferences.listOfObjectPropertyReferences.Count)
                return false;
            int j = 0;
            foreach (BACnetDeviceObjectPropertyReference odpr in listOfObjectPropertyReferences.listOfObjectPropertyReferences)
                if (!odpr.Equals(other.listOfObjectPropertyReferences.listOfObjectPropertyReferences[j++]))
                    return false;
            return true;
        }
    }
}
