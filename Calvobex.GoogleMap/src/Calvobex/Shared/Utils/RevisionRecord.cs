/*
 * Extends a named record with a revision number, timestamp and mode, each settable; constructors
 * either fill defaults, take explicit values, or copy another record's fields.
 */
namespace Calvobex.Shared.Utils
{
    using System;

    internal class RevisionRecord : NamedRecord
    {
        private short revision;

        private System.DateTime revisionTimeStamp;

        private rusju mode;

        internal short Revision
        {
            get => this.revision;
            set => this.revision = value;
        }

        internal System.DateTime RevisionTimeStamp
        {
            get => this.revisionTimeStamp;
            set => this.revisionTimeStamp = value;
        }

        internal rusju Mode
        {
            get => this.mode;
            set => this.mode = value;
        }

        /// <summary>
        /// Built from the current Mode on every read, so it follows any later change to Mode.
        /// </summary>
        internal string ModeName
        {
            get => this.mode.ToString();
        }

        /// <summary>
        /// The parameterless NamedRecord constructor runs first and sets kind and text; revision,
        /// timestamp and mode then come from rusjj, rusjl and rusmr.
        /// </summary>
        internal RevisionRecord()
        {
            this.revision = rusjj.acyxh;
            this.revisionTimeStamp = rusjl.hnsgf();
            this.mode = (rusju)rusmr.qsmdf(0);
        }

        internal RevisionRecord(rusjt kind, short revision, string text, System.DateTime revisionTimeStamp, rusju mode)
            : base(kind, text)
        {
            this.revision = revision;
            this.revisionTimeStamp = revisionTimeStamp;
            this.mode = mode;
        }

        internal RevisionRecord(RevisionRecord source)
            : base(source)
        {
            this.revision = source.revision;
            this.revisionTimeStamp = source.revisionTimeStamp;
            this.mode = source.mode;
        }
    }
}
