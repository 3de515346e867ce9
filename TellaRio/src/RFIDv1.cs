/*
 * Declares an empty class, internal by default, with no members.
 */
using System.Xml.Serialization;

namespace TellaRio
{
    class RFIDv1
    {
    }
}
