using System;
using System.Diagnostics;
using System.Xml.Serialization;
using System.CodeDom.Compiler;


namespace Lanrilio.Elemental.Katana.V152.Socket
{
	using Lanrilio.Elemental.Katana.V152.Types;

	/// <remarks/>
	[Serializable]
	[XmlType(Namespace="http://www.zaltavio.com/StarlightXML/Socket")]
	[GeneratedCodeAttribute("xsd", "4.6.1055.0")]
	[DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public class Command: Idenfitied
	{
		private object itemField;
		private ItemChoiceType itemElementNameField; 
		
		/// <remarks/>
		[XmlElement("addWirelessNetwork", typeof(AddWirelessNetwork))]
		[XmlElement("archiveAllStdScans", typeof(string), DataType="nonNegativeInteger")]
		[XmlElement("archiveStdScan", typeof(string), DataType="positiveInteger")]
		[XmlElement("archiveWaveCalScan", typeof(string), DataType="positiveInteger")]
		[XmlElement("autoFocus", typeof(bool))]
		[XmlElement("calibrateMatrix", typeof(string), DataType="nonNegativeInteger")]
		[XmlElement("deleteDataEntryPrompt", typeof(string))]
		[XmlElement("disableWirelessNetwork", typeof(string))]
		[XmlElement("enableWirelessNetwork", typeof(string))]
		[XmlElement("forgetWirelessNetwork", typeof(string))]
		[XmlElement("getCalibrationFactorGroup", typeof(string))]
		[XmlElement("getDataEntryResponse", typeof(string))]
		[XmlElement("getResult", typeof(CommandGetResult))]
		[XmlElement("getResults", typeof(CommandGetResults))]
		[XmlElement("getStandards", typeof(string), DataType="nonNegativeInteger")]
		[XmlElement("getStdScan", typeof(string), DataType="positiveInteger")]
		[XmlElement("getStdScans", typeof(string), DataType="positiveInteger")]
		[XmlElement("getWaveCalScan", typeof(string), DataType="positiveInteger")]
		[XmlElement("login", typeof(string))]
		[XmlElement("remoteCalTriggerPull", typeof(string))]
		[XmlElement("removePicture", typeof(string))]
		[XmlElement("setActiveCalibrationFactorGroup", typeof(string))]
		[XmlElement("setConnectionColor", typeof(string))]
		[XmlElement("setBaseIP", typeof(BaseIP))]
		[XmlElement("setCalibrationFactorGroup", typeof(CalibrationFactorGroup))]
		[XmlElement("setCurrent", typeof(float))]
		[XmlElement("setCurrentConversion", typeof(float))]
		[XmlElement("setDarkCorrection", typeof(bool))]
		[XmlElement("setDataEntryPrompt", typeof(DataEntryPrompt))]
		[XmlElement("setDataEntryResponse", typeof(DataEntryResponse))]
		[XmlElement("setDateTime", typeof(DateTime))]
		[XmlElement("setDrillDownFrequency", typeof(float))]
		[XmlElement("setIntegrationTime", typeof(float))]
		[XmlElement("setLaserOnDelay", typeof(float))]
		[XmlElement("setLaserPulseDuration", typeof(float))]
		[XmlElement("setLaserPulseFrequency", typeof(float))]
		[XmlElement("setMatrix", typeof(string), DataType="nonNegativeInteger")]
		[XmlElement("setNamingStandard", typeof(NamingStandard))]
		[XmlElement("setNoSampleThreshold", typeof(float))]
		[XmlElement("setNumAverages", typeof(string), DataType="nonNegativeInteger")]
		[XmlElement("setRemoteCalCurrentStandard", typeof(string))]
		[XmlElement("setRemoteCalScanState", typeof(string))]
		[XmlElement("setRevALTC2487VRef", typeof(float))]
		[XmlElement("setBaselineRemovalMethod", typeof(BaselineRemovalMethod))]
		[XmlElement("setSerialNumber", typeof(string))]
		[XmlElement("setTECTemperature", typeof(float))]
		[XmlElement("setUniqueID", typeof(string), DataType="nonNegativeInteger")]
		[XmlElement("setUseCompositionError", typeof(bool))]
		[XmlElement("setUserTag", typeof(string))]
		[XmlElement("simple", typeof(CommandEnum))]
		[XmlElement("startWavelengthCal", typeof(StartWavelengthCal))]
		[XmlElement("takeScan", typeof(TakeScan))]
		[XmlElement("takeStdScan", typeof(TakeStdScan))]
		[XmlChoiceIdentifier("ItemElementName")]
		public object Item
		{
			get => this.itemField;
			set => this.itemField = value;
		}
		
		/// <remarks/>
		[XmlIgnore]
		public ItemChoiceType ItemElementName
		{
			get => this.itemElementNameField;
			set => this.itemElementNameField = value;
		}
	}
}
