using Lanrilio.Elemental.Generalized;
using NLog;

namespace Lanrilio.Elemental.Cobra.Common.Extentions
{
    public static class ResultExtentions
    {
        readonly static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Gets the z number for a result (if the result is an element, in any other case returns a default non error value. Never
        /// returns exceptions by default
        /// </summary>
        /// <param name="result"></param>
        /// <returns></returns>
        public static int GetOrderableZ(this Reading.Result result, int invalidReturnValue = default)
        {
            if (result == null)
            {
                logger.Warn("Result is null, cannot get orderable Z.");
            }
            else
            {
                if (string.IsNullOrWhiteSpace(result.Name) == true)
                {
                    logger.Warn("Result name is null or white space only, cannot get orderable Z.");
                }
                else
                {
                    if (Element.IsValidElementSymbol(result.Name) == true)
                    {
                        return new Element(result.Name).Z;
                    }
                }
            }
            return invalidReturnValue;
        }
    }
}
