/*
 * Defines a weekday bit string whose default has all seven days set, and a lighting operation
 * enumeration decoded from a context tag.
 */
using Reporters;
using BaseLibrary;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BACnetLibrary
{
	public class BACnetDaysOfWeek : BACnetDatatypeBitString
	{
		public BACnetDaysOfWeek() : base(new bool[] { true, true, true, true, true, true, true })
		{
		}
		public BACnetDaysOfWeek(BuildBuffer bbuf) : base(bbuf)
		{
		}
	}

	public class BACnetLightingOperation : BACnetDatatypeEnumerated
	{
		/// <summary>
		/// Values are numbered from zero in declaration order, so none is 0 and stop is 10.
		/// </summary>
		public enum BACnetLightingOperationEnum
		{
			none,
			fade_to,
			ramp_to,
			step_up,
			step_down,
			step_on,
			step_off,
			warn,
			warn_off,
			warn_relinquish,
			stop
		}

		/// <summary>
		/// Decoding is done entirely by the enumerated base with the given context number.
		/// </summary>
		public BACnetLightingOperation(BuildBuffer bbuf, uint context) : base(bbuf, context)
		{
		}

	}
}

namespace BACnetLibrary
{
    /// <summary>
    /// Stores a bit string as a list of booleans, first bit first. In every decoder the first
    /// content byte gives the number of unused bits in the last byte, and data bits are read from
    /// the most significant bit of each byte.
    /// </summary>
    public class BACnetDatatypeBitString : BACnetPrimitiveDatatype
    {
        public List<bool> values;
        public BACnetDatatypeBitString()
        {
            values = new List<bool>();
        }
        /// <summary>
        /// Keeps the caller's list object, so later changes through either reference are shared.
        /// </summary>
        public BACnetDatatypeBitString(List<bool> values)
        {
            this.values = values;
        }
        public BACnetDatatypeBitString(bool[] limits)
        {
            values = limits.ToList();
        }
        public BACnetDatatypeBitString(int size)
        {
            // Creates size bits, all false.
            values = new bool[size].ToList();
        }
        /// <summary>
        /// For a tag already read. length counts content bytes including the unused-count byte;
        /// e.g. length 3 with count 4 gives (3-1)*8-4 = 12 bits.
        /// </summary>
        public BACnetDatatypeBitString(BuildBuffer bbuf, int length, int length2)
        {
            int remaining = bbuf.GetByte();
            int remainingBits = (length - 1) * 8 - remaining;
            // Rejects a count above 7 or one giving a negative bit total, e.g. length 1 with count
            // 1 gives -1.
            if (remaining > 7 || remainingBits < 0)
                throw new ProtocolException("m1778 - Bitstring unused bit count out of range", bbuf, ProtocolException.ExceptionType.TN_UNEXPECTED);
            values = (new bool[remainingBits]).ToList();

            for (int bytecount = 0; bytecount < length - 1; bytecount++)
            {
                byte bit = bbuf.GetByte();
                byte mask = 0x80;
                for (int bitCounter = 0; bitCounter < 8; bitCounter++)
                {
                    if ((mask & bit) != 0)
                    {
                        values[bytecount * 8 + bitCounter] = true;
                    }
                    // Returns at the last used bit, so the unused low bits of the final byte never
                    // become values.
                    if (--remainingBits == 0)
                        return;
                    mask >>= 1;
                }
            }
            // Reached only when there were no bits to read (length 1), because otherwise the loop
            // returns on the last bit.
            Reports.MessageTodoBecauseSomeoneInTheFieldGotHere("m1778");
        }
        /// <summary>
        /// Decodes an application-tagged bit string: upper nibble 8, low nibble the length, or 5
        /// for a length in the next byte. Example: 0x83 is length 3.
        /// </summary>
        public BACnetDatatypeBitString(BuildBuffer bbuf)
        {
            byte tag = bbuf.GetByte();
            if (!(tag >> 4 == 0x08))
                throw new ProtocolException("m1691 - Not a Bitstring", bbuf, ProtocolException.ExceptionType.TN_UNEXPECTED);

            if ((tag & 0xF) == 0x5)
            {
                tag = bbuf.GetByte();
            }
            else tag &= 0xf;
            // A length of 0 leaves no room for the unused-count byte.
            if (tag == 0)
                throw new ProtocolException("m1692", bbuf, ProtocolException.ExceptionType.TN_UNEXPECTED);

            int remaining = bbuf.GetByte();
            int remainingBits = (tag - 1) * 8 - remaining;
            if (remaining > 7 || remainingBits < 0)
                throw new ProtocolException("m1692 - Bitstring unused bit count out of range", bbuf, ProtocolException.ExceptionType.TN_UNEXPECTED);
            values = (new bool[remainingBits]).ToList();

            for (int bytecount = 0; bytecount < tag - 1; bytecount++)
            {
                byte bit = bbuf.GetByte();
                byte mask = 0x80;
                for (int bitCounter = 0; bitCounter < 8; bitCounter++)
                {
                    if ((mask & bit) != 0)
                    {
                        values[bytecount * 8 + bitCounter] = true;
                    }
                    if (--remainingBits == 0)
                        return;
                    mask >>= 1;
                }
            }
            Reports.MessageTodoBecauseSomeoneInTheFieldGotHere("m1693 - " + this.ToString());
        }
        /// <summary>
        /// Decodes a context-tagged bit string. The upper nibble is the context number, bit 0x8 the
        /// context class and the low three bits the length, with 5 meaning a following length byte.
        /// Example: 0x1A is context 1, length 2.
        /// </summary>
        public BACnetDatatypeBitString(BuildBuffer bbuf, int contextNo)
        {
            byte tag = bbuf.GetByte();
            int tagcontext = ((byte)(tag & 0xf0)) >> 4;
            if (tagcontext != contextNo)
                throw new ProtocolException($"tpde01242 - Incorrect Context {tagcontext}, expecting {contextNo}", ProtocolException.ExceptionType.TN_UNEXPECTED);

            if (!((tag & 0x8)==0x8))
                throw new ProtocolException("m0732 - Not a Bitstring", bbuf, ProtocolException.ExceptionType.TN_UNEXPECTED);

            if ((tag & 0x07) == 0x5)
            {
                tag = bbuf.GetByte();
            }
            else tag &= 0x7;
            if (tag == 0)
                throw new ProtocolException("m0733", bbuf, ProtocolException.ExceptionType.TN_UNEXPECTED);

            DecodeBbuf(this, bbuf, tag);
        }

        public override BACnetDatatype Clone()
        {
            BACnetDatatypeBitString temp = new BACnetDatatypeBitString();
            temp.values = new List<bool>(values);
            return temp;
        }

        /// <summary>
        /// Appends bits one at a time and stops at the last used bit. Example: length 2, count 3
        /// gives 5 bits, and data 0xA8 yields T,-,T,-,T. Length 1 yields an empty list.
        /// </summary>
        private static void DecodeBbuf(BACnetDatatypeBitString newBS, BuildBuffer bbuf, int length)
        {
            int remaining = bbuf.GetByte();
            int remainingBits = (length - 1) * 8 - remaining;
            newBS.values = new List<bool>();

            for (int bytecount = 0; bytecount < length - 1; bytecount++)
            {
                byte bit = bbuf.GetByte();
                byte mask = 0x80;
                for (int bitCounter = 0; bitCounter < 8; bitCounter++)
                {
                    if ((mask & bit) != 0)
                    {
                        newBS.values.Add(true);
                    }
                    else
                    {
                        newBS.values.Add(false);
                    }
                    if (--remainingBits == 0)
                        return;
                    mask >>= 1;
                }
            }
        }


        /// <summary>
        /// For callers that have already consumed the tag; length includes the unused-count byte.
        /// </summary>
        public static BACnetDatatypeBitString DecodePayload(BuildBuffer bbuf, int length)
        {
            BACnetDatatypeBitString newBS = new BACnetDatatypeBitString();
            DecodeBbuf(newBS, bbuf, length);
            return newBS;
        }

        /// <summary>
        /// Shows each bit as T or -, comma separated, e.g. T,-,T; an empty list gives an empty
        /// string.
        /// </summary>
        public override string ToString()
        {
            if (formatForEPICS)
                return EPICSstring();

            string temp = "";
            foreach (bool i in values)
            {
                if (i)
                    temp += "T,";
                else temp += "-,";
            }
            return temp.TrimEnd(',');
        }

        /// <summary>
        /// Prints one ? per bit inside parentheses, e.g. (?,?,?) for three bits, without the bit
        /// values.
        /// </summary>
        public override string EPICSstring()
        {
            string temp = "(";
            foreach (bool i in values)
            {
                temp += "?,";
            }
            temp = temp.TrimEnd(',');
            temp += ")";
            return temp;
        }

        public override void Increment(int val)
        {
        }

        /// <summary>
        /// Counts set bits, e.g. T,-,T gives 2.
        /// </summary>
        public int TrueCount()
        {
            int temp = 0;
            foreach (bool i in values)
            {
                if (i)
                    temp++;
            }
            return temp;
        }

        /// <summary>
        /// Passes the bit count first, then each bit in list order, then finishes the bit string in
        /// the buffer.
        /// </summary>
        public override void EncodeConstructedData(BuildBuffer bbuf)
        {
            bbuf.EncodeApplicationTagBitStringStart(values.Count);
            foreach (bool i in values)
            {
                bbuf.EncodeApplicationTagBitStringNext(i);
            }
            bbuf.EncodeApplicationTagBitStringFinish();
        }

        public override void EncodeContextTag(BuildBuffer bbuf, int contextNo)
        {
            Reports.MessageTodoBecauseSomeoneInTheFieldGotHere("m0735");
        }
        public override bool Equals(object obj)
        {
            // Comparing with anything that is not a bit string, null included, throws instead of
            // returning false. Otherwise equality needs the same length and the same bits in
            // order.
            BACnetDatatypeBitString temp = obj as BACnetDatatypeBitString;
            if (temp == null)
                throw new ProgrammingException("m0890");

            if (values.Count != temp.values.Count)
                return false;

            int count = 0;
            foreach (bool v in values)
            {
                if (v != temp.values[count++])
                    return false;
            }
            return true;
        }
        public override bool ToBool(int index)
        {
            // A bad index throws ArgumentOutOfRangeException from the list indexer.
            return values[index];
        }
        public override void MakeMeUnique()
        {
            // Inverts every bit, so a non-empty string differs from the original at every
            // position; an empty one stays empty.
            List<bool> temp = new List<bool>(values);
            values = new List<bool>();
            foreach (bool b in temp)
            {
                values.Add(!b);
            }
        }
    }
}
