/*
 * Builds the outgoing command messages for the V18 socket protocol and reads correlation ids back
 * out of incoming messages. Each builder wraps a single V18 Command in a V18 Message, choosing the
 * command kind through ItemElementName and stamping it with the next value from one running
 * counter shared by the whole instance. A caller can later pass a reply to TryGetIdFromMessage and
 * match it against the id of the command it sent.
 */
using System;
using V18Types = Lanrilio.Elemental.Katana.V18.Types;
using System.Xml.Serialization;
using Lanrilio.Elemental.Katana.V18.Socket;
using Lanrilio.Elemental.Katana.V18.Types;

namespace Lanrilio.Elemental.Katana
{
    public class CommandHelper18 : ICommand
    {
        /// <summary>
        /// Last id handed out; it starts at 0, so the first command built on a new instance gets id
        /// "1". It is protected, so subclasses see the same counter.
        /// </summary>
        protected int runningId = 0;

        public Version Version => Version.V18;

        /// <summary>
        /// Returns false with id 0 when the item carries no id or the id text is not an integer,
        /// because Int32.TryParse writes 0 on failure.
        /// </summary>
        public bool TryGetIdFromMessage(IMessage message, out int id)
        {
            id = 0;
            // Any message that is not a V18 Message raises an exception rather than returning
            // false.
            if (!(message is V18.Socket.Message))
                throw new Exception("Cannot cast message to software 1.7 message.");

            bool result;
            var response = (message.Item as V18.Socket.Response);
            // Items that implement IId are read first; only other items fall back to being read as
            // a Response, and anything else yields false.
            if (message.Item is IId id1)
                result = Int32.TryParse(id1.id, out id);
            else
                result = response != null && Int32.TryParse(response.id, out id);
            return result;
        }

        public IMessage Login(string password)
        {
            // Both login and setUserTag carry a bare string as Item, so ItemElementName alone
            // tells the two commands apart.
            var item = new V18.Socket.Command
            {
                id = getAndIncrementRunningId(),
                Item = password,
                ItemElementName = V18.Socket.ItemChoiceType.login
            };

            return new V18.Socket.Message
            {
                Item = item
            };
        }

        public IMessage Logout()
        {
            // Commands without arguments send a CommandEnum value under the simple element, the
            // same shape used by GetSettings, ClearResults, CancelScan and the others below.
            var item = new V18.Socket.Command
            {
                id = getAndIncrementRunningId(),
                Item = V18.Socket.CommandEnum.Logout,
                ItemElementName = V18.Socket.ItemChoiceType.simple
            };

            return new V18.Socket.Message
            {
                Item = item
            };
        }

        public IMessage QueryReadings(DateTime startDate, DateTime endDate)
        {
            // The start and stop of the date range are passed through unchanged, and this overload
            // does not check that start comes before stop.
            var dateRange = new V18.Socket.CommandGetResultsDateRange()
            {
                start = startDate,
                stop = endDate
            };

            var getResults = new V18.Socket.CommandGetResults()
            {
                Item = dateRange
            };

            var item = new V18.Socket.Command
            {
                id = getAndIncrementRunningId(),
                Item = getResults,
                ItemElementName = V18.Socket.ItemChoiceType.getResults
            };

            return new V18.Socket.Message
            {
                Item = item
            };
        }

        public IMessage QueryReadings()
        {
            // Unlike the date-range overload, this one sends a getResults command whose
            // CommandGetResults has no Item set.
            var item = new V18.Socket.Command
            {
                id = getAndIncrementRunningId(),
                Item = new CommandGetResults(),
                ItemElementName = V18.Socket.ItemChoiceType.getResults
            };

            return new V18.Socket.Message
            {
                Item = item
            };
        }

        public IMessage DownloadReading(int number)
        {
            // The scan number travels as its decimal string, so 42 becomes "42", and a graph is
            // always requested.
            var getResult = new V18.Socket.CommandGetResult
            {
                scanID = number.ToString(),
                includeGraph = true
            };

            var item = new V18.Socket.Command
            {
                id = getAndIncrementRunningId(),
                Item = getResult,
                ItemElementName = V18.Socket.ItemChoiceType.getResult
            };

            return new V18.Socket.Message
            {
                Item = item
            };
        }

        public IMessage GetSettings()
        {
            var item = new V18.Socket.Command
            {
                id = getAndIncrementRunningId(),
                Item = V18.Socket.CommandEnum.GetSettings,
                ItemElementName = V18.Socket.ItemChoiceType.simple
            };

            return new V18.Socket.Message
            {
                Item = item
            };
        }

        public IMessage GetDataEntryPrompts()
        {
            var item = new V18.Socket.Command
            {
                id = getAndIncrementRunningId(),
                Item = V18.Socket.CommandEnum.GetDataEntryPrompts,
                ItemElementName = V18.Socket.ItemChoiceType.simple
            };

            return new V18.Socket.Message
            {
                Item = item
            };
        }

        public IMessage SetDataEntry(string prompt, string entry)
        {
            // Only one prompt and value pair is sent, wrapped in a one-element dataEntryResponse
            // array.
            var item = new V18.Socket.Command
            {
                id = getAndIncrementRunningId(),
                Item = new V18Types.DataEntryResponses
                {
                    dataEntryResponse = new[]
                    {
                        new V18Types.DataEntryResponse {prompt = prompt, Value = entry}
                    }
                },
                ItemElementName = V18.Socket.ItemChoiceType.setDataEntryResponse
            };

            return new V18.Socket.Message
            {
                Item = item
            };
        }

        public IMessage SetTag(string tag)
        {
            var item = new V18.Socket.Command
            {
                id = getAndIncrementRunningId(),
                Item = tag,
                ItemElementName = V18.Socket.ItemChoiceType.setUserTag
            };

            return new V18.Socket.Message
            {
                Item = item
            };
        }

        public IMessage ClearResults()
        {
            var item = new V18.Socket.Command
            {
                id = getAndIncrementRunningId(),
                Item = V18.Socket.CommandEnum.ClearResults,
                ItemElementName = V18.Socket.ItemChoiceType.simple
            };

            return new V18.Socket.Message
            {
                Item = item
            };
        }

        public IMessage TakeScan(DrillDown drillDown)
        {
            // DrillDown values that match none of the four cases map to DrillDownLevel.None rather
            // than raising an error.
            var typedDrillDown =
                drillDown == DrillDown.DEFAULT ? V18Types.DrillDownLevel.Default :
                drillDown == DrillDown.LIGHT ? V18Types.DrillDownLevel.Light :
                drillDown == DrillDown.MEDIUM ? V18Types.DrillDownLevel.Medium :
                drillDown == DrillDown.HEAVY ? V18Types.DrillDownLevel.Heavy :
                V18Types.DrillDownLevel.None;

            var takeScan = new V18.Socket.TakeScan()
            {
                Value = typedDrillDown
            };

            var item = new V18.Socket.Command
            {
                id = getAndIncrementRunningId(),
                Item = takeScan,
                ItemElementName = V18.Socket.ItemChoiceType.takeScan
            };

            return new V18.Socket.Message
            {
                Item = item
            };
        }

        public IMessage CancelScan()
        {
            var item = new V18.Socket.Command
            {
                id = getAndIncrementRunningId(),
                Item = V18.Socket.CommandEnum.CancelScan,
                ItemElementName = V18.Socket.ItemChoiceType.simple
            };

            return new V18.Socket.Message
            {
                Item = item
            };
        }

        public IMessage RemoveAllResults()
        {
            var item = new V18.Socket.Command
            {
                id = getAndIncrementRunningId(),
                Item = V18.Socket.CommandEnum.RemoveAllResults,
                ItemElementName = V18.Socket.ItemChoiceType.simple
            };

            return new V18.Socket.Message
            {
                Item = item
            };
        }

        public IMessage ComputeAverageScan(int[] scanNumbers)
        {
            // This always throws NotSupportedException, so no averaging message can be built
            // through this helper.
            throw new NotSupportedException();
        }

        public IMessage GetSpectrometerInfo()
        {
            var item = new V18.Socket.Command
            {
                id = getAndIncrementRunningId(),
                Item = V18.Socket.CommandEnum.GetSpectrometerInfo,
                ItemElementName = V18.Socket.ItemChoiceType.simple
            };

            return new V18.Socket.Message
            {
                Item = item
            };
        }

        /// <summary>
        /// Ids stay between 1 and 100000: when the counter is at 100000, the next call increments
        /// it to 100001, which resets it to 1, so "1" is returned and ids repeat after that many
        /// commands.
        /// </summary>
        private string getAndIncrementRunningId()
        {
            runningId++;
            if (runningId > 100000)
            {
                runningId = 1;
            }

            return runningId.ToString();
        }
    }
}
