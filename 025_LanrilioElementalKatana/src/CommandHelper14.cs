using System;
using System.Linq;

namespace Lanrilio.Elemental.Katana
{
    using Socket = V14.Socket;
    using Types = V14.Types;

    /// <summary>
    /// Helper class to construct messages.
    /// </summary>
    public class CommandHelper14 : ICommand
    {
        /// <summary>
        /// Current id.
        /// </summary>
        protected int runningId;

        public Version Version
        {
            get
            {
                return Version.V14;
            }
        }

        public bool TryGetIdFromMessage(IMessage message, out int id)
        {
            id = 0;
            if (!(message is Socket.Message))
            {
                throw new Exception("Cannot cast message to software 1.4 message.");
            }

            // Test for command with id.
            if (message.Item is IId idMessage)
            {
                return int.TryParse(idMessage.id, out id);
            }

            // Test for response.
            if (message.Item is Socket.Response response)
            {
                return int.TryParse(response.id, out id);
            }

            return false;
        }

        #region Message factories

        /// <summary>
        /// Get login <see cref="Socket.Message"/>.
        /// </summary>
        /// <param name="password">Account password.</param>
        /// <returns>Login <see cref="Socket.Message"/>.</returns>
        public IMessage Login(string password)
        {
            var command = new Socket.Command
            {
                id = this.getAndIncrementRunningId(),
                Item = password,
                ItemElementName = Socket.ItemChoiceType.login
            };
            var message = new Socket.Message { Item = command };
            return message;
        }

        /// <summary>
        /// Get logout <see cref="Socket.Message"/>.
        /// </summary>
        /// <returns>Logout <see cref="Socket.Message" />.</returns>
        public IMessage Logout()
        {
            var command = new Socket.Command
            {
                id = this.getAndIncrementRunningId(),
                Item = Socket.CommandEnum.Logout,
                ItemElementName = Socket.ItemChoiceType.simple
            };
            var message = new Socket.Message { Item = command };
            return message;
        }

        /// <summary>
        /// Get query spectra (getResults) in a specific date-time range <see cref="Socket.Message" />.
        /// </summary>
        /// <param name="startDate">Start date to query spectra.</param>
        /// <param name="endDate">End date to query spectra.</param>
        /// <returns>Query spectra (getResults) <see cref="Socket.Message" />.</returns>
        public IMessage QueryReadings(DateTime startDate, DateTime endDate)
        {
            var dateRange = new Socket.CommandGetResultsDateRange
            {
                start = startDate,
                stop = endDate
            };
            var getResults = new Socket.CommandGetResults { Item = dateRange };
            var command = new Socket.Command
            {
                id = this.getAndIncrementRunningId(),
                Item = getResults,
                ItemElementName = Socket.ItemChoiceType.getResults
            };
            var message = new Socket.Message { Item = command };
            return message;
        }

        /// <summary>
        /// Get query spectra (getResults) from the most recent <see cref="Socket.Message" />.
        /// </summary>
        /// <returns>Query spectra (getResults) <see cref="Socket.Message" />.</returns>
        public IMessage QueryReadings()
        {
            var command = new Socket.Command
            {
                id = this.getAndIncrementRunningId(),
                Item = new Socket.CommandGetResults(),
                ItemElementName = Socket.ItemChoiceType.getResults
            };
            var message = new Socket.Message { Item = command };
            return message;
        }

        /// <summary>
        /// Perform download spectrum <see cref="Socket.Message" />.
        /// </summary>
        /// <param name="number">Spectrum number to download.</param>
        /// <returns>Download spectrum <see cref="Socket.Message" />.</returns>
        public IMessage DownloadReading(int number)
        {
            var command = new Socket.Command
            {
                id = this.getAndIncrementRunningId(),
                Item = number.ToString(),
                ItemElementName = Socket.ItemChoiceType.getResult
            };
            var message = new Socket.Message { Item = command };
            return message;
        }

        /// <summary>
        /// Perform getSettings <see cref="Socket.Message" />.
        /// </summary>
        /// <returns>Get Settings <see cref="Socket.Message" />.</returns>
        public IMessage GetSettings()
        {
            var command = new Socket.Command
            {
                id = this.getAndIncrementRunningId(),
                Item = Socket.CommandEnum.GetSettings,
                ItemElementName = Socket.ItemChoiceType.simple
            };
            var message = new Socket.Message { Item = command };
            return message;
        }

        /// <summary>
        /// Perform getDataEntryPrompts <see cref="Socket.Message" />.
        /// </summary>
        /// <returns>Get Data Entry Prompts <see cref="Socket.Message" />.</returns>
        public IMessage GetDataEntryPrompts()
        {
            var command = new Socket.Command
            {
                id = this.getAndIncrementRunningId(),
                Item = Socket.CommandEnum.GetDataEntryPrompts,
                ItemElementName = Socket.ItemChoiceType.simple
            };
            var message = new Socket.Message { Item = command };
            return message;
        }

        /// <summary>
        /// Perform setDataEntry <see cref="Socket.Message" />.
        /// </summary>
        /// <param name="prompt">Prompt.</param>
        /// <param name="entry">Entry.</param>
        /// <returns>Set Data Entry <see cref="Socket.Message" />.</returns>
        public IMessage SetDataEntry(string prompt, string entry)
        {
            var dataEntryResponse = new Types.DataEntryResponse
            {
                prompt = prompt,
                Value = entry
            };
            var command = new Socket.Command
            {
                id = this.getAndIncrementRunningId(),
                Item = dataEntryResponse,
                ItemElementName = Socket.ItemChoiceType.setDataEntryResponse
            };
            var message = new Socket.Message { Item = command };
            return message;
        }

        /// <summary>
        /// Perform setUserTag <see cref="Socket.Message" />.
        /// </summary>
        /// <param name="tag">User tag.</param>
        /// <returns>Set User Tag <see cref="Socket.Message" />.</returns>
        public IMessage SetTag(string tag)
        {
            var command = new Socket.Command
            {
                id = this.getAndIncrementRunningId(),
                Item = tag,
                ItemElementName = Socket.ItemChoiceType.setUserTag
            };
            var message = new Socket.Message { Item = command };
            return message;
        }

        /// <summary>
        /// Perform clearResults <see cref="Socket.Message" />.
        /// </summary>
        /// <returns>Clear Results <see cref="Socket.Message" />.</returns>
        public IMessage ClearResults()
        {
            var command = new Socket.Command
            {
                id = this.getAndIncrementRunningId(),
                Item = Socket.CommandEnum.ClearResults,
                ItemElementName = Socket.ItemChoiceType.simple
            };
            var message = new Socket.Message { Item = command };
            return message;
        }

        /// <summary>
        /// Perform takeScan <see cref="Socket.Message" />.
        /// </summary>
        /// <param name="drillDown">Drill down level.</param>
        /// <returns>Take Scan <see cref="Socket.Message" />.</returns>
        public IMessage TakeScan(DrillDown drillDown)
        {
            Types.DrillDownLevel type;

            switch (drillDown)
            {
                case DrillDown.DEFAULT:
                    type = Types.DrillDownLevel.DEFAULT;
                    break;
                case DrillDown.LIGHT:
                    type = Types.DrillDownLevel.LIGHT;
                    break;
                case DrillDown.MEDIUM:
                    type = Types.DrillDownLevel.MEDIUM;
                    break;
                case DrillDown.HEAVY:
                    type = Types.DrillDownLevel.HEAVY;
                    break;
                default:
                    type = Types.DrillDownLevel.NONE;
                    break;
            }
            var takeScan = new Socket.TakeScan { Value = type };
            var command = new Socket.Command
            {
                id = this.getAndIncrementRunningId(),
                Item = takeScan,
                ItemElementName = Socket.ItemChoiceType.takeScan
            };
            var message = new Socket.Message { Item = command };
            return message;
        }

        // -------------------------------------------------
        // Commands mostly not included in software 1.4.
        // -------------------------------------------------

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
            var command = new Socket.Command()
            {
                id = this.getAndIncrementRunningId(),
                Item = Socket.CommandEnum.GetSpectrometerInfo,
                ItemElementName = Socket.ItemChoiceType.simple
            };
            var message = new Socket.Message { Item = command };
            return message;
        }

        #endregion  // Message factories

        private string getAndIncrementRunningId()
        {
            this.runningId++;

            // Always start back over at 1.
            if (this.runningId > 100000)
            {
                this.runningId = 1;
            }

            return this.runningId.ToString();
        }
    }
}
