/*
 * Places query status codes stored in a byte; Ok is zero.
 */
namespace Calvobex.GoogleMap.Places
{
    public enum PlacesQueryStatusOption : byte
    {
        Ok, ZeroResults, InvalidRequest, OverQueryLimit, RequestDenied, Error, UnknownError
    }
}
