/*
 * Adds one read-only boolean flag to a revision record, fixed once at construction.
 */
namespace Calvobex.Shared.Utils
{
    using System;

    internal sealed class FlaggedRevisionRecord : RevisionRecord
    {
        private readonly bool flag;

        internal FlaggedRevisionRecord()
        {
            // The flag is true whenever rusmr.qsmdf(2) returns anything nonzero.
            flag = rusmr.qsmdf(2) != 0;
        }

        internal FlaggedRevisionRecord(rusjt kind, short revision, string text, System.DateTime revisionTimeStamp, rusju mode, bool flag)
            : base(kind, revision, text, revisionTimeStamp, mode)
        {
            this.flag = flag;
        }
    }
}
