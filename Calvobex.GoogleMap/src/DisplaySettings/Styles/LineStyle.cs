/*
 * Represents a line style kind as an IStyle. Each member, including both Type accessors, calls
 * rusmy.qsmdf with an integer id, a null MethodBase, this instance and an argument array (or
 * null), and casts the returned object to the member's own type.
 */
using System;

namespace Calvobex.GoogleMap.DisplaySettings.Styles
{
    public class LineStyle : IStyle
    {

        public ELineStyleType Type
        {
            get
            {
                // The returned object is unboxed straight to ELineStyleType, so any result of
                // another type makes this cast throw.
                return (ELineStyleType)global::rusmy.qsmdf(1652955, (global::System.Reflection.MethodBase)null, (object)this, (object[])null);
            }
            set
            {
                // The new value is boxed into a one-element array, which is the argument list the
                // setter hands on.
                object[] a = new object[] { value };
                global::rusmy.qsmdf(1680646, (global::System.Reflection.MethodBase)null, (object)this, a);
            }
        }

        public LineStyle(ELineStyleType type)
        {
            // Assigning through the property routes the constructor's value through the same
            // setter call as later changes.
            this.Type = type;
        }

        public void CopyFrom(object obj)
        {
            global::rusmy.qsmdf(1724757, (global::System.Reflection.MethodBase)null, (object)this, (object[])new object[] { obj });
        }

        public override bool Equals(object obj)
        {
            // A null or non-bool result makes this cast throw instead of yielding false.
            return (bool)global::rusmy.qsmdf(1957454, (global::System.Reflection.MethodBase)null, (object)this, (object[])new object[] { obj });
        }

        public override int GetHashCode()
        {
            return (int)global::rusmy.qsmdf(1865016, (global::System.Reflection.MethodBase)null, (object)this, (object[])null);
        }

        public override string ToString()
        {
            return (string)global::rusmy.qsmdf(1864988, (global::System.Reflection.MethodBase)null, (object)this, (object[])null);
        }

        private ELineStyleType type;
    }
}
