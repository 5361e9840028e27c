namespace BACnetLibrary
{
    /// <summary>
    /// Action of a Loop object: BACnetAction (enumerated, direct or reverse)
    /// </summary>
    public class BACnetPropertyAction_for_Loop_Object : BACnetPropertyAction
    {
        public BACnetPropertyAction_for_Loop_Object(BuildBuffer bbuf)
            : base(bbuf)
        {
        }

        public override string ToString()
        {
            return enumeratedValue.ToString();
        }
    }
}
