using System;
using System.Linq;
using Lanrilio.Elemental.Katana.V152.Socket;
using Lanrilio.Elemental.Katana.V152.Types;

namespace Lanrilio.Elemental.Katana
{
    /// <summary>
    /// Builds version 1.5.2 command messages; each call takes a new id from a counter shared by
    /// this instance, so responses can be matched to their commands.
    /// </summary>
    public class CommandHelper152 : ICommand
    {
        public Version Version => Version.V152;

        /// <summary>
        /// Last id handed out; starts at 0, so the first command gets "1".
        /// </summary>
        protected int runningId;

        /// <summary>
        /// Only the message type is checked; the item may carry the id through IId or be a
        /// Response, and anything else returns false with id 0.
        /// </summary>
        public bool TryGetIdFromMessage(IMessage message, out int id)
        {
            id = 0;

            // A message from another protocol version throws instead of returning false.
            if (!(message is V152.Socket.Message))
                throw new Exception("Cannot cast message to software 1.5.2 message.");

            var r = message.Item as Response;
            var i = message.Item as IId;
            // IId takes precedence over Response when the item is both.
            return i != null ? int.TryParse(i.id, out id) : r != null && int.TryParse(r.id, out id);
        }

        /// <summary>
        /// Login to the Katana device
        /// </summary>
        public IMessage Login(string password)
        {
            var c = new V152.Socket.Command
            {
                id = getAndIncrementRunningId(),
                Item = password,
                ItemElementName = ItemChoiceType.login
            };

            return new V152.Socket.Message
            {
                Item = c
            };
        }

        /// <summary>
        /// Logout of the Katana device
        /// </summary>
        public IMessage Logout()
        {
            var c = new V152.Socket.Command
            {
                id = getAndIncrementRunningId(),
                Item = CommandEnum.Logout,
                ItemElementName = ItemChoiceType.simple
            };

            return new V152.Socket.Message
            {
                Item = c
            };
        }

        /// <summary>
        /// Query the deivce for results between the specified dates
        /// </summary>
        public IMessage QueryReadings(DateTime startDate, DateTime endDate)
        {
            // Start and stop go in unchanged, so any time zone handling is left to the caller and
            // the serializer.
            var dr = new CommandGetResultsDateRange
            {
                start = startDate,
                stop = endDate
            };

            var g = new CommandGetResults
            {
                Item = dr
            };

            var c = new V152.Socket.Command
            {
                id = getAndIncrementRunningId(),
                Item = g,
                ItemElementName = ItemChoiceType.getResults
            };

            return new V152.Socket.Message
            {
                Item = c
            };
        }

        /// <summary>
        /// Query the device for all results
        /// </summary>
        public IMessage QueryReadings()
        {
            // Create the new command
            V152.Socket.Command command = new V152.Socket.Command
            {
                // Ids are used to identify the response to given command
                id = getAndIncrementRunningId(),
                // Supply the Item as the CommandGetResults, with null child
                Item = new CommandGetResults(),
                // Denote the ItemElementName as getResults
                ItemElementName = ItemChoiceType.getResults
            };

            // Return the message containing the populated Item
            return new V152.Socket.Message
            {
                Item = command
            };
        }

        /// <summary>
        /// Download a specific results from the device
        /// </summary>
        public IMessage DownloadReading(int number)
        {
            // The number is sent as the decimal text of the scan id, for example 42 becomes "42".
            CommandGetResult getResult = new CommandGetResult
            {
                scanID = number.ToString(),
                // includeGraph for spectra downloads
                includeGraph = true
            };

            V152.Socket.Command command = new V152.Socket.Command
            {
                id = getAndIncrementRunningId(),
                // Item contains the CommandGetResult with the child options
                Item = getResult,
                ItemElementName = ItemChoiceType.getResult
            };

            // Return the message containing the populated Item
            return new V152.Socket.Message
            {
                Item = command
            };
        }

        #region Utility Functions

        /// <summary>
        /// Retrieves the unit settings e.g. tags etc
        /// </summary>
        public IMessage GetSettings()
        {
            var c = new V152.Socket.Command
            {
                id = getAndIncrementRunningId(),
                Item = CommandEnum.GetSettings,
                ItemElementName = ItemChoiceType.simple
            };

            return new V152.Socket.Message
            {
                Item = c
            };
        }

        /// <summary>
        /// Gets all prompts for user data entry
        /// </summary>
        public IMessage GetDataEntryPrompts()
        {
            var c = new V152.Socket.Command
            {
                id = getAndIncrementRunningId(),
                Item = CommandEnum.GetDataEntryPrompts,
                ItemElementName = ItemChoiceType.simple
            };

            return new V152.Socket.Message
            {
                Item = c
            };
        }

        /// <summary>
        /// Sets the entry for a given prompt
        /// </summary>
        public IMessage SetDataEntry(string prompt, string entry)
        {
            var o = new DataEntryResponse
            {
                prompt = prompt,
                Value = entry
            };

            var c = new V152.Socket.Command
            {
                id = getAndIncrementRunningId(),
                Item = o,
                ItemElementName = ItemChoiceType.setDataEntryResponse
            };

            return new V152.Socket.Message
            {
                Item = c
            };
        }

        /// <summary>
        /// Sets the current tag being used by the device
        /// </summary>
        public IMessage SetTag(string tag)
        {
            var c = new V152.Socket.Command
            {
                id = getAndIncrementRunningId(),
                Item = tag,
                ItemElementName = ItemChoiceType.setUserTag
            };

            return new V152.Socket.Message
            {
                Item = c
            };
        }

        /// <summary>
        /// Clears the results from the local device memory
        /// </summary>
        public IMessage ClearResults()
        {
            var c = new V152.Socket.Command
            {
                id = getAndIncrementRunningId(),
                Item = CommandEnum.ClearResults,
                ItemElementName = ItemChoiceType.simple
            };

            return new V152.Socket.Message
            {
                Item = c
            };
        }

        #endregion

        #region Device Sampling

        /// <summary>
        /// Takes a scan using the specified depth of the sample
        /// </summary>
        public IMessage TakeScan(DrillDown drillDown)
        {
            DrillDownLevel drillLevel;

            // Unknown enum values fall back to NONE rather than throwing, so the scan is still
            // sent.
            switch (drillDown)
            {
                case DrillDown.DEFAULT:
                    drillLevel = DrillDownLevel.DEFAULT;
                    break;
                case DrillDown.LIGHT:
                    drillLevel = DrillDownLevel.LIGHT;
                    break;
                case DrillDown.MEDIUM:
                    drillLevel = DrillDownLevel.MEDIUM;
                    break;
                case DrillDown.HEAVY:
                    drillLevel = DrillDownLevel.HEAVY;
                    break;
                default:
                    drillLevel = DrillDownLevel.NONE;
                    break;
            }

            var taker = new V152.Socket.TakeScan
            {
                Value = drillLevel
            };

            var c = new V152.Socket.Command
            {
                id = getAndIncrementRunningId(),
                Item = taker,
                ItemElementName = ItemChoiceType.takeScan
            };

            return new V152.Socket.Message
            {
                Item = c
            };
        }

        /// <summary>
        /// Cancels an in progress sample - Version 1.5.2 Unsupported Command
        /// </summary>
        public IMessage CancelScan()
        {
            // This version has no cancel command; callers must expect the exception.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Not available in this version; always throws.
        /// </summary>
        public IMessage RemoveAllResults()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Not available in this version; always throws.
        /// </summary>
        public IMessage ComputeAverageScan(int[] scanNumbers)
        {
            throw new NotSupportedException();
        }

        #endregion

        #region Device Management

        /// <summary>
        /// Gets spectrometer information
        /// </summary>
        public IMessage GetSpectrometerInfo()
        {
            var c = new V152.Socket.Command
            {
                id = getAndIncrementRunningId(),
                Item = CommandEnum.GetSpectrometerInfo,
                ItemElementName = ItemChoiceType.simple
            };

            return new V152.Socket.Message
            {
                Item = c
            };
        }
        #endregion

        /// <summary>
        /// Pre-increments, so ids run from 1 to 100000 and then wrap back to 1; after a wrap an old
        /// id can repeat, so a late reply may match a newer command.
        /// </summary>
        private string getAndIncrementRunningId()
        {
            // The counter is not synchronized, so concurrent callers on one instance can receive
            // the same id.
            runningId++;
            if (runningId > 100000)
                runningId = 1;

            return runningId.ToString();
        }
    }
}
