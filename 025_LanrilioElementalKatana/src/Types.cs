namespace Lanrilio.Elemental.Katana
{
    /// <summary>
    /// Kinds of message exchanged with a device. Unsupported is the first member, so it is the
    /// default value.
    /// </summary>
    public enum MessageType
    {
        //not supported
        Unsupported,
        //Command (to device)
        Command,
        //Response (from device)
        Response,
        //Status (from device)
        Status
    }

    /// <summary>
    /// Kinds of status message. Unsupported is the default value.
    /// </summary>
    public enum StatusType
    {
        //not supported
        Unsupported,
        //message contains information about the battery status
        Battery,
        //message contains information about date and time on device
        DateTime,
        //message contains information about filesystem and its size
        Filesystem,
        //message indibates a device shutdown before energy is exhausted
        Shutdown,
        //message contains information about the device temperature and status
        TEC,
        //message contains information about the devices wifi configuration
        Wifi,
        /// <summary>
        /// The members below carry no description in this file.
        /// </summary>
        Color,
        EndRemote,
        RemoteCalScan,
        RemoteCalStanderd,
        RemoteCalTrigger
    }

    /// <summary>
    /// Kinds of response, used to choose which IResponse method can read the message.
    /// </summary>
    public enum ResponseType
    {
        //Empty
        Empty,
        //Error
        Error,
        //Settings
        Settings,
        //DataEntryPrompts
        DataEntryPrompts,
        //QueryReading
        QueryReading,
        //Reading
        Reading,
        //QueryReadingAndReading
        QueryReadingAndReading,
        //SpectrometerInfo
        SpectrometerInfo
    }
}

namespace Lanrilio.Elemental.Katana.Universal
{
    /// <summary>
    /// Error codes reported by the device. The numbers are set explicitly and must stay stable.
    /// </summary>
    public enum Error
    {
        /// <summary>
        /// None is zero, so a default Error value means no error.
        /// </summary>
        None = 0,
        Unsupported = 1,
        InvalidPassword = 2,
        InsufficientPermissions = 3,
        NoSuchResult = 4,
        ErrorFetchingResult = 5,
        NoSuchMatrix = 6,
        NoSuchStandard = 7,
        UnabletoCalibrateMatrix = 8,
        UnknownCommand = 9,
        AlreadyStarted = 10,
        UnabletoTakeScan = 11,
        LaserError = 12,
        WirelessConfigurationError = 13,
        NoSuchCalFactorGroup = 14,
        NoSuchDataEntryPrompt = 15,
        CanNotDeleteDataEntryPrompt = 16,
        InvalidDataEntryResponse = 17,
        SystemCommandFailed = 18,
        UnabletoComputeAverage = 19,
        UnabletoCancelScan = 20
    }
}
