/*
 * Builds version 1.5 socket request messages and reads request ids back out of received ones. Each
 * command method fills a Command with a fresh id from the shared running counter, sets its Item
 * and the matching ItemElementName, and wraps it in a Message. The counter is the only state, and
 * every built message advances it, so the ids depend on the order of calls. TryGetIdFromMessage
 * goes the other way, recovering a numeric id from an incoming 1.5 message so a caller can compare
 * it with the id a request was given.
 */
using Lanrilio.Elemental.Katana.V15.Socket;
using Lanrilio.Elemental.Katana.V15.Types;
using NLog;
using System;

namespace Lanrilio.Elemental.Katana
{
    public class CommandHelper15 : ICommand
    {
        // Running Message ID.
        protected int runningId = 0;

        public Version Version { get => Version.V15; }

        /// <summary>
        /// Returns true only when an id string is found and parses as an int; in every other case
        /// id ends up 0.
        /// </summary>
        public bool TryGetIdFromMessage(IMessage message, out int id)
        {
            id = 0;

            // A message that is not a 1.5 Message throws instead of returning false, so callers
            // must only pass messages of this version.
            if (!(message is Message))
            {
                throw new Exception("Cannot cast message to software 1.5 message.");
            }

            var response = message.Item as V15.Socket.Response;
            // The IId check runs before the Response check, so an Item that is both takes its id
            // from the IId path.
            if (message.Item is IId idMessage)
            {
                // A non-numeric id such as "abc" makes TryParse return false and leaves id at 0.
                return int.TryParse(idMessage.id, out id);
            }

            if (response != null)
            {
                return int.TryParse(response.id, out id);
            }

            return false;
        }

        /// <summary>
        /// The password string itself is the Item, and the login choice marks it as such.
        /// </summary>
        public IMessage Login(string password)
        {
            V15.Socket.Command command = new V15.Socket.Command();
            command.id = getAndIncrementRunningId();
            command.Item = password;
            // ItemElementName names which choice the Item holds, so it must agree with the Item
            // set just before it in every builder here.
            command.ItemElementName = ItemChoiceType.login;
            V15.Socket.Message m = new V15.Socket.Message();
            m.Item = command;

            return m;
        }

        public IMessage Logout()
        {
            V15.Socket.Command command = new V15.Socket.Command();
            command.id = getAndIncrementRunningId();
            command.Item = CommandEnum.Logout;
            command.ItemElementName = ItemChoiceType.simple;
            V15.Socket.Message m = new V15.Socket.Message();
            m.Item = command;

            return m;
        }

        /// <summary>
        /// The start and stop dates are passed through unchanged, in whatever order the caller
        /// gives them.
        /// </summary>
        public IMessage QueryReadings(DateTime startDate, DateTime endDate)
        {
            V15.Socket.CommandGetResultsDateRange range = new CommandGetResultsDateRange();
            range.start = startDate;
            range.stop = endDate;

            V15.Socket.CommandGetResults getResults = new CommandGetResults();
            getResults.Item = range;

            V15.Socket.Command command = new V15.Socket.Command();
            command.id = getAndIncrementRunningId();
            command.Item = getResults;
            command.ItemElementName = ItemChoiceType.getResults;
            V15.Socket.Message m = new V15.Socket.Message();
            m.Item = command;

            return m;
        }

        /// <summary>
        /// Unlike the dated overload, this leaves the GetResults Item unset, so no date range is
        /// attached.
        /// </summary>
        public IMessage QueryReadings()
        {
            V15.Socket.CommandGetResults getResults = new CommandGetResults();
            V15.Socket.Command command = new V15.Socket.Command();
            command.id = getAndIncrementRunningId();
            command.Item = getResults;
            command.ItemElementName = ItemChoiceType.getResults;
            V15.Socket.Message m = new V15.Socket.Message();

            m.Item = command;

            return m;
        }

        /// <summary>
        /// The scan number is sent as a decimal string, for example 42 becomes "42". The graph is
        /// always requested.
        /// </summary>
        public IMessage DownloadReading(int number)
        {
            V15.Socket.CommandGetResult cgr = new V15.Socket.CommandGetResult();
            cgr.scanID = number.ToString();
            cgr.includeGraph = true;

            V15.Socket.Command command = new V15.Socket.Command();
            command.id = getAndIncrementRunningId();
            command.Item = cgr;
            command.ItemElementName = ItemChoiceType.getResult;
            V15.Socket.Message m = new V15.Socket.Message();

            m.Item = command;

            return m;
        }

        public IMessage GetSettings()
        {
            V15.Socket.Command command = new V15.Socket.Command();
            command.id = getAndIncrementRunningId();
            command.Item = CommandEnum.GetSettings;
            command.ItemElementName = ItemChoiceType.simple;
            V15.Socket.Message m = new V15.Socket.Message();

            m.Item = command;

            return m;
        }

        public IMessage GetDataEntryPrompts()
        {
            V15.Socket.Command command = new V15.Socket.Command();
            command.id = getAndIncrementRunningId();
            command.Item = CommandEnum.GetDataEntryPrompts;
            command.ItemElementName = ItemChoiceType.simple;
            V15.Socket.Message m = new V15.Socket.Message();

            m.Item = command;

            return m;
        }

        /// <summary>
        /// Pairs the prompt with the entry text, which goes in the response's Value.
        /// </summary>
        public IMessage SetDataEntry(string prompt, string entry)
        {
            DataEntryResponse der = new DataEntryResponse();
            der.prompt = prompt;
            der.Value = entry;

            V15.Socket.Command command = new V15.Socket.Command();
            command.id = getAndIncrementRunningId();
            command.Item = der;
            command.ItemElementName = ItemChoiceType.setDataEntryResponse;
            V15.Socket.Message m = new V15.Socket.Message();

            m.Item = command;

            return m;
        }

        /// <summary>
        /// The tag is sent as a raw string Item under the setUserTag choice.
        /// </summary>
        public IMessage SetTag(string tag)
        {
            V15.Socket.Command command = new V15.Socket.Command();
            command.id = getAndIncrementRunningId();
            command.Item = tag;
            command.ItemElementName = ItemChoiceType.setUserTag;
            V15.Socket.Message m = new V15.Socket.Message();

            m.Item = command;

            return m;
        }

        public IMessage ClearResults()
        {
            V15.Socket.Command command = new V15.Socket.Command();
            command.id = getAndIncrementRunningId();
            command.Item = CommandEnum.ClearResults;
            command.ItemElementName = ItemChoiceType.simple;
            V15.Socket.Message m = new V15.Socket.Message();

            m.Item = command;

            return m;
        }

        /// <summary>
        /// Maps the common drill-down levels to the 1.5 levels. Any undefined value is sent as NONE.
        /// </summary>
        public IMessage TakeScan(DrillDown drillDown)
        {
            DrillDownLevel drilldown;

            switch (drillDown)
            {
                case DrillDown.NONE:
                    drilldown = DrillDownLevel.NONE;
                    break;
                case DrillDown.DEFAULT:
                    drilldown = DrillDownLevel.DEFAULT;
                    break;
                case DrillDown.LIGHT:
                    drilldown = DrillDownLevel.LIGHT;
                    break;
                case DrillDown.MEDIUM:
                    drilldown = DrillDownLevel.MEDIUM;
                    break;
                case DrillDown.HEAVY:
                    drilldown = DrillDownLevel.HEAVY;
                    break;
                // Unknown enum values still produce a command.
                default:
                    drilldown = DrillDownLevel.NONE;
                    break;
            }

            // The mapped level becomes the scan's Value. For example, DrillDown.HEAVY gives
            // DrillDownLevel.HEAVY, while an out-of-range cast such as (DrillDown)99 falls to the
            // default and gives NONE.
            V15.Socket.TakeScan takeScan = new TakeScan();
            takeScan.Value = drilldown;

            V15.Socket.Command command = new V15.Socket.Command();
            command.id = getAndIncrementRunningId();
            command.Item = takeScan;
            command.ItemElementName = ItemChoiceType.takeScan;
            V15.Socket.Message m = new V15.Socket.Message();

            m.Item = command;

            return m;
        }

        /// <summary>
        /// This method, RemoveAllResults and ComputeAverageScan have no 1.5 message built here.
        /// Calling any of them throws NotSupportedException and does not advance the id counter.
        /// </summary>
        public IMessage CancelScan()
        {
            throw new NotSupportedException();
        }

        public IMessage RemoveAllResults()
        {
            throw new NotSupportedException();
        }

        public IMessage ComputeAverageScan(int[] scanNumbers)
        {
            throw new NotSupportedException();
        }

        public IMessage GetSpectrometerInfo()
        {
            V15.Socket.Command command = new V15.Socket.Command();
            command.id = getAndIncrementRunningId();
            command.Item = CommandEnum.GetSpectrometerInfo;
            command.ItemElementName = ItemChoiceType.simple;
            V15.Socket.Message m = new V15.Socket.Message();

            m.Item = command;

            return m;
        }

        /// <summary>
        /// Each call increments first and then returns, so ids run from "1" to "100000". Tracing
        /// the wrap: at 99999 the call returns "100000"; the next call reaches 100001, resets to 1
        /// and returns "1".
        /// </summary>
        private string getAndIncrementRunningId()
        {
            runningId++;
            if (runningId > 100000) // Guard against overflow.
            {
                runningId = 1;
            }

            return runningId.ToString();
        }
    }
}
