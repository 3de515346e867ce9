/*
 * Three collision behaviours; OptionalAndHidesLowerPriority is value zero and so the default.
 */
namespace Calvobex.GoogleMap.Features.AdvancedMarkers {
    using Calvobex.GoogleMap.Features.AdvancedMarkers;

    public enum ECollisionBehavior {
        OptionalAndHidesLowerPriority,
        Required,
        RequiredAndHidesOptional
    }
}
