/*
 * Returns the status-message reader for a given version through the IStatus interface, creating a
 * new instance on every call.
 */
using System;
using Lanrilio.Extentions;
using Lanrilio.Elemental.Katana.Universal;

namespace Lanrilio.Elemental.Katana.Helpers
{
    public static class StatusHelper
    {
        /// <summary>
        /// Get the correct status interface for the version.
        /// </summary>
        /// <param name="version"></param>
        /// <returns></returns>
        public static IStatus GetStatus(Version version)
        {
            // The supported set matches the command and response factories: V14, V15, V152, V16,
            // V17 and V18.
            switch (version)
            {
                case Version.V14:
                    return new Katana.StatusHelper14();
                case Version.V15:
                    return new Katana.StatusHelper15();
                case Version.V152:
                    return new Katana.StatusHelper152();
                case Version.V16:
                    return new Katana.StatusHelper16();
                case Version.V17:
                    return new Katana.StatusHelper17();
                case Version.V18:
                    return new Katana.StatusHelper18();
                // Any other version ends in a general Exception with a fixed message.
                default:
                    throw new Exception("Version not supported.");
            }
        }
    }
}
