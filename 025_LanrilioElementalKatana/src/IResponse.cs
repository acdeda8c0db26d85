using System;
using Lanrilio.Elemental.Katana.Universal;
using Lanrilio.Elemental.Generalized.Data;

namespace Lanrilio.Elemental.Katana
{
    /// <summary>
    /// Reads response messages from one firmware version and turns them into generalized data.
    /// </summary>
    public interface IResponse
    {
        /// <summary>
        /// Tells whether a message is a command, a response or a status message.
        /// </summary>
        MessageType GetMessageType(IMessage message);

        /// <summary>
        /// Tells which kind of response the message is, so the caller knows which Get method
        /// applies.
        /// </summary>
        ResponseType GetResponseType(IMessage message);

        /// <summary>
        /// Checks if the response is an error.
        /// </summary>
        /// <param name="message"></param>
        /// <param name="errorMesage"></param>
        /// <returns></returns>
        [Obsolete("Switch to error enum.")]
        bool IsError(IMessage message, out string errorMesage);

        /// <summary>
        /// Older form that reports the error as an out parameter. GetError returns Error.None when
        /// there is no error.
        /// </summary>
        [Obsolete("Switch to error enum.")]
        bool IsError(IMessage message, out Error error);

        /// <summary>
        /// Get the error if exist.
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        Error GetError(IMessage message);

        /// <summary>
        /// Extracts setting data from response message.
        /// </summary>
        /// <param name="message">The response</param>
        /// <param name="serialNumber">The serial number of the device</param>
        [Obsolete("Please swith to GetDevice(IMessage message) which returns a Universal.Settings object.")]
        void GetSettings(IMessage message, out string serialNumber);

        /// <summary>
        /// Builds the device description from a settings response.
        /// </summary>
        Device GetDevice(IMessage message);

        /// <summary>
        /// Get the query readings from the response.
        /// </summary>
        /// <param name="message"></param>
        /// <param name="device"></param>
        /// <returns></returns>
        QueryReading[] GetQueryReadings(IMessage message, Device device);

        /// <summary>
        /// Get an array of filenames of images which have to be downloaded for the specified response.
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        string[] GetReadingImagesToDownload(IMessage message);

        /// <summary>
        /// Load a reading from a message and assign additional data from a QueryReading and downloaded images.
        /// </summary>
        /// <param name="message"></param>
        /// <param name="queryReading"></param>
        /// <param name="downloadedImages"></param>
        /// <returns></returns>
        Generalized.Reading GetReading(IMessage message, QueryReading queryReading, Image[] downloadedImages);

        /// <summary>
        /// Load a query reading with his reading from a message and assign additional data from a device and downloaded images.
        /// </summary>
        /// <param name="message"></param>
        /// <param name="device"></param>
        /// <param name="downloadedImages"></param>
        /// <returns></returns>
        Generalized.Reading GetQueryReadingWithReading(IMessage message, Device device, Image[] downloadedImages);

        /// <summary>
        /// Extracts data entry prompts from response message.
        /// </summary>
        /// <param name="message">The response message.</param>
        /// <returns>The prompts.</returns>
        string[] GetDataEntryPromts(IMessage message);

        /// <summary>
        /// Reads the spectrometer details from a spectrometer info response.
        /// </summary>
        SpectrometerInfo GetSpectrometerInfo(IMessage message);
    }
}
