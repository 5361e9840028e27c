/*
 * Represents a shed level that is one of three choices: a percent (choice 0, unsigned), a level
 * (choice 1, unsigned) or an amount (choice 2, real). The choice number comes from the high four
 * bits of a tag byte and is passed to the subclass constructor as its context number. Each
 * subclass encodes with that same number, so decoding and encoding agree. The base class keeps the
 * value in level and forwards MakeMeUnique, Equals and ToString to it.
 */
using System;
namespace BACnetLibrary
{
    using BaseLibrary;
    /// <summary>
    /// BACnetShedLevel [SubClass of BACnetShedLevelChoice]
    /// </summary>
    public abstract class BACnetShedLevelChoice : BACnetDatatype
    {
        protected BACnetDatatype level;

        protected BACnetShedLevelChoice()
        { }

        protected BACnetShedLevelChoice(BACnetDatatype level)
        {
            this.level = level;
        }
        // wsbbuf should be positioned after [Type]. Context (Regular or Opening) determined by the inner workings
        static BACnetShedLevelChoice FactoryInner(BuildBuffer bbuf, int choice)
        {
            BACnetShedLevelChoice retVal = null;
            // Example: choice 2 builds a BACnetShedLevelAmount, which reads a real with context 2.
            // Any choice above 2 throws m0845.
            switch (choice)
            {
                case 0:
                    retVal = new BACnetShedLevelPercent(bbuf, choice);
                    break;
                case 1:
                    retVal = new BACnetShedLevelLevel(bbuf, choice);
                    break;
                case 2:
                    retVal = new BACnetShedLevelAmount(bbuf, choice);
                    break;
                default:
                    throw new ProtocolException("m0845 - Unknown Shed Level Type");
            }
            return retVal;
        }
        /// <summary>
        /// wsbbuf positioned at Context Choice
        /// </summary>
        /// <param name="bbuf"></param>
        /// <returns></returns>
        public static BACnetShedLevelChoice FactoryChoice(BuildBuffer bbuf)
        {
            // Takes the choice from the high nibble of CheckByte and leaves the tag to the
            // subclass constructor, which decodes it with that context number.
            return FactoryInner(bbuf, bbuf.CheckByte >> 4);
        }

        public static BACnetShedLevelChoice Factory(BuildBuffer bbuf)
        {
            // The byte must be an opening tag: its low four bits are 0xE and its high four bits
            // give the choice, so 0x1E selects choice 1, a level.
            int tag = bbuf.GetByte();
            BACnetShedLevelChoice retVal = null;
            if ((tag & 0x0f) != 0xe)
                throw new ProtocolException("m0654 - Unexpected timestamp opening tag");

            retVal = FactoryInner(bbuf, tag >> 4);
            

            // After the value, the next byte must have 0xF in its low four bits, marking the
            // closing tag.
            tag = bbuf.GetByte();
            if ((tag & 0x0f) != 0xf)
                throw new ProtocolException("m0656 - Unexpected timestamp closing tag");
            return retVal;
        }

        public override void MakeMeUnique()
        {
            level.MakeMeUnique();
        }
        public override bool Equals(object obj)
        {
            // Equal only when both objects are the same subclass and their levels are equal, so a
            // percent and a level holding the same number differ.
            return obj != null && obj.GetType() == GetType() && ((BACnetShedLevelChoice)obj).level.Equals(level);
        }
        public override string ToString()
        {
            return level.ToString();
        }
    }
    public class BACnetShedLevelAmount : BACnetShedLevelChoice
    {
        public BACnetShedLevelAmount(BuildBuffer bbuf, int context)
        {
            level = new BACnetDatatypeReal(bbuf, context);
        }
        public override void EncodeConstructedData(BuildBuffer bbuf)
        {
            bbuf.EncodeContextTag(2, level.ToReal());
        }
        public BACnetShedLevelAmount(BACnetDatatype level) : base(level)
        { }
        /// <summary>
        /// The clone is built around the same level object, not a copy of it.
        /// </summary>
        public override BACnetDatatype Clone()
        {
            return new BACnetShedLevelAmount(level);
        }
    }
    public class BACnetShedLevelPercent : BACnetShedLevelChoice
    {
        public BACnetShedLevelPercent(BuildBuffer bbuf, int context)
        {
            level = new BACnetDatatypeUnsignedInt(bbuf, context);
        }
        public override void EncodeConstructedData(BuildBuffer bbuf)
        {
            bbuf.EncodeContextTag(0, level.ToUInt());
        }
        public BACnetShedLevelPercent(BACnetDatatype level) : base(level)
        { }
        public override BACnetDatatype Clone()
        {
            return new BACnetShedLevelPercent(level);
        }
    }
    public class BACnetShedLevelLevel : BACnetShedLevelChoice
    {
        public BACnetShedLevelLevel(BuildBuffer bbuf, int context)
        {
            level = new BACnetDatatypeUnsignedInt(bbuf, context);
        }
        public override void EncodeConstructedData(BuildBuffer bbuf)
        {
            bbuf.EncodeContextTag(1, level.ToUInt());
        }
        public BACnetShedLevelLevel(BACnetDatatype level) : base(level)
        { }
        public override BACnetDatatype Clone()
        {
            return new BACnetShedLevelLevel(level);
        }
    }
}
