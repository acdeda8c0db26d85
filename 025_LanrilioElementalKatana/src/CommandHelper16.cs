/*
 * Builds the version 1.6 socket command messages and reads the id back out of replies. Each
 * builder takes a new id from the shared counter and creates a Command. It sets the command's Item
 * to the payload and ItemElementName to the tag that goes with that payload, then wraps the
 * command in a Message. Every builder on one instance draws from that one counter, so ids go up
 * across all command kinds. TryGetIdFromMessage pulls the id from an incoming item so a reply can
 * be matched to the command that caused it.
 */
using System;
using Lanrilio.Elemental.Katana.Universal;
using Lanrilio.Elemental.Katana.V16.Socket;
using Lanrilio.Elemental.Katana.V16.Types;

namespace Lanrilio.Elemental.Katana
{
    public class CommandHelper16 : ICommand
    {
        /// <summary>
        /// Shared sequence for command ids. It is advanced before each use, so the first command
        /// gets "1". It is protected, so derived classes can see and change it.
        /// </summary>
        protected int runningId = 0;

        public Version Version
        {
            get { return Version.V16; }
        }

        /// <summary>
        /// Returns true only when a numeric id can be read from the item. Otherwise it returns
        /// false with id left at 0, including when the id text does not parse as an int.
        /// </summary>
        public bool TryGetIdFromMessage(IMessage message, out int id)
        {
            id = 0;

            // The result of the cast is used only as a check: anything other than a 1.6 Message
            // throws instead of returning false.
            var responseMessage = message as Message;
            if (responseMessage == null)
                throw new Exception("Cannot cast message to software 1.6 message.");

            Response response = message.Item as Response;
            
            // An item that implements IId is read through that interface first, so its id is used
            // even when the item is also a Response.
            IId identifiableResponse;
            if ((identifiableResponse = message.Item as IId) != null)
            {
                return int.TryParse(identifiableResponse.id, out id);
            }

            if (response == null)
            {
                return false;
            }
            return int.TryParse(response.id, out id);
        }

        /// <summary>
        /// The password goes straight into Item, tagged login, with no wrapper object.
        /// </summary>
        public IMessage Login(string password)
        {
            IMessage message = new Message();
            Command command = new Command();
            command.id = getAndIncrementRunningId();
            command.Item = password;
            command.ItemElementName = ItemChoiceType.login;
            message.Item = command;
            return message;
        }

        /// <summary>
        /// Commands that carry no arguments are sent as a CommandEnum value tagged simple.
        /// GetSettings, ClearResults, CancelScan and the other plain commands follow the same
        /// shape.
        /// </summary>
        public IMessage Logout()
        {
            IMessage message = new Message();
            Command command = new Command();
            command.id = getAndIncrementRunningId();
            command.Item = CommandEnum.Logout;
            command.ItemElementName = ItemChoiceType.simple;
            message.Item = command;

            return message;
        }

        /// <summary>
        /// The date range is wrapped in a CommandGetResults object, which is what goes into Item
        /// under the getResults tag.
        /// </summary>
        public IMessage QueryReadings(DateTime startDate, DateTime endDate)
        {
            CommandGetResultsDateRange date = new Lanrilio.Elemental.Katana.V16.Socket.CommandGetResultsDateRange();
            date.start = startDate;
            date.stop = endDate;

            CommandGetResults results = new Lanrilio.Elemental.Katana.V16.Socket.CommandGetResults();
            results.Item = date;

            Command command = new Command();
            command.id = getAndIncrementRunningId();
            command.Item = results;
            command.ItemElementName = ItemChoiceType.getResults;

            IMessage message = new Message();
            message.Item = command;

            return message;
        }

        /// <summary>
        /// Same getResults tag, but the CommandGetResults object is left empty, with no date range
        /// in its Item.
        /// </summary>
        public IMessage QueryReadings()
        {
            Command command = new Command();

            command.id = getAndIncrementRunningId();
            command.Item = new Lanrilio.Elemental.Katana.V16.Socket.CommandGetResults();
            command.ItemElementName = ItemChoiceType.getResults;

            IMessage message = new Message();
            message.Item = command;

            return message;
        }

        /// <summary>
        /// The scan number is sent as text in scanID, and the graph is always requested.
        /// </summary>
        public IMessage DownloadReading(int number)
        {
            CommandGetResult result = new Lanrilio.Elemental.Katana.V16.Socket.CommandGetResult();
            result.scanID = number.ToString();
            result.includeGraph = true;

            Command command = new Command();
            command.id = getAndIncrementRunningId();
            command.Item = result;
            command.ItemElementName = ItemChoiceType.getResult;

            IMessage message = new Message();
            message.Item = command;

            return message;
        }

        public IMessage GetSettings()
        {
            Command command = new Command();
            command.id = getAndIncrementRunningId();
            command.Item = CommandEnum.GetSettings;
            command.ItemElementName = ItemChoiceType.simple;

            IMessage message = new Message();
            message.Item = command;

            return message;
        }

        public IMessage GetDataEntryPrompts()
        {
            Command command = new Command();
            command.id = getAndIncrementRunningId();
            command.Item = CommandEnum.GetDataEntryPrompts;
            command.ItemElementName = ItemChoiceType.simple;

            IMessage message = new Message();
            message.Item = command;

            return message;
        }

        /// <summary>
        /// The prompt and the user's answer travel together in one DataEntryResponse object, tagged
        /// setDataEntryResponse.
        /// </summary>
        public IMessage SetDataEntry(string prompt, string entry)
        {
            Command command = new Command();
            command.id = getAndIncrementRunningId();

            DataEntryResponse dataEntryResponse = new Lanrilio.Elemental.Katana.V16.Types.DataEntryResponse();
            dataEntryResponse.prompt = prompt;
            dataEntryResponse.Value = entry;

            command.Item = dataEntryResponse;
            command.ItemElementName = ItemChoiceType.setDataEntryResponse;

            IMessage message = new Message();
            message.Item = command;

            return message;
        }

        /// <summary>
        /// The tag text itself is the Item, marked by setUserTag, with no wrapper object.
        /// </summary>
        public IMessage SetTag(string tag)
        {
            Command command = new Command();
            command.id = getAndIncrementRunningId();
            command.Item = tag;
            command.ItemElementName = ItemChoiceType.setUserTag;

            IMessage message = new Message();
            message.Item = command;

            return message;
        }

        public IMessage ClearResults()
        {
            Command command = new Command();
            command.id = getAndIncrementRunningId();
            command.Item = CommandEnum.ClearResults;
            command.ItemElementName = ItemChoiceType.simple;


            IMessage message = new Message();
            message.Item = command;

            return message;
        }

        /// <summary>
        /// Translates the universal DrillDown value into the 1.6 DrillDownLevel, matching members
        /// by name.
        /// </summary>
        public IMessage TakeScan(DrillDown drillDown)
        {
            DrillDownLevel level;

            switch (drillDown)
            {
                case DrillDown.NONE:
                    level = DrillDownLevel.NONE;
                    break;
                case DrillDown.DEFAULT:
                    level = DrillDownLevel.DEFAULT;
                    break;
                case DrillDown.LIGHT:
                    level = DrillDownLevel.LIGHT;
                    break;
                case DrillDown.MEDIUM:
                    level = DrillDownLevel.MEDIUM;
                    break;
                case DrillDown.HEAVY:
                    level = DrillDownLevel.HEAVY;
                    break;
                // Any DrillDown value not listed above falls back to NONE rather than failing.
                default:
                    level = DrillDownLevel.NONE;
                    break;
            }

            TakeScan value = new Lanrilio.Elemental.Katana.V16.Socket.TakeScan() { Value = level };
            Command command = new Command()
            {
                id = getAndIncrementRunningId(),
                Item = value,
                ItemElementName = ItemChoiceType.takeScan
            };
            
            IMessage message = new Message();
            message.Item = command;

            return message;
        }

        public IMessage CancelScan()
        {
            Command command = new Command();
            command.id = getAndIncrementRunningId();
            command.Item = CommandEnum.CancelScan;
            command.ItemElementName = ItemChoiceType.simple;


            IMessage message = new Message();
            message.Item = command;

            return message;
        }

        public IMessage RemoveAllResults()
        {
            Command command = new Command();
            command.id = getAndIncrementRunningId();
            command.Item = CommandEnum.RemoveAllResults;
            command.ItemElementName = ItemChoiceType.simple;


            IMessage message = new Message();
            message.Item = command;

            return message;
        }

        /// <summary>
        /// No message is built for averaging in this version, so every call throws
        /// NotSupportedException.
        /// </summary>
        public IMessage ComputeAverageScan(int[] scanNumbers)
        {
            throw new NotSupportedException();
        }

        public IMessage GetSpectrometerInfo()
        {
            Command command = new Command();
            command.id = getAndIncrementRunningId();
            command.Item = CommandEnum.GetSpectrometerInfo;
            command.ItemElementName = ItemChoiceType.simple;

            IMessage message = new Message();
            message.Item = command;

            return message;
        }

        /// <summary>
        /// Ids run from "1" to "100000" and then start again. For example, a counter at 100000 goes
        /// to 100001, is reset to 1, and returns "1".
        /// </summary>
        private string getAndIncrementRunningId()
        {
            ++runningId;
            if (runningId > 100000)
                runningId = 1;

            return runningId.ToString();
        }
    }
}
