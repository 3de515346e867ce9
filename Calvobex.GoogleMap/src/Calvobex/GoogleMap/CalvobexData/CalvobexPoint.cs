/*
 * A mutable pair of double coordinates with value equality. Equals compares X and Y exactly,
 * GetHashCode hashes the ToString text, and the == and != operators both go through Equals.
 */
using System.Text;

using Calvobex.GoogleMap.Extensions;

namespace Calvobex.GoogleMap.CalvobexData
{
	/// <summary>
	/// XY Type
	/// </summary>
    public struct CalvobexPoint
    {
      	#region 【 property 】

		/// <summary>
		/// X
		/// </summary>
		public double X { get; set; }


      	/// <summary>
		/// Y
		/// </summary>
	  	public double Y { get; set; }



        #endregion



        #region 【 Default Constructor 】

        public CalvobexPoint(double x, double y)
        {
            X = x;
            Y = y;
        }

        #endregion


        #region 【 Method 】

        public override bool Equals(object obj)
        {
            // Null, or a boxed value of any other type, returns false here before the unboxing
            // cast below.
            if (!(obj is CalvobexPoint))
                return false;

            var point = (CalvobexPoint) obj;
            if (this.X != point.X) return false;
            if (this.Y != point.Y) return false;
            return true;
        }

        public override int GetHashCode()
        {
	        // The hash comes from the text that StringBuilder.Append writes for each double, so it
	        // follows the current culture's number format.
	        return ToString().GetHashCode();
        }

        public override string ToString()
        {
	        StringBuilder builder = new StringBuilder();
	        builder.Append("[");
	        builder.Append(X);
	        builder.Append(", ");
	        builder.Append(Y);
	        return builder.ToString();
        }

        /// <summary>
        /// Both operands are boxed when they are passed to Equals(object).
        /// </summary>
        public static bool operator ==(CalvobexPoint left, CalvobexPoint right) => left.Equals(right);

        public static bool operator !=(CalvobexPoint left, CalvobexPoint right) => !(left == right);

        #endregion
    }
}
