/*
 * Place service result status codes; same members and numbers as the query status.
 */
namespace Calvobex.GoogleMap.Places.Result
{
    public enum PlaceServiceStatusOption
    {
        Ok,
        ZeroResults,
        InvalidRequest,
        OverQueryLimit,
        RequestDenied,
        Error,
        UnknownError,
    }
}
