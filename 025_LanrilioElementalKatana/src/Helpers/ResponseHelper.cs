/*
 * Picks the version-specific response parser behind IResponse, in the same way as the command and
 * status factories: one switch over six supported versions and a new instance per call.
 */
using System;
using Lanrilio.Extentions;
using Lanrilio.Elemental.Generalized;
using Lanrilio.Elemental.Generalized.Data;

namespace Lanrilio.Elemental.Katana.Helpers
{
    public static class ResponseHelper
    {
        /// <summary>
        /// Get the correct response interface for the version.
        /// </summary>
        /// <param name="version"></param>
        /// <returns></returns>
        public static IResponse GetResponse(Version version)
        {
            // No instance is cached; each call returns a fresh parser.
            switch (version)
            {
                case Version.V14:
                    return new Katana.ResponseHelper14();
                case Version.V15:
                    return new Katana.ResponseHelper15();
                case Version.V152:
                    return new Katana.ResponseHelper152();
                case Version.V16:
                    return new Katana.ResponseHelper16();
                case Version.V17:
                    return new Katana.ResponseHelper17();
                case Version.V18:
                    return new Katana.ResponseHelper18();
                // Unlisted versions throw a general Exception rather than an ArgumentException, so
                // callers cannot tell this case apart by exception type alone.
                default:
                    throw new Exception("Version not supported.");
            }
        }
    }
}
