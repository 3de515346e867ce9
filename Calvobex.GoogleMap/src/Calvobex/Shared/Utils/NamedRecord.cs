/*
 * Abstract base holding a mutable kind and text; every constructor hands the rusll base a value
 * cast from rusmr.qsmdf(2).
 */
namespace Calvobex.Shared.Utils
{
    internal abstract class NamedRecord : rusll
    {
        private rusjt kind;

        private string text;

        internal rusjt Kind
        {
            get => this.kind;
            set => this.kind = value;
        }

        internal string Text
        {
            get => this.text;
            set => this.text = value;
        }

        internal NamedRecord()
            : base((rusln)rusmr.qsmdf(2))
        {
            this.kind = (rusjt)rusmr.qsmdf(2);
            this.text = string.Empty;
        }

        internal NamedRecord(rusjt kind, string text)
            : base((rusln)rusmr.qsmdf(2))
        {
            this.kind = kind;
            this.text = text;
        }

        /// <summary>
        /// Copies the source's kind and text, but the rusll base value comes from a new
        /// rusmr.qsmdf(2) call rather than from the source.
        /// </summary>
        internal NamedRecord(NamedRecord source)
            : base((rusln)rusmr.qsmdf(2))
        {
            this.kind = source.kind;
            this.text = source.text;
        }
    }
}
