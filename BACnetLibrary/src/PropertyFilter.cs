/*
 * Tests one value read from an object against an expected value.
 */
using System;


namespace BACnetLibrary
{
    /// <summary>
    /// A filter is a filter on any of the properties of T.
    /// Below we have a delegate as to what the property is.
    /// It's a predicate function
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class PropertyFilter<T>
    {
        public Func<T, object> Property { get; set; }

        public object Value { get; set; }

        public PropertyFilter(Func<T, object> property, object value)
        {
            Property = property;
            Value = value;
        }

        /// <summary>
        /// Dynamic binding picks the Equals overload from the runtime types. A long 5 read against
        /// an int 5 matches through long.Equals(long), but an int 5 against a long 5 falls to
        /// Equals(object) and fails. A null property result does not match.
        /// </summary>
        public bool IsMatch(T obj)
        {
            //This is that predcate function. 
            object propertyValue = Property(obj);
            if (propertyValue == null) return false;
            return ((dynamic)propertyValue).Equals((dynamic)Value);
        }
    }

}
