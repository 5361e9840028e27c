/*
 * Reads and writes an action command as context-tagged items numbered 0 through 8, and reads a
 * list of such commands. The constructor taking a BuildBuffer consumes the tags in ascending
 * order, and EncodeConstructedData writes them back in the same order, so the two must be changed
 * together. Items 0, 3, 5 and 6 are optional: the decoder probes for them with CheckContext, and
 * the encoder skips them when the field is null. BACnetDatatypeActionList calls the command
 * decoder repeatedly on one shared buffer, between an opening and a closing context tag 0.
 */
using Reporters;

using BaseLibrary;

namespace BACnetLibrary
{
    public class BACnetDatatypeActionCommand : BACnetDatatype
    {
        public BACnetDatatypeObjectIdentifier deviceIdentifier;
        public BACnetDatatypeObjectIdentifier objectIdentifier;
        public PROPERTY_ID actionPropertyId;
        /// <summary>
        /// Null when context tag 3 is absent; priority and postDelay follow the same rule for tags
        /// 5 and 6.
        /// </summary>
        public uint? propertyArrayIndex;
        public BACnetPrimitiveDatatype propertyValue;
        public uint? priority;
        public uint? postDelay;
        public bool quitOnFailure;
        public bool writeSuccessful;

        public BACnetDatatypeActionCommand()
        {
        }
        public BACnetDatatypeActionCommand(BuildBuffer bbuf)
        {
            if (bbuf.CheckContext(0))
            {
                deviceIdentifier = new BACnetDatatypeObjectIdentifier(bbuf, 0);
            }
            objectIdentifier = new BACnetDatatypeObjectIdentifier(bbuf, 1);
            actionPropertyId = (PROPERTY_ID)bbuf.DecodeContextTagUInt(2);

            if (bbuf.CheckContext(3))
            {
                propertyArrayIndex = bbuf.DecodeContextTagUInt(3);
            }
            // The value has no fixed type, so it is framed by opening and closing tag 4, and the
            // factory picks its type from the tag it finds inside.
            bbuf.AssertConstructedContextOpeningTag(4);
            propertyValue = BACnetPrimitiveDatatype.Factory(bbuf);
            bbuf.AssertConstructedContextClosingTag(4);        
            if (bbuf.CheckContext(5))
            {
                priority = bbuf.DecodeContextTagUInt(5);
            }
            if (bbuf.CheckContext(6))
            {
                postDelay = bbuf.DecodeContextTagUInt(6);
            }
            quitOnFailure = bbuf.DecodeContextTagBool(7);
            writeSuccessful = bbuf.DecodeContextTagBool(8);
        }

        public override void EncodeConstructedData(BuildBuffer bbuf)
        {
            // A null device identifier is left out entirely, matching the optional tag 0 in the
            // decoder.
            deviceIdentifier?.EncodeContextTag(bbuf, 0);
            objectIdentifier.EncodeContextTag(bbuf, 1);
            bbuf.EncodeContextTag(2, (uint)actionPropertyId);

            if (propertyArrayIndex.HasValue) bbuf.EncodeContextTag(3, propertyArrayIndex.Value);
            bbuf.EncodeContextOpeningTag(4);
            propertyValue.EncodeConstructedData(bbuf);
            bbuf.EncodeContextClosingTag(4);
            if (priority.HasValue) bbuf.EncodeContextTag(5, priority.Value);
            if (postDelay.HasValue) bbuf.EncodeContextTag(6, postDelay.Value);
            bbuf.EncodeContextTag(7, quitOnFailure);
            bbuf.EncodeContextTag(8, writeSuccessful);
        }


        public override string ToString()
        {
            return string.Format("{0} {1} {2} {3} {4} {5} {6} {7} {8}", deviceIdentifier, objectIdentifier, actionPropertyId, propertyArrayIndex, propertyValue, priority, postDelay, quitOnFailure, writeSuccessful);
        }
    }

    public class BACnetDatatypeActionList : BACnetDatatypeList
    {
        public BACnetDatatypeActionList(BuildBuffer bbuf)
        {
            bbuf.AssertConstructedContextOpeningTag(0);
            // Stops at closing tag 0 without consuming it; an opening tag followed straight by the
            // closing tag yields an empty list.
            while (!bbuf.CheckConstructedContextClosingTag(0))
            {
                values.Add(new BACnetDatatypeActionCommand(bbuf));
            }
            bbuf.AssertConstructedContextClosingTag(0);
        }
    }
}
