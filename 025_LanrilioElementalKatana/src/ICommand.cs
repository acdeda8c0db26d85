using System;
using Lanrilio.Extentions;

namespace Lanrilio.Elemental.Katana
{
    /// <summary>
    /// Builds the command messages for one firmware version. Every method returns a message to send
    /// and does not send anything itself.
    /// </summary>
    public interface ICommand
    {
        Version Version { get; }

        /// <summary>
        /// Try to extract the id from result messages.
        /// </summary>
        /// <param name="message"></param>
        /// <param name="id"></param>
        /// <returns>if extraction was successful</returns>
        bool TryGetIdFromMessage(IMessage message, out int id);

        //login
        IMessage Login(string password);

        //logout
        IMessage Logout();

        //query readings
        IMessage QueryReadings();

        /// <summary>
        /// Asks only for the readings taken between the two dates.
        /// </summary>
        IMessage QueryReadings(DateTime startDate, DateTime endDate);

        //download reading
        IMessage DownloadReading(int number);

        //query device
        IMessage GetSettings();

        //get data entry prompts
        IMessage GetDataEntryPrompts();

        //enter data
        IMessage SetDataEntry(string prompt, string entry);

        //set batch tag
        IMessage SetTag(string tag);

        //clear device
        IMessage ClearResults();

        //take scan
        IMessage TakeScan(DrillDown drillDown);

        //cancel scan
        IMessage CancelScan();

        //remove results from device
        IMessage RemoveAllResults();

        //compute scans
        IMessage ComputeAverageScan(int[] scanNumbers);

        //create spectromter info
        IMessage GetSpectrometerInfo();
    }
}
