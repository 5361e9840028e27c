using System;
using System.Collections.Generic;
using System.Linq;
using BaseLibrary;
using Reporters;

namespace BACnetLibrary
{
    //As per 135 - 2012 146.2 p216
    //"array index for items in a list or array starts at 1.   
    //Index 0 is used to return the number of elements in the array
    //An array index of 0 is used to return the number of elements of an absent array.
    //An "absent" array is one which is available, but is currently empty and contains No elements.

    /// <summary>
    /// This class can be an array or a list eg it can take a BACnetDatatypeObjectRefernce or a BACnetDeviceObjectReference but only a single bacnet from one.
    /// Sometime arrays contain BACnetAddress
    /// e.g.[W] Notification_Class[1]
    /// "WITH Recipient_List ( Device(9) ),"
    /// DestinationAddress					(0) BACnetAddress, 
    /// </summary>
    public abstract class BACnetPropertyTypeArray : BACnetProperty
    {
        public uint? arrayIndex;

        /// <summary>
        /// Used to hold the size of an array.
        /// We don't want to use values.Length because we want to allow empty arrays while
        /// While we wait for remote device read to fill them out
        /// </summary>
        public int? size;

        public BACnetDatatype[] values;

        //Val-600N_ReadFolderAndSubObjects-BTL-BIBBs-Rev-13.pdf shows array size fo 73
        private const int MaxArraySize = 10000;

        public bool fullyPopulated
        {
            get
            {
                if (!size.HasValue ) return false;
                if (values == null ) return false;
                return ( size.Value == values.Length );
            }
        }

        public BACnetPropertyTypeArray()
        {
        }

        public BACnetPropertyTypeArray( uint? arrayIndex)
        {
            this.arrayIndex = arrayIndex;
        }

        public BACnetPropertyTypeArray(BACnetObject parentBACnetObject) : base(parentBACnetObject)
        {
        }

        public BACnetPropertyTypeArray(PROPERTY_ID pid) : base(pid)
        {
        }

        /// <param name="arrayIndex">null indicates that the index is missing, please decode one item off the bbuf</param>
        public BACnetPropertyTypeArray(BuildBuffer bbuf, uint? arrayIndex, uint? requiredLength = null)
        {
            if (arrayIndex.HasValue)
            {
                this.arrayIndex = arrayIndex;
                if (arrayIndex.Value == 0 )    //index 0== the whole length
                {
                    this.size = ( int ) bbuf.DecodeApplicationTagUInt();
                    //Val-600N_ReadFolderAndSubObjects-BTL-BIBBs-Rev-13.pdf shows array size fo 73
                    if ( this.size > MaxArraySize) 
                    {
                        throw new BaseLibrary.ProtocolException(string.Format("m2671 - Does device really contain {0} items?", size), BaseLibrary.ProtocolException.ExceptionType.Inconsistency);
                    }
                }
                else        //a specific index is being returned as an traditional encoded list (not predefined composite class)
                {
                    this.values = new BACnetDatatype[1] { DecodeOneArrayItem(bbuf) };
                }
            }
            else    //no index was requested so we expect the whole array.
            {
                var list = new List<BACnetDatatype>();
                while ((bbuf.CheckByte & 0xF) != 0xF)  //not a closing tag
                {
                    list.Add(DecodeOneArrayItem(bbuf));
                }

                if( requiredLength.HasValue)
                {
                    if ( requiredLength.Value != (uint) list.Count )
                    {
                        throw new BaseLibrary.ProtocolException($"tpde01534 - Array with required length ({requiredLength.Value}) has ({list.Count}) items.", BaseLibrary.ProtocolException.ExceptionType.Inconsistency);
                    }
                }

                this.values = list.ToArray();
                this.size = list.Count;
            }
        }

        protected virtual BACnetDatatype DecodeOneArrayItem(BuildBuffer bbuf)
        {
            throw new ExceptionNeedsAnOverrideMethod("m2647", System.Reflection.MethodInfo.GetCurrentMethod(), this);
        }

        public void Append( BACnetDatatype newVal )
        {
            if ( values == null )
            {
                this.values = new BACnetDatatype[] { newVal };
                size = values.Length;
            } else
            {
                Array.Resize<BACnetDatatype>( ref values, values.Length + 1 );
                values[values.Length-1] = newVal;
                size = values.Length;
            }  
        }

        public override void EncodeConstructedContextData(BuildBuffer bbuf, int contextNo)
        {
            bbuf.EncodeContextOpeningTag(contextNo);
            Encode(bbuf);
            bbuf.EncodeContextClosingTag(contextNo);
        }

        /// <summary>
        /// The array's value as a ReadProperty acknowledgement carries it: the size for index 0, one
        /// element for another index, else every element.
        /// </summary>
        public override void Encode(BuildBuffer bbuf)
        {
            if (this.arrayIndex.HasValue)
            {
                if (arrayIndex.Value == 0)
                {
                    if (this.size != null)
                        bbuf.EncodeApplicationTagUnsignedInt((uint)this.size.Value);
                    else
                        throw new ProgrammingException("m0756");
                }
                else
                {
                    //Special case when an array is created with a single value
                    if (values.Length == 1)
                        values[0].EncodeConstructedData(bbuf);
                    else
                        values[arrayIndex.Value - 1].EncodeConstructedData(bbuf);
                }
            }
            else
            {
                if (this.values.Length > 255) throw new ProgrammingException("m0757");
                for (int i = 0; i < this.values.Length; i++)
                {
                    try
                    {
                        if (this.values[i] == null)
                        {
                            Reports.MessagePanic("m2205 - we should never be trying to encode a null array item... under any circumstances. BACnet NULL would have been appropriate");
                        }
                        else
                        {
                            values[i].EncodeConstructedData(bbuf);
                        }
                    }
                    catch (Exception ex)
                    {
                        Reports.MessagePanic("m1995", ex);
                    }
                }
            }
        }

        public override bool Equals(object obj)
        {
            if (values == null) return false;
            if(obj is BACnetDatatypeArray)
            {
                var otherValues = (obj as BACnetDatatypeArray).values;
                return otherValues != null && values.SequenceEqual(otherValues);
            } else if (!(obj is BACnetPropertyTypeArray ) )
            {
                Reports.MessagePanic("m1808");
                return false;
            }
            var objarray = obj as BACnetPropertyTypeArray;
            if (objarray.values == null || objarray.values.Length != values.Length) return false;
            int i = 0;
            foreach (var v in values)
            {
                if (!v.Equals(objarray.values[i])) return false;
                i++;
            }
            return true;
        }

        string DisplayArrayElementPossiblyNull ( BACnetDatatype value)
        {
            if (value == null) return "???"; //special case so we don't confuse ourselves with a null item
            return value.ToString();
        }

        public override string ToString()
        {
            var str = "";
            try {
                if (values==null)
                {
                    if ( arrayIndex.HasValue && arrayIndex.Value == 0 )
                    {
                        return "Size:" + size.Value;
                    }
                    Reports.MessageTodo ( "m2207 - make sure we are not overlooking this, make sure it gets reported somewhere", ReleaseTarget.Development );
                    return "m2208 - Inconsistent index/data values for" + this.GetType ().ToString ();
                }
                if (values.Length == 0 )
                {
                    return $"Empty";
                }
                if (this.arrayIndex.HasValue)
                {
                    if (this.arrayIndex.Value == 0)
                        str = "Size: " + this.size.Value;
                    else
                        str += DisplayArrayElementPossiblyNull ( this.values[0] );
                }
                else
                {
                    for (int i = 0; i < Math.Min(this.values.Length, 50); i++)
                    {
                        var val = this.values[i];
                        str += DisplayArrayElementPossiblyNull ( val ) + ", ";
                    }

                    if (this.values.Length > 50)
                        str += "... ";
                }
                }
            catch ( Exception ex )
            {
                Reports.MessagePanic ( "m1455", ex );
                return "m1456 - Implement ToString() for " + this.GetType ().ToString ();
            }
            str = str.TrimEnd(',', ' ');
            return str;
        }

        public void SetIndex(uint? index)
        {
            arrayIndex = index;
        }

        public override void SetProperty(BACnetProperty prop)
        {
            var arr = ( BACnetPropertyTypeArray ) prop;
            if ( arr == null )
            {
                Reports.MessageTodo ( "m2274 - may want to see why we are trying to set a null property" );
                return;
            }

            try
            {
                if (arr.arrayIndex.HasValue)
                {
                    if (arr.arrayIndex.Value == 0)
                    {
                        this.size = arr.size;
                    } else
                    {
                        if ( arr.arrayIndex.Value > MaxArraySize )
                        {
                            throw new BaseLibrary.ProtocolException(string.Format("tpde01639 - Does device really contain {0} items?", arr.arrayIndex.Value), BaseLibrary.ProtocolException.ExceptionType.Inconsistency);
                        }
                        if( this.values == null )
                        {
                            this.values = new BACnetDatatype[(int)arr.arrayIndex.Value];
                        } else
                        {
                            if ( arr.arrayIndex.Value > values.Length)
                            {
                                Array.Resize<BACnetDatatype> ( ref values, (int)arr.arrayIndex );
                            }
                        }
                        try
                        {
                            if (arr.values==null)
                            {
                                MetaComment.AddError(ref metacomments, $"tpde01638 - Attempting to set {this}[{arr.arrayIndex.Value -1 }] to null");
                            } else
                            { 
                                this.values[arr.arrayIndex.Value - 1 ] = arr.values[0];
                            }
                        }
                        catch (Exception ex)
                        {
                            Reports.MessagePanic("m0866 - Array exception " + ex);
                        }
                    }
                }
                else
                {
                    this.values = arr.values;
                    this.size = arr.size;
                }
            } catch ( Exception ex )
            {
                Reports.MessagePanic ( "m1459", ex );
            }
        }

        public override int ToInt(int? index = null)
        {
            if (!index.HasValue)
            {
                if (this.size == null) throw new ProgrammingException("m0864 - Array size has not been established");
                return this.size.Value;
            }
            else if (index.Value == 0)
                return this.size.Value;
            else
            {
                if (index.Value > this.values.Length)
                {
                    throw new ProgrammingException("m2209");
                }

                return this.values[index.Value - 1].ToInt();
            }
        }



        public override void SetValue(BACnetDatatype newValue)
        {
            if (!(newValue is BACnetDatatypeArray)) 
        {
                this.values = new BACnetDatatype[1];    //we are assuming this is a single value being set, so 1 item in the arry.
                this.values[0] = newValue;
            } else
            {
                this.values = ( ( newValue as BACnetDatatypeArray )).values;
            }
        }

        /// <summary>
        /// So we can get richly typed data (numeric, standard strings, etc) from the remote device
        /// </summary>
        /// <param name="strval"></param>
        /// <returns></returns>
        public override BACnetDatatype StringToDatatype(string strval)
        {
            throw new ProgrammingException("m1096 - use StringToDatatypeArrayElement()");
        }

        public override BACnetDatatype GetBACnetApplicationData(int index = -1)
        {
            if (index == -1)
            {
                return new BACnetDatatypeArray(values);
            }
            else
                return values[index];
        }


        public override BACnetDatatype GetBACnetApplicationData()
        {
            return new BACnetDatatypeArray(values);
        }

        public override void MakeMeUnique()
        {
            //We are assuming this is a single value being set, so 1 item in the arry.
            this.values[0].MakeMeUnique();
        }

        /// <returns>
        /// Only the first item in the array is checked to see if it is anonimous..
        /// Doesn't make much sense though to mix and match datatypes in lists
        /// </returns>
        public override bool ConfirmValidDatatype()
        {
            if (values.Length == 0 )
            {
                return true;    //An empty array should be acceptable
            }

            var valType =values[0].GetType();
            var specType = BACnetObject.ObjectPropertyElementDatatype(parentBACnetObject.propObjectID.objectID.objectType, propertyID.Value);
            if ( specType == null )
            {
                Reports.MessageTodo("m2446 - whine 2" );
                return true;    // don't know cant verify Anonomous properties are valid
            }

            //ok, the priority array is special
            if (this.propertyID.Value == PROPERTY_ID.PRIORITY_ARRAY) 
                if ( valType == typeof( BACnetDatatypeNull ) ) return true;  //999 is a special case

            if (valType.IsSubclassOf(specType)) return true;    //e.g. BACnetDOR is a BACnetValue 

            if ( valType == specType ) return true;    //std datatype

          
            return false;
        }
    }       
}
