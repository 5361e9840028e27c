using System;
using System.Collections.Generic;
using BaseLibrary;
using Reporters;

namespace BACnetLibrary
{
    /// <summary>
    /// List of anything eg:   BACnetDatatypeDate, BACnetDeviceObjectReference
    /// This makes concatenated values able to be encoded/decoded
    /// </summary>
    public class BACnetPropertyTypeList : BACnetProperty
    {
        public List<BACnetDatatype> values = new List<BACnetDatatype>();

        public BACnetPropertyTypeList()
        {
        }

        public BACnetPropertyTypeList(BACnetObject parentBACnetObject) : base(parentBACnetObject)
        {
        }

        public BACnetPropertyTypeList(PROPERTY_ID pid) : base(pid)
        {
        }

        public BACnetPropertyTypeList(PROPERTY_ID pid, List<BACnetDatatype> newlist) : base(pid)
        {
            values = newlist;
        }

        /// <summary>
        /// List type properties do not have a context tag
        /// </summary>
        /// <param name="bbuf"></param>
        public BACnetPropertyTypeList(BuildBuffer bbuf) 
        {
            while (!bbuf.CheckConstructedContextClosingTag())
            {
                values.Add(DecodeOneListItem(bbuf));
            }
        }

        public override void Encode(BuildBuffer bbuf)
        {
            EncodeConstructedData(bbuf);
        }

        /// <summary>
        /// Default method.   Can be overriden
        /// </summary>
        /// <param name="bbuf"></param>
        /// <returns></returns>
        public virtual BACnetDatatype DecodeOneListItem(BuildBuffer bbuf)
        {
            return bbuf.DecodeApplicationDatatype();
        }

        //Override the default.
        public override void EncodeConstructedData( BuildBuffer bbuf)
        {
            foreach (var o in values)
                o.EncodeConstructedData(bbuf);
        }

        /// <param name="prop">property must also inherit from BAcnetPropertyTypeList</param>
        public override void SetProperty(BACnetProperty prop)
        {
            if ( !(prop is BACnetPropertyTypeList))
                throw new ProgrammingException("m0895", null);

            values = ( ( BACnetPropertyTypeList ) prop ).values;
        }

        public override BACnetDatatype GetBACnetApplicationData()
        {
            var result = new BACnetDatatypeList();
            result.values = this.values;
            return result;
        }

        public override void SetValue(BACnetDatatype newData)
        {
            if( newData is BACnetDatatypeList)
            {
                this.values = ( newData as BACnetDatatypeList ).values;
            }
            else
                values.Add( newData );
        }

        /// <summary>
        /// To allow trending (note this is just text version)
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return values.StringifyList();
        }

        public override void MakeMeUnique()
        {
            foreach (var v in values)
            {
                v.MakeMeUnique();
            }
        }

        /// <summary>
        /// When doing a WriteProperty we want to send a list with a datatype (BACnetDatatype)
        /// to use as an example Datatype even if it is empty
        /// We don't really want this to return null because that is confusing. 
        /// </summary>
        /// <returns></returns>
        public virtual BACnetDatatype MakeUniqueItem()
        {
            throw new ExceptionNeedsAnOverrideMethod("m1906", System.Reflection.MethodInfo.GetCurrentMethod(), this);
        }

        public override bool Equals(object obj)
        {
            BACnetPropertyTypeList btypelist = obj as BACnetPropertyTypeList;
            if (btypelist == null) return false;
            if (!(this.values.Count == btypelist.values.Count)) return false;
            int i = 0;
            foreach (var value in this.values)
            {
                if (!value.Equals(btypelist.values[i++])) return false;
            }
            return true;
        }

        public override bool hasSubitems { get { return true; } }

        /// <param name="epicsFormatted"></param>
        public override IEnumerable<string> GetSubitems(bool epicsFormatted=false)
        {
            foreach(BACnetDatatype value in values )
            {
                string subItem;
                if (value == null ) subItem = "-";  //special case so we don't confuse ourselves with a null item
                else subItem = value.ToString();
                yield return subItem; 
            }
        }

        /// <returns>
        /// Only the first item in the list is checked to see if it is anonimous..
        /// Doesn't make much sense though to mix and match datatypes in lists
        /// </returns>
        public override bool ConfirmValidDatatype()
        {
            if ( this.values.Count == 0 )
            {
                return true; //an empty list should be acceptable
            }

            var type = this.values[0].GetType();
            var specType = BACnetObject.ObjectPropertyElementDatatype(parentBACnetObject.propObjectID.objectID.objectType, propertyID.Value);
            if (specType == null)
            {
                Reports.MessageTodo("m2432 - whine 2" );
                return true;    // don't know cant verify Anonomous properties are valid
            }

            if ( type.IsSubclassOf( specType ) ) return true;   //ok, yes we dealing with a list inside a list
            if ( type== specType  ) return true;   //ok, yes we dealing with a list inside a list

            return false;
        }

        public override void SetValue(List<BACnetDatatype> newvalue)
        {
            this.values = newvalue;
        }
    }
}
