using System.Collections.Generic;
using System.Linq;

namespace PelsaVik.ShiftSimulator.Utils.Config.Lib
{
    public static class Extensions
    {
        /// <summary>
        /// True for null or for a sequence without elements; serves lists, arrays and strings.
        /// </summary>
        public static bool IsNullOrEmpty<T>(this IEnumerable<T> source)
        {
            return source == null || !source.Any();
        }
    }
}
