/*
 * Combines property filters under AND, or treats any other operator as OR.
 */
using System.Collections.Generic;
using System.Linq;


namespace BACnetLibrary
{
    public class Filters<T>
    {
        public FilterOperator FilterOperator { get; set; }

        public IList<PropertyFilter<T>> PropertyFilters { get; set; }

        public Filters(FilterOperator filterFilterOperator)
        {
            FilterOperator = filterFilterOperator;
            PropertyFilters = new List<PropertyFilter<T>>();
        }

        /// <summary>
        /// AND needs every filter to match, and anything else needs just one. An empty list
        /// therefore matches everything under AND and nothing otherwise.
        /// </summary>
        public bool IsMatch(T obj)
        {
            if (FilterOperator == FilterOperator.AND)
            {
                return PropertyFilters.All(x => x.IsMatch(obj));
            }

            return PropertyFilters.Any(x=>x.IsMatch(obj));
        }
    }


}
