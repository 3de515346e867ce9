/*
 * Style that marks a line with an arrow, where two instances are interchangeable whenever they
 * hold the same Option.
 */
namespace Calvobex.GoogleMap.Styles
{
    public class LineArrowStyle : IStyle
    {
        public ArrowStyleOption Option { get; set; }
        public LineArrowStyle(ArrowStyleOption option)
        {
            Option = option;
        }

        /// <summary>
        /// Equal only to another LineArrowStyle with the same Option, so any null or other style
        /// type compares unequal.
        /// </summary>
        public override bool Equals(object obj)
        {
            var other = obj as LineArrowStyle;
            return other != null && Option == other.Option;
        }

        public override int GetHashCode()
        {
            var first = Option;
            var result = first.GetHashCode();
            return result;
        }
    }
}
