/*
 * Stores an integer height and width, built directly or parsed from comma-separated URL text, and
 * compares sizes by value so equal pairs hash alike.
 */
using Calvobex.GoogleMap.GoogleData;


namespace Calvobex.GoogleMap.GoogleData
{
    public class GSize
    {
        public int Height
        {
            get => height;
            set => height = value;
        }

        public int Width
        {
            get => width;
            set => width = value;
        }

        public GSize(int height, int width)
        {
            Height = height;
            Width = width;
        }

        /// <summary>
        /// Expects text such as "300,200", height first; empty entries are dropped, so fewer than
        /// two numbers throws IndexOutOfRangeException and non-numeric text throws FormatException.
        /// </summary>
        internal GSize(string value)
        {
            var parts = value.SplitBy(UrlValueHelper.ItemSeparator);
            Height = UrlValueHelper.ParseInt(parts[0]);
            Width = UrlValueHelper.ParseInt(parts[1]);
        }

        public override bool Equals(object obj)
        {
            var other = obj as GSize;
            var result = other != null && other.Height == Height && other.Width == Width;
            return result;
        }

        public override int GetHashCode()
        {
            // Equal sizes give equal hashes; (3,5) and (5,3) both give 6.
            return Height ^ Width;
        }

        public override string ToString()
        {
            var result = "(Height:'" + height.ToInvariantString() + "', Width:'" + width.ToInvariantString() + "')";
            return result;
        }

        private int height;
        private int width;
    }
}
