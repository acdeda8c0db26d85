using System;
using System.Linq;
using Lanrilio.Elemental.Katana.V17.Socket;
using Lanrilio.Elemental.Katana.V17.Types;

namespace Lanrilio.Elemental.Katana
{
	///<summary>
	///	Converts common commands into instances of version 1.7 messages classes.
	///</summary>
	public class CommandHelper17 : ICommand
	{
		/// <summary>
		/// Last id handed out; the first command gets "1".
		/// </summary>
		protected int runningId = 0;

		/// <summary>
		/// Gets the version number for the commands this helper supports.
		/// </summary>
		public Version Version
		{
			get
			{
				return Version.V17;
			}
		}

		public bool TryGetIdFromMessage(IMessage message, out int id)
		{
			id = 0;

			// Only 1.7 Message instances are accepted; any other IMessage throws instead of
			// returning false.
			if (!(message is Message))
			{
				throw new Exception("Cannot cast message to software 1.7 message.");
			}

			var response = message.Item as Response;

			// An item exposing IId is read through that interface first; a Response is used only
			// when IId is absent.
			var identity = message.Item as IId;
			if (identity != null)
			{
				// Returns false with id 0 when the id text is not an integer.
				return int.TryParse(identity.id, out id);
			}

			return response != null && int.TryParse(response.id, out id);
		}

		///<summary>
		///	User login.
		///</summary>
		public IMessage Login(string password)
		{
			var commandLogin = new Command();
			commandLogin.id = getAndIncrementRunningId();
			commandLogin.Item = password;
			commandLogin.ItemElementName = ItemChoiceType.login;
			Message message = new Message();
			message.Item = commandLogin;

			return message;
		}

		///<summary>
		///	User logout.
		///</summary>
		public IMessage Logout()
		{
			Command commandLogout = new Command();
			commandLogout.id = getAndIncrementRunningId();
			commandLogout.Item = CommandEnum.Logout;
			commandLogout.ItemElementName = ItemChoiceType.simple;
			Message message = new Message();
			message.Item = commandLogout;

			return message;
		}

		///<summary>
		///	Query scans recorded within the given date range.
		///</summary>
		public IMessage QueryReadings(DateTime startDate, DateTime endDate)
		{
			CommandGetResultsDateRange getResultsDateRange = new CommandGetResultsDateRange();
			getResultsDateRange.start = startDate;
			getResultsDateRange.stop = endDate;

			CommandGetResults commandGetResults = new CommandGetResults();
			commandGetResults.Item = getResultsDateRange;

			Command command = new Command();
			command.id = getAndIncrementRunningId();
			command.Item = commandGetResults;
			command.ItemElementName = ItemChoiceType.getResults;

			Message container = new Message();
			container.Item = command;

			return container;
		}

		///<summary>
		///	Query all scan results within the spectrometer.
		///</summary>
		public IMessage QueryReadings()
		{
			var command = new Command();
			command.id = getAndIncrementRunningId();
			command.Item = new CommandGetResults();
			command.ItemElementName = ItemChoiceType.getResults;

			Message message = new Message();
			message.Item = command;

			return message;
		}

		///<summary>
		///	Download an individual scan result.
		///</summary>
		public IMessage DownloadReading(int number)
		{
			CommandGetResult getResult = new CommandGetResult();
			// The scan number is sent as its decimal string form.
			getResult.scanID = number.ToString();
			// The graph is always requested with the result.
			getResult.includeGraph = true;

			Command command = new Command();
			command.id = getAndIncrementRunningId();
			command.Item = getResult;
			command.ItemElementName = ItemChoiceType.getResult;

			Message message = new Message();
			message.Item = command;

			return message;
		}

		///<summary>
		///	Requests the spectrometer send us the current drill-down settings.
		///</summary>
		public IMessage GetSettings()
		{
			var command = new Command();
			command.id = getAndIncrementRunningId();
			command.Item = CommandEnum.GetSettings;
			command.ItemElementName = ItemChoiceType.simple;
			Message message = new Message();
			message.Item = command;
			return message;
		}

		///<summary>
		///	Requests the information for a custom data entry prompt.
		///</summary>
		public IMessage GetDataEntryPrompts()
		{
			var command = new Command();
			command.id = getAndIncrementRunningId();
			command.Item = CommandEnum.GetDataEntryPrompts;
			command.ItemElementName = ItemChoiceType.simple;
			Message message = new Message();
			message.Item = command;
			return message;
		}

		///<summary>
		///	Supplies a custom data entry prompt reponse.
		///</summary>
		public IMessage SetDataEntry(string prompt, string entry)
		{
			DataEntryResponse individualResponse = new DataEntryResponse();
			individualResponse.prompt = prompt;
			individualResponse.Value = entry;
			DataEntryResponses responseEnvelope = new DataEntryResponses();
			responseEnvelope.dataEntryResponse = new DataEntryResponse[] { individualResponse };

			Command command = new Command();
			command.id = getAndIncrementRunningId();
			command.Item = responseEnvelope;
			command.ItemElementName = ItemChoiceType.setDataEntryResponse;

			Message message = new Message();
			message.Item = command;
			return message;
		}

		///<summary>
		///	Instructs the spectrometer to set a user tag. This will be stored with the next scan.
		///</summary>
		public IMessage SetTag(string tag)
		{
			Command command = new Command();
			command.id = getAndIncrementRunningId();
			command.Item = tag;
			command.ItemElementName = ItemChoiceType.setUserTag;
			Message message = new Message();
			message.Item = command;
			return message;
		}

		///<summary>
		///	Instructs the spectromter to prepare for the next scan. Past results are deleted.
		///</summary>
		public IMessage ClearResults()
		{
			var command = new Command();
			command.id = getAndIncrementRunningId();
			command.Item = CommandEnum.ClearResults;
			command.ItemElementName = ItemChoiceType.simple;
			Message message = new Message();
			message.Item = command;
			return message;
		}

		///<summary>
		///	Creates a command container for a takeScan command.
		///</summary>
		///<param name="drillDown">The level of drilldown.</param>
		public IMessage TakeScan(DrillDown drillDown)
		{
			DrillDownLevel level;
			// Mapping is by numeric value, so it depends on DrillDown keeping 0 to 3 in this
			// order; any other value, including undefined casts, sends None.
			switch ((int)drillDown)
			{
				case 0:
					level = DrillDownLevel.Default;
					break;
				case 1:
					level = DrillDownLevel.Light;
					break;
				case 2:
					level = DrillDownLevel.Medium;
					break;
				case 3:
					level = DrillDownLevel.Heavy;
					break;
				default:
					level = DrillDownLevel.None;
					break;
			}
			var takeScan = new TakeScan();
			takeScan.Value =  level;
			var command = new Command();
			command.id = getAndIncrementRunningId();
			command.Item = takeScan;
			command.ItemElementName = ItemChoiceType.takeScan;
			Message message = new Message();
			message.Item = command;
			return message;
		}

		///<summary>
		///	Instructs the spectrometer to stop peforming any scans.
		///</summary>
		public IMessage CancelScan()
		{
			Command command = new Command();
			command.id = getAndIncrementRunningId();
			command.Item = CommandEnum.CancelScan;
			command.ItemElementName = ItemChoiceType.simple;
			Message message = new Message();
			message.Item = command;
			return message;
		}

		///<summary>
		///	Instructs the spectrometer to remove all past results.
		///</summary>
		public IMessage RemoveAllResults()
		{
			Command command = new Command();
			command.id = getAndIncrementRunningId();
			command.Item = CommandEnum.RemoveAllResults;
			command.ItemElementName = ItemChoiceType.simple;
			Message message = new Message();
			message.Item = command;
			return message;
		}

		///<summary>
		///	Instructs the spectrometer to compute the average of the given scans.
		///</summary>
		public IMessage ComputeAverageScan(int[] scanNumbers)
		{
			var command = new Command();
			command.id = getAndIncrementRunningId();
			command.Item = new AverageScanList { scanID = scanNumbers.Select(n => n.ToString()).ToArray() };
			command.ItemElementName = ItemChoiceType.computeAverageScan;
			Message message = new Message();
			message.Item = command;
			return message;
		}

		///<summary>
		///	Instructs the spectrometer send us information about it.
		///</summary>
		public IMessage GetSpectrometerInfo()
		{
			var command = new Command();
			command.id = getAndIncrementRunningId();
			command.Item = CommandEnum.GetSpectrometerInfo;
			command.ItemElementName = ItemChoiceType.simple;
			Message message = new Message();
			message.Item = command;
			return message;
		}

		/// <summary>
		/// Generates a running id number to be used with commands.
		/// </summary>
		private string getAndIncrementRunningId()
		{
	
			// Not synchronized; concurrent callers can read the same value or skip one.
			this.runningId++;

			// Ids wrap after 100000 back to 1, so 0 is never issued and an id can repeat once
			// 100000 commands have been sent.
			if (this.runningId > 100000)
			{
				this.runningId = 1;
			}
			return this.runningId.ToString();
		}
	}

}
