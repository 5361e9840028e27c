/*
 * Names the OR and AND operators that a filter can apply.
 */
namespace BACnetLibrary
{
    public enum FilterOperator
    {
        OR,
        AND
    }
}
