using System.Reflection;
using BaseLibrary;

namespace BACnetLibrary
{
    public abstract class DecodeableObject
    {
        public MetaComment metacomments = null;

        public abstract override bool Equals(object obj);

        public virtual void EncodeApplicationTag(BuildBuffer bbuf)
        {
            throw new ExceptionTodo("m0027 - Need to write EncodeApplicationTag() for class: " + this.GetType());
        }
        public override string ToString()
        {
            // instead of abstract so we can feign out from going through all the derived classes
            Reporters.Reports.MessageTodoBecauseSomeoneInTheFieldGotHere("m0028 - Provide a ToString Method for your class" + this.GetType(), null);
            return "Not Displayable";
        }

        public virtual int ToInt(int? index = null)
        {
            // start this off ..... as a magnet for failure to implemement
            throw new ExceptionNeedsAnOverrideMethod("m0509", MethodBase.GetCurrentMethod(), this);
        }
        public virtual float ToReal()
        {
            // start this off ..... as a magnet for failure to implemement
            throw new ExceptionNeedsAnOverrideMethod("m1231", MethodBase.GetCurrentMethod(), this);
        }
        public virtual void Invert()
        {
            // start this off ..... as a magnet for failure to implemement
            throw new ExceptionNeedsAnOverrideMethod("m1232", MethodBase.GetCurrentMethod(), this);
        }
        public virtual void MakeMeUnique()
        {
            // start this off ..... as a magnet for failure to implemement
            throw new ExceptionNeedsAnOverrideMethod("m0612", MethodBase.GetCurrentMethod(), this);
        }
    }
}
