/*
 * Holds a list of property states, read from and written to a list inside context tag 0. When
 * decoding, Factory in BACnetFaultParameter handles the outer tag around it.
 */
using BaseLibrary;
using Reporters;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BACnetLibrary
{
    public class BACnetFaultParameterStateList : BACnetFaultParameter
    {
        private List<BACnetPropertyStates> values = new List<BACnetPropertyStates>();

        public BACnetFaultParameterStateList()
        {
        }


        public BACnetFaultParameterStateList(BuildBuffer bbuf)
        {
            bbuf.AssertConstructedContextOpeningTag(0);

            while (true)
            {
                if (bbuf.CheckConstructedContextClosingTag(0))
                    break;

                values.Add(new BACnetPropertyStates(bbuf));
            }
            bbuf.AssertConstructedContextClosingTag(0);
        }

        public override string ToString()
        {
            string res = "";
            foreach (var item in values)
                res += item.ToString() + ", ";

            // The trailing ", " is trimmed, so an empty list gives "".
            return res.Trim(' ', ',');
        }

        public override void EncodeConstructedData(BuildBuffer bbuf)
        {
            // Writes only the inner tag 0 list. The outer context tag that Factory reads is not
            // written here.
            bbuf.EncodeContextOpeningTag(0);
            foreach (BACnetPropertyStates item in values)
            {
                item.EncodeConstructedData(bbuf);
            }
            bbuf.EncodeContextClosingTag(0);
        }

        public override BACnetDatatype Clone()
        {
            // ToList gives the clone its own list, but the state objects inside it are shared with
            // this instance.
            BACnetFaultParameterStateList res = new BACnetFaultParameterStateList()
            {
                values = values.ToList()
            };
            return res;
        }
    }

}
