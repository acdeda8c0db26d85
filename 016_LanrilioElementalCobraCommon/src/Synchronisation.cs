/*
 * Serializable codes for a synchronisation's progress and, separately, its failure reason; NONE is
 * each enum's default.
 */
using System;

namespace Lanrilio.Elemental.Cobra.Common {
    [Serializable]
    public enum SynchronisationStatus {
        NONE,
        STARTING,
        RUNNING,
        COMPLETED,
        INCOMPLETE,
        ERROR
    }

    [Serializable]
    public enum SynchronisationError {
        NONE,
        UNKNOWN_ERROR,
        FIRMWARE_VERSION_NOT_SUPPORTED,
        NOT_LICENSED,
        DATABASE_ERROR,
        COMMUNICATION_ERROR
    }
}
