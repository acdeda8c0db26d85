using Lanrilio.Elemental.Generalized;
using System.Collections.Generic;
using System.Linq;

namespace Lanrilio.Elemental.Cobra.Common.Extentions
{
    public static class ResultsExtension
    {
        /// <summary>
        /// Gets the first entry that is an stddev type
        /// </summary>
        /// <param name="self"></param>
        /// <param name="stdDev"></param>
        /// <returns></returns>
        public static bool TryGetFirst(this IEnumerable<Reading.Result> self, out Reading.Result.StdDev stdDev)
        {
            return (stdDev = (Reading.Result.StdDev)self.FirstOrDefault((rs) => rs is Reading.Result.StdDev)) != null;
        }

        /// <summary>
        /// Gets the first entry that is a minmax type
        /// </summary>
        /// <param name="self"></param>
        /// <param name="stdDev"></param>
        /// <returns></returns>
        public static bool TryGetFirst(this IEnumerable<Reading.Result> self, out Reading.Result.MinMax stdDev)
        {
            return (stdDev = (Reading.Result.MinMax)self.FirstOrDefault((rs) => rs is Reading.Result.MinMax)) != null;
        }
    }
}
