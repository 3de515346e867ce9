/*
 * Style that marks a line with a dash pattern, where two instances are interchangeable whenever
 * they hold the same Option.
 */
namespace Calvobex.GoogleMap.Styles
{
    public class LineDashStyle : IStyle
    {
        public DashStyleOption Option { get; set; }
        public LineDashStyle(DashStyleOption option)
        {
            Option = option;
        }

        public override bool Equals(object obj)
        {
            var other = obj as LineDashStyle;
            return other != null && Option == other.Option;
        }

        /// <summary>
        /// Hashes only Option, so instances that Equals treats as equal hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            var first = Option;
            var result = first.GetHashCode();
            return result;
        }
    }
}
