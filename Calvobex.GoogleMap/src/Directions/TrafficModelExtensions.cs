/*
 * Converts ETrafficModel values to and from strings through one shared array, where each enum
 * value's integer is its index into the array.
 */
namespace Calvobex.GoogleMap.Directions
{
    internal static class TrafficModelExtensions
    {
        private static readonly string[] _TrafficModels;

        static TrafficModelExtensions()
        {
            _TrafficModels = new string[]
            {
                "bestguess"
                ,"optimistic"
                ,"pessimistic"
            };
        }

        internal static string ToStringValue(this ETrafficModel eTrafficModel)
        {
            // A value whose integer falls outside 0 to 2 throws IndexOutOfRangeException.
            return _TrafficModels[(int)eTrafficModel];
        }

        internal static ETrafficModel ToEnumTrafficModel(this string s)
        {
            for (int i = 0; i < _TrafficModels.Length; ++i)
            {
                if (s == _TrafficModels[i])
                {
                    return (ETrafficModel)i;
                }
            }

            // A null or unmatched string, including a different letter case, yields the zero
            // value, which ToStringValue turns into "bestguess".
            return default(ETrafficModel);
        }
    }
}
