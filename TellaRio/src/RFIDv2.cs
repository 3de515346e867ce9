/*
 * Declares an empty public class with no fields or methods.
 */
namespace TellaRio
{
    public class RFIDv2
    {
    }
}
