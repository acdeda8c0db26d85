/*
 * Maps a Version value to the matching version-specific command builder, so callers can work
 * through ICommand without knowing which protocol class applies. Both methods switch over the same
 * six versions, and any other value throws a plain Exception.
 */
using System;
using Lanrilio.Extentions;

namespace Lanrilio.Elemental.Katana.Helpers
{
    public static class CommandHelper
    {
        /// <summary>
        /// Create the command controller based on the version.
        /// </summary>
        /// <param name="version"></param>
        /// <returns></returns>
        public static ICommand GetCommand(Version version)
        {
            // Each call constructs a fresh instance; nothing is cached or shared between calls.
            switch (version)
            {
                case Version.V14:
                    return new Katana.CommandHelper14();
                case Version.V15:
                    return new Katana.CommandHelper15();
                case Version.V152:
                    return new Katana.CommandHelper152();
                case Version.V16:
                    return new Katana.CommandHelper16();
                case Version.V17:
                    return new Katana.CommandHelper17();
                case Version.V18:
                    return new Katana.CommandHelper18();
                // Any enum value not listed here throws a general Exception rather than an
                // ArgumentException, so callers must catch Exception to handle it.
                default:
                    throw new Exception("Version not supported.");
            }
        }

        [Obsolete("Switch to nonstatic version using GetCommand.")]
        public static bool TryGetIdFromMessage(Version version, IMessage message, out int id)
        {
            // Builds a throwaway helper for the version and forwards to its instance method; the
            // out id is whatever that helper assigns.
            switch (version)
            {
                case Version.V14:
                    return new Katana.CommandHelper14().TryGetIdFromMessage(message, out id);
                case Version.V15:
                    return new Katana.CommandHelper15().TryGetIdFromMessage(message, out id);
                case Version.V152:
                    return new Katana.CommandHelper152().TryGetIdFromMessage(message, out id);
                case Version.V16:
                    return new Katana.CommandHelper16().TryGetIdFromMessage(message, out id);
                case Version.V17:
                    return new Katana.CommandHelper17().TryGetIdFromMessage(message, out id);
                case Version.V18:
                    return new Katana.CommandHelper18().TryGetIdFromMessage(message, out id);
                default:
                    throw new Exception("Version not supported.");
            }
        }
    }
}
