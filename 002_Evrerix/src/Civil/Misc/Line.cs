using UnityEngine;

namespace Civil.Misc
{
    /// <summary>
    /// Points on the line through two points.
    /// </summary>
    public static class Line
    {
        /// <summary>The point at distance from b, on a's side: where a stands to be that far from b.</summary>
        public static Vector3 E2(Vector3 a, Vector3 b, float distance)
        {
            return b + (a - b).normalized * distance;
        }

        /// <summary>The point at distance from a, toward b: where b stands to be that far from a.</summary>
        public static Vector3 E3(Vector3 a, Vector3 b, float distance)
        {
            return a + (b - a).normalized * distance;
        }
    }
}
