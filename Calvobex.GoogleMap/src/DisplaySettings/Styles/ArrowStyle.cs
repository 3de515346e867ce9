/*
 * Represents an arrow style kind as an IStyle. Each member, including both Type accessors, calls
 * rusmy.qsmdf with an integer id, a null MethodBase, this instance and an argument array (or
 * null), and casts the returned object to the member's own type.
 */
using System;

namespace Calvobex.GoogleMap.DisplaySettings.Styles
{
    public class ArrowStyle : IStyle
    {

        public EArrowStyleType Type
        {
            get
            {
                // The returned object is unboxed straight to EArrowStyleType, so any result of
                // another type makes this cast throw.
                return (EArrowStyleType)global::rusmy.qsmdf(1654696, (global::System.Reflection.MethodBase)null, (object)this, (object[])null);
            }
            set
            {
                // The new value is boxed into a one-element array, which is the argument list the
                // setter hands on.
                object[] a = new object[] { value };
                global::rusmy.qsmdf(1654708, (global::System.Reflection.MethodBase)null, (object)this, a);
            }
        }

        public ArrowStyle(EArrowStyleType type)
        {
            // Going through the property rather than the field sends the constructor's value down
            // the same setter path as later assignments.
            this.Type = type;
        }

        public void CopyFrom(object obj)
        {
            // obj is wrapped unchecked, so any type, or null, reaches the call.
            global::rusmy.qsmdf(1654676, (global::System.Reflection.MethodBase)null, (object)this, (object[])new object[] { obj });
        }

        public override bool Equals(object obj)
        {
            return (bool)global::rusmy.qsmdf(1654578, (global::System.Reflection.MethodBase)null, (object)this, (object[])new object[] { obj });
        }

        public override int GetHashCode()
        {
            return (int)global::rusmy.qsmdf(1654613, (global::System.Reflection.MethodBase)null, (object)this, (object[])null);
        }

        public override string ToString()
        {
            return (string)global::rusmy.qsmdf(1652873, (global::System.Reflection.MethodBase)null, (object)this, (object[])null);
        }

        private EArrowStyleType type;
    }
}
